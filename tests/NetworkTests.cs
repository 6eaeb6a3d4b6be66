/*
 * Runs the network-facing game code against the game server that NetWorld provides; each test sets
 * that server's paid orders and stamina windows, stops it, or reads its request log. Sign-in,
 * payment, logout and exit arrive as messages on UCSDKEventListener. The leaderboard is driven by
 * page clicks on RankList, and the daily-stamina panel is checked before and after a claim. Most
 * steps need Frames() so the coroutines waiting on server replies can finish.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>UC sign-in, the leaderboard, the daily stamina and network errors, against the game server.</summary>
public class NetworkTests : NetWorld
{
	/// <summary>
	/// Makes the singletons the UC flows below touch (badges, scene loading, purchases) before the
	/// listener itself.
	/// </summary>
	private UCSDKEventListener Uc()
	{
		Make<WarningManager>(w => w.sensiveScene = w.sceneString = string.Empty);
		Make<ApplicationLoader>();
		Make<IapManager>();
		return Make<UCSDKEventListener>();
	}

	/// <summary>The rows shown, as "rank name score, ...".</summary>
	private static string Rows(RankList board)
	{
		return string.Join(", ", LobbyScene.Rows(board));
	}

	private int Asked(string path)
	{
		return server.requests.Count(r => r.path == path);
	}

	private deriveOil Oil()
	{
		// The grey button starts hidden and the other groups start shown, so each test can see
		// which group the panel switches.
		return Make<deriveOil>(o => { o.lable = Label(); o.buttonLight = Group(); o.huibutton = Group(false); o.youTong = Group(); });
	}

	[Fact]
	public void UcLoginIsCheckedOnTheServer()
	{
		UCSDKEventListener uc = Uc();
		// The server accepts the session uc-session-7 and returns the id UC_700007, but rejects
		// forged, which sets udidFail. A failed login sets the flag at once, with no frame needed
		// for a reply.
		uc.SendMessage("LoginSucceeded", "uc-session-7");
		Frames();
		Assert.Equal("UC_700007", GlobalOption.playerUdid);
		Assert.False(GlobalOption.udidFail);
		uc.SendMessage("LoginSucceeded", "forged");
		Frames();
		Assert.True(GlobalOption.udidFail);
		GlobalOption.udidFail = false;
		uc.SendMessage("LoginFailed", "");
		Assert.True(GlobalOption.udidFail);
	}

	[Fact]
	public void UcPaymentIsCheckedOnTheServer()
	{
		UCSDKEventListener uc = Uc();
		// The first report for trade1 arrives before the server has marked the order paid, so the
		// popup says unpaid; the same trade after MarkPaid reads paid.
		uc.SendMessage("PaySucceeded", "trade1");
		Frames();
		Assert.Equal(LocLang.GetLocString("Iap_Unpaid"), popup.oneButtonContent.text);
		server.MarkPaid("u15");
		uc.SendMessage("PaySucceeded", "trade1");
		Frames();
		Assert.Equal(LocLang.GetLocString("Iap_Paid"), popup.oneButtonContent.text);
	}

	[Fact]
	public void UcLogoutAndExit()
	{
		UCSDKEventListener uc = Uc();
		WarningManager.AddWarning("daily_sp");
		// Logging out drops the player singleton and every badge and returns to Start, all within
		// the call.
		uc.SendMessage("LogOutSucceeded", "");
		Assert.Null(PlayerData.singleTon);
		Assert.Empty(WarningManager.warningDic);
		Assert.Equal("Start", Application.loadedLevelName);
		// An exit result of 1 keeps the app running; only 0 quits.
		uc.SendMessage("ExitResult", "1");
		Assert.False(Host.quitCalled);
		uc.SendMessage("ExitResult", "0");
		Assert.True(Host.quitCalled);
	}

	[Fact]
	public void UcFloatButtonHiddenInStartAndMainGameAndShownAfterALoad()
	{
		Application.platform = RuntimePlatform.Android;
		Uc();
		// On Android each scene load sets the float button: shown in Lobby, hidden in Start and
		// MainGame.
		foreach (string level in new[] { "Start", "Lobby", "MainGame" })
		{
			Application.LoadLevel(level);
			Frames();
			Assert.Equal(level == "Lobby", LastCall("UCShowFloatButton").args[0]);
		}
	}

	[Fact]
	public void LeaderboardOpensOnThePlayersPageAndFetchesOnlyWhatIsMissing()
	{
		RankList board = LobbyScene.Leaderboard();
		Frames();
		// The board opens on the player's own page, ranks 11 to 20, out of 25 entries shown ten
		// rows per page.
		Assert.Equal("11 Mortar 2000, 12 Grizzly 1950, 13 Falcon 1900, 14 Anvil 1850, 15 Tiger 1800, 16 Badger 1750, 17 Onyx 1700, 18 Lancer 1650, 19 Bastion 1600, 20 Hornet 1550", Rows(board));
		Click(board, "PageRight");
		Assert.Equal("21 Granite 1500, 22 Viper 1450, 23 Thunder 1400, 24 Mammoth 1350, 25 Rampart 1300", Rows(board));
		// Page 2 holds the last five rows, so further PageRight clicks leave listPage at 2 and the
		// rows unchanged.
		Click(board, "PageRight");
		Assert.Equal(2, board.listPage);
		Assert.StartsWith("21 Granite", Rows(board));
		Click(board, "PageRight");
		Assert.Equal(3, Asked("user/rank/"));
		// Loaded pages are kept. Going back to ranks 11 to 20 sends no request, while ranks 1 to
		// 10, never fetched, cost the fourth request.
		Click(board, "PageLeft");
		Assert.StartsWith("11 Mortar", Rows(board));
		Assert.Equal(3, Asked("user/rank/"));
		Click(board, "PageLeft");
		Assert.StartsWith("1 Ironclad 2500, 2 Kestrel", Rows(board));
		Assert.Equal(4, Asked("user/rank/"));
		// Home returns to the player's page and First to ranks 1 to 10, both served from pages
		// already loaded.
		Click(board, "PageHome");
		Assert.StartsWith("11 Mortar", Rows(board));
		Click(board, "PageFirst");
		Assert.StartsWith("1 Ironclad", Rows(board));
		Assert.Equal(4, Asked("user/rank/"));
	}

	[Fact]
	public void EmptyActivityListShowsItsHint()
	{
		RankList board = LobbyScene.Leaderboard();
		Frames();
		// Board 4 comes back empty, which shows the no-list hint and leaves no rows.
		board.StartCoroutine(board.GetPlayerRank(4));
		Frames();
		Assert.True(board.noListTip.activeSelf);
		Assert.Equal(string.Empty, Rows(board));
	}

	[Fact]
	public void DailyStaminaClaimInsideAWindow()
	{
		server.SetWindow("midday", "00:00:00", "24:00:00");
		WarningManager.AddWarning("daily_sp");
		deriveOil oil = Oil();
		Frames();
		// The label joins the midday window set here with the night window the server holds, from
		// 18:00 to 20:00.
		Assert.Equal("Free energy from 00:00 to 24:00 and from 18:00 to 20:00", oil.lable.text);
		Assert.True(oil.buttonLight.activeSelf);
		// Inside the window the claim posts time_type midday, then clears the daily_sp badge and
		// swaps the lit button for the grey one.
		Click(Make<deriveOilBotton>(), "OnClick");
		Assert.Equal("midday", server.requests.Last().form["time_type"]);
		Assert.False(WarningManager.warningDic.ContainsKey("daily_sp"));
		Assert.True(oil.huibutton.activeSelf);
		Assert.False(oil.buttonLight.activeSelf);
	}

	[Fact]
	public void DailyStaminaOutsideBothWindowsIsGreyAndSendsNothing()
	{
		// Zero-length windows put the current time outside both, so the panel is grey and a click
		// sends no receive_sp request.
		server.SetWindow("midday", "12:00:00", "12:00:00");
		server.SetWindow("night", "18:00:00", "18:00:00");
		deriveOil oil = Oil();
		Frames();
		Assert.True(oil.huibutton.activeSelf);
		Click(Make<deriveOilBotton>(), "OnClick");
		Assert.Equal(0, Asked("user/receive_sp/"));
	}

	[Fact]
	public void NetworkErrorLeavesTheReplyInvalidAndSaysSo()
	{
		// With the server stopped the request fails: the reply stays invalid and the shared
		// one-button popup shows the Net_Error text.
		server.Stop();
		NetDataHash result = new NetDataHash();
		NetDatatransformer.singleTon.StartCoroutine(NetDatatransformer.singleTon.SendData("user/rank/", new WWWForm(), result, true));
		Frames();
		Assert.False(result.isValid);
		Assert.Equal(LocLang.GetLocString("Net_Error"), popup.oneButtonContent.text);
	}
}
