using UnityEngine;

/// <summary>
/// Ads and the signed-in player. Ads show only while the saved "Ads" flag is 1.
/// </summary>
public class IDManager : MonoBehaviour {

	public static GooglePlayerTemplate currentPlayer;

	void Start () {
		if (PlayerPrefs.GetInt("Ads") == 1) {
			GoogleMobileAd.ShowBanner();
		}
	}

	/// <summary>
	/// One time in four.
	/// </summary>
	public static void ShowAdsImmediate () {
		if (PlayerPrefs.GetInt("Ads") == 1 && Random.Range(0, 4) == 1) {
			GoogleMobileAd.ShowInterstitialAd();
			GoogleMobileAd.LoadInterstitialAd();
		}
	}

	public static void HideStaticBanner () {
		GoogleMobileAd.HideBanner();
	}
}
