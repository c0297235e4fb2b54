// Stand-in for the IronSource SDK (ad service): init loads a rewarded video at once, loadInterstitial
// loads an interstitial at once, and a shown ad plays to its end and raises the SDK's events.
using System;

public static class IronSourceAdUnits
{
    public const string REWARDED_VIDEO = "rewardedvideo";
    public const string INTERSTITIAL = "interstitial";
}

public class IronSourcePlacement
{
}

public class IronSourceError
{
}

public class IronSourceConfig
{
    public static readonly IronSourceConfig Instance = new IronSourceConfig();

    public void setClientSideCallbacks(bool status) { }
}

public static class IronSourceEvents
{
    public static event Action onInterstitialAdReadyEvent;
    public static event Action<IronSourceError> onInterstitialAdLoadFailedEvent;
    public static event Action onInterstitialAdShowSucceededEvent;
    public static event Action<IronSourceError> onInterstitialAdShowFailedEvent;
    public static event Action onInterstitialAdClickedEvent;
    public static event Action onInterstitialAdOpenedEvent;
    public static event Action onInterstitialAdClosedEvent;
    public static event Action onRewardedVideoAdOpenedEvent;
    public static event Action onRewardedVideoAdClosedEvent;
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static event Action onRewardedVideoAdStartedEvent;
    public static event Action onRewardedVideoAdEndedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

    internal static void InterstitialReady() { onInterstitialAdReadyEvent?.Invoke(); }

    internal static void InterstitialShown()
    {
        onInterstitialAdOpenedEvent?.Invoke();
        onInterstitialAdShowSucceededEvent?.Invoke();
        onInterstitialAdClosedEvent?.Invoke();
    }

    internal static void RewardedVideoAvailable(bool available) { onRewardedVideoAvailabilityChangedEvent?.Invoke(available); }

    internal static void RewardedVideoShown()
    {
        onRewardedVideoAdOpenedEvent?.Invoke();
        onRewardedVideoAdStartedEvent?.Invoke();
        onRewardedVideoAdEndedEvent?.Invoke();
        onRewardedVideoAdRewardedEvent?.Invoke(new IronSourcePlacement());
        onRewardedVideoAdClosedEvent?.Invoke();
    }
}

public class IronSource
{
    public static readonly IronSource Agent = new IronSource();

    private bool interstitialUnit, rewardedVideo, interstitial;

    public void reportAppStarted() { }
    public string getAdvertiserId() { return ""; }
    public void validateIntegration() { }
    public void setUserId(string userId) { }
    public void onApplicationPause(bool isPaused) { }

    public void init(string appKey, params string[] adUnits)
    {
        if (Array.IndexOf(adUnits, IronSourceAdUnits.INTERSTITIAL) >= 0) interstitialUnit = true;
        if (Array.IndexOf(adUnits, IronSourceAdUnits.REWARDED_VIDEO) >= 0 && !rewardedVideo)
        {
            rewardedVideo = true;
            IronSourceEvents.RewardedVideoAvailable(true);
        }
    }

    public bool isRewardedVideoAvailable() { return rewardedVideo; }

    public void showRewardedVideo()
    {
        if (!rewardedVideo) return;
        IronSourceEvents.RewardedVideoShown();
    }

    public void loadInterstitial()
    {
        if (!interstitialUnit || interstitial) return;
        interstitial = true;
        IronSourceEvents.InterstitialReady();
    }

    public bool isInterstitialReady() { return interstitial; }

    public void showInterstitial()
    {
        if (!interstitial) return;
        interstitial = false;
        IronSourceEvents.InterstitialShown();
    }
}
