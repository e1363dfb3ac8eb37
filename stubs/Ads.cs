// Stand-ins for the ad SDKs (Unity Ads, AdManager, Heyzap, AppLovin, StartApp, Chartboost): no network.
// Each call that shows an ad writes one line "ad: SDK WHAT"; an interstitial shows only when it was
// initialised, loaded, fetched or preloaded before and has not shown since.
using System;

static class AdLog
{
	// Shows the ad when it is loaded, and answers that it is loaded no more.
	internal static bool Show(bool loaded, string what)
	{
		if (loaded) Console.WriteLine("ad: " + what);
		return false;
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool ready;
		public static void Initialize(string gameId) { ready = true; }
		public static bool IsReady() { return ready; }
		public static void Show() { ready = AdLog.Show(ready, "UnityAds video"); }
	}
}

public class AdManager
{
	public enum BannerPosition { TOP }
	public static readonly AdManager instance = new AdManager();
	bool interstitial;

	public void Init(string bannerId, BannerPosition position, bool testing, string interstitialId) { }
	public void HideBanner() { }
	public void LoadAndShowBanner() { Console.WriteLine("ad: AdManager banner"); }
	public void LoadInterstitial() { interstitial = true; }
	public void ShowInterstitial() { interstitial = AdLog.Show(interstitial, "AdManager interstitial"); }
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start(string publisherId, int flags) { }
	}

	public static class HZInterstitialAd
	{
		static bool fetched;
		public static void fetch(string tag) { fetched = true; }
		public static bool IsAvailable() { return fetched; }
		public static void Show() { fetched = AdLog.Show(fetched, "Heyzap interstitial"); }
	}
}

public static class AppLovin
{
	static bool preloaded;
	public static void SetSdkKey(string key) { }
	public static void InitializeSdk() { }
	public static void SetUnityAdListener(string gameObjectName) { }
	public static void PreloadInterstitial() { preloaded = true; }
	public static bool HasPreloadedInterstitial() { return preloaded; }
	public static void ShowInterstitial() { preloaded = AdLog.Show(preloaded, "AppLovin interstitial"); }
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init() { }
		public static void loadAd() { }
		public static void showSplash() { Console.WriteLine("ad: StartApp splash"); }
	}
}

namespace ChartboostSDK
{
	public enum CBLocation { HomeScreen }

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) { Console.WriteLine("ad: Chartboost interstitial " + location); }
	}
}
