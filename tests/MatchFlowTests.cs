/*
 * Drives the menus around a match: the versus screen, pause, round and match summaries, the end
 * screen, half time and training. Each menu is built with Script after wiring the labels, sprites,
 * sliders and objects its fields need. The constructor fixes the shared statics, so each test
 * starts with MVK as its own team and winner, quick-match mode, no hand hint and an empty player
 * list. Tests then set more static game state, call button handlers directly, step the host, and
 * check labels, Time.timeScale, PlayerPrefs progress, the loaded level and the recorded
 * GameAnalytics design events.
 */
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

public class MatchFlowTests : GameTest
{
	/// <summary>
	/// These statics persist across tests, so each instance resets them before its test runs.
	/// </summary>
	public MatchFlowTests()
	{
		VersusMenuListener.hasClickedHand = false;
		GameConstants.mySelectedTeam = "MVK";
		ControllerScript.winningTeam = "MVK";
		GameConstants.teamPlayerList = new System.Collections.ArrayList();
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
	}

	/// <summary>
	/// Every field the versus menu reads is wired before activation. The time object carries the
	/// TimeLabel tag and a UILabel, because the time factor is read back through that label.
	/// </summary>
	private static VersusMenuListener Versus()
	{
		return Script<VersusMenuListener>(v =>
		{
			v.OpponentRank = Label(); v.team1Name = Label(); v.team2Name = Label(); v.team1Flag = Sprite(); v.team2Flag = Sprite();
			v.teamChangingWidget = Obj("TeamChanging"); v.Rank = Obj("Rank"); v.hand = Obj("Hand");
			v.opponentDefense = Slider(); v.opponentAccuracy = Slider(); v.opponentQuickness = Slider();
			v.opponentDefenseLabel = Label(); v.opponentAccuracyLabel = Label(); v.opponentQuicknessLabel = Label();
			v.playerAccuracy = Slider(); v.playerQuickness = Slider(); v.playerWinRatio = Slider();
			v.playerAccuracyLabel = Label(); v.playerQuicknessLabel = Label(); v.playerWinRatioLabel = Label();
			v.time = Obj("Time", "TimeLabel");
			v.time.AddComponent<UILabel>();
		});
	}

	[Fact]
	public void VersusMenuSetsUpAQuickMatchAndStartsIt()
	{
		// The UI object is needed because starting the match changes the ad state.
		AdUI();
		ControllerScript.difficultyState = ControllerScript.DifficultyState.HARD;
		// Two completed matches with one win give the 50% win ratio checked below. The HARD
		// difficulty set above must be reset to EASY when the menu opens.
		ControllerScript.recordAMatchComplete();
		ControllerScript.recordAMatchComplete();
		ControllerScript.recordAMatchWon();
		VersusMenuListener versus = Versus();
		Host.Step();
		Assert.Equal(ControllerScript.DifficultyState.EASY, ControllerScript.difficultyState);
		Assert.Equal(ControllerScript.getTeamNameInt(ControllerScript.team2), ControllerScript.team2Name);
		Assert.Equal(ControllerScript.team2Name, versus.team2Name.text);
		// Accuracy is shown as value × 10 with no decimals, so 6.5 gives "65%". Defence is shown
		// as 100 − value × 10, so 5 gives "50%".
		Assert.Equal((TeamManagementScript.ENEMY_ACCURACY_VALUE * 10).ToString("f0") + "%", versus.opponentAccuracyLabel.text);
		Assert.Equal((100 - TeamManagementScript.ENEMY_DEFENCE_VALUE * 10).ToString("f0") + "%", versus.opponentDefenseLabel.text);
		// The player's 65% accuracy and quickness and the time factor of 3 are the defaults this
		// fresh state yields.
		Assert.Equal(("MVK", "50%", "65%", "65%", "3"), (versus.team1Name.text, versus.playerWinRatioLabel.text, versus.playerAccuracyLabel.text, versus.playerQuicknessLabel.text, versus.time.GetComponent<UILabel>().text));

		versus.hardButtonClicked();
		Assert.Equal(ControllerScript.DifficultyState.HARD, ControllerScript.difficultyState);
		versus.mormalButtonClicked();
		Assert.Equal(ControllerScript.DifficultyState.NORMAL, ControllerScript.difficultyState);

		// Starting sets the playing ad state, keeps MVK as winner, switches to the HUD menu, loads
		// Basket_Match and destroys the menu. The UI-tagged object survives the load.
		versus.startMatchButtonClicked();
		Host.Step();
		Assert.Equal(AdConstants.States.OnPlaying, AdConstants.currentState);
		Assert.Equal("MVK", ControllerScript.winningTeam);
		Assert.Equal(MenuManager.MenuState.HUD_MENU, MenuManager.state);
		Assert.Equal("Basket_Match", Application.loadedLevelName);
		Assert.False(versus);
		Assert.NotNull(GameObject.FindGameObjectWithTag("UI"));
	}

	[Fact]
	public void EachModeGivesItsOpponentKey()
	{
		// Each mode reads its opponent key from a different static, so all of them are set here
		// and each mode yields a distinct accuracy.
		koGameConstants.suddenDeathMatchNumber = 3;
		GameConstants.tournamentMatchNumber = 2;
		wcGameConstants.wcMatchNumber = 2;
		wcGameConstants.wcknockoutMatch = 1;
		GameConstants.selectedCountry = 9;
		StoryModeConstants.levelNumber = 0;
		// Keys 7, 6, 3, 9 and 4 have accuracies 7, 5, 3.5, 7 and 3.
		var modes = new (GameModeManager.GameMode mode, float accuracy)[]
		{
			(GameModeManager.GameMode.KNOCKOUT, 7), (GameModeManager.GameMode.TOURNAMENT, 5), (GameModeManager.GameMode.QUARTERFINAL, 3.5f),
			(GameModeManager.GameMode.WORLDMAP, 7), (GameModeManager.GameMode.STORY, 3),
		};
		foreach (var m in modes)
		{
			// Zeroed before each menu is built, so a mode that assigned nothing would fail the
			// assert instead of inheriting the previous value.
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 0;
			GameModeManager.mode = m.mode;
			VersusMenuListener versus = Versus();
			// The label is accuracy × 10, so 3.5 gives "35%". The team-changing widget must be
			// hidden for each of these modes.
			Assert.Equal(m.accuracy, TeamManagementScript.ENEMY_ACCURACY_VALUE);
			Assert.Equal((m.accuracy * 10).ToString("f0") + "%", versus.opponentAccuracyLabel.text);
			Assert.False(versus.teamChangingWidget.activeSelf);
		}
	}

	[Fact]
	public void TimeFactorStaysWithinOneToFive()
	{
		// From the default of 3, two left clicks reach 1 and a third keeps 1. Five right clicks
		// then go 2, 3, 4, 5, 5, so the factor stays between 1 and 5.
		VersusMenuListener versus = Versus();
		versus.LeftArrowClick();
		versus.LeftArrowClick();
		Assert.Equal(1, ControllerScript.getGamePlayTimeFactor());
		versus.LeftArrowClick();
		Assert.Equal("1", versus.time.GetComponent<UILabel>().text);
		for (int i = 0; i < 5; i++) versus.RightArrowClick();
		Assert.Equal(5, ControllerScript.getGamePlayTimeFactor());
		Assert.Equal("5", versus.time.GetComponent<UILabel>().text);
	}

	[Fact]
	public void OpponentArrowsWrapAndUpgradeOpensTheLineUp()
	{
		VersusMenuListener versus = Versus();
		// Down selects an opponent with accuracy 4 and quickness 5. Up brings quickness back to
		// 6.5, and down again returns it to 5.
		versus.buttonDownClicked();
		Assert.Equal(4f, TeamManagementScript.ENEMY_ACCURACY_VALUE);
		Assert.Equal(5f, TeamManagementScript.ENEMY_QUICKNESS_VALUE);
		versus.buttonUpClicked();
		Assert.Equal(6.5f, TeamManagementScript.ENEMY_QUICKNESS_VALUE);
		versus.buttonDownClicked();
		Assert.Equal(5f, TeamManagementScript.ENEMY_QUICKNESS_VALUE);

		// Upgrade opens the line-up menu clone, leaves the menu state at VERSUS_MENU and sets the
		// advice. A versus menu built afterwards hides the hand hint.
		versus.TeamUpgradeButton();
		Host.Step();
		Assert.NotNull(Find("PlayerLineUpMenu(Clone)"));
		Assert.Equal(MenuManager.MenuState.VERSUS_MENU, MenuManager.state);
		Assert.Equal("Make a line-up of best five by substituting fresh players", GameConstants.managerAdvice);
		Assert.False(Versus().hand.activeSelf);
	}

	[Fact]
	public void BackOpensEachModesMenu()
	{
		// Each mode's back button must create its own menu, found by the clone name that ends in
		// "(Clone)".
		var menus = new (GameModeManager.GameMode mode, string menu)[]
		{
			(GameModeManager.GameMode.QUICK_MATCH, "MainMenu"), (GameModeManager.GameMode.KNOCKOUT, "ChallangeMode"),
			(GameModeManager.GameMode.TOURNAMENT, "TournamentLevelsMenu"), (GameModeManager.GameMode.STORY, "SubStoryMenu"),
			(GameModeManager.GameMode.WORLDMAP, "WorldMapMenu"),
		};
		foreach (var m in menus)
		{
			GameModeManager.mode = m.mode;
			Versus().backButtonClicked();
			Host.Step();
			Assert.NotNull(Find(m.menu + "(Clone)"));
		}
	}

	/// <summary>
	/// Crowd sound, a tagged joystick, then the pause menu. autoReplayStatus sits under ReplayRow
	/// so tests can check whether that whole row is removed.
	/// </summary>
	private static (PauseMenuListener pause, GameObject joystick, AudioSource crowd) Pause()
	{
		AudioSource crowd = Crowd();
		GameObject joystick = Obj("Joystick", "MobileJoystick");
		PauseMenuListener pause = Script<PauseMenuListener>(p =>
		{
			p.musicStatus = Sprite().gameObject;
			p.restartButton = Obj("Restart");
			p.autoReplayStatus = Sprite("AutoReplay", Obj("ReplayRow").transform).gameObject;
		});
		Host.Step();
		return (pause, joystick, crowd);
	}

	[Fact]
	public void PauseMenuFreezesAndResumes()
	{
		Music();
		var (pause, joystick, crowd) = Pause();
		// Opening the menu freezes time, silences the crowd and hides the joystick. Sound starts
		// as ON and auto replay as OFF.
		Assert.False(crowd.isPlaying);
		Assert.False(joystick.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(pause.restartButton.activeSelf);
		Assert.Equal(("ON", "OFF"), (pause.musicStatus.GetComponent<UISprite>().spriteName, pause.autoReplayStatus.GetComponent<UISprite>().spriteName));

		pause.AutoEveryPlayReplayStatus();
		Assert.True(ControllerScript.isAutoReplayEnabled());
		// Two MusicStatus calls turn sound off and then on again, so resuming finds the crowd
		// allowed to play.
		pause.MusicStatus();
		Assert.False(ControllerScript.isSoundOn());
		pause.MusicStatus();
		pause.ResumeButtonClicked();
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.True(crowd.isPlaying);
		Assert.True(joystick.activeSelf);
		Assert.False(pause);
	}

	[Fact]
	public void PauseMenuHidesRestartAndReplayWhereTheyDontApply()
	{
		// With EveryPlayOnOff(0) in tournament mode, restart is hidden and ReplayRow is removed.
		// In Level3, restart is shown again.
		ControllerScript.EveryPlayOnOff(0);
		GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
		var (pause, _, _) = Pause();
		Assert.False(pause.restartButton.activeSelf);
		Assert.Null(Find("ReplayRow"));

		GameModeManager.mode = GameModeManager.GameMode.Level3;
		Assert.True(Pause().pause.restartButton.activeSelf);
	}

	[Fact]
	public void EndingAMatchSavesTheModesProgress()
	{
		// In quick match, ending goes to the main menu scene and the first design event recorded
		// is the first-time variant.
		Pause().pause.EndMatchButtonClicked();
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal(MenuManager.MenuState.MAIN_MENU, MenuManager.state);
		Assert.Equal("ManuallyEndMatch:firstTime", GameAnalytics.designEvents[0]);

		// Knockout and tournament each save their match number to PlayerPrefs and restore a time
		// scale of 1.
		GameModeManager.mode = GameModeManager.GameMode.KNOCKOUT;
		koGameConstants.suddenDeathMatchNumber = 6;
		Pause().pause.EndMatchButtonClicked();
		Assert.Equal(6, PlayerPrefs.GetInt("suddenDeathMatchNumber"));
		Assert.Equal(1, Time.timeScale);

		GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
		GameConstants.tournamentMatchNumber = 5;
		Pause().pause.EndMatchButtonClicked();
		Assert.Equal(5, PlayerPrefs.GetInt("tournamentMatchNumber"));
		Assert.Equal(1, Time.timeScale);

		// In the world cup, the opponent becomes the winner and the match number is saved. After a
		// completed match, the fourth design event (index 3) is the "others" variant.
		GameModeManager.mode = GameModeManager.GameMode.WORLDCUP;
		ControllerScript.team2Name = "Spain";
		wcGameConstants.wcMatchNumber = 2;
		ControllerScript.recordAMatchComplete();
		Pause().pause.EndMatchButtonClicked();
		Assert.Equal("Spain", ControllerScript.winningTeam);
		Assert.Equal(2, PlayerPrefs.GetInt("wcMatchNumber"));
		Assert.Equal("ManuallyEndMatch:others", GameAnalytics.designEvents[3]);
	}

	/// <summary>
	/// Builds the match-scene pieces the summary touches: ad UI, crowd, ring with its replay
	/// button, joystick, the two teams at x −5 and 5, and the match camera following a ball. It
	/// steps before opening the summary so these have started.
	/// </summary>
	private static SummaryMenuManager Summary(out GameObject player, out GameObject opponent)
	{
		AdUI();
		Crowd();
		Obj("PlayerRing", "PlayerRing").AddComponent<Ring>().replayButton = Obj("Replay");
		Obj("Joystick", "MobileJoystick");
		player = Obj("Player", "PlayerTeam1");
		opponent = Obj("Opponent", "OponentTeam");
		player.transform.position = new Vector3(-5, 0, 0);
		opponent.transform.position = new Vector3(5, 0, 0);
		Sphere ball = Obj("Ball").AddComponent<Sphere>();
		MatchCamera(ball);
		Host.Step();
		SummaryMenuManager summary = Script<SummaryMenuManager>(s =>
		{
			s.title = Label(); s.name_team1 = Label(); s.name_team2 = Label(); s.goals_team1 = Label(); s.goals_team2 = Label(); s.goals_Ch = Label();
			s.flag_team1 = Sprite(); s.flag_team2 = Sprite(); s.content = Obj("Content"); s.background = Obj("Background");
		});
		Host.Step();
		return summary;
	}

	[Fact]
	public void RoundSummaryPausesShowsTheScoreAndResumes()
	{
		// With four rounds and a current round number of 3, the title reads "Round 2". Opening the
		// summary pauses time, silences the crowd, hides the replay button and removes the
		// joystick.
		TeamManagementScript.NUMBER_OF_ROUNDS = 4;
		GameConstants.CURRENT_ROUND_NUMBER = 3;
		ControllerScript.team2Name = "USA";
		GameStatsScript.ownTeamGoals = 2;
		GameStatsScript.otherTeamGoals = 5;
		SummaryMenuManager summary = Summary(out GameObject player, out GameObject opponent);
		Assert.Equal(("Round 2", "MVK", "USA", "2", "5"), (summary.title.text, summary.name_team1.text, summary.name_team2.text, summary.goals_team1.text, summary.goals_team2.text));
		Assert.Equal(0, Time.timeScale);
		Assert.False(SoundEffectManager.instance.GetComponent<AudioSource>().isPlaying);
		Assert.False(GameObject.FindGameObjectWithTag("PlayerRing").GetComponent<Ring>().replayButton.activeSelf);
		Assert.Null(GameObject.FindGameObjectWithTag("MobileJoystick"));

		// Continuing swaps the teams' sides (−5 ↔ 5), restores time and the crowd, brings a
		// joystick back and closes the summary.
		summary.continueButtonClicked();
		Host.Step();
		Assert.Equal(5f, player.transform.position.x);
		Assert.Equal(-5f, opponent.transform.position.x);
		Assert.Equal(1, Time.timeScale);
		Assert.True(SoundEffectManager.instance.GetComponent<AudioSource>().isPlaying);
		Assert.NotNull(GameObject.FindGameObjectWithTag("MobileJoystick"));
		Assert.False(summary);
	}

	[Fact]
	public void LastRoundSummaryDecidesTheWinnerAndOpensTheLineUp()
	{
		// A current round of 3 is past the two rounds, so the title becomes SUMMARY and the 4–1
		// score turns the AI winner into PLAYER.
		TeamManagementScript.NUMBER_OF_ROUNDS = 2;
		GameConstants.CURRENT_ROUND_NUMBER = 3;
		GameStatsScript.ownTeamGoals = 4;
		GameStatsScript.otherTeamGoals = 1;
		ControllerScript.winningTeam = "MVK";
		ControllerScript.matchDraw = false;
		GameConstants.winner = GameConstants.Winner.AI;
		SummaryMenuManager summary = Summary(out _, out _);
		Assert.Equal("SUMMARY", summary.title.text);
		Assert.Equal(GameConstants.Winner.PLAYER, GameConstants.winner);
		// The first-match events end with the goal count of 4 and the difference 4 − 1 = 3.
		Assert.Equal(new[] { "firstMatchComplete:firstimeplaying:firstMatchComplete", "firstMatchComplete:firstimeplaying:win",
			"firstMatchComplete:firstimeplaying:winGoal:4", "firstMatchComplete:firstimeplaying:winGoalDiff:3" }, GameAnalytics.designEvents);

		summary.continueButtonClicked();
		Host.Step();
		Assert.Equal("Your team players look tired, lets substitute them", GameConstants.managerAdvice);
		Assert.NotNull(Find("HeaderMenu(Clone)"));
		Assert.NotNull(Find("PlayerLineUpMenu(Clone)"));
		Assert.Equal(AdConstants.States.OnGameOver, AdConstants.currentState);
	}

	[Fact]
	public void SummaryRulesForTiesAndLevels()
	{
		TeamManagementScript.NUMBER_OF_ROUNDS = 2;
		GameConstants.CURRENT_ROUND_NUMBER = 3;
		GameStatsScript.ownTeamGoals = 2;
		GameStatsScript.otherTeamGoals = 2;
		GameConstants.winner = GameConstants.Winner.AI;
		// A 2–2 tie leaves the AI as winner. Tournament mode still shows a round title.
		Summary(out _, out _);
		Assert.Equal(GameConstants.Winner.AI, GameConstants.winner);

		GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
		Assert.Equal("Round 2", Summary(out _, out _).title.text);

		// In a level mode the title is SUMMARY even at round 2, goals_Ch names the challenge, team
		// 2's goals are blank, and continue loads the main menu scene.
		GameModeManager.mode = GameModeManager.GameMode.Level2;
		koGameConstants.ChallangeNumber = 7;
		GameConstants.CURRENT_ROUND_NUMBER = 2;
		SummaryMenuManager level = Summary(out _, out _);
		Assert.Equal(("SUMMARY", "Challange No 7", ""), (level.title.text, level.goals_Ch.text, level.goals_team2.text));
		level.continueButtonClicked();
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void AdviceFollowsTheLossesInARow()
	{
		// Seven calls after losses collect one piece of advice per streak length. A win then
		// resets the streak counter to 0.
		GameConstants.totalConsecutiveLoses = 0;
		GameConstants.winner = GameConstants.Winner.AI;
		string[] advice = new string[7];
		for (int i = 0; i < 7; i++)
		{
			ControllerScript.lineUpMenuCalled();
			advice[i] = GameConstants.managerAdvice;
		}
		Assert.Equal("Its a first loss, lets check out team line up", advice[0]);
		Assert.Equal("Its a worry time,Substitute Player by best skilled players", advice[1]);
		Assert.Equal("Its been 3 defeats in a row, We have to change our strategy now", advice[2]);
		Assert.Equal("Train players to enhance their skills", advice[6]);
		GameConstants.winner = GameConstants.Winner.PLAYER;
		ControllerScript.lineUpMenuCalled();
		Assert.Equal(0, GameConstants.totalConsecutiveLoses);
	}

	private static MatchEndMenuManager MatchEnd(int scoreLocal, int scoreVisiting)
	{
		// The Main Camera's InGameState holds the final score, and coinsEarn gets its counting
		// label before activation.
		InGame(scoreLocal, scoreVisiting);
		MatchEndMenuManager end = Script<MatchEndMenuManager>(m =>
		{
			m.goalsLabel = Label(); m.team1Label = Label(); m.team2Label = Label(); m.team1Sprite = Sprite(); m.team2Sprite = Sprite();
			m.coinsEarn = Label();
			m.coinsEarn.gameObject.AddComponent<NGUICountingLabelScript>();
		});
		Host.Step();
		return end;
	}

	[Fact]
	public void MatchEndPaysAWinAndShowsTheScore()
	{
		// Team index 9 in Europe must be Spain. A 3–1 win pays 100 (500 → 600) and is shown after
		// 40 steps, with time frozen.
		GameConstants.selectedContinent = "Europe";
		ControllerScript.team2 = 9;
		ControllerScript.winningTeam = "MVK";
		MatchEndMenuManager end = MatchEnd(3, 1);
		Host.Step(40);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(600, GameConstants.getCoins());
		Assert.Equal(("MVK", "Spain", "Spain", "3-1", "100"), (end.team1Label.text, end.team2Label.text, end.team2Sprite.spriteName, end.goalsLabel.text, end.coinsEarn.text));
		end.restartButtonClicked();
		Assert.Equal(("Basket_Match", 1f), (Application.loadedLevelName, Time.timeScale));

		// A 0–2 loss pays nothing, so the balance stays 600, and Play returns to the main menu.
		MatchEnd(0, 2).PlayButtonClicked();
		Assert.Equal(600, GameConstants.getCoins());
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal(MenuManager.MenuState.MAIN_MENU, MenuManager.state);
	}

	[Fact]
	public void MatchEndUnlocksTheNextStoryLevelOrCountry()
	{
		GameModeManager.mode = GameModeManager.GameMode.STORY;
		StoryModeConstants.storyNumber = 2;
		StoryModeConstants.levelNumber = 3;
		// Quitting a 2–2 story match at level 3 must leave level 3 unlocked.
		MatchEnd(2, 2).QuitMatchButtonClicked();
		Assert.True(StoryModeConstants.isLevelUnlocked(3));

		GameModeManager.mode = GameModeManager.GameMode.WORLDMAP;
		GameConstants.selectedContinent = "Asia";
		GameConstants.selectedCountry = 3;
		// A 2–1 win at Asian country 3 sets Asia_4 to 1.
		MatchEnd(2, 1);
		Assert.Equal(1, PlayerPrefs.GetInt("Asia_4"));
	}

	[Fact]
	public void LastCountryOfAContinentUnlocksTheNext()
	{
		GameModeManager.mode = GameModeManager.GameMode.WORLDMAP;
		GameConstants.selectedContinent = "America";
		// The last American country's index is Length − 1. A win there unlocks Africa and
		// Africa_0, while America_9 stays 0.
		GameConstants.selectedCountry = ControllerScript.AmericanTeams.Length - 1;
		MatchEnd(2, 1);
		Assert.Equal((1, 1, 0), (PlayerPrefs.GetInt("Africa"), PlayerPrefs.GetInt("Africa_0"), PlayerPrefs.GetInt("America_9")));
	}

	private static GameObject Logo(string name)
	{
		// The sprite is added while the object is inactive, so the listener finds it on
		// activation. The tests rely on the object's name to give each logo its role.
		GameObject go = Obj(name);
		go.SetActive(false);
		go.AddComponent<UISprite>();
		go.AddComponent<MatchSummaryMenuListener>();
		go.SetActive(true);
		return go;
	}

	[Fact]
	public void MatchSummaryLogosShowWinnerAndLoser()
	{
		// USA won, so WonLogo shows USA and LostLogo shows MVK. WonOrLost stays, MatchDraw is
		// destroyed, the subtitle is transparent and time is frozen.
		ControllerScript.team2Name = "USA";
		ControllerScript.winningTeam = "USA";
		ControllerScript.matchDraw = false;
		GameObject won = Logo("WonLogo"), lost = Logo("LostLogo"), wonOrLost = Logo("WonOrLost"), draw = Logo("MatchDraw"), subtitle = Logo("TournamentSubTitle");
		Host.Step();
		Assert.Equal(("USA", "MVK"), (won.GetComponent<UISprite>().spriteName, lost.GetComponent<UISprite>().spriteName));
		Assert.True(wonOrLost);
		Assert.False(draw);
		Assert.Equal(0, subtitle.GetComponent<UISprite>().alpha);
		Assert.Equal(0, Time.timeScale);

		// On a draw the sprites read MVK and USA instead, and WonOrLost is removed.
		ControllerScript.matchDraw = true;
		won = Logo("WonLogo");
		lost = Logo("LostLogo");
		wonOrLost = Logo("WonOrLost");
		Host.Step();
		Assert.Equal(("MVK", "USA"), (won.GetComponent<UISprite>().spriteName, lost.GetComponent<UISprite>().spriteName));
		Assert.False(wonOrLost);

		// The main menu button reacts to the OnClick message by loading the main menu scene and
		// restoring time.
		Logo("MainMenuButton").SendMessage("OnClick");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HalfTimeResumesAndCloses()
	{
		// Time starts frozen, so the assert shows that the button itself restores a time scale of
		// 1.
		Time.timeScale = 0;
		HalfTimeMenuListener halfTime = Script<HalfTimeMenuListener>();
		halfTime.startMatchButtonClicked();
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.False(halfTime);
	}

	[Fact]
	public void TrainingRemovesTheOpponents()
	{
		// Training with no team selected picks USA, sets accuracy to 90, records the two mode
		// events and deactivates the opponents. Quick match leaves them active.
		GameConstants.mySelectedTeam = string.Empty;
		GameModeManager.mode = GameModeManager.GameMode.TRAINING;
		GameObject opponent = Obj("Opponent", "OponentTeam");
		Script<TrainingMatchSettings>();
		Host.Step();
		Assert.False(opponent.activeSelf);
		Assert.Equal(90f, TeamManagementScript.PLAYER_ACCURACY_VALUE);
		Assert.Equal("USA", GameConstants.mySelectedTeam);
		Assert.Equal(new[] { "gameMode:firstTime:TRAINING", "gameMode:TRAINING" }, GameAnalytics.designEvents);

		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		opponent = Obj("Opponent", "OponentTeam");
		Script<TrainingMatchSettings>();
		Host.Step();
		Assert.True(opponent.activeSelf);
	}

	[Fact]
	public void StatisticsResetZeroesEveryCounter()
	{
		// Every counter is set to 3 before the reset, and the sum of all eight must then be 0.
		GameStatsScript.ownTeamGoals = GameStatsScript.otherTeamGoals = GameStatsScript.ownTeamAttacks = GameStatsScript.otherTeamAttacks = 3;
		GameStatsScript.ownTeamCorner = GameStatsScript.otherTeamCorner = GameStatsScript.ownTeamPasses = GameStatsScript.otherTeamPasses = 3;
		GameStatsScript.resetStatsData();
		Assert.Equal(0, GameStatsScript.ownTeamGoals + GameStatsScript.otherTeamGoals + GameStatsScript.ownTeamAttacks + GameStatsScript.otherTeamAttacks
			+ GameStatsScript.ownTeamCorner + GameStatsScript.otherTeamCorner + GameStatsScript.ownTeamPasses + GameStatsScript.otherTeamPasses);
	}
}
