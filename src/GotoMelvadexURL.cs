/// <summary>
/// A URL button whose target is set in Awake to a fixed web address.
/// </summary>
public class GotoMelvadexURL : GotoURLButton
{
	private void Awake()
	{
		url = "http://cafe.naver.com/examplegames/";
	}
}
