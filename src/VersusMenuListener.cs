/*
 * Prepares the pre-match versus screen: it writes the chosen game mode's opponent stats into the
 * shared TeamManagementScript fields and shows them next to the player's own record. Awake runs
 * everything in order: hand hint, rank label, player stats, then the mode's opponent tier, then
 * the team names, flags and time factor. setupOpponentTeams maps a tier number to a fixed stat set
 * and always ends by refreshing the opponent sliders through setTeamValues. Buttons change
 * difficulty, match time or the quick-match opponent, or leave by loading another menu prefab and
 * destroying this menu's root object.
 */
using UnityEngine;

public class VersusMenuListener : MonoBehaviour {

	/// <summary>
	/// Static, so it survives this menu being destroyed and rebuilt; TeamUpgradeButton sets it to
	/// true, and every later Awake then hides the hand hint.
	/// </summary>
	public static bool hasClickedHand = false;

	public UILabel OpponentRank;
	
	public UILabel team1Name;
	
	public UILabel team2Name;

	public UISprite team1Flag;
	
	public UISprite team2Flag;

	public GameObject teamChangingWidget;

	public GameObject Rank;

	public GameObject hand;

	public UISlider opponentDefense;
	public UISlider opponentAccuracy;
	public UISlider opponentQuickness;

	public UILabel opponentDefenseLabel;
	public UILabel opponentAccuracyLabel;
	public UILabel opponentQuicknessLabel;

	public UISlider playerAccuracy;
	public UISlider playerQuickness;
	public UISlider playerWinRatio;

	public UILabel playerAccuracyLabel;
	public UILabel playerQuicknessLabel;
	public UILabel playerWinRatioLabel;

	public GameObject time;

	/// <summary>
	/// Tier passed to setupOpponentTeams in quick match; setTeam overwrites it with the length of
	/// the randomly chosen continent's team array before it is read.
	/// </summary>
	private int maxRange = 3;

	/// <summary>
	/// Current tier for the up/down buttons; each press moves it within 1 to Length-1 of the teams
	/// array, wrapping at either end.
	/// </summary>
	private int TeamNum = 18;

	private string[] teamsArray = ControllerScript.getArrayOfTeams ();

	private string[] clubsArray = ControllerScript.getArrayOfClubTeams ();

	void Awake(){
		// Each time the screen opens, difficulty starts at EASY, whatever was chosen before.
		ControllerScript.difficultyState = ControllerScript.DifficultyState.EASY;
		if (hasClickedHand) {
			hand.SetActive (false);
		} else {
			hand.SetActive(true);
		}
		if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH) {
			// Example: MapLevelNo 5 shows "Rank: 16".
			OpponentRank.text = "Rank: "+(21-GameConstants.MapLevelNo);
		} else {
			OpponentRank.text = string.Empty;
		}
		setMyTeamValues ();
		if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH) {
				// setTeam must run first because it sets maxRange, which then picks the tier.
				setTeam ();
				setupOpponentTeams (maxRange);
				teamChangingWidget.SetActive (false);
				Rank.SetActive (false);
		} else if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT) {
						// The tier comes from the distance between a fixed number and the mode's
						// progress. Example: suddenDeathMatchNumber 3 gives tier 7. Tiers outside
						// 0 to 13 fall to the switch default and leave the previous stats in
						// place.
						setupOpponentTeams (Mathf.Abs (10 - koGameConstants.suddenDeathMatchNumber));
						teamChangingWidget.SetActive (false);
				} else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT) {
						setupOpponentTeams (Mathf.Abs (8 - GameConstants.tournamentMatchNumber));
						teamChangingWidget.SetActive (false);
				} else if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL) {
						teamChangingWidget.SetActive (false);
						setupOpponentTeams (Mathf.Abs (6 - (wcGameConstants.wcMatchNumber + wcGameConstants.wcknockoutMatch)));
				} else if (GameModeManager.mode == GameModeManager.GameMode.WORLDMAP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL) {
			teamChangingWidget.SetActive (false);
			setupOpponentTeams (GameConstants.selectedCountry);
		} else if (GameModeManager.mode == GameModeManager.GameMode.STORY) {
					teamChangingWidget.SetActive (false);
					setupOpponentTeams (Mathf.Abs (4 - StoryModeConstants.levelNumber));
				} else {
				teamChangingWidget.SetActive (false);
		}

		// The team names double as flag sprite names, so the flag atlas must hold a sprite named
		// after each team.
		team1Name.text = GameConstants.mySelectedTeam;
		team2Name.text = ControllerScript.team2Name;
		team1Flag.spriteName = GameConstants.mySelectedTeam;
		team2Flag.spriteName = ControllerScript.team2Name;
		time.GetComponent<UILabel>().text = ControllerScript.getGamePlayTimeFactor().ToString();	
	}

	// Use this for initialization
	void Start () {
		
	}


	public void backButtonClicked(){
		// Each mode returns to its own menu prefab. A mode with no branch here, such as WORLDCUP,
		// loads nothing and only destroys this menu.
		if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH) {
						Instantiate (Resources.Load ("Menus/MainMenu"));
				} else if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT) {
						Instantiate (Resources.Load ("Menus/ChallangeMode"));
				} else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT) {
						Instantiate (Resources.Load ("Menus/TournamentLevelsMenu"));
				} else if (GameModeManager.mode == GameModeManager.GameMode.STORY) {
					Instantiate (Resources.Load ("Menus/SubStoryMenu"));
		} else if (GameModeManager.mode == GameModeManager.GameMode.WORLDMAP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL ){
			Instantiate (Resources.Load ("Menus/WorldMapMenu"));
		}

		Destroy (transform.root.gameObject);
	}

	public void TeamUpgradeButton()
	{
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		GameConstants.managerAdvice = "Make a line-up of best five by substituting fresh players";
		Instantiate (Resources.Load ("Menus/PlayerLineUpMenu"));
		// Hides the hand hint when this menu is next created.
		VersusMenuListener.hasClickedHand = true;
		Destroy (transform.root.gameObject);
	}

	
	public void startMatchButtonClicked(){
		GameObject uiGameObject = GameObject.FindGameObjectWithTag ("UI");
		// The ad controller is only told about the switch to play when an object tagged UI exists.
		if (uiGameObject != null) {
			//Time to playing state
			AdConstants.currentState = AdConstants.States.OnPlaying;
			
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState();
		}

		// The player's team is stored as the winner before the match begins.
		ControllerScript.winningTeam = GameConstants.mySelectedTeam;
		MenuManager.state = MenuManager.MenuState.HUD_MENU;
		// Destroy takes effect at the end of the frame, so the scene load on the next line still
		// runs.
		Destroy (transform.root.gameObject);
		ControllerScript.LoadGamePlayScene ();
	}

	public void LeftArrowClick(){
		// Reads the current value back from the label found by the TimeLabel tag. int.Parse throws
		// if that text is not a whole number.
		UILabel time = GameObject.FindGameObjectWithTag ("TimeLabel").GetComponent<UILabel>();
		int num = int.Parse (time.text);
		// Stops at 1; the factor is saved and shown only when it actually changes.
		if (num > 1) {
			num--;
			ControllerScript.setGamePlayTimeFactor(num);
			time.text = string.Empty+num;
		}
	}

	public void RightArrowClick(){
		UILabel time = GameObject.FindGameObjectWithTag ("TimeLabel").GetComponent<UILabel>();
		int num = int.Parse (time.text);
		// Stops at 5, the upper end of the time factor range.
		if (num < 5) {
			num++;
			ControllerScript.setGamePlayTimeFactor(num);
			time.text = string.Empty+num;
		}
	}
	
	public void easyButtonClicked(){
		ControllerScript.difficultyState = ControllerScript.DifficultyState.EASY;
	}
	
	public void mormalButtonClicked(){
		ControllerScript.difficultyState = ControllerScript.DifficultyState.NORMAL;
	}
	
	public void hardButtonClicked(){
		ControllerScript.difficultyState = ControllerScript.DifficultyState.HARD;
	}

	/// <summary>
	/// Fills the shared enemy stat fields for tiers 0 to 13; any other value leaves them unchanged.
	/// Example: tier 5 gives 4 players, 2 rounds and 1 dunk. setTeamValues runs in every case, so
	/// the sliders always match whatever values are now stored.
	/// </summary>
	private void setupOpponentTeams(int OpponentTeamNumber){
		switch(OpponentTeamNumber){
		case 13:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4;
			TeamManagementScript.MAP_DUNKS = 6;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 2;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 9;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 7;
			break;
		case 12:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4;
			TeamManagementScript.MAP_DUNKS = 6;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 2;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 9;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6.7f;
			break;
		case 11:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4;
			TeamManagementScript.MAP_DUNKS = 6;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 3;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 9;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6.5f;
			break;
		case 10:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4;
			TeamManagementScript.MAP_DUNKS = 5;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 3;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 8;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6.2f;
			break;
		case 9:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4;
			TeamManagementScript.MAP_DUNKS = 5;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 4;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 7;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6;
			break;
		case 8:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4;
			TeamManagementScript.MAP_DUNKS = 5;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 4;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 8;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.7f;
			break;
		case 7:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4;
			TeamManagementScript.MAP_DUNKS = 5;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 7;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.4f;
			break;
		case 6:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4;
			TeamManagementScript.MAP_DUNKS = 2;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 5;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.2f;
			break;
		case 5:
			TeamManagementScript.NUMBER_OF_PLAYERS = 4;
			TeamManagementScript.NUMBER_OF_ROUNDS = 2;
			TeamManagementScript.MAP_DUNKS = 1;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5;
			break;
		case 4:
			TeamManagementScript.NUMBER_OF_PLAYERS = 2;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4;
			TeamManagementScript.MAP_DUNKS = 2;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 3;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5;
			break;
		case 3:
			TeamManagementScript.NUMBER_OF_PLAYERS = 2;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4;
			TeamManagementScript.MAP_DUNKS = 4;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 6;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 3.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5;
			break;
		case 2:
			TeamManagementScript.NUMBER_OF_PLAYERS = 2;
			TeamManagementScript.NUMBER_OF_ROUNDS = 2;
			TeamManagementScript.MAP_DUNKS = 4;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 2;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6;
			break;
		case 1:
			TeamManagementScript.NUMBER_OF_PLAYERS = 2;
			TeamManagementScript.NUMBER_OF_ROUNDS = 2;
			TeamManagementScript.MAP_DUNKS = 4;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 2;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5;
			break;
		case 0:
			TeamManagementScript.NUMBER_OF_PLAYERS = 2;
			TeamManagementScript.NUMBER_OF_ROUNDS = 2;
			TeamManagementScript.MAP_DUNKS = 4;
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 2;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 7;
			break;
		default:
			break;
		}
		setTeamValues ();
	}
	public void buttonUpClicked(){
		if(TeamNum > 1){
			TeamNum--;
			setTeam();
			setupOpponentTeams(TeamNum);
		}else{
			// Pressing up from 1 wraps to the last team index, and that index is also used as the
			// tier.
			TeamNum = ControllerScript.getArrayOfTeams().Length-1;
			setTeam();
			setupOpponentTeams(TeamNum);
		}
	}
	
	public void buttonDownClicked(){
		if(TeamNum < ControllerScript.getArrayOfTeams().Length-1){
			TeamNum++;
			setTeam();
			setupOpponentTeams(TeamNum);
		}else{
			// Pressing down from the last index wraps back to 1.
			TeamNum = 1;
			setTeam();
			setupOpponentTeams(TeamNum);
		}
	}

	private void setTeam(){
		// Random.Range with int arguments excludes the upper bound, so count is 1 to 7, one of the
		// branches always runs and maxRange is always reassigned.
		int count = Random.Range (1, 8);
		if (count == 1) {
			GameConstants.selectedContinent = "America";
			maxRange = ControllerScript.AmericanTeams.Length;
		} else if (count == 2) {
			GameConstants.selectedContinent = "Africa";
			maxRange = ControllerScript.AfricanTeams.Length;
		} else if (count == 3) {
			GameConstants.selectedContinent = "Asia";
			maxRange = ControllerScript.AsianTeams.Length;
		} else if (count == 4) {
			GameConstants.selectedContinent = "Europe";
			maxRange = ControllerScript.EuropianTeams.Length;
		} else if (count == 5) {
			GameConstants.selectedContinent = "Oceania";
			maxRange = ControllerScript.OceanicTeams.Length;
		} else if (count == 6) {
			GameConstants.selectedContinent = "League";
			maxRange = ControllerScript.LeagueTeams.Length;
		} else if (count == 7) {
			GameConstants.selectedContinent = "League2";
			maxRange = ControllerScript.League2Teams.Length;
		}
		// The team index is drawn from 0 to maxRange-1 within the chosen continent, after
		// selectedContinent has been written.
		int team = Random.Range (0, maxRange);
		ControllerScript.team2 = team;
		ControllerScript.team2Name = ControllerScript.getTeamNameInt(team);
		team2Name.text = ControllerScript.team2Name;
		team2Flag.spriteName = ControllerScript.team2Name;
	}
	private void setTeamValues(){
		if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH) {
						OpponentRank.text = "Rank: " + (21 - GameConstants.MapLevelNo);
				} else {
						OpponentRank.text = string.Empty;
				}
		opponentDefense.value = (100 - (TeamManagementScript.ENEMY_DEFENCE_VALUE*10))/(100);
		// Defence is shown inverted. Example: ENEMY_DEFENCE_VALUE 2 gives 100 - 20, shown as
		// "80%".
		opponentDefenseLabel.text = (100 - (TeamManagementScript.ENEMY_DEFENCE_VALUE * 10)).ToString("f0")+"%";
		opponentAccuracy.value = (TeamManagementScript.ENEMY_ACCURACY_VALUE/10);
		opponentAccuracyLabel.text = (TeamManagementScript.ENEMY_ACCURACY_VALUE*10).ToString("f0")+"%";
		// Quickness is scaled by 12.85. Example: 7 × 12.85 = 89.95, which is 0.8995 on the slider
		// and "90%" once "f0" rounds it.
		opponentQuickness.value = (TeamManagementScript.ENEMY_QUICKNESS_VALUE*12.85f)/100;
		opponentQuicknessLabel.text = (TeamManagementScript.ENEMY_QUICKNESS_VALUE*12.85f).ToString("f0")+"%";
	}

	private void setMyTeamValues(){
		float won = ControllerScript.totalNumberOfMatchesWon ();
		float played = ControllerScript.totalNumberOfMatchesPlayed ();
		float winRatio;
		// If no matches have been played, the ratio is 0, which avoids dividing by zero. Example:
		// 3 wins in 4 matches gives 0.75 and "75%".
		if (played != 0) {
			winRatio = won / played;
		} else {
			winRatio = 0;
		}
		playerWinRatioLabel.text = (winRatio * 100).ToString ("f0")+"%";
		playerWinRatio.value = winRatio;

		// Called before the team accuracy and quickness getters are read below.
		GameConstants.getPerformance ();

		playerAccuracy.value = (TeamManagementScript.getMyTeamAccuracy() / 100);
		playerAccuracyLabel.text = (TeamManagementScript.PLAYER_ACCURACY_VALUE).ToString("f0")+"%";

		// Quickness is on a 0 to 10 scale. Example: 6 gives a slider value of 0.6 and "60%".
		playerQuickness.value = (TeamManagementScript.getMyTeamQuickness() / 10);
		playerQuicknessLabel.text = (TeamManagementScript.getMyTeamQuickness()*10).ToString("f0")+"%";
	}

}
