/*
 * Sets up a ten-team league screen. It loads saved tournament state and builds a roster in
 * GameConstants.tournamentPlayingTeams on the first visit: the player's team plus nine shuffled
 * others. It then fills one ranking row per team with wins, losses, draws and points. On Next it
 * picks the first team not yet played, excluding the player's own team, as the opponent and opens
 * the versus menu; the match-end screen updates the same shared roster.
 */
using System.Collections;
using UnityEngine;

public class TournamentLevelsMenuManager : MainMenuListener
{
	public UILabel matchTitleLabel;
	public UILabel matchSubTitleLabel;
	public GameObject[] tournamentTeamsRankingArray;
	public GameObject menuItemsWidget;

	void Awake ()
	{
		// Runs in Awake so the league is selected before Start loads any teams.
		GameConstants.selectedContinent = "League";
	}

	public void loadtournamentTeams ()
	{
		GameConstants.LoadtournamentStaticVariablesValue ();
		matchTitleLabel.text = GameConstants.tournamentMatchNumber.ToString ();
		// A new roster is built only at match 0 with an empty list; otherwise the loaded roster is
		// resumed.
		if (GameConstants.tournamentMatchNumber == 0 && GameConstants.tournamentPlayingTeams.Count <= 0) {
			tournamentRandomTeamSelection ();
		}
	}

	// Use this for initialization
	void Start ()
	{
		loadtournamentTeams ();
		for (int i=0; i<GameConstants.tournamentPlayingTeams.Count; i++) {
			tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams [i];
			tournamentTeamsRankingArray [i].GetComponentInChildren<UISprite> ().spriteName = t.name;
			// The labels are read in child order and taken as win, lose, draw and points, so the
			// row prefab must keep them in that order.
			UILabel[] a = tournamentTeamsRankingArray [i].GetComponentsInChildren<UILabel> ();
			a [0].text = t.win.ToString ();
			a [1].text = t.lose.ToString ();
			a [2].text = t.draw.ToString ();
			a [3].text = t.pointss.ToString ();
		}

		// Rows beyond the number of teams are hidden, walking from the last row down.
		if (tournamentTeamsRankingArray.Length > GameConstants.tournamentPlayingTeams.Count) {
			for (int i=tournamentTeamsRankingArray.Length-1; i>=GameConstants.tournamentPlayingTeams.Count; i--) {
				tournamentTeamsRankingArray [i].SetActive (false);
			}
		}

		// Only the first team whose matchNumber equals the current match is flagged as playing.
		for (int i=0; i<GameConstants.tournamentPlayingTeams.Count; i++) {
			tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams [i];
			if (t.matchNumber == GameConstants.tournamentMatchNumber) {
				t.playing = true;
				break;
			}
		}
	}

	public void  nextButtonClicked ()
	{
		if (GameConstants.tournamentMatchNumber == 9) {

			GameConstants.SavetournamentStaticVariablesValue ();

		} else {
			// If every team has already played the player's team, no opponent is chosen and
			// tournamentOppenentTeam keeps its previous value.
			for (int i=0; i<GameConstants.tournamentPlayingTeams.Count; i++) {
				tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams [i];
				if ((t.alreadyPlayedWithHost == false) && (t.name != GameConstants.mySelectedTeam)) {
					t.alreadyPlayedWithHost = true;
					GameConstants.tournamentOppenentTeam = t.name;
					Debug.Log (i + ":opponnet team is " + t.name + " myselectedteam " + GameConstants.mySelectedTeam);
					break;
				}
			}

			ControllerScript.team2Name = GameConstants.tournamentOppenentTeam;
			MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
			Instantiate (Resources.Load ("Menus/VersusMenu"));
			Destroy (transform.root.gameObject);

		}
	}


	public void  backButtonClicked ()
	{
		MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
		Instantiate (Resources.Load ("Menus/SelectionMenu"));
		Destroy (transform.root.gameObject);
	}


	/// <summary>
	/// The player's team is added first, then nine teams in shuffled order, skipping the player's
	/// own name if it comes up. The array from getArrayOfTeams must hold enough names that nine
	/// remain after that skip, or indexing past its end throws.
	/// </summary>
	public void tournamentRandomTeamSelection ()
	{
		string[] team = ControllerScript.getArrayOfTeams ();

		if (GameConstants.tournamentPlayingTeams == null) {
			GameConstants.tournamentPlayingTeams = new System.Collections.ArrayList ();
		}
		tournamentTeam a = new tournamentTeam (GameConstants.mySelectedTeam, 0, 10, true, 0, 0, 0, false);
		GameConstants.tournamentPlayingTeams.Add (a);
		team = reshuffle (team);

		int j = 0;
		for (int i = 0; i < 9; i++) {
			if (team [j].Equals (GameConstants.mySelectedTeam)) {
				j++;
			}

			tournamentTeam t = new tournamentTeam (team [j], 0, i, false, 0, 0, 0, false);
			GameConstants.tournamentPlayingTeams.Add (t);

			j++;
		}
	}

	/// <summary>
	/// Shuffles in place by swapping each slot with a random slot at or after it. Integer
	/// Random.Range excludes its upper bound, so the index lies in i..Length-1. It returns the same
	/// array it was given.
	/// </summary>
	private string[] reshuffle (string[] names)
	{
		for (int i = 0; i < names.Length; i++) {
			string temp = names [i];
			int randomIndex = UnityEngine.Random.Range (i, names.Length);
			names [i] = names [randomIndex];
			names [randomIndex] = temp;
		}
		return names;
	}
	
	
}
