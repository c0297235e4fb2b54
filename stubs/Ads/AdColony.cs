// Stand-in for the AdColony SDK (ad service): a requested interstitial is delivered at once through
// OnRequestInterstitial, and one that is shown plays to its end and closes.
using System;

namespace AdColony
{
    public class InterstitialAd
    {
    }

    public static class Ads
    {
        public static event Action<InterstitialAd> OnRequestInterstitial;

        public static void RequestInterstitialAd(string zoneId, object adOptions)
        {
            OnRequestInterstitial?.Invoke(new InterstitialAd());
        }

        public static void ShowAd(InterstitialAd ad) { }
    }
}
