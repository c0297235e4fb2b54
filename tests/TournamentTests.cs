/*
 * Exercises tournament mode: drawing a ten-team league on the levels menu, scoring a finished
 * match on the match-end menu, crowning the winner after the final match, and saving and loading
 * the table through PlayerPrefs. The table is an ArrayList of tournamentTeam in GameConstants that
 * the menus read and replace, so helpers set it up before the menu's first step. Team rows pass
 * name, points, match number, playing, wins, losses, draws and whether the team already met the
 * host, in that order.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class TournamentTests : GameTest
{
	/// <summary>
	/// xUnit builds a new instance per test, so each test starts in tournament mode with MVK and
	/// cleared tournament statics.
	/// </summary>
	public TournamentTests()
	{
		GameConstants.mySelectedTeam = "MVK";
		GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
		GameConstants.tournamentQuitAndResetStaticVariables();
	}

	/// <summary>
	/// Twelve ranking rows, each with one flag sprite and four value labels; a ten-team league
	/// leaves the last two rows hidden.
	/// </summary>
	private static TournamentLevelsMenuManager LevelsMenu()
	{
		GameObject[] rows = new GameObject[12];
		for (int i = 0; i < rows.Length; i++)
		{
			rows[i] = Obj("Row" + i);
			Sprite("Flag", rows[i].transform);
			for (int j = 0; j < 4; j++) Label("Value" + j, rows[i].transform);
		}
		TournamentLevelsMenuManager menu = Script<TournamentLevelsMenuManager>(m =>
		{
			m.matchTitleLabel = Label(); m.matchSubTitleLabel = Label(); m.menuItemsWidget = Obj("Items");
			m.tournamentTeamsRankingArray = rows;
		});
		Host.Step();
		return menu;
	}

	/// <summary>
	/// Casts the table entry at index i.
	/// </summary>
	private static tournamentTeam Team(int i) { return (tournamentTeam)GameConstants.tournamentPlayingTeams[i]; }

	[Fact]
	public void LevelsMenuDrawsALeagueAndPicksTheNextOpponent()
	{
		// With nothing stored the menu draws a League of ten distinct league teams, MVK first at
		// match number 10, and fills each row's flag and labels, the fourth label holding points.
		// Team 1 is marked playing; next copies it into the opponent fields and opens the versus
		// menu.
		TournamentLevelsMenuManager menu = LevelsMenu();
		Assert.Equal("League", GameConstants.selectedContinent);
		Assert.Equal(10, GameConstants.tournamentPlayingTeams.Count);
		Assert.Equal(("MVK", 10), (Team(0).name, Team(0).matchNumber));
		string[] names = GameConstants.tournamentPlayingTeams.Cast<tournamentTeam>().Select(t => t.name).ToArray();
		Assert.Equal(10, names.Distinct().Count());
		Assert.All(names, n => Assert.Contains(n, ControllerScript.LeagueTeams));
		Assert.Equal(Team(3).name, menu.tournamentTeamsRankingArray[3].GetComponentInChildren<UISprite>().spriteName);
		Assert.Equal("0", menu.tournamentTeamsRankingArray[3].GetComponentsInChildren<UILabel>()[3].text);
		Assert.False(menu.tournamentTeamsRankingArray[10].activeSelf || menu.tournamentTeamsRankingArray[11].activeSelf);
		Assert.True(Team(1).playing);
		Assert.Equal("0", menu.matchTitleLabel.text);

		menu.nextButtonClicked();
		Host.Step();
		Assert.Equal(Team(1).name, GameConstants.tournamentOppenentTeam);
		Assert.Equal(Team(1).name, ControllerScript.team2Name);
		Assert.True(Team(1).alreadyPlayedWithHost);
		Assert.NotNull(Find("VersusMenu(Clone)"));
		Assert.Equal(MenuManager.MenuState.VERSUS_MENU, MenuManager.state);
	}

	[Fact]
	public void LevelsMenuKeepsAStoredLeagueAndOnlySavesOnMatchNine()
	{
		// A stored two-team table at match 9 is kept rather than redrawn; the first row reads
		// wins, losses, draws, points, so MVK shows 3, 0, 0, 6.
		GameConstants.tournamentPlayingTeams = new ArrayList { new tournamentTeam("MVK", 6, 10, true, 3, 0, 0, false), new tournamentTeam("CAV", 4, 0, false, 2, 1, 0, true) };
		GameConstants.tournamentMatchNumber = 9;
		GameConstants.SavetournamentStaticVariablesValue();
		TournamentLevelsMenuManager menu = LevelsMenu();
		Assert.Equal(2, GameConstants.tournamentPlayingTeams.Count);
		Assert.Equal(new[] { "3", "0", "0", "6" }, menu.tournamentTeamsRankingArray[0].GetComponentsInChildren<UILabel>().Select(l => l.text));
		// At match 9 next opens no versus menu, while back returns to the selection menu.
		menu.nextButtonClicked();
		Host.Step();
		Assert.Null(Find("VersusMenu(Clone)"));

		menu.backButtonClicked();
		Host.Step();
		Assert.NotNull(Find("SelectionMenu(Clone)"));
		Assert.Equal(MenuManager.MenuState.SELECTION_MENU, MenuManager.state);
	}

	/// <summary>
	/// Builds ten teams: eight league teams on 0 points, MVK with myPoints and opponent 6ERS with
	/// opponentPoints, then sets the result flags and a 2-1 score. The 31 steps let the match-end
	/// menu finish scoring first.
	/// </summary>
	private static TournamentMatchEndMenuManager MatchEnd(int matchNumber, bool draw, string winner, int myPoints = 0, int opponentPoints = 0)
	{
		GameConstants.tournamentPlayingTeams = new ArrayList();
		for (int i = 0; i < 8; i++) GameConstants.tournamentPlayingTeams.Add(new tournamentTeam(ControllerScript.LeagueTeams[i], 0, i, false, 0, 0, 0, false));
		GameConstants.tournamentPlayingTeams.Add(new tournamentTeam("MVK", myPoints, 10, true, 0, 0, 0, false));
		GameConstants.tournamentPlayingTeams.Add(new tournamentTeam("6ERS", opponentPoints, 9, false, 0, 0, 0, true));
		GameConstants.tournamentOppenentTeam = ControllerScript.team2Name = "6ERS";
		GameConstants.tournamentMatchNumber = matchNumber;
		ControllerScript.matchDraw = draw;
		ControllerScript.winningTeam = winner;
		InGame(2, 1);
		TournamentMatchEndMenuManager end = Script<TournamentMatchEndMenuManager>(m =>
		{
			m.goalsLabel = Label(); m.team1Label = Label(); m.team2Label = Label(); m.team1Sprite = Sprite(); m.team2Sprite = Sprite();
			m.coinsEarn = Label();
			m.coinsEarn.gameObject.AddComponent<NGUICountingLabelScript>();
			m.nextMatchButton = Obj("Next");
			Obj("Arrow", "Untagged", m.nextMatchButton.transform);
			m.restartButton = Obj("Restart");
			m.menuTitleLabel = Label();
		});
		Host.Step(31);
		return end;
	}

	/// <summary>
	/// First team with that name; throws if there is none.
	/// </summary>
	private static tournamentTeam Named(string name) { return GameConstants.tournamentPlayingTeams.Cast<tournamentTeam>().First(t => t.name == name); }

	[Fact]
	public void MatchEndScoresTheLeagueAndSavesIt()
	{
		// A win at match 3 earns 150 on top of 500 coins, gives MVK 2 points and a win and 6ERS a
		// loss. The other eight get points of 2 per win plus 1 per draw, summing to 8; the table
		// is sorted by ascending points and the match number becomes 4 and is saved.
		TournamentMatchEndMenuManager end = MatchEnd(3, false, "MVK");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(650, GameConstants.getCoins());
		Assert.Equal(("MVK", "6ERS", "2-1", "150"), (end.team1Label.text, end.team2Label.text, end.goalsLabel.text, end.coinsEarn.text));
		Assert.Equal((2, 1), (Named("MVK").pointss, Named("MVK").win));
		Assert.Equal((0, 1), (Named("6ERS").pointss, Named("6ERS").lose));
		tournamentTeam[] others = GameConstants.tournamentPlayingTeams.Cast<tournamentTeam>().Where(t => t.name != "MVK" && t.name != "6ERS").ToArray();
		Assert.Equal(8, others.Sum(t => t.pointss));
		Assert.All(others, t => Assert.Equal(t.pointss, 2 * t.win + t.draw));
		int[] points = GameConstants.tournamentPlayingTeams.Cast<tournamentTeam>().Select(t => t.pointss).ToArray();
		Assert.Equal(points.OrderBy(p => p), points);
		Assert.Equal(4, GameConstants.tournamentMatchNumber);
		Assert.Equal(4, PlayerPrefs.GetInt("tournamentMatchNumber"));

		// Time stays paused at match end until next loads the main menu scene at normal speed.
		end.nextMatchButtonClicked();
		Assert.Equal(("MainMenuScene", MenuManager.MenuState.TOURNAMENT_MENU, 1f), (Application.loadedLevelName, MenuManager.state, Time.timeScale));
	}

	[Fact]
	public void DrawAndLossScoreTheirPoints()
	{
		// A draw gives each side 1 point and leaves 575 coins; Host.Reset clears the scene before
		// the loss case, which leaves 600 and gives 6ERS 2 points.
		MatchEnd(3, true, "MVK");
		Assert.Equal(575, GameConstants.getCoins());
		Assert.Equal((1, 1), (Named("MVK").pointss, Named("MVK").draw));
		Assert.Equal((1, 1), (Named("6ERS").pointss, Named("6ERS").draw));
		Host.Reset();

		TournamentMatchEndMenuManager end = MatchEnd(3, false, "6ERS");
		Assert.Equal(600, GameConstants.getCoins());
		Assert.Equal((0, 1), (Named("MVK").pointss, Named("MVK").lose));
		Assert.Equal((2, 1), (Named("6ERS").pointss, Named("6ERS").win));

		// Restart warns through an alert dialog that 50 coins will be deducted; quitting sets the
		// main menu state.
		end.restartButtonClicked();
		Assert.Equal("50 coins will be deduct ", AlertDialogManager.descriptionText);
		Assert.NotNull(Find("AlertDialog(Clone)"));
		end.QuitMatchButtonClicked();
		Assert.Equal(MenuManager.MenuState.MAIN_MENU, MenuManager.state);
	}

	[Fact]
	public void FinalMatchCrownsTheTopTeamsIncludingATie()
	{
		// Match 8 is final: MVK wins from 20 to 22, tying 6ERS, and still gets the victory menu;
		// the table is emptied, the saved count becomes 0 and tournament:win is logged. Ending on
		// 2 against 30 shows the lost menu instead.
		TournamentMatchEndMenuManager end = MatchEnd(8, false, "MVK", 20, 22);
		Assert.NotNull(Find("VictoryMenu(Clone)"));
		Assert.False(end.nextMatchButton || end.restartButton);
		Assert.Empty(GameConstants.tournamentPlayingTeams);
		Assert.Equal(0, PlayerPrefs.GetInt("tournamentTeams"));
		Assert.Contains("tournament:win", GameAnalyticsSDK.GameAnalytics.designEvents);
		Host.Reset();

		MatchEnd(8, false, "MVK", 30, 0);
		Assert.NotNull(Find("VictoryMenu(Clone)"));
		Host.Reset();

		MatchEnd(8, false, "MVK", 0, 30);
		Assert.NotNull(Find("LostMenu(Clone)"));
		Assert.Null(Find("VictoryMenu(Clone)"));
	}

	[Fact]
	public void TheWholeTableIsSavedAndLoadedBack()
	{
		// Every field of every team round-trips through PlayerPrefs; the in-memory values are
		// wiped and Host.Reset runs before loading.
		GameConstants.tournamentMatchNumber = 5;
		GameConstants.tournamentOppenentTeam = "CAV";
		GameConstants.tournamentPlayingTeams = new ArrayList { new tournamentTeam("MVK", 7, 10, true, 3, 1, 1, false), new tournamentTeam("CAV", 2, 4, false, 1, 3, 0, true) };
		GameConstants.SavetournamentStaticVariablesValue();
		GameConstants.tournamentMatchNumber = 0;
		GameConstants.tournamentOppenentTeam = string.Empty;
		GameConstants.tournamentPlayingTeams = new ArrayList();
		Host.Reset();

		GameConstants.LoadtournamentStaticVariablesValue();
		Assert.Equal((5, "CAV", 2), (GameConstants.tournamentMatchNumber, GameConstants.tournamentOppenentTeam, GameConstants.tournamentPlayingTeams.Count));
		tournamentTeam t = Team(1);
		Assert.Equal(("CAV", 2, 4, false, 1, 3, 0, true), (t.name, t.pointss, t.matchNumber, t.playing, t.win, t.lose, t.draw, t.alreadyPlayedWithHost));
		Assert.True(Team(0).playing);

		// Quitting clears the saved values too, so loading afterwards gives match 0, an empty
		// opponent name and no teams.
		GameConstants.tournamentQuitAndResetStaticVariables();
		GameConstants.LoadtournamentStaticVariablesValue();
		Assert.Equal((0, "", 0), (GameConstants.tournamentMatchNumber, GameConstants.tournamentOppenentTeam, GameConstants.tournamentPlayingTeams.Count));
	}
}
