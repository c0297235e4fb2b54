/*
 * Sends design events to GameAnalytics and answers two first-time questions: none played, from
 * ControllerScript's match count, and MatchCompletedOnce still absent, which
 * userCompleteingMatchFirstTime ends by writing 1.
 */
using GameAnalyticsSDK;
using UnityEngine;

public class GameAnalyticsManager : MonoBehaviour
{
	/// <summary>
	/// Event ids are colon-separated, e.g. "gameMode:QUICK_MATCH".
	/// </summary>
	public static void SendCustomEvent(string eventId)
	{
		GameAnalytics.NewDesignEvent(eventId);
	}

	public static bool isUserPlayingFirstTime()
	{
		return ControllerScript.totalNumberOfMatchesPlayed() == 0;
	}

	public static bool isUserCompleteingMatchFirstTime()
	{
		return PlayerPrefs.GetInt("MatchCompletedOnce", 0) == 0;
	}

	public static void userCompleteingMatchFirstTime()
	{
		PlayerPrefs.SetInt("MatchCompletedOnce", 1);
		PlayerPrefs.Save();
	}
}
