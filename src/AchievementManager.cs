/*
 * Reports an achievement as unlocked only when its PlayerPrefs key, "Achievement" plus the enum
 * name, holds 1.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
	public enum AchievementNames { WINTOURNAMENT }

	public static bool IsAchievementUnlock(AchievementNames achievement)
	{
		return PlayerPrefs.GetInt("Achievement" + achievement, 0) == 1;
	}
}
