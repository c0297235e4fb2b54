/*
 * Shows the end-of-competition reward screen: Start picks a title and coin prize for the current
 * mode, adds the prize to the stored coins, and sets the counting label's target. Other modes
 * leave the labels and coins unchanged. Destroy closes the screen, and only after a world cup or
 * quarterfinal does it also return to the menu scene.
 */
using UnityEngine;

public class VictoryMenuListener : MonoBehaviour {

	public UILabel text;

	public UILabel winningPrize;

	// Use this for initialization
	void Start () {
		if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT) {
						text.text = "AMERICAN CHAMPION";
			winningPrize.text = koGameConstants.coinsToWinSuddenDeathTournament.ToString ();
						// The prize is added to the current total at the moment the screen starts,
						// so each new instance of this screen adds it again.
						GameConstants.updateCoins (GameConstants.getCoins ()+koGameConstants.coinsToWinSuddenDeathTournament);
			winningPrize.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = koGameConstants.coinsToWinSuddenDeathTournament;
				} else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT) {
						text.text = "CLUB KING";
			winningPrize.text = GameConstants.coinsEarntournamentWin.ToString ();
			GameConstants.updateCoins (GameConstants.getCoins ()+GameConstants.coinsEarntournamentWin);
			winningPrize.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsEarntournamentWin;
		} else if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL) {
			text.text = "WORLDCUP WON";
			winningPrize.text = wcGameConstants.coinsToWinCup.ToString ();
			GameConstants.updateCoins (GameConstants.getCoins ()+wcGameConstants.coinsToWinCup);
			winningPrize.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = wcGameConstants.coinsToWinCup;
		}
		}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The Destroy call inside takes a GameObject argument, so it is Unity's Object.Destroy and not
	/// this method calling itself.
	/// </summary>
	public void Destroy(){
		Destroy (transform.root.gameObject);
		if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL) {
			ControllerScript.LoadMenuScene ();
		}
	}
}
