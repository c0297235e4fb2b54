using UnityEngine;

/// <summary>
/// Only the rewarded callback does any work here. It grants a reward when isRewardedAd is set.
/// </summary>
public class IronSourceAdListener : MonoBehaviour {

  void OnEnable()
  {
    IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
    IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
    IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
    IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;
    IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
    IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
    IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;

     }
  void Start()
  {
    IronSource.Agent.reportAppStarted();
    // Set before the init calls below.
    IronSourceConfig.Instance.setClientSideCallbacks(true);

    IronSource.Agent.getAdvertiserId();

    IronSource.Agent.validateIntegration();

    // SDK init
    IronSource.Agent.setUserId("uniqueUserId");
    // The rewarded and interstitial units are initialised in two separate calls with the same app
    // ID.
    IronSource.Agent.init(AdConstants.ironSourceAppID, IronSourceAdUnits.REWARDED_VIDEO);
    IronSource.Agent.init(AdConstants.ironSourceAppID, IronSourceAdUnits.INTERSTITIAL);


    // Rewarded handlers are attached in Start, after init, and nothing here removes them.
    IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
    IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
    IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
    IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
    IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
    IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
    IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;
  }

  /************* RewardedVideo AdInfo Delegates *************/

  // Indicates that the ad has opened
  void RewardedVideoAdOpenedEvent()
  {
  }
  // Indicates that the ad has closed.
  void RewardedVideoAdClosedEvent()
  {
  }
  // Invoked when there is a change in the ad availability status.
  // <param name="available"> value will change to true when rewarded videos are available. 
  // You can then show the video by calling showRewardedVideo().
  // Value will change to false when no videos are available.</param>
  void RewardedVideoAvailabilityChangedEvent(bool available)
  {
  }
  // Indicates that the ad has started to play.
  void RewardedVideoAdStartedEvent()
  {
  }
  // Indicates that the ad has finished playing.
  void RewardedVideoAdEndedEvent()
  {
  }
  // The Rewarded Video ad view has rewarded the user with the dictionary.
  // The dictionary consists of the name and amount of the reward.
  void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
  {
    // The guard means a reward event with the flag cleared grants nothing. Clearing the flag stops
    // a second grant.
    if (AdConstants.isRewardedAd)
    {
      AdConstants.sawRewardedAd = true;
      AdConstants.isRewardedAd = false;
      GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().GaveReward();
    }
  }
  // The rewarded video ad was failed to show.
  void RewardedVideoAdShowFailedEvent(IronSourceError error)
  {
  }


  public void LoadRewardedVideoAd()
  {
  }

  public void ShowRewardedAd()
  {
    // When no video is available, nothing is shown and nothing is requested.
    if (IronSource.Agent.isRewardedVideoAvailable())
    {
      IronSource.Agent.showRewardedVideo();
      AdConstants.showAd = false;
    }
  }

  //========================INTERSTITAL========================
  void RequestInterstital()
  {
    IronSource.Agent.loadInterstitial();
  }

  public void ShowInterstital()
  {
    // No interstitial is requested before the first call, so the first call finds none ready. Each
    // call then loads the next one, whether or not it showed.
    if (IronSource.Agent.isInterstitialReady())
    {
      IronSource.Agent.showInterstitial();
      AdConstants.showAd = false;
    }
    RequestInterstital();
  }

  /************* Interstitial AdInfo Delegates *************/
  void InterstitialAdLoadFailedEvent(IronSourceError error)
  {
  }



  void InterstitialAdShowSucceededEvent()
  {
  }

  void InterstitialAdShowFailedEvent(IronSourceError error)
  {
  }


  void InterstitialAdClickedEvent()
  {
  }
  // Invoked when the interstitial ad closed
  void InterstitialAdClosedEvent()
  {
  }

  void InterstitialAdReadyEvent()
  {
  }
  // Invoked when the ad was opened.
  void InterstitialAdOpenedEvent()
  {
  }

  void OnApplicationPause(bool isPaused)
  {
    // Forwards app pause and resume to the SDK.
    IronSource.Agent.onApplicationPause(isPaused);
  }
}
