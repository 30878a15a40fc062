/*
 * Draws one leaderboard row. Init stores the user, rank, leaderboard and whether the row is the
 * local player, and Start draws the row once from them.
 */
using Social;
using UnityEngine;
using Utils;

public class LeaderboardEntry : MonoBehaviour
{
	public UISprite background;
	
	public UILabel nameLabel;
	
	public UILabel scoreLabel;
	
	public UILabel rankLabel;
	
	public PlayerPortrait playerPortrait;

	public SendSingleGiftButton sendGiftButton;

	public string friendBackground = "leaderboard_bgcolor1";
	
	public string alternateBackground = "leaderboard_bgcolor2";
	
	public string playerBackground = "leaderboard_bgcolor3";

	private GameUser gameUser;
	
	private int rank;
	
	private LeaderboardDescription leaderboardDescription;
	
	private bool isPlayer;

	private void Start()
	{
		this.Refresh();
	}
	
	/// <summary>
	/// Must run before Start, since the row is drawn only there; later calls do not redraw it.
	/// </summary>
	public void Init(LeaderboardDescription leaderboardDescription, GameUser gameUser, int rank, bool isPlayer)
	{
		this.leaderboardDescription = leaderboardDescription;
		this.gameUser = gameUser;
		this.rank = rank;
		this.isPlayer = isPlayer;
	}

	private void Refresh()
	{
		// With no user, the prefab's default contents stay.
		if (this.gameUser != null)
		{
			this.rankLabel.text = this.rank.ToString();
			this.nameLabel.text = this.gameUser.name;
			// Only users of the app have a score to show; other users get no score label.
			if (this.gameUser.isAppUser)
			{
				this.scoreLabel.gameObject.SetActive(true);
				this.scoreLabel.text = Mathf.FloorToInt(this.gameUser.GetHighScore(this.leaderboardDescription)).ToString();
			}
			else
			{
				this.scoreLabel.gameObject.SetActive(false);
			}
			this.playerPortrait.SetGameUser(this.gameUser);
			if (this.isPlayer)
			{
				this.sendGiftButton.gameObject.SetActive(false);
				this.background.spriteName = this.playerBackground;
			}
			else
			{
				this.sendGiftButton.gameObject.SetActive(true);
				this.sendGiftButton.SetRecipient(this.gameUser);
				// Other players' rows alternate by rank parity: even ranks get friendBackground,
				// and odd ranks such as 1 get alternateBackground.
				if (this.rank % 2 == 0)
				{
					this.background.spriteName = this.friendBackground;
				}
				else
				{
					this.background.spriteName = this.alternateBackground;
				}
			}
		}
	}
}
