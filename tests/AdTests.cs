/*
 * Tests the ad layer through the UI object that AdUI builds. Each test sets the static AdConstants
 * and GameConstants fields the controller reads, picks a state, calls ChangeState, then checks
 * coins, the showAd flag and how many Chartboost interstitials were closed. The static fields
 * outlive a test, so the constructor resets the ones the asserts depend on and hooks the close
 * event, and TearDown unhooks it. The cross-promotion tests write or serve an XML reply, wait for
 * the request to finish, then step the host so the component can read the result.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each fact, so each test gets its own counter and its own handler
/// on the static close event.
/// </summary>
public class AdTests : GameTest
{
	/// <summary>
	/// Raised by CountInterstitial on each didCloseInterstitial event. The tests compare it with 0
	/// or 1 to see whether a state led to a closed Chartboost interstitial.
	/// </summary>
	private int chartboostInterstitials;

	/// <summary>
	/// Static state is reset per test. testCoins records the coins paid by the reward path.
	/// crossPromoArray becomes four nulls, which the cross-promotion tests compare against to show
	/// that no reply was applied.
	/// </summary>
	public AdTests()
	{
		AdConstants.testCoins = 0;
		AdConstants.isRewardedAd = false;
		AdConstants.crossPromoArray = new string[4];
		// This is added for each instance. Without the matching removal in TearDown, handlers from
		// earlier tests would stay attached to the static event.
		Chartboost.didCloseInterstitial += CountInterstitial;
	}

	private void CountInterstitial(CBLocation location) { chartboostInterstitials++; }

	/// <summary>
	/// Builds the UI object and steps once, so the controller has started before a test drives it.
	/// </summary>
	private static AdController StartedAdUI()
	{
		AdController controller = AdUI();
		Host.Step();
		return controller;
	}

	/// <summary>
	/// Records a pending reward: the coins the player lacks, plus the Insufficient state that marks
	/// them as owed. With the starting balance of 500 that the tests assert, Reward(40) followed by
	/// a paying ad gives 540.
	/// </summary>
	private static void Reward(int neededCoins)
	{
		GameConstants.neededCoins = neededCoins;
		GameConstants.rewardCurrentState = GameConstants.AdRewardStates.Insufficient;
	}

	[Fact]
	public void ARewardedVideoPaysTheCoinsNeededOnce()
	{
		AdController controller = StartedAdUI();
		Assert.NotNull(controller.GetComponent<AudienceNetwork.AdHandler>());
		Reward(40);
		AdConstants.currentState = AdConstants.States.OnRewarded;
		controller.ChangeState();
		// Both the balance (500 + 40) and testCoins show the 40 that was paid.
		Assert.Equal((540, 40), (GameConstants.getCoins(), AdConstants.testCoins));
		Assert.True(AdConstants.sawRewardedAd);
		Assert.False(AdConstants.isRewardedAd);
		Assert.False(AdConstants.showAd);

		// Calling GaveReward again after the payout must leave both totals unchanged, so a debt is
		// paid only once.
		controller.GaveReward();
		Assert.Equal((540, 40), (GameConstants.getCoins(), AdConstants.testCoins));
	}

	[Fact]
	public void OnlyACompletedRewardedAdPays()
	{
		StartedAdUI();
		Reward(40);
		// isRewardedAd is still false from the constructor. So neither the IronSource video, the
		// skipped Unity Ads result nor the Chartboost interstitial may pay, and the balance stays
		// at 500.
		IronSource.Agent.showRewardedVideo();
		// HandleShowResult is private and static, so it is reached by reflection: null target,
		// with Skipped as its only argument.
		typeof(UnityAdListener).GetMethod("HandleShowResult", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { ShowResult.Skipped });
		Chartboost.showInterstitial(CBLocation.Default);
		Assert.Equal(500, GameConstants.getCoins());

		// With the flag raised, the IronSource video pays the 40 that is owed (500 → 540).
		AdConstants.isRewardedAd = true;
		IronSource.Agent.showRewardedVideo();
		Assert.Equal(540, GameConstants.getCoins());
		// A new debt of 10. Caching and then showing a Chartboost interstitial with the flag
		// raised takes 540 to 550.
		Reward(10);
		AdConstants.isRewardedAd = true;
		Chartboost.cacheInterstitial(CBLocation.Default);
		Chartboost.showInterstitial(CBLocation.Default);
		Assert.Equal(550, GameConstants.getCoins());
	}

	[Fact]
	public void InterstitialsAreTriedNetworkAfterNetwork()
	{
		AdController controller = StartedAdUI();
		// Game over clears showAd without closing a Chartboost interstitial, while the pause state
		// that follows does close one, so the count goes 0 then 1.
		AdConstants.currentState = AdConstants.States.OnGameOver;
		controller.ChangeState();
		Assert.False(AdConstants.showAd);
		Assert.Equal(0, chartboostInterstitials);

		AdConstants.currentState = AdConstants.States.OnPause;
		controller.ChangeState();
		Assert.False(AdConstants.showAd);
		Assert.Equal(1, chartboostInterstitials);
	}

	[Fact]
	public void RemovedAdsStopInterstitialsButNotRewardedVideos()
	{
		AdController controller = StartedAdUI();
		// After the remove-ads purchase, none of the three interstitial states may clear showAd or
		// close a Chartboost interstitial, yet the rewarded state below still pays 40.
		PurchaseDialog().InappPurchaseSuccessfull("basketball2016.removeads");
		AdConstants.showAd = true;
		foreach (AdConstants.States state in new[] { AdConstants.States.OnGameOver, AdConstants.States.OnPause, AdConstants.States.OnHalfSummaryMenu })
		{
			AdConstants.currentState = state;
			controller.ChangeState();
			Assert.True(AdConstants.showAd);
		}
		Assert.Equal(0, chartboostInterstitials);
		Reward(40);
		AdConstants.currentState = AdConstants.States.OnRewarded;
		controller.ChangeState();
		Assert.Equal(540, GameConstants.getCoins());
	}

	[Fact]
	public void PlayingHidesTheBanner()
	{
		AdController controller = StartedAdUI();
		// ShowBannerAd is invoked by message name. The Facebook listener's private adView field is
		// read by reflection and tested with Unity's bool conversion, which is false once the
		// object is destroyed.
		controller.SendMessage("ShowBannerAd");
		Host.Step();
		FieldInfo banner = typeof(FacebookAdListener).GetField("adView", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.True((AudienceNetwork.AdView)banner.GetValue(controller.GetComponent<FacebookAdListener>()));
		// Entering the playing state must remove the banner by the next step.
		AdConstants.currentState = AdConstants.States.OnPlaying;
		controller.ChangeState();
		Host.Step();
		Assert.False((AudienceNetwork.AdView)banner.GetValue(controller.GetComponent<FacebookAdListener>()));
	}

	[Fact]
	public void TestPanelButtonsSetTheirStateAndShowTheirAd()
	{
		StartedAdUI();
		Script<AdUIHandling>();
		Host.Step();
		// Each button's position as fractions of the screen size. The click adds 5 pixels, so
		// (0.55, 0.4) on a 1000 × 800 screen clicks (555, 325).
		var buttons = new (float x, float y, AdConstants.States state)[]
		{
			(0.1f, 0.05f, AdConstants.States.OnMainMenu), (0.1f, 0.225f, AdConstants.States.OnGameOver), (0.1f, 0.4f, AdConstants.States.OnHalfSummaryMenu),
			(0.1f, 0.575f, AdConstants.States.OnMoreGames), (0.1f, 0.75f, AdConstants.States.OnRewarded), (0.55f, 0.05f, AdConstants.States.OnPause),
			(0.55f, 0.225f, AdConstants.States.OnPlaying), (0.55f, 0.4f, AdConstants.States.OnBecomeActive),
		};
		foreach (var b in buttons)
		{
			// showAd is raised before each click, so the assert afterwards shows whether that
			// state cleared it. OnBecomeActive and OnMoreGames are exempt. The third button, the
			// half summary, is the point where the first Chartboost close is expected.
			AdConstants.showAd = true;
			Host.Click(b.x * Screen.width + 5, b.y * Screen.height + 5);
			Host.Step();
			Assert.Equal(b.state, AdConstants.currentState);
			if (b.state == AdConstants.States.OnHalfSummaryMenu) Assert.Equal(1, chartboostInterstitials);
			if (b.state != AdConstants.States.OnBecomeActive && b.state != AdConstants.States.OnMoreGames) Assert.False(AdConstants.showAd);
		}
		// The panel must still be found after the match scene loads.
		Application.LoadLevel("Basket_Match");
		Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(AdUIHandling)));
	}

	private static RemoveBreakTimeVideoDialogListener PurchaseDialog()
	{
		// alertBoxBody is wired before activation, as the scene would have set it.
		return Script<RemoveBreakTimeVideoDialogListener>(d => d.alertBoxBody = Obj("Body"));
	}

	[Fact]
	public void OnlyKnownPurchasesUnlockAndTheDialogRestoresTime()
	{
		StartedAdUI();
		RemoveBreakTimeVideoDialogListener dialog = PurchaseDialog();
		// Opening the dialog by itself sets the half-summary state, and after 40 steps time is
		// frozen.
		Assert.Equal(AdConstants.States.OnHalfSummaryMenu, AdConstants.currentState);
		Host.Step(40);
		Assert.Equal(0, Time.timeScale);
		// An unknown product closes the dialog and restores a time scale of 1, but unlocks nothing
		// and leaves AdsTurnedOff at 0.
		dialog.InappPurchaseSuccessfull("basketball2016.unknown");
		Host.Step();
		Assert.False(dialog);
		Assert.Equal(1, Time.timeScale);
		Assert.False(StoreItemsManagerScript.isUnlimitedEnergyUnlocked());
		Assert.Equal(0, PlayerPrefs.GetInt("AdsTurnedOff"));

		// Each known product needs its own dialog, because a purchase closes the dialog that
		// handled it.
		PurchaseDialog().InappPurchaseSuccessfull("basketball2016.unlimitedenergy");
		PurchaseDialog().InappPurchaseSuccessfull("basketball2016.removeads");
		Assert.True(StoreItemsManagerScript.isUnlimitedEnergyUnlocked());
		Assert.Equal(1, PlayerPrefs.GetInt("AdsTurnedOff"));
	}

	[Fact]
	public void RatingOpensTheStorePageAndIsRemembered()
	{
		// Later does not mark the app as rated. Rate Now opens exactly the store URL, records the
		// rating and removes the menu.
		Script<RateUsMenuListener>().LaterButtonClicked();
		Assert.False(ControllerScript.hasUserRatedApp());
		RateUsMenuListener rate = Script<RateUsMenuListener>();
		rate.RateNowButtonClicked();
		Host.Step();
		Assert.Equal(new[] { AndroidNativeConstants.ratepopubUrl }, Application.openedURLs);
		Assert.True(ControllerScript.hasUserRatedApp());
		Assert.False(rate);
	}

	/// <summary>
	/// Two games give four entries in icon, link order, which fills the four-slot array exactly.
	/// </summary>
	private const string PromoXml = "<Games><Game><Name>A</Name><Icon>a.png</Icon><Link>a-link</Link></Game><Game><Name>B</Name><Icon>b.png</Icon><Link>b-link</Link></Game></Games>";

	/// <summary>Starts the request and returns it; the reply comes on another thread.</summary>
	private static WWW Promo(string url)
	{
		// The link is wired before activation so that the step starts the request with it. The
		// private www field is then read so the caller can wait on it.
		CrossPromoXmlData promo = Script<CrossPromoXmlData>(c => c.xmlLink = url);
		Host.Step();
		return (WWW)typeof(CrossPromoXmlData).GetField("www", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(promo);
	}

	private static void Reply(WWW www)
	{
		// Polls for up to 100 × 50 ms (five seconds), then steps three times so the component
		// handles the finished request.
		for (int i = 0; i < 100 && !www.isDone; i++) System.Threading.Thread.Sleep(50);
		Host.Step(3);
	}

	[Fact]
	public void CrossPromotionFillsTheArrayFromTheXml()
	{
		// A file URI under this test's own persistentDataPath, so no server is needed.
		string file = Path.Combine(Application.persistentDataPath, "promo.xml");
		File.WriteAllText(file, PromoXml);
		Reply(Promo(new Uri(file).AbsoluteUri));
		Assert.Equal(new[] { "a.png", "a-link", "b.png", "b-link" }, AdConstants.crossPromoArray);
	}

	[Fact]
	public void FailedOrLateCrossPromotionLeavesTheArray()
	{
		// A missing file must leave the four nulls in place.
		Reply(Promo(new Uri(Path.Combine(Application.persistentDataPath, "missing.xml")).AbsoluteUri));
		Assert.Equal(new string[4], AdConstants.crossPromoArray);

		// Port 0 lets the OS choose a free port. The reply is held back for 310 steps. The request
		// itself succeeds (error is null), yet the array stays untouched, so a reply that arrives
		// that late is not applied.
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		WWW www = Promo("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/promo.xml");
		using (TcpClient client = server.AcceptTcpClient())
		{
			Host.Step(310);
			byte[] body = Encoding.UTF8.GetBytes(PromoXml);
			NetworkStream stream = client.GetStream();
			byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(head, 0, head.Length);
			stream.Write(body, 0, body.Length);
			Reply(www);
			Assert.Null(www.error);
		}
		server.Stop();
		Assert.Equal(new string[4], AdConstants.crossPromoArray);
	}

	protected override void TearDown()
	{
		// Detaches this instance's handler so that later tests do not trigger it.
		Chartboost.didCloseInterstitial -= CountInterstitial;
	}
}
