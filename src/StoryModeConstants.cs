/*
 * Keeps story progress in PlayerPrefs under keys built from the static storyNumber and a level, so
 * storyNumber must be set before either method is called. The five region arrays hold five
 * opponents each.
 */
using UnityEngine;

/// <summary>
/// Story mode: five regions of five opponents each; beaten levels are kept per region.
/// </summary>
public class StoryModeConstants
{
	public static int storyNumber;
	public static int levelNumber;

	public static string[] region_0 = { "Venezuela", "USA", "Canada", "Uruguay", "Panama" };
	public static string[] region_1 = { "Angola", "Ukraine", "South Africa", "Nicaragua", "Senegal" };
	public static string[] region_2 = { "Newzealand", "Indonesia", "Fiji", "PNG", "Austrailia" };
	public static string[] region_3 = { "China", "Cuba", "Dominican", "North Korea", "India" };
	public static string[] region_4 = { "Turkey", "Poland", "Russia", "Bulgaria", "France" };

	public static void unlockLevel(int level)
	{
		// Story 2, level 3 uses key story_2_3. A stored 1 means unlocked, and a missing key reads
		// as locked.
		PlayerPrefs.SetInt("story_" + storyNumber + "_" + level, 1);
		PlayerPrefs.Save();
	}

	public static bool isLevelUnlocked(int level)
	{
		return PlayerPrefs.GetInt("story_" + storyNumber + "_" + level, 0) == 1;
	}
}
