// Stand-ins for the ad networks (not rebuilt): Unity Ads is always ready and finishes every ad on a
// later frame, never inside Show; AppLovin and Vungle never have an ad.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId) => true;

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("Ad " + placementId + " showing");
			Runtime.Later(() => options.resultCallback?.Invoke(ShowResult.Finished));
		}
	}
}

public static class AppLovin
{
	public static bool IsIncentInterstitialReady() => false;
	public static void ShowRewardedInterstitial() { }
}

public static class Vungle
{
	public static bool isAdvertAvailable(string placementId) => false;
	public static void playAd(string placementId) { }
}
