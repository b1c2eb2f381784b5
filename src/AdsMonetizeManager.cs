using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// AdMob interstitial shown between result screens. It sits on the persistent "AdsMonetizeDND".
/// </summary>
public class AdsMonetizeManager : MonoBehaviour {
	InterstitialAd interstitial;

	void Start () {
		RequestInterstitial ();
	}

	void RequestInterstitial () {
		interstitial = new InterstitialAd (GameManager.gameManagerInstance.ANDR_ADMB_INTERSTT);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void ShowInterstitial () {
		if (interstitial.IsLoaded ())
			interstitial.Show ();
		RequestInterstitial ();
	}
}
