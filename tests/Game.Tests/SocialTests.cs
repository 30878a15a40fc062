using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SocialTests : MenuScene
{
	[Fact]
	public void ConnectingToFacebookSignsInAndAnUnlockedPenguinCanBeShared()
	{
		MainController main = Boot();
		Menus menus;
		GameObject ui = UI(out menus);
		FacebookConnectWidget widget = Add<FacebookConnectWidget>(ui, "Connect");
		widget.loginPanel = Child(widget.gameObject, "Login");
		widget.loadingPanel = Child(widget.gameObject, "Loading");
		ConnectToFacebookButton connect = Add<ConnectToFacebookButton>(widget.loginPanel, "Button");
		FeedPostMenu unlock = Menu<FeedPostMenu>(ui, "CharacterUnlock");
		unlock.characterIconSprite = Add<UISprite>(unlock.gameObject, "Icon");
		unlock.titleLabel = Label(unlock.gameObject, "Title");
		FeedPostButton share = Add<FeedPostButton>(unlock.gameObject, "Share");
		menus.characterUnlockMenu = unlock;
		ui.SetActive(true);
		Engine.Step(1);
		Assert.True(widget.loginPanel.activeSelf);

		connect.SendMessage("OnClick");
		Assert.True(widget.loadingPanel.activeSelf);
		Assert.False(widget.loginPanel.activeSelf);
		Engine.Step(1);
		Assert.False(widget.gameObject.activeSelf);
		Assert.True(main.facebookSocialPlatformManager.ready);
		Assert.Equal("Player", main.facebookSocialPlatformManager.localGameUser.name);

		main.localPlayer.AddItems(Find<PenguinDescription>(70002), 1);
		Assert.True(unlock.gameObject.activeSelf);
		Assert.Equal("Rockhopper unlocked!", unlock.titleLabel.text);
		Assert.Equal("penguin_rockhopper", unlock.characterIconSprite.spriteName);
		Click(share);
		Assert.False(unlock.gameObject.activeSelf);
		Assert.Contains("PostOpenGraphAction: unlock penguin https://example.com/penguinrun/penguin/70002", log.ToString());
		Assert.Contains("Social_Facebook_Share:Character Unlock", log.ToString());
	}

	[Fact]
	public void TheRunScreenshotIsPostedToFacebookWithTheCaption()
	{
		Boot();
		Menus menus;
		GameObject ui = UI(out menus);
		FacebookShareButton share = Add<FacebookShareButton>(GameOver(ui).gameObject, "FacebookShare");
		menus.facebookShareMenu = ShareMenu(ui, "FacebookShareMenu");
		FacebookPostButton post = Add<FacebookPostButton>(menus.facebookShareMenu.gameObject, "Post");
		ui.SetActive(true);
		Engine.Step(1);

		Click(share, 3);
		Assert.True(menus.facebookShareMenu.gameObject.activeSelf);
		Assert.Equal("Say something...", menus.facebookShareMenu.captionInput.defaultText);
		Assert.NotNull(menus.facebookShareMenu.screenshotRenderer.material.mainTexture);
		menus.facebookShareMenu.SetCaption("Look at my run");
		Click(post, 2);
		Assert.False(menus.facebookShareMenu.gameObject.activeSelf);
		Assert.Contains("FacebookPoster.PostImage: Look at my run (", log.ToString());
		Assert.Contains("Social_Facebook_Share:End Score", log.ToString());
	}

	[Fact]
	public void TheRunScreenshotIsTweetedOnceTwitterHasSignedIn()
	{
		Boot();
		Menus menus;
		GameObject ui = UI(out menus);
		TwitterShareButton share = Add<TwitterShareButton>(GameOver(ui).gameObject, "TwitterShare");
		menus.twitterShareMenu = ShareMenu(ui, "TwitterShareMenu");
		TwitterPostButton post = Add<TwitterPostButton>(menus.twitterShareMenu.gameObject, "Post");
		ui.SetActive(true);
		Engine.Step(1);

		Click(share, 3);
		Assert.True(menus.twitterShareMenu.gameObject.activeSelf);
		string caption = menus.twitterShareMenu.GetCaption();
		Assert.False(string.IsNullOrEmpty(caption));
		Click(post);
		Assert.False(menus.twitterShareMenu.gameObject.activeSelf);
		Assert.True(TwitterAccess.IsLoggedIn());
		Assert.Contains("TwitterAndroid.postStatusUpdate: " + caption + " (image ", log.ToString());
		Assert.Contains("Social_Twitter_Share:End Score", log.ToString());
	}

	[Fact]
	public void OpenGraphStoriesArePostedOnlyWithAFacebookSession()
	{
		MainController main = Boot();
		main.localPlayer.exp = 600;
		main.localPlayer.TryToLevelUp(null);
		Assert.DoesNotContain("PostOpenGraphAction", log.ToString());
		FacebookAccess.EnsurePermissions(FacebookPermissionType.publish_actions);
		main.localPlayer.exp = 1600;
		main.localPlayer.TryToLevelUp(null);
		Assert.Contains("PostOpenGraphAction: reach level https://example.com/penguinrun/level/3", log.ToString());
	}

	static void Request(string id, FacebookUserNode from, int giftId)
	{
		FacebookAccess.requests.Add(new FacebookRequestNode { id = id, from = from, data = giftId.ToString() });
	}

	static AcceptAllButton Accept(InboxPanel inbox, bool andSend)
	{
		AcceptAllButton button = Add<AcceptAllButton>(inbox.gameObject, "Accept");
		Label(button.gameObject, "Label");
		button.inboxPanel = inbox;
		button.andSend = andSend;
		return button;
	}

	[Fact]
	public void ClaimingTheInboxAddsTheHeartsSendsBackTheAskedOnesAndKeepsThem()
	{
		FacebookUserNode ann = Friend("ann", true);
		FacebookUserNode bob = Friend("bob", true);
		FacebookAccess.EnsurePermissions(FacebookPermissionType.publish_actions);
		MainController main = Boot();
		Menus menus;
		GameObject ui = UI(out menus);
		InboxPanel inbox = menus.inboxMenu = Menu<InboxPanel>(ui, "Inbox");
		inbox.moreLabel = Label(inbox.gameObject, "More");
		inbox.friendEntryGrid = Add<UIGrid>(inbox.gameObject, "Friends");
		inbox.friendEntryGrid.maxPerLine = 5;
		inbox.rewardEntryGrid = Add<UIGrid>(inbox.gameObject, "Rewards");
		inbox.leftButton = Accept(inbox, false).gameObject;
		AcceptAllButton acceptAndSend = Accept(inbox, true);
		inbox.rightButton = acceptAndSend.gameObject;
		inbox.friendEntryPrefab = Root("Portrait");
		inbox.friendEntryPrefab.AddComponent<UITexture>();
		inbox.friendEntryPrefab.AddComponent<PlayerPortrait>();
		Prefab("UI/Portrait", inbox.friendEntryPrefab);
		inbox.rewardEntryPrefab = Root("Reward");
		RewardEntry reward = inbox.rewardEntryPrefab.AddComponent<RewardEntry>();
		reward.iconContainer = Child(inbox.rewardEntryPrefab, "Icon").transform;
		reward.amountLabel = Label(inbox.rewardEntryPrefab, "Amount");
		reward.typeLabel = Label(inbox.rewardEntryPrefab, "Type");
		Prefab("UI/Reward", inbox.rewardEntryPrefab);
		ui.SetActive(true);
		Engine.Step(1);

		Request("r1", ann, 40002);
		GiftManager.instance.CheckForGifts(main.facebookSocialPlatformManager, DateTimeManager.instance.Now);
		Assert.True(GiftManager.instance.HasGifts(main.facebookSocialPlatformManager));
		inbox.Show();
		Engine.Step(1);
		Assert.False(inbox.leftButton.activeSelf);
		Request("r2", bob, 40001);
		main.facebookSocialPlatformManager.LoadInbox();
		inbox.Refresh();
		Assert.True(inbox.leftButton.activeSelf);
		Assert.Equal(2, inbox.friendEntryGrid.transform.childCount);
		RewardEntry[] entries = inbox.rewardEntryGrid.GetComponentsInChildren<RewardEntry>();
		Assert.Equal(new string[] { "1", "Gift", "1", "Request" }, new string[] { entries[0].amountLabel.text, entries[0].typeLabel.text, entries[1].amountLabel.text, entries[1].typeLabel.text });
		Assert.Equal("Accept and send back", inbox.rightButton.GetComponentInChildren<UILabel>().text);

		Click(acceptAndSend);
		Assert.False(inbox.gameObject.activeSelf);
		Assert.Equal(1, main.localPlayer.friendEnergy);
		Assert.Contains("ShowRequestDialog: Here is a heart for you! to bob", log.ToString());
		Assert.Empty(FacebookAccess.requests);
		Reboot();
		Assert.Equal(1, MainController.instance.localPlayer.friendEnergy);
		Assert.True(GiftManager.instance.IsCodeClaimed("r1"));
	}

	[Fact]
	public void AskingFriendsForHeartsSendsTheRequestToTheChosenFriendAndOffersOnlyTheOthersAgainToday()
	{
		Friend("ann", true);
		Friend("bob", false);
		FacebookAccess.EnsurePermissions(FacebookPermissionType.publish_actions);
		Boot();
		Menus menus;
		GameObject ui = UI(out menus);
		MenuBase hearts = ui.GetComponent<UIController>().defaultMenu = Child(ui, "Hearts").AddComponent<MenuBase>();
		AskForGiftsButton ask = Add<AskForGiftsButton>(hearts.gameObject, "Ask");
		SendRequestsPanel panel = menus.sendRequestsMenu = Menu<SendRequestsPanel>(ui, "AskFriends");
		Add<UIGrid>(panel.gameObject, "Grid");
		panel.connectToFacebookMenu = Child(panel.gameObject, "Connect");
		panel.loadingAnimation = Child(panel.gameObject, "Loading");
		SendRequestsButton send = Add<SendRequestsButton>(panel.gameObject, "Send");
		send.requestsPanel = panel;
		panel.sendGiftsButton = send.gameObject;
		panel.askFriendPrefab = Root("AskFriend");
		SelectFriendEntry entry = panel.askFriendPrefab.AddComponent<SelectFriendEntry>();
		entry.portrait = Add<UITexture>(panel.askFriendPrefab, "Portrait").gameObject.AddComponent<PlayerPortrait>();
		entry.nameLabel = Label(panel.askFriendPrefab, "Name");
		Prefab("UI/AskFriend", panel.askFriendPrefab);
		ui.SetActive(true);
		Engine.Step(1);

		Click(ask);
		Assert.False(hearts.gameObject.activeSelf);
		SelectFriendEntry[] friends = panel.GetComponentsInChildren<SelectFriendEntry>();
		Assert.Equal(2, friends.Length);
		foreach (SelectFriendEntry friend in friends)
		{
			friend.SendMessage("OnActivate", friend.nameLabel.text == "ann");
		}
		Click(send);
		Assert.Contains("ShowRequestDialog: Could you send me a heart? to ann\n", log.ToString());
		Assert.False(panel.gameObject.activeSelf);
		Assert.True(hearts.gameObject.activeSelf);

		Click(ask);
		friends = panel.GetComponentsInChildren<SelectFriendEntry>();
		Assert.Single(friends);
		Assert.Equal("bob", friends[0].nameLabel.text);
	}

	[Fact]
	public void AHeartAlreadySentTodayIsNotOfferedAgainUntilTomorrowWhileInvitesCanBeRepeated()
	{
		Friend("ann", true);
		Friend("bob", false);
		FacebookAccess.EnsurePermissions(FacebookPermissionType.publish_actions);
		MainController main = Boot();
		GameObject row = new GameObject("Row");
		SendSingleGiftButton gift = Add<SendSingleGiftButton>(row, "Gift");
		gift.label = Label(gift.gameObject, "Label");
		SendSingleGiftButton invite = Add<SendSingleGiftButton>(row, "Invite");
		invite.label = Label(invite.gameObject, "Label");
		Social.GameUser ann = main.facebookSocialPlatformManager.localGameUser.GetFriend("ann");
		gift.SetRecipient(ann);
		invite.SetRecipient(main.facebookSocialPlatformManager.localGameUser.GetFriend("bob"));
		Assert.Equal("Send gift", gift.label.text);
		Assert.Equal("Invite", invite.label.text);

		Click(gift);
		Assert.False(gift.gameObject.activeSelf);
		gift.gameObject.SetActive(true);
		gift.SetRecipient(ann);
		Assert.False(gift.gameObject.activeSelf);
		DateTimeManager.instance.timeOffset = 86400f;
		gift.SetRecipient(ann);
		Assert.True(gift.gameObject.activeSelf);
		Click(invite);
		Click(invite);
		Assert.Single(Regex.Matches(log.ToString(), "Here is a heart for you! to ann"));
		Assert.Equal(2, Regex.Matches(log.ToString(), "Come and run with me in Penguin Run! to bob").Count);
	}

	[Fact]
	public void TheDebugButtonRemovesItselfAndTheDebugEntriesChangeThePlayerTimeGiftsAndReset()
	{
		MainController main = Boot();
		Menus menus;
		GameObject ui = UI(out menus);
		menus.debugMenu = Menu<MenuElement>(ui, "Debug");
		ShowDebugMenuButton button = Add<ShowDebugMenuButton>(ui, "ShowDebug");
		ui.SetActive(true);
		Engine.Step(1);
		Assert.True(button == null);
		Assert.False(menus.debugMenu.gameObject.activeSelf);

		Find<DebugEntryDescription>(250001).Start();
		Find<DebugEntryDescription>(250002).Start();
		Find<DebugEntryDescription>(250003).Start();
		Find<DebugEntryDescription>(250004).Start();
		Assert.Equal(new int[] { 11000, 130, 1000, 3 }, new int[] { main.localPlayer.coins, main.localPlayer.cash, main.localPlayer.exp, main.localPlayer.friendEnergy });
		Assert.True(GiftManager.instance.HasGifts(main.facebookSocialPlatformManager));
		System.DateTime now = DateTimeManager.instance.Now;
		Find<DebugEntryDescription>(250006).Start();
		Assert.InRange((DateTimeManager.instance.Now - now).TotalHours, 24, 25);
		Find<DebugEntryDescription>(250007).Start();
		Assert.InRange((DateTimeManager.instance.Now - now).TotalHours, 0, 1);

		Find<DebugEntryDescription>(250010).Start();
		Engine.Step(5);
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Equal(1000, MainController.instance.localPlayer.coins);
		Assert.Equal(0, MainController.instance.localPlayer.exp);
	}
}
