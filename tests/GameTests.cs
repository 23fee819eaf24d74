/*
 * Drives the game's scripts through Program.play and the engine's frame loop, then asserts on the
 * text they print. The constructor resets the shared static state of Player, HeldAds and
 * PlayerPrefs, refills the scene table and sends Console into one StringWriter. play and seenAfter
 * clear that buffer before acting, so each returns only what one batch of typed lines or one
 * direct call printed. Some tests build a manager with unstartedManager or step Player.Frame by
 * hand to control exactly which frames run.
 */
using System;
using System.IO;
using ChartboostSDK;
using UnityEngine;
using Xunit;

// The stand-ins hold static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of the scripts, played as the example joins them: typed lines in, what the player sees
/// out. Each test starts on a fresh player and sets every saved value that it reads.
/// </summary>
public class GameTests
{
	/// <summary>
	/// One writer serves the whole test: each capture clears its StringBuilder instead of making a
	/// new writer, so Console keeps writing to this same object.
	/// </summary>
	readonly StringWriter seen = new StringWriter();

	public GameTests ()
	{
		// Reset destroys every live object and empties routines, held ads and saved values.
		// Because PlayerPrefs.values becomes an empty dictionary rather than null, the saved
		// getter never reads PlayerPrefs.txt, so values left by an earlier run can't leak in.
		Player.Reset();
		Program.fillScenes();
		// Main sets the same identifier; rateUsOpensTheStorePageOfThisApp expects the store page
		// built from it.
		Application.bundleIdentifier = "com.example.shooter";
		// Redirected only after Reset, so messages that Reset's destroys send to old scripts go to
		// the earlier writer, not into this test's buffer.
		Console.SetOut(seen);
	}

	/// <summary>
	/// What the player sees while these lines are played.
	/// </summary>
	string play (params string[] lines)
	{
		// Each Program.play runs frames until no load is pending. After "load n", for example, the
		// load frame builds the scene (Awake, OnEnable) and one more frame sends Start and Update,
		// so both show up in the returned text.
		seen.GetStringBuilder().Clear();
		foreach (string line in lines)
			Program.play(line);
		return seen.ToString();
	}

	/// <summary>
	/// Runs a script method directly, with no frame afterwards, so pending loads and coroutines
	/// stay as they were.
	/// </summary>
	string seenAfter (Action act)
	{
		seen.GetStringBuilder().Clear();
		act();
		return seen.ToString();
	}

	/// <summary>
	/// Counts only components on active GameObjects, because FindObjectsOfType skips hidden ones.
	/// </summary>
	static int count<T> () where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectsOfType<T>().Length;
	}

	static T the<T> () where T : UnityEngine.Object
	{
		// Fails the test unless exactly one such live component exists.
		return Assert.Single(UnityEngine.Object.FindObjectsOfType<T>());
	}

	/// <summary>
	/// An ad manager that has had Awake and OnEnable but no Start, so no ad is loaded.
	/// </summary>
	static AdsInappManager unstartedManager ()
	{
		// Not built by a scene load, so nothing runs a frame until the test does; the first
		// Player.Frame would send Start.
		return (AdsInappManager)new GameObject("AdsInAppManager").AddComponent(typeof(AdsInappManager));
	}

	[Fact]
	public void adStartUpKeepsOneManagerAndLoadsEveryAdAfterTheDelay ()
	{
		// "load 0" covers the load frame and the Start frame only, and no AdMob line appears
		// there.
		string started = play("load 0");
		Assert.Contains("Leadbolt session started", started);
		Assert.Contains("Unity Ads video loaded", started);
		Assert.DoesNotContain("AdMob", started);

		// The empty line runs one more frame, in which coroutines started earlier resume; a
		// WaitForSeconds here waits exactly one frame, so the delayed ads are expected in this
		// output.
		string delayed = play("");
		foreach (string ad in new[] { "AdMob banner shown at Top", "Chartboost interstitial at LevelComplete loaded", "AdMob interstitial requested", "Leadbolt inapp loaded", "Leadbolt video loaded", "Chartboost rewarded video at GameScreen loaded" })
			Assert.Contains(ad, delayed);

		// Returning to scene 0 builds a second manager; one live manager and no second Leadbolt
		// session mean the newcomer must go before it starts.
		play("load 1", "load 0");
		Assert.Equal(1, count<AdsInappManager>());
		Assert.DoesNotContain("Leadbolt session", play(""));
	}

	[Fact]
	public void videoAdShowsUnityAdsFirstThenChartboostRecached ()
	{
		play("load 0", "");
		AdsInappManager ads = the<AdsInappManager>();
		// HeldAds.show removes the Unity Ads entry, so the second call finds it gone and must fall
		// through to Chartboost.
		Assert.Contains("Unity Ads video shown", seenAfter(ads.showVideoAd));
		string chartboost = seenAfter(ads.showVideoAd);
		Assert.Contains("Chartboost rewarded video at GameScreen shown", chartboost);
		Assert.Contains("Chartboost rewarded video at GameScreen loaded", chartboost);
	}

	[Fact]
	public void videoAdWithNoneReadyShowsNothingAndCachesLeadbolt ()
	{
		AdsInappManager ads = unstartedManager();
		// No Start ran, so HeldAds holds nothing; the first call shows nothing but caches the
		// Leadbolt video, which the second call then shows.
		string none = seenAfter(ads.showVideoAd);
		Assert.DoesNotContain("shown", none);
		Assert.Contains("Leadbolt video loaded", none);
		Assert.Contains("Leadbolt video shown", seenAfter(ads.showVideoAd));
	}

	[Fact]
	public void interstitialShowsChartboostFirstAndRecachesIt ()
	{
		play("load 0", "");
		string chartboost = seenAfter(the<AdsInappManager>().showInterstitialAd);
		Assert.Contains("Chartboost interstitial at LevelComplete shown", chartboost);
		Assert.Contains("Chartboost interstitial at LevelComplete loaded", chartboost);
		Assert.DoesNotContain("Unity Ads video shown", chartboost);
	}

	[Fact]
	public void interstitialFallsToLeadboltThenAdMobThenTheVideoAd ()
	{
		// Hidden, the manager gets no Start from the frames that answer the AdMob request.
		AdsInappManager ads = unstartedManager();
		// Hiding removes it from FindObjectsOfType, which Frame uses to pick scripts for Start and
		// Update.
		ads.gameObject.SetActive(false);
		ads.loadAdmobInterstitial();
		// The AdMob request was made this frame and IsLoaded needs frameCount to reach loadedFrame
		// (frameCount + 1), so the request is still unanswered.
		string unanswered = seenAfter(ads.showInterstitialAd);
		Assert.DoesNotContain("AdMob interstitial shown", unanswered);
		Assert.Contains("Leadbolt video loaded", unanswered);

		// This frame answers the AdMob request; the Leadbolt cache that follows must still win,
		// which sets Leadbolt ahead of AdMob.
		Player.Frame();
		ads.loadLeadboltInterstitial();
		string leadbolt = seenAfter(ads.showInterstitialAd);
		Assert.Contains("Leadbolt inapp shown", leadbolt);
		Assert.Contains("Leadbolt inapp loaded", leadbolt);
		Assert.DoesNotContain("AdMob", leadbolt);

		// Reset clears HeldAds, including the cached Leadbolt video, so AdMob is the only ad left.
		// Time.frameCount is not reset, but loadedFrame counts from the current frame anyway.
		Player.Reset();
		ads = unstartedManager();
		ads.gameObject.SetActive(false);
		ads.loadAdmobInterstitial();
		Player.Frame();
		string admob = seenAfter(ads.showInterstitialAd);
		Assert.Contains("AdMob interstitial shown", admob);
		Assert.Contains("AdMob interstitial requested", admob);
	}

	[Fact]
	public void moreAppsOpensTheFirstFlaggedStudioOrNothing ()
	{
		play("load 0");
		Assert.DoesNotContain("Opening", play("showMoreApps"));
		// Each "set" writes a public bool through reflection. With two flags set, the expected
		// address shows which flagged studio the script checks first.
		Assert.Contains("Opening https://store.example/apps/developer?id=studio-two", play("set CyleTo true", "set PritaVan true", "showMoreApps"));
	}

	[Fact]
	public void rateUsOpensTheStorePageOfThisApp ()
	{
		play("load 0");
		Assert.Contains("Opening market://details?id=com.example.shooter", play("showRateUs"));
	}

	[Fact]
	public void chartboostEventsAreLoggedOnlyWhileTheManagerIsEnabled ()
	{
		AdsInappManager ads = unstartedManager();
		// Both Chartboost events are expected to be logged while the manager is alive and enabled.
		Assert.Contains("didCacheInterstitial: LevelComplete", seenAfter(ads.loadChartboostInterstitial));
		Assert.Contains("shouldDisplayInterstitial: LevelComplete", seenAfter(ads.showInterstitialAd));
		// DestroyImmediate sends OnDisable and then OnDestroy; after that a raised event must
		// print nothing.
		UnityEngine.Object.DestroyImmediate(ads.gameObject);
		Assert.DoesNotContain("didCacheRewardedVideo", seenAfter(() => Chartboost.cacheRewardedVideo(CBLocation.GameScreen)));
	}

	[Fact]
	public void levelSelectLocksFromTheFirstUnclearedLevelAndGoesBack ()
	{
		PlayerPrefs.SetInt("level2Cleared", 1);
		PlayerPrefs.SetInt("level3Cleared", 1);
		// Set to 0 explicitly, so level 4 is the first uncleared level whatever default the script
		// assumes.
		PlayerPrefs.SetInt("level4Cleared", 0);
		play("load 0", "");
		string opened = play("load 1");
		Assert.DoesNotContain("level3Button shows", opened);
		for (int level = 4; level <= 15; level++)
			Assert.Contains("level" + level + "Button shows lockedImage", opened);
		Assert.Contains("Chartboost interstitial at LevelComplete shown", opened);
		Assert.Equal(1, PlayerPrefs.GetInt("level1Cleared"));

		// Press holds the key for one frame only, because Frame resets pressed to None after
		// Update.
		Assert.Contains("Scene 0 loaded", play("escape"));
		string back = play("load 1", "backClicked");
		Assert.Contains("SoundManager plays soundToPlay", back);
		Assert.Contains("cpIcon shown", back);
		Assert.Contains("Scene 0 loaded", back);
	}

	[Fact]
	public void choosingAClearedLevelSavesItsSettingsAndAnUnclearedOneSaysSorry ()
	{
		PlayerPrefs.SetInt("level4Cleared", 1);
		play("load 0", "load 1");
		string chosen = play("levelClicked 4");
		Assert.Contains("SoundManager plays soundToPlay", chosen);
		Assert.Contains("Scene 6 loaded", chosen);
		Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal(25f, PlayerPrefs.GetFloat("enemyHealthLoss"));
		Assert.Equal(1.2f, PlayerPrefs.GetFloat("ourHealthLoss"));
		Assert.Equal(30, PlayerPrefs.GetInt("bulletsAllowed"));
		Assert.Equal(6f, PlayerPrefs.GetFloat("enemiesToKill"));

		// Reset left no level5Cleared value, so level 5 counts as uncleared.
		string sorry = play("load 1", "levelClicked 5");
		Assert.Contains("popUpHeadingText: Sorry", sorry);
		Assert.Contains("popUpCanvas shown", sorry);
		Assert.DoesNotContain("Scene 6", sorry);
		Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
	}

	[Fact]
	public void weaponSelectStoresTheWeaponAndOpensOtherGames ()
	{
		play("load 0", "load 6");
		Assert.Contains("Scene 7 loaded", play("sniperClicked"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("currentWeapon"));
		play("load 6", "pistolClicked");
		Assert.Equal(2f, PlayerPrefs.GetFloat("currentWeapon"));
		Assert.Contains("Scene 1 loaded", play("load 6", "backClicked"));
		Assert.Contains("Opening https://play.google.com/store/apps/details?id=YOUR_ANDROID_GAME_ID_6", play("load 6", "moreGameClicked 6"));
	}

	[Fact]
	public void tutorialShowsAnInterstitialAndGoesBackOrToLoading ()
	{
		play("load 0", "");
		Assert.Contains("Chartboost interstitial at LevelComplete shown", play("load 7"));
		string back = play("backClicked");
		Assert.Contains("SoundManager plays soundToPlay", back);
		Assert.Contains("Scene 6 loaded", back);
		string started = play("load 7", "startClicked");
		Assert.Contains("SoundManager plays soundToPlay", started);
		Assert.Contains("Scene 2 loaded", started);
	}

	[Fact]
	public void loadingShowsATipAndLoadsTheGameWithTimeRunning ()
	{
		// Time.timeScale is static and Reset leaves it alone, so starting at 0 shows that Loading
		// itself sets it back to 1.
		Time.timeScale = 0;
		string loading = play("load 2");
		// Accepts text1 through text10 at a word boundary, so a tip from outside 1 to 10 fails.
		Assert.Matches("quickTip shows text([1-9]|10)\\b", loading);
		Assert.Contains("Scene 3 loaded", loading);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void levelCompletedShowsTheTimeUnlocksTheNextLevelAndShowsAds ()
	{
		PlayerPrefs.SetString("your_time", "01:23");
		PlayerPrefs.SetInt("currentLevel", 3);
		play("load 0", "");
		string completed = play("load 4");
		Assert.Contains("yourTimeText: 01:23", completed);
		Assert.Equal(1, PlayerPrefs.GetInt("level4Cleared"));
		Assert.Contains("cpInterstitial shown", completed);
		Assert.Contains("Unity Ads video shown", completed);

		Assert.Contains("Scene 2 loaded", play("nextLevelClicked"));
		Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal(30, PlayerPrefs.GetInt("bulletsAllowed"));
		Assert.Contains("Scene 2 loaded", play("load 4", "replayClicked"));
		string home = play("load 4", "homeClicked");
		Assert.Contains("cpIcon shown", home);
		Assert.Contains("Scene 0 loaded", home);
	}

	[Fact]
	public void nextLevelAdvancesUpToTheLastLevelAndThenRepeatsIt ()
	{
		PlayerPrefs.SetString("your_time", "");
		// From 14, one click reaches level 15; the second click expects the level to stay at 15.
		PlayerPrefs.SetInt("currentLevel", 14);
		play("load 0", "load 4", "nextLevelClicked");
		Assert.Equal(15, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("level15Cleared"));
		Assert.Equal(7f, PlayerPrefs.GetFloat("ourHealthLoss"));
		play("load 4", "nextLevelClicked");
		Assert.Equal(15, PlayerPrefs.GetInt("currentLevel"));
	}

	[Fact]
	public void levelFailedShowsTheFirstReasonAndClearsOnlyThatFlag ()
	{
		PlayerPrefs.SetString("your_time", "02:00");
		// Hostage off, ammo and health on: ammo is the first reason met, and only its flag is
		// cleared.
		PlayerPrefs.SetFloat("reasonWasHostage", 0);
		PlayerPrefs.SetFloat("reasonWasAmmo", 1);
		PlayerPrefs.SetFloat("reasonWasHealth", 1);
		play("load 0", "");
		string failed = play("load 5");
		Assert.Contains("yourTimeText: 02:00", failed);
		Assert.Contains("message: OPS! YOU'RE OUT OF AMMO, BETTER LUCK NEXT TIME", failed);
		Assert.Equal(0f, PlayerPrefs.GetFloat("reasonWasAmmo"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("reasonWasHealth"));
		Assert.Contains("cpInterstitial shown", failed);
		Assert.Contains("Unity Ads video shown", failed);
		Assert.Contains("Scene 2 loaded", play("load 5", "replayClicked"));
		Assert.Contains("cpIcon shown", play("load 5", "homeClicked"));

		// With the hostage flag on as well, it comes before ammo, and the ammo flag stays 1.
		PlayerPrefs.SetFloat("reasonWasHostage", 1);
		PlayerPrefs.SetFloat("reasonWasAmmo", 1);
		Assert.Contains("message: OPS! YOU KILLED THE HOSTAGE, BEWARE NEXT TIME", play("load 5"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("reasonWasAmmo"));
	}

	[Fact]
	public void popUpsKeepOneManagerShowTheirButtonsAndQuit ()
	{
		play("load 0", "load 1", "load 0");
		Assert.Equal(1, count<PopUpManager>());
		string alert = play("DisplayPopUp");
		Assert.Contains("okButton shown", alert);
		Assert.Contains("appQuitYesButton hidden", alert);
		Assert.Contains("popUpCanvas shown", alert);
		Assert.Contains("popUpCanvas hidden", play("OKPressed"));

		string quit = play("displayApplicationQuitPopup");
		Assert.Contains("appQuitYesButton shown", quit);
		Assert.Contains("appQuitNoButton shown", quit);
		Assert.Contains("okButton hidden", quit);
		Assert.Contains("popUpMessageText: Are you sure you want to quit this game?", quit);
		play("quitGame");
		Assert.True(Player.quitting);
	}

	[Fact]
	public void clickSoundKeepsOneManagerAndPlaysItsClip ()
	{
		play("load 0", "load 1", "load 0");
		Assert.Equal(1, count<SoundManager>());
		Assert.Contains("SoundManager plays soundToPlay", play("playSound"));
	}

	[Fact]
	public void hostageFacesTheCameraOnlyOnceTheWarHasStarted ()
	{
		// "set" finds the first live script that has the field, MainGameScript, and
		// Convert.ChangeType turns "true" into a bool. Its play then runs the frame in which
		// Hostage acts.
		Assert.DoesNotContain("turns to face", play("load 3", ""));
		Assert.Contains("Hostage turns to face Main Camera", play("set _isWarStarted true"));
	}
}
