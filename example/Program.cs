/*
 * Plays one quick match from the menu scene to the quit button. Main creates each scene's objects
 * in the order the game's scripts look for them, steps frames through Host, calls the handlers the
 * buttons would call and prints the labels and statics those scripts fill. Each menu script comes
 * from Wire, so its fields are set before it runs. Each scene's objects are made only after the
 * step that loads it, and the score statics are set before the summary menu is wired, since its
 * labels are filled from them.
 */
using System;
using System.IO;
using GameAnalyticsSDK;
using UnityEngine;

/// <summary>
/// Does Unity's part for one quick match: creates what the scenes would hold, steps frames, presses
/// the buttons and prints what the game's scripts show.
/// </summary>
class Program
{
	static void Main()
	{
		// Gives every run its own folder, named with a GUID in its hyphen-free "N" form, so data
		// written under the persistent path never mixes with another run's.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "basketball-example-" + Guid.NewGuid().ToString("N"));
		Host.Reset();

		Console.WriteLine("== Menu scene: " + Application.loadedLevelName);
		// AdController finds its listeners with GetComponent on its own object, so all four must
		// sit on this one object tagged UI.
		GameObject ui = Make("AdController", "UI");
		ui.AddComponent<AdController>();
		ui.AddComponent<ChartboostAdListener>();
		ui.AddComponent<FacebookAdListener>();
		ui.AddComponent<IronSourceAdListener>();
		ui.AddComponent<UnityAdListener>();
		// The AudioSource goes on before MenuMusicController, whose Start plays it when sound is
		// on; the next line finds the object by the tag given here.
		Make("BGM", "BGMController").AddComponent<AudioSource>();
		GameObject.FindGameObjectWithTag("BGMController").AddComponent<MenuMusicController>();
		// saveMySelectedTeam stores the static mySelectedTeam rather than an argument, so the team
		// must be set first; "League" and 1 are stored as the continent and team number.
		GameConstants.mySelectedTeam = "MVK";
		GameConstants.saveMySelectedTeam("League", 1);
		HeaderBarListener header = Wire<HeaderBarListener>("HeaderMenu", "HeaderMenu", h =>
		{
			h.teamName = Label();
			h.teamFlag = Make("Flag").AddComponent<UISprite>();
			h.coins = Label();
		});
		// The header fills its labels in Start, so they are read only after a step; coins show 500
		// when no Coins key is stored.
		Host.Step();
		Console.WriteLine("  header: team " + header.teamName.text + ", coins " + header.coins.text);
		Console.WriteLine("  menu music playing: " + MenuMusicController.instance.GetComponent<AudioSource>().isPlaying);

		// Set before the versus menu is wired, so the mode is in place when that menu's scripts
		// first run.
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		VersusMenuListener versus = Wire<VersusMenuListener>("VersusMenu", "Untagged", v =>
		{
			v.OpponentRank = Label(); v.team1Name = Label(); v.team2Name = Label();
			v.team1Flag = Make("Flag1").AddComponent<UISprite>(); v.team2Flag = Make("Flag2").AddComponent<UISprite>();
			v.teamChangingWidget = Make("TeamChanging"); v.Rank = Make("Rank"); v.hand = Make("Hand");
			v.opponentDefense = Slider(); v.opponentAccuracy = Slider(); v.opponentQuickness = Slider();
			v.opponentDefenseLabel = Label(); v.opponentAccuracyLabel = Label(); v.opponentQuicknessLabel = Label();
			v.playerAccuracy = Slider(); v.playerQuickness = Slider(); v.playerWinRatio = Slider();
			v.playerAccuracyLabel = Label(); v.playerQuicknessLabel = Label(); v.playerWinRatioLabel = Label();
			// The time object gets the TimeLabel tag and a UILabel, whose text is printed after
			// the right arrow is clicked.
			v.time = Make("Time", "TimeLabel");
			v.time.AddComponent<UILabel>();
		});
		Host.Step();
		Console.WriteLine("== Versus menu: " + versus.team1Name.text + " vs " + versus.team2Name.text + " (" + GameConstants.selectedContinent + ")");
		Console.WriteLine("  opponent defence " + versus.opponentDefenseLabel.text + ", accuracy " + versus.opponentAccuracyLabel.text + ", quickness " + versus.opponentQuicknessLabel.text + ", rounds " + TeamManagementScript.NUMBER_OF_ROUNDS);
		Console.WriteLine("  your accuracy " + versus.playerAccuracyLabel.text + ", quickness " + versus.playerQuicknessLabel.text + ", win ratio " + versus.playerWinRatioLabel.text);
		versus.RightArrowClick();
		Console.WriteLine("  time factor after the right arrow: " + versus.time.GetComponent<UILabel>().text);
		versus.hardButtonClicked();
		Console.WriteLine("  difficulty: " + ControllerScript.difficultyState);

		Console.WriteLine("== Start Match");
		versus.startMatchButtonClicked();
		Host.Step();
		Console.WriteLine("  scene loaded: " + Application.loadedLevelName + ", menu state " + MenuManager.state + ", ad state " + AdConstants.currentState);

		// The match scene's objects are made only after the step that loaded it. The tags Ball,
		// PlayerRing and OponentRing are spelled as the scripts look them up, and the rings sit 14
		// units either side of the centre.
		GameObject ball = Make("Ball", "Ball");
		Sphere sphere = ball.AddComponent<Sphere>();
		ball.AddComponent<MeshRenderer>();
		ball.transform.position = new Vector3(0, 1, 0);
		GameObject playerRing = Make("PlayerRing", "PlayerRing");
		playerRing.transform.position = new Vector3(0, 3, -14);
		playerRing.AddComponent<Ring>().replayButton = Make("ReplayButton");
		Make("OponentRing", "OponentRing").transform.position = new Vector3(0, 3, 14);
		GameObject crowd = Make("Crowd");
		// As with the music, the AudioSource must exist before SoundEffectManager's Start plays
		// it.
		crowd.AddComponent<AudioSource>();
		crowd.AddComponent<SoundEffectManager>();
		InGameState inGame = null;
		Camera_Game cameraGame = Wire<Camera_Game>("Main Camera", "MainCamera", c =>
		{
			c.gameObject.AddComponent<Camera>();
			// InGameState shares the camera object, and the lambda captures it so the score can be
			// set on it later.
			inGame = c.gameObject.AddComponent<InGameState>();
			c.inGame = inGame;
			c.sphere = sphere;
			c.camX = Slider();
			c.camY = Slider();
		});
		Host.Step(60);
		Console.WriteLine("== Match scene: camera " + Camera_Game.state + " at " + cameraGame.transform.position + ", crowd playing " + crowd.GetComponent<AudioSource>().isPlaying);

		inGame.score_local = 3;
		inGame.score_visiting = 1;
		GameStatsScript.ownTeamGoals = 3;
		GameStatsScript.otherTeamGoals = 1;
		// With 4 rounds, for example, this gives 5: the counter stands one past the last round.
		GameConstants.CURRENT_ROUND_NUMBER = (int)TeamManagementScript.NUMBER_OF_ROUNDS + 1;
		Console.WriteLine("== Score set: " + inGame.score_local + "-" + inGame.score_visiting + " after " + TeamManagementScript.NUMBER_OF_ROUNDS + " rounds");

		SummaryMenuManager summary = Wire<SummaryMenuManager>("SummaryMenu", "Untagged", s =>
		{
			s.title = Label(); s.name_team1 = Label(); s.name_team2 = Label();
			s.goals_team1 = Label(); s.goals_team2 = Label(); s.goals_Ch = Label();
			s.flag_team1 = Make("F1").AddComponent<UISprite>(); s.flag_team2 = Make("F2").AddComponent<UISprite>();
			s.content = Make("Content"); s.background = Make("Background");
		});
		Host.Step();
		Console.WriteLine("== Round summary: " + summary.title.text + " " + summary.name_team1.text + " " + summary.goals_team1.text + " - " + summary.goals_team2.text + " " + summary.name_team2.text);
		Console.WriteLine("  winner " + GameConstants.winner + ", time scale " + Time.timeScale + ", crowd playing " + crowd.GetComponent<AudioSource>().isPlaying);
		summary.continueButtonClicked();
		Host.Step();
		// Prints the negation of showAd because the listener whose network shows an ad clears the
		// flag.
		Console.WriteLine("  continue: advice \"" + GameConstants.managerAdvice + "\", ad state " + AdConstants.currentState + ", ad shown " + !AdConstants.showAd);
		Console.WriteLine("  line-up menu opened: " + (Find("PlayerLineUpMenu(Clone)") != null));

		MatchEndMenuManager end = Wire<MatchEndMenuManager>("MatchEndMenu", "Untagged", m =>
		{
			m.goalsLabel = Label(); m.team1Label = Label(); m.team2Label = Label();
			m.coinsEarn = Label();
			// The counting script writes to the UILabel on its own object, so it goes on the same
			// object as coinsEarn.
			m.coinsEarn.gameObject.AddComponent<NGUICountingLabelScript>();
			m.team1Sprite = Make("S1").AddComponent<UISprite>(); m.team2Sprite = Make("S2").AddComponent<UISprite>();
		});
		// Each frame the counting label adds endingValue / 30, at least 1. For 100 coins it adds 3
		// per frame and shows 100 after 34 frames, within the 40 stepped.
		Host.Step(40);
		Console.WriteLine("== Match end: " + end.team1Label.text + " " + end.goalsLabel.text + " " + end.team2Label.text + ", coins earned " + end.coinsEarn.text + ", coins now " + GameConstants.getCoins());
		Console.WriteLine("  analytics events: " + string.Join(", ", GameAnalytics.designEvents));
		end.QuitMatchButtonClicked();
		Host.Step();
		Console.WriteLine("== Quit: scene " + Application.loadedLevelName + ", menu state " + MenuManager.state);
	}

	static GameObject Make(string name, string tag = "Untagged")
	{
		// Without a tag argument the object is tagged "Untagged".
		return new GameObject(name) { tag = tag };
	}

	static UILabel Label()
	{
		return Make("Label").AddComponent<UILabel>();
	}

	static UISlider Slider()
	{
		return Make("Slider").AddComponent<UISlider>();
	}

	static GameObject Find(string name)
	{
		// Searches every Transform because the line-up menu is created by the game as a clone. The
		// first object with the name wins, and null means none was found.
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			if (t.name == name) return t.gameObject;
		return null;
	}

	/// <summary>
	/// As Unity creates a scene object: the script's public fields are set before it is activated.
	/// </summary>
	static T Wire<T>(string name, string tag, Action<T> wire) where T : Component
	{
		GameObject go = Make(name, tag);
		// The object is inactive while the script is added, so the script does not start before
		// wire has filled its fields; activating it at the end runs it with those fields set.
		go.SetActive(false);
		T script = go.AddComponent<T>();
		wire(script);
		go.SetActive(true);
		return script;
	}
}
