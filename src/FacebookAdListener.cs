/*
 * Loads a Facebook Audience Network interstitial on wake and keeps one request pending.
 * ShowInterstital shows the ad only if its load callback has fired, then always replaces it with a
 * fresh request. Private banner helpers create, reload or dispose an AdView.
 */
using UnityEngine;
using AudienceNetwork;

public class FacebookAdListener : MonoBehaviour {

  #pragma warning disable 
  private AdView adView;
  private InterstitialAd interstitialAd;
  private InterstitialAd interstitalVideo;

  private bool isLoaded;
  private bool isInterstitalVideoLoaded;


  // Use this for initialization
  void Awake () {
    LoadInterstitial();
  }

  void RequestBannerAd()
  {
    adView = new AdView(AdConstants.facebookBannerID, AdSize.BANNER_HEIGHT_50);
    adView.Register(gameObject);
    adView.AdViewDidLoad = delegate () {
			
			adView.Show(100);
    };
    adView.AdViewDidFailWithError = delegate (string error) {
    };
    adView.AdViewWillLogImpression = delegate () {
    };
    adView.AdViewDidClick = delegate () {
    };

  }

  private void ShowBannerAd ()
  {
    if (adView) {
      adView.LoadAd ();
    }
    else {
      // With no view yet, a new one is requested and then shown from its load callback.
      RequestBannerAd ();
    }
  }

  private void HideBannerAd ()
  {
    if (adView) {
      adView.Dispose ();
    }
  }

   public void LoadInterstitial()
  {
    interstitialAd = new InterstitialAd(AdConstants.facebookInterstitalID);
    interstitialAd.Register(gameObject);
    InterstitialAd requested = interstitialAd;

    interstitialAd.InterstitialAdDidLoad = delegate () {
      // isLoaded is set only by the current ad's load callback and cleared on show, so Show is
      // called only on an ad that finished loading.
      if (requested == interstitialAd)
        isLoaded = true;
    };
    interstitialAd.InterstitialAdDidFailWithError = delegate (string error) {
    };
    interstitialAd.InterstitialAdWillLogImpression = delegate () {
    };
    interstitialAd.InterstitialAdDidClick = delegate () {
    };

    interstitialAd.LoadAd();
  }

  public void ShowInterstital () {
    if (isLoaded) {
      interstitialAd.Show();
      isLoaded = false;
      AdConstants.showAd = false;
    }
    // Every call builds a new InterstitialAd, so calling this before the pending ad loads discards
    // that request and its later load is ignored.
    LoadInterstitial();
  }
}
