// Stand-in for the ad SDK (not the SDK): it keeps the ids it is given and shows no ad; asking for
// an interstitial prints that one was asked for.
using UnityEngine;

public enum PlayAdsInterstitialType { NonRewarded }

public static class PlayAdsSDK
{
	static string appId, appKey;

	public static void Initialize(string id, string key)
	{
		appId = id;
		appKey = key;
	}

	public static void ShowInterstitial(PlayAdsInterstitialType type)
	{
		Host.Print("ad: interstitial (" + type + ") asked for by app " + appId + "; none shown");
	}
}
