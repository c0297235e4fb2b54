// Stand-in for the Audience Network SDK (ad service): Register puts the project's AdHandler on the
// object; an ad loads at once and its load callback runs in that AdHandler's Update; a shown ad plays
// to its end.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public class AdView : IDisposable
    {
        private AdHandler handler;
        private bool disposed;

        public FBAdViewBridgeCallback AdViewDidLoad;
        public FBAdViewBridgeErrorCallback AdViewDidFailWithError;
        public FBAdViewBridgeCallback AdViewWillLogImpression;
        public FBAdViewBridgeCallback AdViewDidClick;

        public AdView(string placementId, AdSize size) { }

        public static implicit operator bool(AdView view) { return view != null && !view.disposed; }

        public void Register(GameObject gameObject) { handler = Registration.On(gameObject); }

        /// <summary>
        /// In this stub a load always succeeds through the AdHandler and the failure callback is
        /// never raised; the real SDK requests the ad over the network and can fail.
        /// </summary>
        public void LoadAd() { handler.executeOnMainThread(() => AdViewDidLoad?.Invoke()); }

        public bool Show(double y)
        {
            AdViewWillLogImpression?.Invoke();
            return true;
        }

        public void Dispose() { disposed = true; }
    }

    public class InterstitialAd : IDisposable
    {
        private AdHandler handler;
        private bool loaded;

        public FBInterstitialAdBridgeCallback InterstitialAdDidLoad;
        public FBInterstitialAdBridgeErrorCallback InterstitialAdDidFailWithError;
        public FBInterstitialAdBridgeCallback InterstitialAdWillLogImpression;
        public FBInterstitialAdBridgeCallback InterstitialAdDidClick;

        public InterstitialAd(string placementId) { }

        public void Register(GameObject gameObject) { handler = Registration.On(gameObject); }

        public void LoadAd()
        {
            handler.executeOnMainThread(() =>
            {
                loaded = true;
                InterstitialAdDidLoad?.Invoke();
            });
        }

        public bool Show()
        {
            if (!loaded) return false;
            loaded = false;
            InterstitialAdWillLogImpression?.Invoke();
            return true;
        }

        /// <summary>
        /// Empty here; the real SDK's Dispose releases the native ad.
        /// </summary>
        public void Dispose() { }
    }

    internal static class Registration
    {
        internal static AdHandler On(GameObject gameObject)
        {
            return gameObject.GetComponent<AdHandler>() ?? gameObject.AddComponent<AdHandler>();
        }
    }
}
