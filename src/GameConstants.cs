/*
 * Holds the game-wide statics that scenes read and write between loads, and the code that keeps
 * coins, the chosen team, the uniform, unlocks and tournament progress in PlayerPrefs. Each method
 * that writes a key calls Save at once. Tournament teams are written by
 * SavetournamentStaticVariablesValue as one "|"-joined string per team and read back by
 * LoadtournamentStaticVariablesValue, which parses the fields by position, so the two must change
 * together. Knockout clearing is passed on to koGameConstants.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Game-wide state shared across scenes, and the progress kept in PlayerPrefs.
/// </summary>
public class GameConstants
{
	public enum Winner { PLAYER, AI }

	public enum AdRewardStates { None, Insufficient }

	public static Winner winner;
	public static AdRewardStates rewardCurrentState;

	public static string mySelectedTeam = string.Empty;
	public static string selectedContinent = string.Empty;
	public static int selectedCountry;
	public static int MapLevelNo;
	public static string managerAdvice = string.Empty;
	public static int totalConsecutiveLoses;
	/// <summary>
	/// One-based: the first round is 1.
	/// </summary>
	public static int CURRENT_ROUND_NUMBER = 1;
	public static int neededCoins;
	/// <summary>
	/// Entries are cast to TeamManagement; getPerformance skips any that are not.
	/// </summary>
	public static ArrayList teamPlayerList = new ArrayList();
	public static float PLAYER_PERFORMANCE_VALUE;

	public static int CoinsEarnQuickMatchWin = 100;
	public static int coinsEarntournamentMatchWin = 150;
	public static int coinsEarntournamentMatchDraw = 75;
	public static int coinsEarntournamentMatchLose = 25;
	public static int coinsEarntournamentWin = 1000;
	public static int coinsToRestartKnockoutMatch = 50;

	public static int tournamentMatchWinPoints = 2;
	public static int tournamentMatchDrawPoints = 1;
	public static int tournamentMatchLosePoints = 0;

	public static int tournamentMatchNumber;
	public static ArrayList tournamentPlayingTeams = new ArrayList();
	public static string tournamentOppenentTeam = string.Empty;

	/// <summary>
	/// Performance is the average skill of the line-up (players 0 to 4 of the stored squad, the
	/// default squad when none is stored) over 100.
	/// </summary>
	public static void getPerformance()
	{
		PlayerListStorage.plistLoad();
		// saveDefaultSquad assigns teamPlayerList itself, so after this call the list holds the
		// default squad.
		if (teamPlayerList == null || teamPlayerList.Count == 0)
		{
			PlayerLineUpManager.saveDefaultSquad();
		}
		float total = 0;
		int players = 0;
		// A squad with fewer than five players is averaged over the players it has.
		for (int i = 0; i < 5 && i < teamPlayerList.Count; i++)
		{
			TeamManagement tm = teamPlayerList[i] as TeamManagement;
			if (tm == null)
				continue;
			// A player with skills 70, 68, 72 and 66 averages 69; five such players give 69 / 100
			// = 0.69.
			total += (tm.Aggression + tm.Dribling + tm.Physical + tm.BallControl) / 4;
			players++;
		}
		// When no entry is a TeamManagement, the value is 0 rather than a division by zero.
		PLAYER_PERFORMANCE_VALUE = players > 0 ? total / players / 100 : 0;
	}

	public static int getCoins()
	{
		// A player with no Coins key starts with 500.
		return PlayerPrefs.GetInt("Coins", 500);
	}

	public static void updateCoins(int coins)
	{
		PlayerPrefs.SetInt("Coins", coins);
		PlayerPrefs.Save();
	}

	public static void loadMySelectedTeam()
	{
		mySelectedTeam = PlayerPrefs.GetString("MySelectedTeam", string.Empty);
	}

	public static void saveMySelectedTeam(string continent, int teamNumber)
	{
		// This stores the static mySelectedTeam, which the caller must set first; only the
		// continent and number come from the arguments.
		PlayerPrefs.SetString("MySelectedTeam", mySelectedTeam);
		PlayerPrefs.SetString("MySelectedContinent", continent);
		PlayerPrefs.SetInt("MySelectedTeamNumber", teamNumber);
		PlayerPrefs.Save();
	}

	public static int getMyUniform()
	{
		return PlayerPrefs.GetInt("MyUniform", 1);
	}

	public static void setMyUniformTexture(int uniform)
	{
		PlayerPrefs.SetInt("MyUniform", uniform);
		PlayerPrefs.Save();
	}

	public static void unlockItem(string key)
	{
		PlayerPrefs.SetInt(key, 1);
		PlayerPrefs.Save();
	}

	public static void unlockTutorial(string key)
	{
		unlockItem(key);
	}

	/// <summary>
	/// Stores the match number, the opponent and every team of the table, one "|"-joined entry
	/// per team.
	/// </summary>
	public static void SavetournamentStaticVariablesValue()
	{
		PlayerPrefs.SetInt("tournamentMatchNumber", tournamentMatchNumber);
		PlayerPrefs.SetString("tournamentOppenentTeam", tournamentOppenentTeam);
		PlayerPrefs.SetInt("tournamentTeams", tournamentPlayingTeams.Count);
		for (int i = 0; i < tournamentPlayingTeams.Count; i++)
		{
			tournamentTeam t = (tournamentTeam)tournamentPlayingTeams[i];
			// The field order is name, pointss, matchNumber, playing, win, lose, draw,
			// alreadyPlayedWithHost. The bools are written as "True" or "False", which bool.Parse
			// reads back.
			PlayerPrefs.SetString("tournamentTeam" + i, string.Join("|", t.name, t.pointss, t.matchNumber, t.playing, t.win, t.lose, t.draw, t.alreadyPlayedWithHost));
		}
		PlayerPrefs.Save();
	}

	public static void LoadtournamentStaticVariablesValue()
	{
		tournamentMatchNumber = PlayerPrefs.GetInt("tournamentMatchNumber", 0);
		tournamentOppenentTeam = PlayerPrefs.GetString("tournamentOppenentTeam", string.Empty);
		tournamentPlayingTeams = new ArrayList();
		int count = PlayerPrefs.GetInt("tournamentTeams", 0);
		for (int i = 0; i < count; i++)
		{
			string[] f = PlayerPrefs.GetString("tournamentTeam" + i).Split('|');
			// The constructor takes the fields in the same positions as the join above.
			tournamentPlayingTeams.Add(new tournamentTeam(f[0], int.Parse(f[1]), int.Parse(f[2]), bool.Parse(f[3]), int.Parse(f[4]), int.Parse(f[5]), int.Parse(f[6]), bool.Parse(f[7])));
		}
	}

	public static void tournamentQuitAndResetStaticVariables()
	{
		// The per-team keys are deleted first, while the stored count still tells how many exist.
		for (int i = PlayerPrefs.GetInt("tournamentTeams", 0) - 1; i >= 0; i--)
		{
			PlayerPrefs.DeleteKey("tournamentTeam" + i);
		}
		PlayerPrefs.DeleteKey("tournamentTeams");
		PlayerPrefs.DeleteKey("tournamentMatchNumber");
		PlayerPrefs.DeleteKey("tournamentOppenentTeam");
		PlayerPrefs.Save();
		// The statics are reset as well, so memory matches the cleared keys.
		tournamentMatchNumber = 0;
		tournamentOppenentTeam = string.Empty;
		tournamentPlayingTeams = new ArrayList();
	}

	public static void SaveKnockoutStaticVariablesValue()
	{
		// Only the knockout match number is stored here.
		PlayerPrefs.SetInt("suddenDeathMatchNumber", koGameConstants.suddenDeathMatchNumber);
		PlayerPrefs.Save();
	}

	public static void KnockoutQuitAndResetStaticVariables()
	{
		koGameConstants.SuddenDeathQuitAndResetStaticVariables();
	}
}
