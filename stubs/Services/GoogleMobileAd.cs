// Stand-in for the device plug-in's GoogleMobileAd: interstitial and banner ads, only printed.
using System;

public static class GoogleMobileAd
{
	public static void ShowInterstitialAd()
	{
		Console.WriteLine("[Ads] ShowInterstitialAd");
	}

	public static void LoadInterstitialAd()
	{
		Console.WriteLine("[Ads] LoadInterstitialAd");
	}

	public static void ShowBanner()
	{
		Console.WriteLine("[Ads] ShowBanner");
	}

	public static void HideBanner()
	{
		Console.WriteLine("[Ads] HideBanner");
	}
}
