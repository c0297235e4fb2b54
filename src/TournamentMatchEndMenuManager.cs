/*
 * Runs after a tournament match with game time frozen. It awards coins for a draw, win or loss,
 * records the result for the player's team and the opponent, gives every other team a random
 * result, and re-sorts the shared roster by points. After matches 0 to 7 it advances and saves the
 * match counter and animates the next-match button. After match 8, the last one, it finds the
 * top-scoring teams, shows the victory or lost menu and resets tournament state. Exit handlers
 * restore timeScale before leaving, and static alert-dialog events are unsubscribed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TournamentMatchEndMenuManager : MonoBehaviour
{
	
	/// <summary>
	/// Sorts in ascending order of points, so the leaders end up at the end of the list;
	/// TournamentWinners relies on this order.
	/// </summary>
	private class sortPlayerStatsSpeed : IComparer
	{
		int IComparer.Compare (object a, object b)
		{
			tournamentTeam p1 = (tournamentTeam)a;
			tournamentTeam p2 = (tournamentTeam)b;
			
			if (p1.pointss > p2.pointss)
				return 1;
			if (p1.pointss < p2.pointss)
				return -1;
			else
				return 0;
		}
	}

	public UILabel goalsLabel;
	public UILabel team1Label;
	public UILabel team2Label;
	public UILabel coinsEarn;
	public UISprite team1Sprite;
	public UISprite team2Sprite;
	public GameObject nextMatchButton;
	public GameObject restartButton;
	public UILabel menuTitleLabel;
	/// <summary>
	/// Stays false unless the winning team's name equals the player's team.
	/// </summary>
	private bool isPlayerWonMatch;

	// Use this for initialization
	void Start ()
	{
		// Freezes game time while the results are shown; each button that leaves this screen sets
		// timeScale back to 1.
		Time.timeScale = 0;
		if (ControllerScript.winningTeam.Equals (GameConstants.mySelectedTeam)) {
			isPlayerWonMatch = true;
		} 

		// A draw is checked first, so it pays the draw reward whatever winningTeam holds.
		if (ControllerScript.matchDraw) {
			coinsEarn.text = GameConstants.coinsEarntournamentMatchDraw.ToString ();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript> ().endingValue = GameConstants.coinsEarntournamentMatchDraw;
			GameConstants.updateCoins (GameConstants.getCoins () + GameConstants.coinsEarntournamentMatchDraw);
		} else if (isPlayerWonMatch) {
			int goalDifference = (Camera.main.GetComponent<InGameState> ().score_local - Camera.main.GetComponent<InGameState> ().score_visiting);

			coinsEarn.text = GameConstants.coinsEarntournamentMatchWin.ToString ();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript> ().endingValue = GameConstants.coinsEarntournamentMatchWin;
			GameConstants.updateCoins (GameConstants.getCoins () + GameConstants.coinsEarntournamentMatchWin);

			if (goalDifference > 3) {
				goalDifference = 3;
			}

		} else {
			coinsEarn.text = GameConstants.coinsEarntournamentMatchLose.ToString ();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript> ().endingValue = GameConstants.coinsEarntournamentMatchLose;
			GameConstants.updateCoins (GameConstants.getCoins () + GameConstants.coinsEarntournamentMatchLose);
		}

		// Results for the two teams that played are recorded before the random results, and the
		// roster is sorted after both.
		assigntournamentPoints ();
		assigntournamentPointsToOtherTeams ();

		team1Label.text = GameConstants.mySelectedTeam;
		team2Label.text = ControllerScript.team2Name;
		team1Sprite.spriteName = GameConstants.mySelectedTeam;
		team2Sprite.spriteName = ControllerScript.team2Name;
		goalsLabel.text = Camera.main.GetComponent<InGameState> ().score_local + "-" + Camera.main.GetComponent<InGameState> ().score_visiting;
		dispayStoreItemDialog ();

		// Matches are numbered from 0, so 8 is the ninth and last, one against each of the nine
		// other teams.
		if (GameConstants.tournamentMatchNumber == 8) {
			GameAnalyticsManager.SendCustomEvent ("tournament:win");
			FindWinner ();
			Object.Destroy (nextMatchButton);
			Object.Destroy (restartButton);
			GameConstants.tournamentQuitAndResetStaticVariables ();
		} else {
			GameAnalyticsManager.SendCustomEvent ("tournament:matchesplay:" + GameConstants.tournamentMatchNumber.ToString ());
			// The counter is advanced and saved here, so the levels menu resumes at the next
			// match.
			GameConstants.tournamentMatchNumber++;
			GameConstants.SavetournamentStaticVariablesValue ();
			// Loops the button's first child, moving it from local y 73 back to its place every
			// second.
			iTween.MoveFrom (nextMatchButton.gameObject.transform.GetChild (0).gameObject, iTween.Hash (

				"y", 73,
				"loopType", "loop",
				"isLocal", true,
				"Time", 1f
			));
			
		}
	}
	
	//for Team Wins lose for 10 teams
	public void assigntournamentPoints ()
	{
		// Only the player's team and the named opponent change here: on a draw both gain draw
		// points, otherwise the winner gains win points and the loser gains lose points.
		if (ControllerScript.matchDraw) {
			for (int i=0; i<GameConstants.tournamentPlayingTeams.Count; i++) {
				tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams [i];
				if (t.name == GameConstants.mySelectedTeam) {
					t.pointss = t.pointss + GameConstants.tournamentMatchDrawPoints;
					t.draw += 1;
				} else if (t.name == GameConstants.tournamentOppenentTeam) {
					t.pointss = t.pointss + GameConstants.tournamentMatchDrawPoints;
					t.draw += 1;
				}
				
			}
		} else if (isPlayerWonMatch) {
			for (int i=0; i<GameConstants.tournamentPlayingTeams.Count; i++) {
				tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams [i];
				if (t.name == GameConstants.mySelectedTeam) {
					t.pointss = t.pointss + GameConstants.tournamentMatchWinPoints;
					t.win++;
				} else if (t.name == GameConstants.tournamentOppenentTeam) {
					t.pointss = t.pointss + GameConstants.tournamentMatchLosePoints;
					t.lose++;
				}
				
			}
		} else {
			//current team has lost the match
			for (int i=0; i<GameConstants.tournamentPlayingTeams.Count; i++) {
				tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams [i];
				if (t.name == GameConstants.mySelectedTeam) {
					t.pointss = t.pointss + GameConstants.tournamentMatchLosePoints;
					t.lose++;
				} else if (t.name == GameConstants.tournamentOppenentTeam) {
					t.pointss = t.pointss + GameConstants.tournamentMatchWinPoints;
					t.win++;
				}
			}
		}
		
	}

	/// <summary>
	/// Gives a random result to every team that did not play. With 10 teams the array holds 8
	/// entries, one per remaining team, and each value is both the points added and the result
	/// recorded.
	/// </summary>
	private void assigntournamentPointsToOtherTeams ()
	{
		//total number of teams playing tournament - current team - opponent team
		int[] a = new int[GameConstants.tournamentPlayingTeams.Count - 2];
		Debug.Log ("tournament playing team total " + GameConstants.tournamentPlayingTeams.Count);
		// The entries are filled in pairs, so each pair shares one random result. Integer
		// Random.Range(0, 2) yields 0 or 1: 0 gives the pair (0, 2), a loss and a win, and 1 gives
		// (1, 1), a draw each.
		for (int i = 0; i < a.Length; i += 2) {
			int r = UnityEngine.Random.Range (0, 2);
			switch (r) {
			case 0://win by      
				a [i] = 0;//for for lose                         
				a [i + 1] = 2; // for win      
				break;
			
			case 1://draw
				a [i] = 1;
				a [i + 1] = 1;
				break;
			
			case 2://lose
				a [i] = 2;
				a [i + 1] = 1;
				break;
			}
		
		}

		for (int j = 0; j < a.Length; j++) {
			Debug.Log ("the random array value is. " + a [j]);
		}

		// Entries are used in roster order, skipping the two teams that played. For example, the
		// first two remaining teams take a[0] and a[1].
		int count = 0;
		for (int j=0; j<GameConstants.tournamentPlayingTeams.Count; j++) {
			tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams [j];
			Debug.Log ("tournament teamm " + t + "  " + GameConstants.mySelectedTeam + "   " + GameConstants.tournamentOppenentTeam);
			if ((t.name == GameConstants.mySelectedTeam) ||
			    (t.name == GameConstants.tournamentOppenentTeam)) {
				continue;
			}
			// 0 counts a loss, 1 a draw and 2 a win, and the same value is added to the points, so
			// these teams score 0, 1 or 2 regardless of the GameConstants point values.
			switch (a [count]) {
			case 0:
				t.lose++;
				break;
			
			case 1:
				t.draw++;
				break;

			case 2:
				t.win++;
				break;
			}
		
			t.pointss = t.pointss + a [count];

			count++;
			
		}
		// Sorting after every team is updated puts the leaders at the end of the list.
		GameConstants.tournamentPlayingTeams.Sort (new sortPlayerStatsSpeed ());
	}
	
	public void restartButtonClicked ()
	{
		Time.timeScale = 1;
		// Removing the handlers before adding them keeps a second press from subscribing them
		// twice.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogDeductCoinsConfirmButonClicked);
		AlertDialogManager.AlertDialogCancelButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogDeductCoinsCancelButtonClicked);
		AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent (AlertDialogDeductCoinsConfirmButonClicked);
		AlertDialogManager.AlertDialogCancelButtonClicked += new AlertDialogManager.OnClickEvent (AlertDialogDeductCoinsCancelButtonClicked);
		AlertDialogManager.descriptionText = GameConstants.coinsToRestartKnockoutMatch + " coins will be deduct ";
        AlertDialogManager.enableCloseButton = true;
		Instantiate (Resources.Load ("SubMenus/AlertDialog"));
	}
	
	/// <summary>
	/// Saves tournament progress and reloads the menu scene, which opens on the tournament menu.
	/// </summary>
	public void nextMatchButtonClicked ()
	{
		Time.timeScale = 1;
		MenuManager.state = MenuManager.MenuState.TOURNAMENT_MENU;
		GameConstants.SavetournamentStaticVariablesValue ();
		ControllerScript.LoadMenuScene ();
	}
	
	public void tellFriendButtonClicked ()
	{

	}
	
	
	/// <summary>
	/// Restores time and returns to the main menu; nothing is saved in this path.
	/// </summary>
	public void QuitMatchButtonClicked ()
	{
		Time.timeScale = 1;
		if (GameConstants.tournamentMatchNumber == 8) {
			this.QuitTournament ();

		} else {
			this.QuitTournament ();
		}
		
	}


	void dispayStoreItemDialog ()
	{
		if (!ControllerScript.winningTeam.Equals (GameConstants.mySelectedTeam)) {
			if ((ControllerScript.totalNumberOfMatchesPlayed () % 2) == 0) {
				if (StoreItemsManagerScript.isUnlimitedEnergyUnlocked () == false) {
				} else if (StoreItemsManagerScript.isPerfectSnatchUnlocked () == false) {
				}
			} else {
				if (StoreItemsManagerScript.isPerfectSnatchUnlocked () == false) {
				} else if (StoreItemsManagerScript.isUnlimitedEnergyUnlocked () == false) {
				}
			}
		}
	}

	void QuitTournament ()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMenuScene ();
	}
	
	//----------------------------------------------------------------------------//
	//  YES/NO Button Controll
	//----------------------------------------------------------------------------//
	void AlertDialogConfirmButtonClicked ()
	{
		Debug.Log ("onclick Event recieved in button listener");
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.SavetournamentStaticVariablesValue ();
		ControllerScript.LoadMenuScene ();
	}
	
	void AlertDialogCancelButtonClicked ()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.tournamentQuitAndResetStaticVariables ();
		ControllerScript.LoadMenuScene ();
	}

	void AlertDialogDeductCoinsConfirmButonClicked ()
	{
		
	}
	
	void AlertDialogDeductCoinsCancelButtonClicked ()
	{
	}
	
	/// <summary>
	/// The events are static and would keep calling into this destroyed component, so all four
	/// handlers are removed. Removing a handler that was never added has no effect.
	/// </summary>
	void OnDestroy ()
	{
		Debug.Log ("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
		AlertDialogManager.AlertDialogCancelButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogCancelButtonClicked);
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogDeductCoinsConfirmButonClicked);
		AlertDialogManager.AlertDialogCancelButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogDeductCoinsCancelButtonClicked);
		
	}
	

	/// <summary>
	/// If one team leads alone, the player wins only if it is their team; on a tie, the player wins
	/// if their team is among the tied leaders.
	/// </summary>
	private void FindWinner ()
	{
		Debug.Log ("my selected team is " + GameConstants.mySelectedTeam);
		ArrayList winners = TournamentWinners (GameConstants.tournamentPlayingTeams);
		if (winners.Count == 1) {
			//properly a winner, no draw
			tournamentTeam t = (tournamentTeam)winners [0];
			if (t.name == GameConstants.mySelectedTeam) {
				YouWon ();
			} else {
				YouLose ();
			}
		} else {
			//there is a draw
			bool weIsWinner = false;
			string winnersText = "Winners are ";
			for (int i=0; i<winners.Count; i++) {
				tournamentTeam t = (tournamentTeam)winners [i];
				Debug.Log (" team " + t.name + "  " + GameConstants.mySelectedTeam);
				if (t.name == GameConstants.mySelectedTeam) {
					weIsWinner = true;
				}
				winnersText = winnersText + t.name + "  ";
			}
			
			if (weIsWinner) {
				YouWon ();
			} else {
				YouLose ();
			}			
		}
	}

	private void YouWon ()
	{	
		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.WINTOURNAMENT) == false) {
            Instantiate(Resources.Load("Menus/VictoryMenu"));

		} else {
			Instantiate (Resources.Load ("Menus/VictoryMenu"));
		}
		
	}

	private void YouLose ()
	{
		Instantiate (Resources.Load ("SubMenus/LostMenu"));
	}

	/// <summary>
	/// Expects the list to be non-empty and sorted in ascending order of points. It takes the last
	/// team as the leader, then walks backwards collecting teams with equal points and stops at the
	/// first lower score. For example, points ending in 12, 14, 14 give two winners.
	/// </summary>
	private ArrayList TournamentWinners (ArrayList tournamentPlayingTeams)
	{
		ArrayList t = new ArrayList ();
		tournamentTeam first = (tournamentTeam)tournamentPlayingTeams [tournamentPlayingTeams.Count - 1];
		t.Add (first);
		
		
		Debug.Log ("first winner is " + first.name + " " + first.pointss);
		
		for (int i=tournamentPlayingTeams.Count-2; i>=0; i--) {
			tournamentTeam ot = (tournamentTeam)tournamentPlayingTeams [i];
			if (first.pointss == ot.pointss) {
				t.Add (ot);
				Debug.Log ("other winner is " + ot.name + "  " + ot.pointss);
			} else {
				Debug.Log ("other losers is " + ot.name + "  " + ot.pointss);
				break;
			}
			
		}
		
		return t;
	}
	
	
}
