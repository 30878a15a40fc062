/// <summary>
/// A URL button whose target is set in Awake to a fixed Facebook page.
/// </summary>
public class GotoMelvadexFacebookURL : GotoURLButton
{
	private void Awake()
	{
		url = "https://www.facebook.com/examplegamespage";
	}
}
