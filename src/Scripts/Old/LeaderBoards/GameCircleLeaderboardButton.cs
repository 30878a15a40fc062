/// <summary>
/// Makes the GameCircle button open the leaderboard screen once the player is signed in.
/// </summary>
public class GameCircleLeaderboardButton : GameCircleButton
{
	protected override void ShowUI()
	{
		MainController.instance.socialPlatformManager.ShowLeaderboardUI();
	}
}
