// Stand-ins for outside services, not the real plug-ins: MoPubAds and MoPubAdPosition (the ad
// network; no ad is fetched, each call prints what it does and an ad shows only once loaded),
// FlurryAgent (analytics; events are printed, not sent) and SmoothFollow (Unity's standard camera
// script, of which only the type is used).
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public static string _interstitialOnStartId = "interstitial-start", _locinterstitialOnStartId = "start";
	public static string _interstitialOnSelectionId = "interstitial-selection", _locinterstitialOnSelectionId = "selection";
	public static string _interstitialOnPause = "interstitial-pause", _locinterstitialOnPause = "pause";
	public static string _interstitialOnPauseReturn = "interstitial-pause-return", _locinterstitialOnPauseReturn = "pause-return";
	public static string _interstitialOnGpEndId = "interstitial-gameplay-end", _locinterstitialOnGpEndId = "gameplay-end";
	public static string _interstitialOnExit = "interstitial-exit", _locinterstitialOnExit = "exit";
	public static string _bannerAdUnitId = "banner";
	static readonly HashSet<string> loaded = new HashSet<string>();

	public static void loadAd(string adUnitId, string location)
	{
		loaded.Add(adUnitId);
		Engine.Print("[ad] loaded " + adUnitId + " for " + location);
	}

	public static void showAd(string adUnitId, string location)
	{
		Engine.Print(loaded.Remove(adUnitId) ? "[ad] shown " + adUnitId + " at " + location : "[ad] not loaded: " + adUnitId);
	}

	public static void initBanner(string adUnitId, MoPubAdPosition position) { Engine.Print("[ad] banner " + adUnitId + " at " + position); }
	public static void hideBanner(bool hide) { Engine.Print(hide ? "[ad] banner hidden" : "[ad] banner shown"); }
}

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();
	public void logEvent(string eventName) { Engine.Print("[analytics] event " + eventName); }
	public void onEndSession() { Engine.Print("[analytics] session ended"); }
}

public class SmoothFollow : MonoBehaviour { }
