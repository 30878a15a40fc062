public class ResetGameDebugDescription : DebugActionDescription
{
	public override void Start()
	{
		MainController.instance.DeleteSave();
	}
}
