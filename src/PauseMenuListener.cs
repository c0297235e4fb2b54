/*
 * Drives the in-game pause dialog. Start stops the crowd sound, hides the on-screen joystick,
 * freezes time with a timeScale of 0, and sets the music and auto-replay sprites from the stored
 * settings. The resume and restart handlers, and the end-match handler in the modes it handles,
 * set timeScale back to 1 before they destroy the dialog, reload gameplay or load the menu scene.
 * Each toggle's sprite name also holds its current state, so MusicStatus and
 * AutoEveryPlayReplayStatus read it to decide which way to flip. All later handlers use the
 * joystick reference that Start finds.
 */
using UnityEngine;

public class PauseMenuListener : MonoBehaviour {

	private GameObject mobileJoystick;
	public GameObject musicStatus;
	public GameObject restartButton;
	public GameObject autoReplayStatus;
	public UIToggle option1;
	public UIToggle option2;
	public UIToggle option3;
	

	void Start () {
	
		SoundEffectManager.instance.stopCrowdSound();

		// Restart is offered only in quick match and the four level modes; every other mode hides
		// the button.
		if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH 
		|| GameModeManager.mode == GameModeManager.GameMode.Level4
		|| GameModeManager.mode == GameModeManager.GameMode.Level3
		|| GameModeManager.mode == GameModeManager.GameMode.Level2
		|| GameModeManager.mode == GameModeManager.GameMode.Level1){
			restartButton.SetActive(true);
		} else{
			restartButton.SetActive(false);
		}

		// The joystick is kept in a field because FindGameObjectWithTag finds only active objects,
		// and the handlers below must show it again after it is hidden.
		mobileJoystick = GameObject.FindGameObjectWithTag("MobileJoystick");
		
		mobileJoystick.SetActive(false);
		
		Time.timeScale = 0;
	

		if(ControllerScript.isSoundOn()){
			musicStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
		} else {
			musicStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";

		}

		if(ControllerScript.isAutoReplayEnabled()){
			autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
		} else{
			autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";
		}

		// When EveryPlay is off, the whole auto-replay row is removed by destroying the sprite's
		// parent.
		if(!ControllerScript.isEveryPlayOn()){
			Destroy(autoReplayStatus.transform.parent.gameObject);
		}

	}



	/// <summary>
	/// Destroy takes effect only at the end of the frame, so the joystick line after it still runs.
	/// </summary>
	public void ResumeButtonClicked(){
			Time.timeScale = 1;
			SoundEffectManager.instance.playCrowdSound();
			Destroy(gameObject.transform.root.gameObject);
			mobileJoystick.SetActive(true);

	}
	
	//ON UPDATE
	void Update ()
	{
	}

	/// <summary>
	/// The sprite name is the toggle's state: an "ON" sprite becomes "OFF" and turns sound off, and
	/// any other name becomes "ON" and turns sound on.
	/// </summary>
	public void MusicStatus() {
		if(musicStatus.gameObject.GetComponent<UISprite>().spriteName=="ON") 
		{
			musicStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";

			ControllerScript.toggleSoundOnOff(false);
		} else {
			musicStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
			
			ControllerScript.toggleSoundOnOff(true);
		}
	}

	
	/// <summary>
	/// The replay setting is passed as an int, 0 for off and 1 for on, following the same
	/// sprite-name check as MusicStatus.
	/// </summary>
	public void AutoEveryPlayReplayStatus() {
		if(autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName=="ON") 
		{
			autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";			
			ControllerScript.AutoReplayOnOff(0);
			
		} else {
			autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
			
			ControllerScript.AutoReplayOnOff(1);
			
		}
	}


	
	/// <summary>
	/// The analytics event is sent first in every mode, and then the mode decides how the match
	/// ends. A mode that no branch matches only logs and sends the event, so the dialog stays open
	/// and time stays frozen.
	/// </summary>
	public void EndMatchButtonClicked(){
		Debug.Log("mode: "+GameModeManager.mode);

		if(GameAnalyticsManager.isUserPlayingFirstTime()){
			GameAnalyticsManager.SendCustomEvent("ManuallyEndMatch:firstTime");
		} else{
			GameAnalyticsManager.SendCustomEvent("ManuallyEndMatch:others");
		}
		
		if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH
		|| GameModeManager.mode == GameModeManager.GameMode.Level4
		|| GameModeManager.mode == GameModeManager.GameMode.Level3
		|| GameModeManager.mode == GameModeManager.GameMode.TRAINING
		|| GameModeManager.mode == GameModeManager.GameMode.Level1
		|| GameModeManager.mode == GameModeManager.GameMode.Level2
		|| GameModeManager.mode == GameModeManager.GameMode.STORY
		|| GameModeManager.mode == GameModeManager.GameMode.WORLDMAP
		)
		{
			Time.timeScale = 1;
			mobileJoystick .SetActive(true);
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMenuScene();
		} 
		else if(GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT){
			
			// Knockout and tournament progress is saved by calling the alert-dialog confirm
			// callbacks directly. These callbacks also restore timeScale and load the menu.
			AlertDialogConfirmButtonClicked();
			
		}
		else if(GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT){
			
			AlertDialogtournamentConfirmButtonClicked();
			
		}
		
		else if(GameModeManager.mode == GameModeManager.GameMode.WORLDCUP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL)
		{

			Time.timeScale = 1;
			mobileJoystick .SetActive(true);
			// In world cup and quarter-final modes, ending early records the opponent as the
			// winner before the world-cup state is saved.
			ControllerScript.winningTeam = ControllerScript.team2Name;
			
			wcGameConstants.wcSavetournamentStaticVariablesValue();

			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMenuScene();
			Destroy(gameObject.transform.root.gameObject);

			
		}	
	}
	
	public void RestartButtonClicked()
	{
		Time.timeScale = 1;
		mobileJoystick .SetActive(true);
		ControllerScript.LoadGamePlayScene();
	}

	// call back functions
	void AlertDialogConfirmButtonClicked()
	{
		Debug.Log("onclick Event recieved in button listener");
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;

		// The state is set to the main menu both before and after saving, and timeScale is set
		// back to 1 before the scene loads.
		GameConstants.SaveKnockoutStaticVariablesValue();
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		Time.timeScale = 1;
		ControllerScript.LoadMenuScene();
	}
	
	void AlertDialogCancelButtonClicked()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
	
		// The cancel callbacks reset knockout or tournament progress instead of saving it, and
		// they leave timeScale unchanged.
		GameConstants.KnockoutQuitAndResetStaticVariables();
		ControllerScript.LoadMenuScene();
	}
	//TOURNAMENT CALLBACKS

	void AlertDialogtournamentConfirmButtonClicked()
	{
		Debug.Log("onclick Event recieved in button listener");
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		
	
		GameConstants.SavetournamentStaticVariablesValue();
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		Time.timeScale = 1;
		ControllerScript.LoadMenuScene();
	}
	
	void AlertDialogtournamentCancelButtonClicked()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		
		GameConstants.tournamentQuitAndResetStaticVariables();
		ControllerScript.LoadMenuScene();
	}

	void OnDestroy(){
		Debug.Log("Removed From Listener");
		// Takes these handlers off AlertDialogManager's static events, so those events hold no
		// delegate to this destroyed listener.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogtournamentConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogtournamentCancelButtonClicked;
	}

}
