public class ResetTimeOffsetDebugDescription : DebugActionDescription
{
	public override void Start()
	{
		DateTimeManager.instance.timeOffset = 0f;
	}
}
