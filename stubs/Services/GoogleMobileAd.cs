// Stand-in for the device plug-in's GoogleMobileAd: interstitial and banner ads, only printed.
using UnityEngine;

public static class GoogleMobileAd
{
	public static bool isBannerVisible;

	public static void ShowInterstitialAd()
	{
		Debug.Log("[Ads] ShowInterstitialAd");
	}

	public static void LoadInterstitialAd()
	{
		Debug.Log("[Ads] LoadInterstitialAd");
	}

	public static void ShowBanner()
	{
		Debug.Log("[Ads] ShowBanner");
		isBannerVisible = true;
	}

	public static void HideBanner()
	{
		Debug.Log("[Ads] HideBanner");
		isBannerVisible = false;
	}
}
