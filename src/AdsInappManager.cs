/****************************************************
 * This script must be attached to an empty object 
 * Please make sure all the ad network and plugin 
 * have been integrated properly
 ***************************************************/

using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

/// <summary>
/// Holds the app's ad networks in one persistent object: Start opens a Leadbolt session and
/// initializes Unity Ads, a short coroutine then caches banner, interstitial and video ads, and the
/// public show methods try the networks in a fixed order, recaching whatever they just used. The
/// Chartboost callbacks subscribed in OnEnable only write to the log.
/// </summary>
public class AdsInappManager : MonoBehaviour
{
	
	/// <summary>
	/// Stays null until loadAdmobInterstitial first runs from the loadAds coroutine; each later
	/// load destroys and replaces it, so callers must test for null before IsLoaded.
	/// </summary>
	private InterstitialAd interstitial;
	/// <summary>
	/// Holds only the most recent banner made by showAdmobBanner.
	/// </summary>
	private BannerView bannerView;
	
	[Header("Android Settings")]
	public bool BraviTix;
	public bool PritaVan;
	public bool CyleTo;
	
	/// <summary>
	/// These IDs are set in the inspector and passed to the SDKs unchecked; an empty ID reaches the
	/// SDK as it is.
	/// </summary>
	public string AdmobAndroidBannerID;
	public string AdmobAndroidInterstitialID;
	public string LeadboltAndroidID;
	public string UnityAndroidID;
	
	
	private static AdsInappManager instance = null; //Static instance of AdsInappManager which allows it to be accessed by any other script.
	
	/// <summary>
	/// Keeps one manager across scene loads: the first instance marks itself persistent and claims
	/// the static field, and any later copy, such as one from reloading the scene that holds it,
	/// removes itself.
	/// </summary>
	void Awake ()
    {
		if (instance)
		{
			// The return that follows keeps the duplicate from overwriting instance, so the
			// surviving manager keeps its loaded ads and event subscriptions.
			DestroyImmediate(gameObject);
			return;
		}
		
		DontDestroyOnLoad(gameObject);
		instance = this;
    }
	
	
	/// <summary>
	/// The Leadbolt session is started before any Leadbolt caching, because the caching calls come
	/// later from the delayed loadAds coroutine rather than from here.
	/// </summary>
	void Start ()
	{
		/****************************************************
		 * Leadbolt related code start
		 ***************************************************/
		AppTrackerUnitySDK.AppTrackerAndroid.startSession(LeadboltAndroidID);
		/****************************************************
		 * Leadbolt related code end
		 ***************************************************/
		
		
		/****************************************************
		 * Unity Ads related code start
		 ***************************************************/
		
		if (Advertisement.isSupported) {
			// Unity Ads is initialized only where the platform supports it;
			// isUnityAdsVideoAvailable and showUnityAdsVideo are still called elsewhere without
			// that check.
			Advertisement.Initialize(UnityAndroidID);
		}
		
		/****************************************************
		 * Unity Ads related code end
		 ***************************************************/
		
		
		/****************************************************
		 * To load all ads in the later part of game start
		 ***************************************************/
		
		StartCoroutine(loadAds());
		
		/****************************************************
		 * To load all ads in the later part of game end
		 ***************************************************/
		
		DontDestroyOnLoad(gameObject);
	}
	
	
	
	void OnDestroy()
	{
		// A duplicate removed in Awake also receives OnDestroy, so this guard keeps it from
		// clearing the reference held by the surviving manager.
		if (instance == this)
			instance = null;
	}
	
	/****************************************************
	 * To load all ads in the later part of game
	 ***************************************************/
	
	IEnumerator  loadAds ()
	{
		// The 0.03 second wait moves all ad loading to a later frame, after Start and the SDK
		// initialization above have run.
		yield return new WaitForSeconds(0.03f);
		
		// The banner is created and loaded here; after this the AdMob interstitial field is also
		// set, so showInterstitialAd can show it.
		showAdmobBanner();
		// The Chartboost interstitial is cached at LevelComplete and the rewarded video at
		// GameScreen; the has and show calls in showInterstitialAd and showVideoAd use the same
		// locations, so a change here must be matched there.
		loadChartboostInterstitial();
		loadAdmobInterstitial();
		loadLeadboltInterstitial();
		loadLeadboltVideo();
		loadChartboostVideo();
	}
	
	/****************************************************
	 * It will display videos in the following order
	 * 1. Unity Ads Videos
	 * 2. Chartboost Videos
	 * 3. Leadbolt Videos
	 ***************************************************/
	
	public void showVideoAd () {
		
		// Unity Ads is tried first, then Chartboost, then Leadbolt, so the first network that
		// reports a video ready is the only one shown.
		if(isUnityAdsVideoAvailable()) {
			showUnityAdsVideo();
		}
		else if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.GameScreen)) {
			ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.GameScreen);
			// The next Chartboost video is cached as soon as this one is shown, so a later call
			// can find one ready.
			loadChartboostVideo();
		}
		else {
			// A Leadbolt video is shown only if isAdReady reports the "video" placement ready;
			// otherwise this call shows nothing.
			if (AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("video")) {
				AppTrackerUnitySDK.AppTrackerAndroid.loadModule("video");
			}
			
			// Leadbolt caching is requested whether or not a video was shown, so a failed attempt
			// still starts a new load.
			loadLeadboltVideo();
		}
	}
	
	/****************************************************
	 * It will display interstitials in the following order
	 * 1. Chartboost Interstitial
	 * 2. Leadbolt Interstitial
	 * 3. Admob Interstitial
	 * 4. Show Video Ad
	 ***************************************************/
	
	public void showInterstitialAd () {
		
		// Each branch starts a reload of the network it just used; when none of the three has an
		// interstitial ready, control goes on to showVideoAd, so a call may end in a video or in
		// nothing.
		if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.LevelComplete)) {
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.LevelComplete);
			loadChartboostInterstitial();
		}
		else {
			if (AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp")) {
				// The "inapp" name must match the one cached by loadLeadboltInterstitial and
				// checked by isAdReady just above.
				AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp");
				loadLeadboltInterstitial();
			}
			else {
				// interstitial is only assigned by loadAdmobInterstitial, which first runs from
				// the delayed coroutine; a call before then goes on to the video ad.
				if (interstitial != null && interstitial.IsLoaded()) {
					interstitial.Show();
					loadAdmobInterstitial();
				}
				else {
					showVideoAd();
				}
			}
		}
	}
	
	/****************************************************
	 * It will show more apps
	 ***************************************************/
	
	public void showMoreApps () {
		// Example: with PritaVan and CyleTo both ticked and BraviTix clear, only the second page
		// opens.
		if (BraviTix) {
			Application.OpenURL("https://store.example/apps/developer?id=studio-one");
		}
		else if (PritaVan) {
			Application.OpenURL("https://store.example/apps/developer?id=studio-two");
		}
		else if (CyleTo) {
			Application.OpenURL("https://store.example/apps/developer?id=studio-three");
		}
	}
	
	/****************************************************
	 * It will show rate us screen
	 ***************************************************/
	
	public void showRateUs () {
		// Builds a store URI from the app's own bundle identifier, so the rating page matches
		// whatever package the build uses.
		Application.OpenURL("market://details?id="+Application.bundleIdentifier);
	}
	
	/****************************************************
	 * Admob banner 
	 ***************************************************/
	
	public void showAdmobBanner() {
		// Create a smart banner at the top of the screen.
		// Each call makes a new banner view; calling again does not reuse or release the previous
		// one.
		bannerView = new BannerView(AdmobAndroidBannerID, AdSize.SmartBanner, AdPosition.Top);
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}
	
	
	/****************************************************
	 * Admob interstitial
	 ***************************************************/
	
	public void loadAdmobInterstitial() {
		// Create an interstitial.
		// A new interstitial object is made per load because an AdMob interstitial can be shown
		// only once; the previous one is destroyed first.
		if (interstitial != null)
			interstitial.Destroy();
		// The new object begins loading right away; IsLoaded stays false until that load finishes,
		// so a show call made in the meantime falls through.
		interstitial = new InterstitialAd(AdmobAndroidInterstitialID);
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
	
	public void showAdmobInterstitial () {
		// Unlike the AdMob branch of showInterstitialAd, this has no fallback: if nothing is
		// loaded, the call does nothing.
		if (interstitial != null && interstitial.IsLoaded()) {
			interstitial.Show();
			loadAdmobInterstitial();
		}
	}
	
	
	/****************************************************
	 * Unity Ads
	 ***************************************************/
	
	public bool isUnityAdsVideoAvailable() {
		// IsReady and Show are called with no placement name, so both refer to Unity Ads' default
		// placement.
		return Advertisement.IsReady();
	}
	
	public void showUnityAdsVideo() {
		Advertisement.Show();
	}
	
	
	/****************************************************
	 * Leadbolt
	 ***************************************************/
	
	/****************************************************
	 * Leadbolt Interstitial Start
	 ***************************************************/
	
	public void loadLeadboltInterstitial () {
		// Only caches the "inapp" placement; showInterstitialAd checks it with isAdReady and shows
		// it with loadModule under the same name.
		AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("inapp");
	}
	
	/****************************************************
	 * Leadbolt Interstitial End
	 ***************************************************/
	
	
	/****************************************************
	 * Leadbolt Video Start
	 ***************************************************/
	
	public void loadLeadboltVideo () {
		AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("video");
	}
	
	/// <summary>
	/// This is the same readiness check that showVideoAd makes inline before it shows a Leadbolt
	/// video.
	/// </summary>
	public bool isLeadboltVideoAvailable () {
		return AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("video");
	}
	
	/****************************************************
	 * Leadbolt Video End
	 ***************************************************/

	
	
	/****************************************************
	 * Chartboost Interstitial Start
	 ***************************************************/
	
	public void loadChartboostInterstitial () {
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.LevelComplete);
	}
	
	/****************************************************
	 * Chartboost Interstitial End
	 ***************************************************/
	
	
	/****************************************************
	 * Chartboost Video Start
	 ***************************************************/
	
	public bool _isChartboostHasRewardedVideo() {
		// This matches the Chartboost check in showVideoAd, including the GameScreen location used
		// when caching.
		return ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.GameScreen);
	}
	
	public void loadChartboostVideo () {
		ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.GameScreen);
	}
	
	/****************************************************
	 * Chartboost Video End
	 ***************************************************/
	
	
	
	/****************************************************
	 * Chartboost Interstitial delegates Start
	 ***************************************************/
	
	void OnEnable() {
		// Chartboost's events are static, so every handler added here is removed under the same
		// name in OnDisable; otherwise a disabled or destroyed manager would go on receiving
		// callbacks.
		ChartboostSDK.Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		ChartboostSDK.Chartboost.didDismissInterstitial += didDismissInterstitial;
		ChartboostSDK.Chartboost.didCloseInterstitial += didCloseInterstitial;
		ChartboostSDK.Chartboost.didClickInterstitial += didClickInterstitial;
		ChartboostSDK.Chartboost.didCacheInterstitial += didCacheInterstitial;
		ChartboostSDK.Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		ChartboostSDK.Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		
		ChartboostSDK.Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
		ChartboostSDK.Chartboost.didDismissMoreApps += didDismissMoreApps;
		ChartboostSDK.Chartboost.didCloseMoreApps += didCloseMoreApps;
		ChartboostSDK.Chartboost.didClickMoreApps += didClickMoreApps;
		ChartboostSDK.Chartboost.didCacheMoreApps += didCacheMoreApps;
		ChartboostSDK.Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps;
		ChartboostSDK.Chartboost.didDisplayMoreApps += didDisplayMoreApps;
		
		ChartboostSDK.Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		ChartboostSDK.Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		ChartboostSDK.Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		ChartboostSDK.Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		ChartboostSDK.Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		ChartboostSDK.Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		ChartboostSDK.Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
		
		ChartboostSDK.Chartboost.didCacheInPlay += didCacheInPlay;
		ChartboostSDK.Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;
		ChartboostSDK.Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
		ChartboostSDK.Chartboost.willDisplayVideo += willDisplayVideo;
	}
	
	void OnDisable() {
		// This mirrors OnEnable one for one; an event added to one list must be added to the
		// other.
		ChartboostSDK.Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		ChartboostSDK.Chartboost.didDismissInterstitial -= didDismissInterstitial;
		ChartboostSDK.Chartboost.didCloseInterstitial -= didCloseInterstitial;
		ChartboostSDK.Chartboost.didClickInterstitial -= didClickInterstitial;
		ChartboostSDK.Chartboost.didCacheInterstitial -= didCacheInterstitial;
		ChartboostSDK.Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
		ChartboostSDK.Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
		
		ChartboostSDK.Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
		ChartboostSDK.Chartboost.didDismissMoreApps -= didDismissMoreApps;
		ChartboostSDK.Chartboost.didCloseMoreApps -= didCloseMoreApps;
		ChartboostSDK.Chartboost.didClickMoreApps -= didClickMoreApps;
		ChartboostSDK.Chartboost.didCacheMoreApps -= didCacheMoreApps;
		ChartboostSDK.Chartboost.shouldDisplayMoreApps -= shouldDisplayMoreApps;
		ChartboostSDK.Chartboost.didDisplayMoreApps -= didDisplayMoreApps;
		
		ChartboostSDK.Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
		ChartboostSDK.Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		ChartboostSDK.Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		ChartboostSDK.Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
		ChartboostSDK.Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		ChartboostSDK.Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
		ChartboostSDK.Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		ChartboostSDK.Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
		
		ChartboostSDK.Chartboost.didCacheInPlay -= didCacheInPlay;
		ChartboostSDK.Chartboost.didFailToLoadInPlay -= didFailToLoadInPlay;
		ChartboostSDK.Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
		ChartboostSDK.Chartboost.willDisplayVideo -= willDisplayVideo;
	}
	
	/// <summary>
	/// Each handler from here down only writes the event and location to the Unity log; none
	/// changes any state in this class.
	/// </summary>
	void didFailToLoadInterstitial(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error) {
		Debug.Log(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
	}
	
	void didDismissInterstitial(ChartboostSDK.CBLocation location) {
		Debug.Log("didDismissInterstitial: " + location);
	}
	
	void didCloseInterstitial(ChartboostSDK.CBLocation location) {
		Debug.Log("didCloseInterstitial: " + location);
	}
	
	void didClickInterstitial(ChartboostSDK.CBLocation location) {
		Debug.Log("didClickInterstitial: " + location);
	}
	
	void didCacheInterstitial(ChartboostSDK.CBLocation location) {
		Debug.Log("didCacheInterstitial: " + location);
	}
	
	bool shouldDisplayInterstitial(ChartboostSDK.CBLocation location) {
		Debug.Log("shouldDisplayInterstitial: " + location);
		// Always answering true means this handler never stops Chartboost from showing an
		// interstitial at any location.
		return true;
	}
	
	void didDisplayInterstitial(ChartboostSDK.CBLocation location) {
		Debug.Log("didDisplayInterstitial: " + location); 
	}
	
	
	void didFailToLoadMoreApps(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error) {
		Debug.Log(string.Format("didFailToLoadMoreApps: {0} at location: {1}", error, location));
	}
	
	void didDismissMoreApps(ChartboostSDK.CBLocation location) {
		Debug.Log(string.Format("didDismissMoreApps at location: {0}", location));
	}
	
	void didCloseMoreApps(ChartboostSDK.CBLocation location) {
		Debug.Log(string.Format("didCloseMoreApps at location: {0}", location));
	}
	
	void didClickMoreApps(ChartboostSDK.CBLocation location) {
		Debug.Log(string.Format("didClickMoreApps at location: {0}", location));
	}
	
	void didCacheMoreApps(ChartboostSDK.CBLocation location) {
		Debug.Log(string.Format ("didCacheMoreApps at location: {0}", location));
	}
	
	bool shouldDisplayMoreApps(ChartboostSDK.CBLocation location) {
		Debug.Log(string.Format("shouldDisplayMoreApps at location: {0}", location));
		// Like the interstitial and video versions, this handler answers true for every location.
		return true;
	}
	
	void didDisplayMoreApps(ChartboostSDK.CBLocation location) {
		Debug.Log("didDisplayMoreApps: " + location);
	}
	
	
	void didFailToRecordClick(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error) {
		Debug.Log(string.Format("didFailToRecordClick: {0} at location: {1}", error, location));
	}
	
	void didFailToLoadRewardedVideo(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error) {
		Debug.Log(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
	}
	
	void didDismissRewardedVideo(ChartboostSDK.CBLocation location) {
		Debug.Log("didDismissRewardedVideo: " + location);
	}
	
	void didCloseRewardedVideo(ChartboostSDK.CBLocation location) {
		Debug.Log("didCloseRewardedVideo: " + location);
	}
	
	void didClickRewardedVideo(ChartboostSDK.CBLocation location) {
		Debug.Log("didClickRewardedVideo: " + location);
	}
	
	void didCacheRewardedVideo(ChartboostSDK.CBLocation location) {
		Debug.Log("didCacheRewardedVideo: " + location);
	}
	
	bool shouldDisplayRewardedVideo(ChartboostSDK.CBLocation location) {
		Debug.Log("shouldDisplayRewardedVideo: " + location);
		return true;
	}
	
	/// <summary>
	/// The reward amount is only logged; nothing in this class grants it to the player.
	/// </summary>
	void didCompleteRewardedVideo(ChartboostSDK.CBLocation location, int reward) {
		Debug.Log(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
	}
	
	void didDisplayRewardedVideo(ChartboostSDK.CBLocation location) {
		Debug.Log("didDisplayRewardedVideo: " + location);
	}
	
	void didCacheInPlay(ChartboostSDK.CBLocation location) {
		Debug.Log("didCacheInPlay called: " + location);
	}
	
	void didFailToLoadInPlay(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error) {
		Debug.Log(string.Format("didFailToLoadInPlay: {0} at location: {1}", error, location));
	}

	/// <summary>
	/// This event carries no location, so the log line has nothing to identify the ad.
	/// </summary>
	void didPauseClickForConfirmation() {
		Debug.Log("didPauseClickForConfirmation called");
	}

	void willDisplayVideo(ChartboostSDK.CBLocation location) {
		Debug.Log("willDisplayVideo: " + location);
	}
}
