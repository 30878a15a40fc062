public abstract class DebugActionDescription : Description
{
	public abstract void Start();
}
