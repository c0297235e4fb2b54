using UnityEngine;

/// <summary>
/// Knockout (sudden death) state; GameConstants saves it.
/// </summary>
public class koGameConstants
{
	public static int ChallangeNumber;
	public static int suddenDeathMatchNumber;
	public static int coinsToWinSuddenDeathTournament = 1000;

	public static void SuddenDeathQuitAndResetStaticVariables()
	{
		suddenDeathMatchNumber = 0;
		PlayerPrefs.DeleteKey("suddenDeathMatchNumber");
		PlayerPrefs.Save();
	}
}
