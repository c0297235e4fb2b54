/*
 * Sets up each match-summary widget by the name of the GameObject it sits on, reading the result
 * from ControllerScript statics. In Awake the won and lost logos get team sprites, and the result
 * banners destroy themselves when they don't fit a draw or a non-draw. Start hides the subtitle
 * and freezes time when the lost logo is present. A click on the main-menu button unfreezes time
 * and loads the menu scene.
 */
using UnityEngine;

public class MatchSummaryMenuListener : MonoBehaviour {

	
	
	//ON AWAKE
	void Awake()
	{
		
		if(gameObject.name=="WonLogo")
		{
			if(ControllerScript.winningTeam == GameConstants.mySelectedTeam)
			{
				gameObject.GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
			}
			else
			{
				gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team2Name;
			}

			// A draw overrides the choice above, so on a draw the won logo shows the player's team
			// and the lost logo shows team2Name.
			if(ControllerScript.matchDraw)
			{
				gameObject.GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
			}
		}
		else
			if(gameObject.name=="LostLogo")
			{
				if(ControllerScript.winningTeam == GameConstants.mySelectedTeam)
				{
					gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team2Name;
				}
				else
				{
					gameObject.GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
				}
				if(ControllerScript.matchDraw)
				{
					gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team2Name;
				}
			}
			else
				if(gameObject.name=="WonOrLost")
				{
					if(ControllerScript.matchDraw)
					{
						Destroy(this.gameObject);
					}
				}
				else
					if(gameObject.name=="MatchDraw")
					{
						if(!ControllerScript.matchDraw)
						{
							Destroy(this.gameObject);
						}
					}



	}

	//ON START
	void Start()
	{

		if(gameObject.name=="TournamentSubTitle")
		{
			if(TorunametManagerScript.instance)
			{
				Debug.Log("Exists");
			}else
			{
				Debug.Log("Instance is null");
			}

			gameObject.GetComponent<UISprite>().alpha=0; 
		}

		if(gameObject.name .Equals("LostLogo"))
		{
			// A timeScale of 0 stops time-scaled updates, so OnClick sets it back to 1 before
			// loading the menu.
			Time.timeScale = 0;
		}

	}

	//ON UPDATE
	void Update ()
	{

	}

	private void OnClick()
	{
		if(gameObject.name.Equals("MainMenuButton"))
		{
			Time.timeScale = 1;
			ControllerScript.LoadMenuScene();
		}
	}
}
