using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The promo code, promotion and crash log jobs against the stand-in servers, started on a free port.
public class ServerTests : ShopScene
{
	readonly string servers = Environment.GetEnvironmentVariable("GAME_SERVERS");
	readonly HttpListener listener;

	public ServerTests()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		listener = GameServers.Start(port, Path.Combine(dataPath, "logs"));
		Environment.SetEnvironmentVariable("GAME_SERVERS", "http://localhost:" + port);
	}

	ClaimPromocodeButton Claim(string code)
	{
		ClaimPromocodeButton claim = Menu<ClaimPromocodeButton>("PromoCodeMenu");
		Show(claim);
		claim.promocodeInput.text = code;
		Click(claim);
		return claim;
	}

	[Fact]
	public void ACodeOnTheListGivesItsItemAndIsThenRefusedAtOnce()
	{
		Open();
		ClaimPromocodeButton claim = Claim("welcome");
		WaitFor(() => menus.purchaseFinishedMenu.gameObject.activeSelf);
		Assert.Equal(30 + 35, player.cash);
		main.LoadLocalPlayer();
		Assert.Equal(30 + 35, main.localPlayer.cash);
		claim.promocodeInput.text = "welcome";
		Click(claim);
		Assert.False(UIController.instance.isLoading);
		Assert.Equal("This code was already claimed or has expired.", menus.infoAlert.label.text);
	}

	[Fact]
	public void ACodeNotOnTheListIsRefused()
	{
		Open();
		Claim("nosuchcode");
		WaitFor(() => menus.infoAlert.gameObject.activeSelf);
		Assert.Equal("This code was already claimed or has expired.", menus.infoAlert.label.text);
		Assert.Equal(30, player.cash);
	}

	[Fact]
	public void ANewPlayerIsGivenThePromotionFromTheServerOnce()
	{
		Open();
		NewUserPromotionMenu menu = Menu<NewUserPromotionMenu>("NewUserPromotionMenu");
		menu.gotoUrlButton = Add<GotoURLButton>(menu, "Button");
		NewUserPromotion promotion = new GameObject("NewUserPromotion").AddComponent<NewUserPromotion>();
		promotion.newUserPromotionMenu = menu;
		promotion.newUserPromotionLogo = Add<NewUserPromotionLogo>(menu, "Logo");
		WaitFor(() => menu.gameObject.activeSelf);
		Assert.Equal("Welcome! Here are 35 gems to start with.", menu.bodyTextLabel.text);
		Assert.Equal(30 + 35, player.cash);
		Forget();
		Open();
		Assert.Null(main.newUserPromotionManager);
		Assert.Equal(30 + 35, player.cash);
	}

	[Fact]
	public void ACrashLogReachesTheServer()
	{
		IEnumerator upload = CrashLogUploader.Upload(System.Text.Encoding.UTF8.GetBytes("NullReferenceException"));
		upload.MoveNext();
		WWW www = (WWW)upload.Current;
		WaitFor(() => www.isDone);
		Assert.Null(www.error);
		Assert.False(upload.MoveNext());
		Assert.Equal("NullReferenceException", File.ReadAllText(Directory.GetFiles(Path.Combine(dataPath, "logs"))[0]));
	}

	public override void Dispose()
	{
		listener.Stop();
		Environment.SetEnvironmentVariable("GAME_SERVERS", servers);
		base.Dispose();
	}
}
