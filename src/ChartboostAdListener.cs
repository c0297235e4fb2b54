/*
 * Wraps the Chartboost SDK for the default location. On start it registers the app and pre-caches
 * an interstitial and a rewarded video; each show method displays a cached ad, clears
 * AdConstants.showAd and requests another. SDK callbacks are subscribed only while the component
 * is enabled. The reward paths set the shared reward flags and call GaveReward on the AdController
 * tagged "UI".
 */
using UnityEngine;
using ChartboostSDK;

public class ChartboostAdListener: MonoBehaviour {

	CBInPlay skippableVideoAd;
    CBInPlay unskippableVideoAd;

    // Use this for initialization
    void Start () {

        // Creates the SDK with the ids from AdConstants, then caches one ad of each kind so a
        // later show call can find one ready.
        Chartboost.CreateWithAppId(AdConstants.chartboostAppID, AdConstants.chartboostAppSignature);

        LoadInterstitalAd();
        LoadRewardedVideoAd();

    }

    void OnEnable()
    {
        // Handlers are added on enable and removed on disable in matching pairs, so a disabled
        // listener gets no callbacks and re-enabling does not add duplicates.
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
        Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        Chartboost.didCloseInterstitial += didCloseInterstitial;
    }

    void OnDisable()
    {
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
        Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
        Chartboost.didCloseInterstitial -= didCloseInterstitial;
    }

   
    public void LoadInterstitalAd()
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

	public void ShowInterstital () {
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
            AdConstants.showAd = false;
        }
        // Caching runs whether or not an ad was shown, so a miss also starts a new request.
        LoadInterstitalAd();
    }

    public void LoadRewardedVideoAd()
    {
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }
    public void ShowRewardedVideoAd()
    {
        if (Chartboost.hasRewardedVideo(CBLocation.Default))
        {
            AdConstants.showAd = false;
            Chartboost.showRewardedVideo(CBLocation.Default);
        }
        else
        {
            // When nothing is cached, this call only requests a video; the user must ask again
            // once it has loaded.
            Chartboost.cacheRewardedVideo(CBLocation.Default);
        }
    }

    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        // This path grants the reward without checking isRewardedAd, unlike the interstitial close
        // handler below.
        AdConstants.sawRewardedAd = true;
        AdConstants.isRewardedAd = false;
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().GaveReward();
    }

    void didCloseRewardedVideo(CBLocation obj)
    {
        Debug.Log("/////////// charboost rewarded ad closed. ");
    }

    void didCacheRewardedVideo (CBLocation obj)
    {
        Debug.Log("/////////// charboost rewarded ad loaded. ");
    }

    //======================unskippable =======================

    public void LoadUnskippablelVideoAd()
    {
        Chartboost.cacheInPlay(CBLocation.Default);
    }

    public void ShowUnskippableVideoAd()
    {

        // Skippable and unskippable shows both fetch the in-play ad of the default location, so
        // they draw from the same cache.
        unskippableVideoAd = Chartboost.getInPlay(CBLocation.Default);

        if (unskippableVideoAd != null)
        {
            AdConstants.showAd = false;
            unskippableVideoAd.show();
        }
        LoadUnskippablelVideoAd();
    }

    //======================skippable =======================
    public void LoadSkippablelVideoAd()
    {
        Chartboost.cacheInPlay(CBLocation.Default);
    }

    public void ShowSkippableVideoAd()
    {
        skippableVideoAd = Chartboost.getInPlay(CBLocation.Default);

        if (skippableVideoAd != null)
        {
            AdConstants.showAd = false;
            skippableVideoAd.show();
        }
        LoadSkippablelVideoAd();
    }

    void didCloseInterstitial(CBLocation location)
    {
        // A closed interstitial counts as a reward only when isRewardedAd is set. Clearing the
        // flag means a second close grants nothing.
        if (AdConstants.isRewardedAd)
        {
            AdConstants.sawRewardedAd = true;
            AdConstants.isRewardedAd = false;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().GaveReward();
        }
    }

}
