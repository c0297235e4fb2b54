/// <summary>
/// Ad state shared by the ad controller and its listeners, and the networks' IDs (set per build).
/// </summary>
public class AdConstants
{
	public enum States { OnMainMenu, OnGameOver, OnHalfSummaryMenu, OnMoreGames, OnRewarded, OnPause, OnPlaying, OnBecomeActive }

	public static States currentState;
	/// <summary>
	/// Set before an ad is tried; the listener whose network shows one clears it.
	/// </summary>
	public static bool showAd;
	public static bool isRewardedAd;
	public static bool sawRewardedAd;
	public static int testCoins;
	public static string[] crossPromoArray = new string[4];

	public static string admobInterstitialID = "admob-interstitial";
	public static string facebookBannerID = "facebook-banner";
	public static string facebookInterstitalID = "facebook-interstitial";
	public static string chartboostAppID = "chartboost-app";
	public static string chartboostAppSignature = "chartboost-signature";
	public static string ironSourceAppID = "ironsource-app";
	public static string unityAppID = "unity-game";
	public static string unitySkippableVideoID = "video";
	public static string unityUnskippableVideoID = "unskippableVideo";
	public static string unityRewardedVideoID = "rewardedVideo";
	public static string adColonyZoneID = "adcolony-interstitial";
}
