using UnityEngine;

/// <summary>
/// Sits on the object tagged UI beside the four ad listeners, which it keeps across scene loads,
/// and picks the ad for each state.
/// </summary>
public class AdController : MonoBehaviour
{
	private GoogleMobileAds.Api.InterstitialAd admobInterstitial;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		RequestAdmobInterstitial();
		AdColony.Ads.OnRequestInterstitial += ShowAdColonyInterstitial;
	}

	void OnDestroy()
	{
		AdColony.Ads.OnRequestInterstitial -= ShowAdColonyInterstitial;
	}

	public void ChangeState()
	{
		switch (AdConstants.currentState)
		{
		case AdConstants.States.OnRewarded:
			AdConstants.isRewardedAd = true;
			ShowRewardedVideo();
			break;
		case AdConstants.States.OnGameOver:
		case AdConstants.States.OnHalfSummaryMenu:
		case AdConstants.States.OnPause:
			if (!StoreItemsManagerScript.isAdsTurnedOff()) ShowInterstitial();
			break;
		case AdConstants.States.OnPlaying:
			HideBannerAd();
			break;
		}
	}

	/// <summary>
	/// 1 AdMob, 2 Facebook, 3 Chartboost, 4 IronSource, 5 Unity, 6 AdColony, 13 IronSource rewarded.
	/// </summary>
	public void ShowAd(int network)
	{
		AdConstants.showAd = true;
		switch (network)
		{
		case 1:
			if (admobInterstitial.IsLoaded())
			{
				admobInterstitial.Show();
				AdConstants.showAd = false;
			}
			RequestAdmobInterstitial();
			break;
		case 2:
			GetComponent<FacebookAdListener>().ShowInterstital();
			break;
		case 3:
			GetComponent<ChartboostAdListener>().ShowInterstital();
			break;
		case 4:
			GetComponent<IronSourceAdListener>().ShowInterstital();
			break;
		case 5:
			GetComponent<UnityAdListener>().ShowSkippableVideoAd();
			break;
		case 6:
			AdColony.Ads.RequestInterstitialAd(AdConstants.adColonyZoneID, null);
			break;
		case 13:
			GetComponent<IronSourceAdListener>().ShowRewardedAd();
			break;
		}
	}

	/// <summary>
	/// Pays what the reward state earned: for Insufficient, the coins the alert said were needed.
	/// </summary>
	public void GaveReward()
	{
		int coins = 0;
		if (GameConstants.rewardCurrentState == GameConstants.AdRewardStates.Insufficient)
		{
			coins = GameConstants.neededCoins;
		}
		GameConstants.rewardCurrentState = GameConstants.AdRewardStates.None;
		GameConstants.updateCoins(GameConstants.getCoins() + coins);
		AdConstants.testCoins += coins;
	}

	/// <summary>
	/// The banner methods of FacebookAdListener are private, so the call goes by name, next frame.
	/// </summary>
	public void HideBannerAd()
	{
		GetComponent<FacebookAdListener>().Invoke("HideBannerAd", 0);
	}

	private void ShowInterstitial()
	{
		AdConstants.showAd = true;
		if (AdConstants.showAd) GetComponent<FacebookAdListener>().ShowInterstital();
		if (AdConstants.showAd) GetComponent<ChartboostAdListener>().ShowInterstital();
		if (AdConstants.showAd) GetComponent<IronSourceAdListener>().ShowInterstital();
		if (AdConstants.showAd) GetComponent<UnityAdListener>().ShowSkippableVideoAd();
	}

	private void ShowRewardedVideo()
	{
		AdConstants.showAd = true;
		if (AdConstants.showAd) GetComponent<ChartboostAdListener>().ShowRewardedVideoAd();
		if (AdConstants.showAd) GetComponent<IronSourceAdListener>().ShowRewardedAd();
		if (AdConstants.showAd) GetComponent<UnityAdListener>().ShowRewardedVideo();
	}

	private void RequestAdmobInterstitial()
	{
		admobInterstitial = new GoogleMobileAds.Api.InterstitialAd(AdConstants.admobInterstitialID);
		admobInterstitial.LoadAd(new GoogleMobileAds.Api.AdRequest());
	}

	private void ShowAdColonyInterstitial(AdColony.InterstitialAd ad)
	{
		AdColony.Ads.ShowAd(ad);
		AdConstants.showAd = false;
	}
}
