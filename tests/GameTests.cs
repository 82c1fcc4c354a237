/*
 * Drives the game end to end through Program's text commands and checks what they print. Start
 * resets the static state that outlives Quit, writes a temporary config with the given mobile flag
 * and AdMob id, captures Console output and builds the scene. Run clears the capture, runs its
 * commands and returns what they printed. The tests share statics and the console, so they run one
 * at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	const string Link = "market://details?id=com.daldalor.trainsimulator3d";
	StringWriter output = new StringWriter();

	void Start(bool forMobile = true, string admobId = "ad-unit")
	{
		// Quit clears the objects, timed actions and coroutines left by the last test; the statics
		// below survive it and are reset by hand.
		Application.Quit();
		PlayerPrefs.DeleteAll();
		gameConfigs.adShownAt = -120;
		gameConfigs.adMobsCount = 0;
		gameConfigs.AdmobReady = gameConfigs.promoteClickOnce = false;
		Menu.showedtimes = 0;
		string config = Path.GetTempFileName();
		// The config allows one AdMob request with a 60 s AdmobTimer. Menu runs Chartboost,
		// LevelComplete runs Admob, LevelFail runs Rate then Promo, and InGame runs nothing.
		File.WriteAllText(config, "<c><ForMobile>" + forMobile + "</ForMobile><ADMOB_ID>" + admobId + "</ADMOB_ID><CHARTBOOST_ID>c</CHARTBOOST_ID><CHARTBOOST_ID2>s</CHARTBOOST_ID2>"
			+ "<AdmobTimer>60</AdmobTimer><AdmobMaxReq>1</AdmobMaxReq><popUpRequire>true</popUpRequire><imgPromoPath>" + Path.Combine(AppContext.BaseDirectory, "promo.png")
			+ "</imgPromoPath><imgPromoLinkTo>promo-link</imgPromoLinkTo><imgLinkTo>img-link</imgLinkTo><moreGamesLink>more-games</moreGamesLink><exitPageLink>exit-page</exitPageLink>"
			+ "<Menu><a>Chartboost</a></Menu><InGame/><LevelComplete><a>Admob</a></LevelComplete><LevelFail><a>Rate</a><a>Promo</a></LevelFail></c>");
		Console.SetOut(output);
		Program.Build(config);
	}

	string Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			Program.Run(command);
		return output.ToString();
	}

	static int Count(string text, string part)
	{
		// Counts non-overlapping matches: "a-b-c" split on "-" gives three pieces, so 2.
		return text.Split(part).Length - 1;
	}

	[Fact]
	public void StartUpKeepsTheScreenOnSetsPrefDefaultsAndRequestsAnAd()
	{
		Start();
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.Equal("somegame", PlayerPrefs.GetString("newgamename"));
		Assert.Equal("alloldgames", PlayerPrefs.GetString("oldgames"));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.NoAds));
		Assert.Contains("AdMob: interstitial requested for ad-unit", output.ToString());
		Assert.DoesNotContain("OpenURL", Run("wait 1", "tap 300 400"));
	}

	[Fact]
	public void RunActionsReturnsEarlyOffMobile()
	{
		Start(false);
		string text = Run("page LevelComplete");
		Assert.Contains("You Don't Have Mobile", text);
		Assert.DoesNotContain("Flurry", text);
	}

	[Fact]
	public void StoreLinksOpenOnceUntilReset()
	{
		Start();
		string text = Run("rate", "rate", "buypro", "buypro", "promo", "promo");
		// Rate and buy-pro each open the store link once, and promo opens the image link once;
		// after reset, two of the three open again.
		Assert.Equal(2, Count(text, "OpenURL: " + Link));
		Assert.Equal(1, Count(text, "OpenURL: img-link"));
		Assert.Equal(2, Count(Run("reset", "rate", "buypro", "promo"), "OpenURL"));
		Application.Quit();
		Program.Build(LoadXML.path);
		Assert.Contains("OpenURL: " + Link, Run("rate"));
	}

	[Fact]
	public void PromoImageShowsOnLevelCompleteAndOpensItsLinkOnlyWhenTappedInside()
	{
		Start();
		// Only a tap inside the promo image opens its link; after the Menu scene loads, no tap
		// does.
		Assert.DoesNotContain("OpenURL", Run("wait 1", "page LevelComplete", "tap 10 10"));
		Assert.Contains("OpenURL: promo-link", Run("tap 1000 700"));
		Assert.DoesNotContain("OpenURL", Run("scene Menu", "tap 1000 700"));
	}

	[Fact]
	public void AdActionsArePacedAndOffWithNoAds()
	{
		Start();
		// A second LevelComplete inside the pacing window prints the low-timer message. Chartboost
		// on the Menu page waits until a third Menu has started.
		string text = Run("wait 1", "page LevelComplete", "page LevelComplete", "scene Menu", "scene Menu", "page Menu");
		Assert.Equal(1, Count(text, "AdMob: interstitial shown"));
		Assert.Contains("timeer is low", text);
		Assert.DoesNotContain("Chartboost: interstitial shown", text);
		Assert.Contains("Chartboost: interstitial shown", Run("scene Menu", "page Menu"));
		// Each 61 s wait, past the 60 s AdmobTimer, lets a LevelComplete show an ad again: AdMob
		// first, then Chartboost.
		Assert.Contains("AdMob: interstitial shown", Run("wait 61", "page LevelComplete"));
		Assert.Contains("Chartboost: interstitial shown", Run("wait 61", "page LevelComplete"));
		PlayerPrefs.SetString(gameEnum.NoAds, "true");
		Assert.DoesNotContain("shown", Run("wait 61", "page LevelComplete", "page Menu"));
	}

	[Fact]
	public void RateAndPromoActionsOpenTheDialogAndPlaceThePromoSet()
	{
		Start();
		Assert.Contains("RateMe dialog for com.daldalor.trainsimulator3d", Run("page LevelFail"));
		Assert.NotNull(GameObject.Find("PromoSet(Clone)"));
	}

	[Fact]
	public void EveryPageLogsItsEvents()
	{
		Start();
		string text = Run("page Menu", "page InGame", "page LevelComplete", "page LevelFail 5", "page Shop");
		foreach (string hit in new[] { "Menu", "InGame 1", "LevelComplete 1", "LevelFail 5" })
			Assert.Contains("Analytics: pages/" + hit + "/", text);
		foreach (string flurry in new[] { "Menu", "InGame 1", "LevelComplete 1", "LevelFail 5", "Action_Shop_1" })
			Assert.Contains("Flurry: " + flurry + "\n", text);
		Assert.Contains("Analytics: Action /Shop/", text);
	}

	[Fact]
	public void InterstitialArrivalSetsAdmobReadyAndADismissalRequestsTheNextFortySecondsLater()
	{
		Start(admobId: "");
		// An empty id makes the stub fail the request on the next frame; wait 0.1 runs two frames.
		Assert.Contains("failedToReceiveAdEvent", Run("wait 0.1"));
		Assert.False(gameConfigs.AdmobReady);
		Start();
		Assert.False(gameConfigs.AdmobReady);
		Run("wait 0.1");
		Assert.True(gameConfigs.AdmobReady);
		Run("page LevelComplete");
		// The next request comes about 40 s after the page shows the ad: none by 39.9 s, one by
		// 40.1 s.
		Assert.DoesNotContain("requested", Run("wait 39.9"));
		Assert.Contains("AdMob: interstitial requested", Run("wait 0.2"));
	}

	[Fact]
	public void EachRateDialogAnswerClearsBackClicked()
	{
		Start();
		Run("back", "rate-button");
		Assert.False(gameConfigs.backClicked);
		Run("back", "remind-button");
		Assert.False(gameConfigs.backClicked);
	}

	[Fact]
	public void BackHidesMoreGamesThenShowsTheExitPage()
	{
		Start();
		Assert.Contains("showWebView(more-games)", Run("moregames"));
		Assert.Contains("hideWebView()", Run("back"));
		Assert.Contains("showWebView(exit-page)", Run("back"));
	}

	[Fact]
	public void PostOnFacebookLogsInAndLogsThePost()
	{
		Start();
		string text = Run("facebook");
		// The stub grants what is asked, so both flags are set, and the post reply carries the
		// store link.
		Assert.True(gameConfigs.isLoggedInOnFacebook && gameConfigs.hasPublishPermissions);
		Assert.Contains("message: " + Link, text);
	}
}
