using UnityEngine;

/// <summary>
/// Store items bought in the app; only a completed purchase unlocks them.
/// </summary>
public class StoreItemsManagerScript : MonoBehaviour
{
	public static bool isUnlimitedEnergyUnlocked()
	{
		return PlayerPrefs.GetInt("UnlimitedEnergy", 0) == 1;
	}

	public static bool isAdsTurnedOff()
	{
		return PlayerPrefs.GetInt("AdsTurnedOff", 0) == 1;
	}

	public static bool isPerfectSnatchUnlocked()
	{
		return PlayerPrefs.GetInt("PerfectSnatch", 0) == 1;
	}

	public static void unlockUnlimitedEnergy()
	{
		PlayerPrefs.SetInt("UnlimitedEnergy", 1);
		PlayerPrefs.Save();
	}

	public static void turnOffAds()
	{
		PlayerPrefs.SetInt("AdsTurnedOff", 1);
		PlayerPrefs.Save();
	}
}
