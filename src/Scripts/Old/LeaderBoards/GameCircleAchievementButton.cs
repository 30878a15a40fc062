/// <summary>
/// Makes the GameCircle button open the achievements screen once the player is signed in.
/// </summary>
public class GameCircleAchievementButton : GameCircleButton
{
	protected override void ShowUI()
	{
		MainController.instance.socialPlatformManager.ShowAchievementsUI();
	}
}
