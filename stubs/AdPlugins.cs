/****************************************************
 * Stand-ins for the ad plug-ins, which can't be had here: Unity Ads
 * (UnityEngine.Advertisements), AdMob (GoogleMobileAds.Api),
 * Chartboost (ChartboostSDK) and Leadbolt (AppTrackerUnitySDK).
 * No network is reached. Each holds the ad that a load or cache call
 * asked for until it is shown (an AdMob request is answered in the
 * next frame); showing says which network showed what, and with no
 * ad held shows nothing.
 ***************************************************/

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ads that the plug-ins hold, by network and kind, until shown.
/// </summary>
static class HeldAds
{
	internal static readonly HashSet<string> held = new HashSet<string>();

	internal static void load (string ad)
	{
		held.Add(ad);
		Debug.Log(ad + " loaded");
	}

	internal static void show (string ad)
	{
		if (held.Remove(ad))
			Debug.Log(ad + " shown");
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>
	/// Unity Ads; supported, as on the Android device that the scripts target.
	/// </summary>
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }

		public static void Initialize (string appId)
		{
			HeldAds.load("Unity Ads video");
		}

		public static bool IsReady ()
		{
			return HeldAds.held.Contains("Unity Ads video");
		}

		public static void Show ()
		{
			HeldAds.show("Unity Ads video");
		}
	}
}

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// A banner's size.
	/// </summary>
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	/// <summary>
	/// An ad request.
	/// </summary>
	public class AdRequest
	{
		/// <summary>
		/// Builds an empty request.
		/// </summary>
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest();
			}
		}
	}

	/// <summary>
	/// Why an ad failed to load.
	/// </summary>
	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	/// <summary>
	/// An AdMob banner; it shows once loaded.
	/// </summary>
	public class BannerView
	{
		readonly AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.position = position;
		}

		public void LoadAd (AdRequest request)
		{
			Debug.Log("AdMob banner shown at " + position);
		}
	}

	/// <summary>
	/// An AdMob interstitial, loaded in the frame after it is requested and shown once.
	/// </summary>
	public class InterstitialAd
	{
		int loadedFrame = -1;

		public InterstitialAd (string adUnitId)
		{
		}

		public void LoadAd (AdRequest request)
		{
			loadedFrame = Time.frameCount + 1;
			Debug.Log("AdMob interstitial requested");
		}

		public bool IsLoaded ()
		{
			return loadedFrame >= 0 && Time.frameCount >= loadedFrame;
		}

		public void Show ()
		{
			if (IsLoaded())
				Debug.Log("AdMob interstitial shown");
			loadedFrame = -1;
		}

		public void Destroy ()
		{
			loadedFrame = -1;
			Debug.Log("AdMob interstitial destroyed");
		}
	}
}

namespace ChartboostSDK
{
	/// <summary>
	/// Where in the game an ad shows; prints its name.
	/// </summary>
	public class CBLocation
	{
		public static readonly CBLocation GameScreen = new CBLocation("GameScreen");
		public static readonly CBLocation LevelComplete = new CBLocation("LevelComplete");
		readonly string name;

		CBLocation (string name)
		{
			this.name = name;
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public enum CBImpressionError
	{
		Internal,
		NoAdFound
	}

	/// <summary>
	/// Chartboost interstitials and rewarded videos by location. Caching raises didCache…; showing
	/// asks shouldDisplay… and then raises didDisplay…. The events it never meets here (failures,
	/// clicks, closes, more apps, in-play) are never raised.
	/// </summary>
	public static class Chartboost
	{
#pragma warning disable 0067
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial, didFailToLoadMoreApps, didFailToLoadRewardedVideo, didFailToLoadInPlay;
		public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial, didClickInterstitial, didCacheInterstitial, didDisplayInterstitial;
		public static event Action<CBLocation> didDismissMoreApps, didCloseMoreApps, didClickMoreApps, didCacheMoreApps, didDisplayMoreApps;
		public static event Action<CBLocation> didDismissRewardedVideo, didCloseRewardedVideo, didClickRewardedVideo, didCacheRewardedVideo, didDisplayRewardedVideo;
		public static event Action<CBLocation> didCacheInPlay, willDisplayVideo;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial, shouldDisplayMoreApps, shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action didPauseClickForConfirmation;
#pragma warning restore 0067

		public static void cacheInterstitial (CBLocation location)
		{
			cache("interstitial", location, didCacheInterstitial);
		}

		public static bool hasInterstitial (CBLocation location)
		{
			return HeldAds.held.Contains(ad("interstitial", location));
		}

		public static void showInterstitial (CBLocation location)
		{
			show("interstitial", location, shouldDisplayInterstitial, didDisplayInterstitial);
		}

		public static void cacheRewardedVideo (CBLocation location)
		{
			cache("rewarded video", location, didCacheRewardedVideo);
		}

		public static bool hasRewardedVideo (CBLocation location)
		{
			return HeldAds.held.Contains(ad("rewarded video", location));
		}

		public static void showRewardedVideo (CBLocation location)
		{
			show("rewarded video", location, shouldDisplayRewardedVideo, didDisplayRewardedVideo);
		}

		static string ad (string kind, CBLocation location)
		{
			return "Chartboost " + kind + " at " + location;
		}

		static void cache (string kind, CBLocation location, Action<CBLocation> didCache)
		{
			HeldAds.load(ad(kind, location));
			if (didCache != null)
				didCache(location);
		}

		static void show (string kind, CBLocation location, Func<CBLocation, bool> shouldDisplay, Action<CBLocation> didDisplay)
		{
			if (!HeldAds.held.Contains(ad(kind, location)) || (shouldDisplay != null && !shouldDisplay(location)))
				return;
			HeldAds.show(ad(kind, location));
			if (didDisplay != null)
				didDisplay(location);
		}
	}
}

namespace AppTrackerUnitySDK
{
	/// <summary>
	/// Leadbolt: a session and ad modules by placement, cached and then shown.
	/// </summary>
	public static class AppTrackerAndroid
	{
		public static void startSession (string appKey)
		{
			Debug.Log("Leadbolt session started");
		}

		public static void loadModuleToCache (string placement)
		{
			HeldAds.load("Leadbolt " + placement);
		}

		public static bool isAdReady (string placement)
		{
			return HeldAds.held.Contains("Leadbolt " + placement);
		}

		/// <summary>
		/// Shows the cached module.
		/// </summary>
		public static void loadModule (string placement)
		{
			HeldAds.show("Leadbolt " + placement);
		}
	}
}
