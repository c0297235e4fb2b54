/*
 * On scene start, reports the current game mode to analytics and sends an extra event on a first
 * play. In TRAINING, Level1 or Level2 mode it deactivates the objects found with the OponentTeam
 * tag and sets the selected team to "USA" when none is set.
 */
using UnityEngine;

public class TrainingMatchSettings : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
		if(GameAnalyticsManager.isUserPlayingFirstTime())
		{
			GameAnalyticsManager.SendCustomEvent("gameMode:firstTime:"+GameModeManager.mode);
		}
		GameAnalyticsManager.SendCustomEvent("gameMode:"+GameModeManager.mode);


		if((GameModeManager.mode == GameModeManager.GameMode.TRAINING)||
			(GameModeManager.mode == GameModeManager.GameMode.Level1)||
			(GameModeManager.mode == GameModeManager.GameMode.Level2))
		{

			GameObject[] go=GameObject.FindGameObjectsWithTag("OponentTeam");
			for(int k=0; k<go.Length; k++)
			{
				go[k].SetActive(false);
				TeamManagementScript.TrainingModeValues();
			}

			if(GameConstants.mySelectedTeam==string.Empty)
			{
				GameConstants.mySelectedTeam="USA";
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
