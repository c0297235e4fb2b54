using UnityEngine;

public class LostMenuListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Resets tournament statics before loading the menu so the next tournament starts clean.
	/// </summary>
	public void QuitTournament(){
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.tournamentQuitAndResetStaticVariables();
		ControllerScript.LoadMenuScene();
	}
}
