/*
 * Initializes Unity Ads with the id in AdConstants and shows skippable, unskippable or rewarded
 * placements by id; each successful show clears AdConstants.showAd. Only the unskippable and
 * rewarded shows pass HandleShowResult, so only they can grant a reward.
 */
using UnityEngine.Advertisements;
using UnityEngine;
public class UnityAdListener : MonoBehaviour {

  bool testMode = false;

  void Start()
  {
    // On an unsupported platform nothing happens, and an SDK that is already initialized is left
    // alone.
    if (Advertisement.isSupported)
    {
      if (!Advertisement.isInitialized)
      {
        Advertisement.Initialize(AdConstants.unityAppID, testMode);
      }
    }
  }

  void OnGUIss()
  {
    var buttonRect = new Rect(10, 10, 150, 50);
    string buttonText = Advertisement.IsReady() ? "Show Ad" : "Waiting...";
    if (GUI.Button(buttonRect, buttonText))
    {
      ShowSkippableVideoAd();
    }
  }

  //======================skippable =======================
  public void ShowSkippableVideoAd()
  {
    // No result callback is passed here, so finishing this placement never grants a reward.
    if (Advertisement.IsReady(AdConstants.unitySkippableVideoID))
    {
      Advertisement.Show(AdConstants.unitySkippableVideoID);
      AdConstants.showAd = false;
    }
    else
    {
      Debug.LogWarning("Unable to show ad. The ad placement zone {0} is not ready.");
    }
  }


  //======================unskippable =======================
  public void ShowUnskippableVideoAd()
  {

    if (Advertisement.IsReady(AdConstants.unityUnskippableVideoID))
    {
      var options = new ShowOptions { resultCallback = HandleShowResult };
      Advertisement.Show(AdConstants.unityUnskippableVideoID, options);
      AdConstants.showAd = false;
    }
    else
    {
      Debug.LogWarning("Unable to show ad. The ad placement zone {0} is not ready.");
    }
  }

  //====================== Rewarded =======================
  public void ShowRewardedVideo()
  {

    if (Advertisement.IsReady(AdConstants.unityRewardedVideoID))
    {
      var options = new ShowOptions { resultCallback = HandleShowResult };
      Advertisement.Show(AdConstants.unityRewardedVideoID, options);
      AdConstants.showAd = false;
    }
    else
    {
      Debug.LogWarning("Unable to show ad. The ad placement zone {0} is not ready.");
    }
  }
  /// <summary>
  /// Uses only shared state. A Finished result grants the reward only when isRewardedAd is set, and
  /// clearing the flag first means a repeated Finished finds it false; skipped and failed results
  /// just log.
  /// </summary>
  private static void HandleShowResult(ShowResult result)
  {
    switch (result)
    {
      case ShowResult.Finished:
        if (AdConstants.isRewardedAd)
        {
          AdConstants.sawRewardedAd = true;
          AdConstants.isRewardedAd = false;
          GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().GaveReward();
        }
        break;
      case ShowResult.Skipped:
        Debug.LogWarning("The ad was skipped before reaching the end.");
        break;
      case ShowResult.Failed:
        Debug.LogWarning("The ad was failed to load.");
        break;
    }
  }
}
