// Stand-ins for the ad SDKs, which are not rebuilt: Unity Ads (UnityEngine.Advertisements), the
// Android native plugin's AdMob controller, toast and popup, AppLovin, Leadbolt (AppTrackerUnitySDK)
// and Chartboost (ChartboostSDK). Setting up is silent; an ad is ready after the network's own load
// or cache call; showing one prints a line "Ad: <network> <ad>" and raises the SDK's own event.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static bool initialized;

		public static void Initialize (string gameId) { initialized = true; }
		/// <summary>
		/// Every zone is ready once Initialize has been called, whereas real Unity Ads reports a
		/// placement ready only after an ad has loaded for it.
		/// </summary>
		public static bool IsReady (string zone = null) { return initialized; }

		public static void Show (string zone = "defaultZone", ShowOptions options = null) {
			Console.WriteLine("Ad: Unity Ads " + zone);
			// Always reports Finished, so the game's skipped and failed branches never run here,
			// unlike real ads, which the player can skip or which can fail.
			if (options != null && options.resultCallback != null)
				options.resultCallback(ShowResult.Finished);
		}
	}
}

namespace AppTrackerUnitySDK {

	public static class AppTrackerAndroid {
		static HashSet<string> cached = new HashSet<string>();
		public static Action<string> onModuleClosedEvent, onModuleLoadedEvent = delegate { }, onModuleCachedEvent = delegate { };
		public static Action<string, string, bool> onModuleFailedEvent;

		public static void startSession (string apiKey) { }
		public static bool isAdReady (string placement) { return cached.Contains(placement); }

		public static void loadModuleToCache (string placement) {
			cached.Add(placement);
			onModuleCachedEvent(placement);
		}

		public static void loadModule (string placement) {
			cached.Remove(placement);
			Console.WriteLine("Ad: Leadbolt " + placement);
			onModuleLoadedEvent(placement);
		}
	}
}

namespace ChartboostSDK {

	public enum CBLocation { Default }

	public static class Chartboost {
		static bool autoCache, interstitial, moreApps;

		public static void setAutoCacheAds (bool autoCacheAds) { autoCache = autoCacheAds; }
		public static void cacheInterstitial (CBLocation location) { interstitial = true; }
		public static void cacheMoreApps (CBLocation location) { moreApps = true; }
		public static bool hasInterstitial (CBLocation location) { return interstitial; }
		public static bool hasMoreApps (CBLocation location) { return moreApps; }

		public static void showInterstitial (CBLocation location) {
			Console.WriteLine("Ad: Chartboost interstitial " + location);
			interstitial = autoCache;
		}

		public static void showMoreApps (CBLocation location) {
			Console.WriteLine("Ad: Chartboost more apps " + location);
			moreApps = autoCache;
		}
	}
}

public static class AppLovin {
	static bool preloaded;

	public static void InitializeSdk () { }
	public static void PreloadInterstitial () { preloaded = true; }
	public static bool HasPreloadedInterstitial () { return preloaded; }

	public static void ShowInterstitial () {
		preloaded = false;
		Console.WriteLine("Ad: AppLovin interstitial");
	}
}

public class SA_Singleton<T> where T : new() {
	public static readonly T instance = new T();
}

public enum GoogleGender { Male }
public enum AndroidMonth { MARCH = 3 }
public enum GADInAppResolution { RESOLUTION_SUCCESS }
public class GoogleMobileAdBanner { }

public class AndroidAdMobController {
	bool loaded;
	public Action OnInterstitialLoaded = delegate { }, OnInterstitialOpened = delegate { };

	public void Init (string adUnitId) { }
	public void SetInterstisialsUnitID (string adUnitId) { }
	public void SetGender (GoogleGender gender) { }
	public void AddKeyword (string keyword) { }
	public void SetBirthday (int year, AndroidMonth month, int day) { }
	public void TagForChildDirectedTreatment (bool childDirected) { }
	public void RecordInAppResolution (GADInAppResolution resolution) { }

	public void LoadInterstitialAd () {
		loaded = true;
		OnInterstitialLoaded();
	}

	public void ShowInterstitialAd () {
		if (!loaded)
			return;
		loaded = false;
		Console.WriteLine("Ad: AdMob interstitial");
		OnInterstitialOpened();
	}

	// Loads an interstitial and shows it once loaded.
	public void StartInterstitialAd () {
		LoadInterstitialAd();
		ShowInterstitialAd();
	}
}

public static class AndroidToast {
	public static void ShowToastNotification (string text) { Console.WriteLine("Toast: " + text); }
}

public static class AN_PoupsProxy {
	public static void showMessage (string title, string message) { Console.WriteLine("Popup: " + title + ": " + message); }
}
