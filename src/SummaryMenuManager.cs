/*
 * Appears between rounds and at the end of a match. Awake hides the banner ad. Start pauses time,
 * silences the crowd, hides the replay button and joystick, and fills in names, flags and goals.
 * It then grows the background in and sets the title to "Round N" or "SUMMARY". At the end of a
 * match it may set the winner and send analytics. The continue button returns Level1–Level4 modes
 * to the menu. Other modes resume play and either close the summary for the next round or move on
 * to the line-up menu. The round limit is TeamManagementScript.NUMBER_OF_ROUNDS in quick match and
 * 4 otherwise.
 */
using System;
using UnityEngine;

public class SummaryMenuManager : MonoBehaviour
{

	public UILabel title;
	
	public UILabel name_team1;

	public UILabel name_team2;

	public UILabel goals_team1;

	public UILabel goals_team2;

    public UILabel goals_Ch;


    public UISprite flag_team1;
	
	public UISprite flag_team2;

	public GameObject content;

	public GameObject background;

	private bool isHalfTime = false;

	/// <summary>
	/// Kept as a reference because FindGameObjectWithTag does not return inactive objects, so the
	/// joystick disabled in Start could not be found again when continuing.
	/// </summary>
	private GameObject mobileJoystick;
	
	
	private void Awake()
	{

		// Awake runs before Start, so the banner is hidden before the summary content is shown.
		GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();

	}
	
	private void Start()
	{
        goals_Ch.text = string.Empty;
		SoundEffectManager.instance.stopCrowdSound();
		// Time stays frozen until continueButtonClicked sets it back to 1.
		Time.timeScale = 0;
		GameObject.FindGameObjectWithTag("PlayerRing").GetComponent<Ring>().hideReplayButton();
		mobileJoystick = GameObject.FindGameObjectWithTag("MobileJoystick");
		if(mobileJoystick != null)
		{
			mobileJoystick.SetActive(false);
		}
		updateData();
		content.SetActive(true);
		// The background grows from zero scale to its own scale. "ignoretimescale" lets the tween
		// run even though the time scale was set to zero just above.
		iTween.ScaleFrom(background, iTween.Hash("x",0,"y",0,"z",0,"Time",1,"ignoretimescale",true));
		isHalfTime = false;
		if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
		{
			// The title shows the round number minus one. With CURRENT_ROUND_NUMBER 3 and 4 rounds
			// it reads "Round 2"; once the number exceeds the limit the title becomes "SUMMARY".
			if(GameConstants.CURRENT_ROUND_NUMBER <= TeamManagementScript.NUMBER_OF_ROUNDS)
			{
				title.text = "Round " + (GameConstants.CURRENT_ROUND_NUMBER - 1);
			}
			else
			{
				title.text = "SUMMARY";
				// When goals are equal, neither branch runs and winner keeps whatever value it
				// held before.
				if(GameStatsScript.ownTeamGoals > GameStatsScript.otherTeamGoals)
				{
					GameConstants.winner = GameConstants.Winner.PLAYER;
				}
				else if(GameStatsScript.ownTeamGoals < GameStatsScript.otherTeamGoals)
				{
					GameConstants.winner = GameConstants.Winner.AI;
				}
				CallAnanalytics();
			}
		}
        else
        {
			// Outside quick match the limit is fixed at 4. The Level1–Level4 modes always take the
			// summary branch, whatever the round number.
			if(GameConstants.CURRENT_ROUND_NUMBER <= 4 && GameModeManager.mode != GameModeManager.GameMode.Level1 && GameModeManager.mode != GameModeManager.GameMode.Level2 && GameModeManager.mode != GameModeManager.GameMode.Level3 && GameModeManager.mode != GameModeManager.GameMode.Level4)
			{
				title.text = "Round " + (GameConstants.CURRENT_ROUND_NUMBER - 1);
			}
			else
			{
                title.text = "SUMMARY";
                
				// These modes blank the opponent's side after updateData filled it: goals empty,
				// name a single space, and flag colour alpha 0 so it is fully transparent. The
				// challenge number is shown in its place.
				goals_team2.text = string.Empty;
                name_team2.text = " ";
				flag_team2.color = new Color(0,0,0,0);
                goals_Ch.text = "Challange No " + koGameConstants.ChallangeNumber;
                CallAnanalytics();
			}
        }
	}
	
	/// <summary>
	/// Flag sprite names are the team names. Prefixing string.Empty turns the integer goal counts
	/// into text.
	/// </summary>
	private void updateData()
	{
		name_team1.text = GameConstants.mySelectedTeam;
        print("Name:" + ControllerScript.team2Name);
        name_team2.text = string.Empty + ControllerScript.team2Name;
        flag_team1.spriteName = GameConstants.mySelectedTeam;
		flag_team2.spriteName = ControllerScript.team2Name;
		goals_team1.text = string.Empty + GameStatsScript.ownTeamGoals;
		goals_team2.text = string.Empty +  GameStatsScript.otherTeamGoals;
    }
	
	private void showContent()
	{
		
	}
	
	public void continueButtonClicked()
	{
		if(GameModeManager.mode == GameModeManager.GameMode.Level1 || GameModeManager.mode == GameModeManager.GameMode.Level2 || GameModeManager.mode == GameModeManager.GameMode.Level4 || GameModeManager.mode == GameModeManager.GameMode.Level3)
		{		
			ControllerScript.LoadMenuScene();
		
		}
		else
		{
			// Every mode other than Level1–Level4 resumes play first: positions swapped, crowd
			// sound restarted, camera isPassing set and time restored, before the round check.
			Camera.main.GetComponent<InGameState>().swapPositions();
			SoundEffectManager.instance.playCrowdSound();
			Camera.main.GetComponent<Camera_Game>().isPassing = true;
			Time.timeScale = 1;
			// A float, because it may hold NUMBER_OF_ROUNDS, which is declared float.
			float numberOfRounds;
			if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
			{
				numberOfRounds = TeamManagementScript.NUMBER_OF_ROUNDS;
			}
			else
			{
				numberOfRounds = 4;
			}

			// This is the same round test as in Start, so a screen titled "Round N" leads to the
			// next round here.
			if(GameConstants.CURRENT_ROUND_NUMBER <= numberOfRounds)
			{
				Time.timeScale = 1;
				// Closing the summary's root reveals play again, and the joystick hidden in Start
				// is turned back on.
				Destroy(gameObject.transform.root.gameObject);
				if(mobileJoystick != null)
				{
					mobileJoystick.SetActive(true);
				}
			}
			else
			{
				// After the last round, the line-up menu is called and the ad controller is
				// switched to its game-over state if the UI object exists.
				ControllerScript.lineUpMenuCalled();
				GameObject uiGameObject = GameObject.FindGameObjectWithTag("UI");
				if(uiGameObject != null)
				{
					AdConstants.currentState = AdConstants.States.OnGameOver;
					GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
				}
				Destroy(gameObject.transform.root.gameObject);
			}
		}
	}
	
	
	
	private void displayRateUsDialog()
	{
		
		if (ControllerScript.totalNumberOfMatchesPlayed() != 0 && ControllerScript.totalNumberOfMatchesPlayed () % 2 == 0 && !ControllerScript.hasUserRatedApp ()) {
						Instantiate (Resources.Load ("SubMenus/RateUsDialog"));	
				}
	}
	
	/// <summary>
	/// Skipped for Level1–Level4. Players completing their first match who are also first-time
	/// players get events under "firstMatchComplete:firstimeplaying:". Those completing their first
	/// match only get events under "firstMatchComplete:".
	/// </summary>
	private void CallAnanalytics(){
		if(GameModeManager.mode != GameModeManager.GameMode.Level1 && GameModeManager.mode != GameModeManager.GameMode.Level2 && GameModeManager.mode != GameModeManager.GameMode.Level3 && GameModeManager.mode != GameModeManager.GameMode.Level4)
		{
			print (ControllerScript.winningTeam);
			if (GameAnalyticsManager.isUserCompleteingMatchFirstTime () && GameAnalyticsManager.isUserPlayingFirstTime()) {		
				// With isHalfTime set, only a mode event goes out and the completion is not
				// recorded.
				if(isHalfTime)
				{
					GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:mode:" + GameModeManager.mode);
				}
				else
				{
					GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:firstMatchComplete");
					// The completion is recorded through userCompleteingMatchFirstTime before the
					// result events are sent.
					GameAnalyticsManager.userCompleteingMatchFirstTime ();	
					// A draw is checked first, then a win by team name, and anything else counts
					// as a loss. Goal differences stay positive: 3-1 sends winGoalDiff:2 and 1-3
					// sends loseGoalDiff:2.
					if (ControllerScript.matchDraw) {
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:draw");
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:drawGoal:"+GameStatsScript.ownTeamGoals);	
					} else if (ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)) {
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:win");
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:winGoal:"+GameStatsScript.ownTeamGoals);
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:winGoalDiff:"+(GameStatsScript.ownTeamGoals-GameStatsScript.otherTeamGoals));
					} else {
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:lose");
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:loseGoal:"+GameStatsScript.ownTeamGoals);
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:loseGoalDiff:"+(GameStatsScript.otherTeamGoals-GameStatsScript.ownTeamGoals));
					}
				}
			} else if (GameAnalyticsManager.isUserCompleteingMatchFirstTime ()) {
				if(isHalfTime)
				{
					GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:mode:" + GameModeManager.mode);
				}
				else
				{
					GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstMatchComplete");
					GameAnalyticsManager.userCompleteingMatchFirstTime ();
					// Same draw, win and lose split as above, without the first-time-player
					// prefix.
					if (ControllerScript.matchDraw) {
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:draw");
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:drawGoal:"+GameStatsScript.ownTeamGoals);	
					} else if (ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)) {
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:win");
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:winGoal:"+GameStatsScript.ownTeamGoals);	
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:winGoalDiff:"+(GameStatsScript.ownTeamGoals-GameStatsScript.otherTeamGoals));	
					} else {
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:lose");
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:loseGoal:"+GameStatsScript.ownTeamGoals);	
						GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:loseGoalDiff:"+(GameStatsScript.otherTeamGoals-GameStatsScript.ownTeamGoals));	
					}	
				}
			}
		}
	}
	
}
