using UnityEngine;

/// <summary>
/// World cup state: group matches played and knockout matches played, kept in PlayerPrefs.
/// </summary>
public class wcGameConstants
{
	public static int wcMatchNumber;
	public static int wcknockoutMatch;
	public static int coinsToWinCup = 2000;

	public static void wcSavetournamentStaticVariablesValue()
	{
		PlayerPrefs.SetInt("wcMatchNumber", wcMatchNumber);
		PlayerPrefs.SetInt("wcknockoutMatch", wcknockoutMatch);
		PlayerPrefs.Save();
	}

	public static void wcQuitAndResetStaticVariables()
	{
		wcMatchNumber = 0;
		wcknockoutMatch = 0;
		PlayerPrefs.DeleteKey("wcMatchNumber");
		PlayerPrefs.DeleteKey("wcknockoutMatch");
		PlayerPrefs.Save();
	}
}
