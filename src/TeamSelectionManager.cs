using UnityEngine;
using System;

public class TeamSelectionManager : MonoBehaviour {
	
	/// <summary>
	/// Every index below is read modulo this length, so indices may grow past it.
	/// </summary>
	private string[] arrayOfTeamLogo;
	
	private int indexOfTeam1;
	/// <summary>
	/// Starts at 1 so the two sides begin on different logos.
	/// </summary>
	private int indexOfTeam2 = 1;


	
	public UISprite team1Logo;
	
	public UISprite team2Logo;

	public UISprite arrowUp1;
	
	public UISprite arrowDown1;

	public UISprite arrowUp2;
	
	public UISprite arrowDown2;
	


	/// <summary>
	/// Never assigned here, so instance returns null unless set elsewhere.
	/// </summary>
	static TeamSelectionManager	mInstance= null;
	public static TeamSelectionManager instance
	{ 
		get
		{
			return mInstance;
		}
	} 
	
	// Use this for initialization
	void Start () {
		arrayOfTeamLogo = ControllerScript.getArrayOfTeams ();
	}
	

	/**
	 * This function is responible for selecting next team that will be displayed.
	 */ 
	public void selectNextTeam(int team)
	{
		
		/*
		 * The next team index is taken modulo arrayOfTeamLogo.Length.
		 * We must not allow to have a same team in both sides.
		 */
		
		
		Debug.Log("idnex"+indexOfTeam1+"  "+indexOfTeam2);
		// Team 1 drives GameConstants.mySelectedTeam, team 2 drives ControllerScript.team2Name.
		if(team==1)
		{
			//finding index for team number 1, avoiding same index from indexOfTeam2
			if(((indexOfTeam1+=1)%arrayOfTeamLogo.Length)==(indexOfTeam2)%arrayOfTeamLogo.Length)
				indexOfTeam1+=1;
			
			Debug.Log ("idnex2"+indexOfTeam1+"  "+indexOfTeam2);
			//assinginig indexOfTeam1 sprite to team1Logo
			team1Logo.spriteName = arrayOfTeamLogo[(indexOfTeam1)%arrayOfTeamLogo.Length];
			GameConstants.mySelectedTeam = arrayOfTeamLogo[(indexOfTeam1)%arrayOfTeamLogo.Length];
			// Scale reset to zero so the tween pops the new logo in from nothing.
			team1Logo.gameObject.transform.localScale = new Vector3(0f,0f,0f);
			iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",.05f));
		}
		else{
			//finding index for team number 2, avoiding same index from indexOfTeam1
			if(((indexOfTeam2+=1)%arrayOfTeamLogo.Length)==(indexOfTeam1)%arrayOfTeamLogo.Length)
				indexOfTeam2+=1;
			//assinginig indexOfTeam2 sprite to team2Logo
			team2Logo.spriteName = arrayOfTeamLogo[(indexOfTeam2)%arrayOfTeamLogo.Length];
			ControllerScript.team2Name=arrayOfTeamLogo[(indexOfTeam2)%arrayOfTeamLogo.Length];
			team2Logo.gameObject.transform.localScale = new Vector3(0f,0f,0f);
			iTween.ScaleTo(team2Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",.05f));
			
		}


			
	}
	
	// This function is meant to select previous team logo
	public void selectPreviousTeam(int team)
	{
		

		if(team==1)
		{
			// Wraps below zero to the last logo, e.g. 0 becomes Length-1.
			if (((indexOfTeam1-=1)<0))
				indexOfTeam1=arrayOfTeamLogo.Length-1;
			
			if((indexOfTeam1%arrayOfTeamLogo.Length)==(indexOfTeam2)%arrayOfTeamLogo.Length)
				indexOfTeam1-=1;
			if (indexOfTeam1<0)
				indexOfTeam1=arrayOfTeamLogo.Length-1;
			
			team1Logo.spriteName = arrayOfTeamLogo[(indexOfTeam1)%arrayOfTeamLogo.Length];
			GameConstants.mySelectedTeam = arrayOfTeamLogo[(indexOfTeam1)%arrayOfTeamLogo.Length];
			team1Logo.gameObject.transform.localScale = new Vector3(0f,0f,0f);
			iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",.05f,"EaseType","easeOutBounce"));
		}
		else{
			if (((indexOfTeam2-=1)<0))
				indexOfTeam2=arrayOfTeamLogo.Length-1;
			
			if((indexOfTeam2%arrayOfTeamLogo.Length)==(indexOfTeam1)%arrayOfTeamLogo.Length)
				indexOfTeam2-=1;
			if (indexOfTeam2<0)
				indexOfTeam2=arrayOfTeamLogo.Length-1;
			team2Logo.spriteName = arrayOfTeamLogo[(indexOfTeam2)%arrayOfTeamLogo.Length];
			ControllerScript.team2Name=arrayOfTeamLogo[(indexOfTeam2)%arrayOfTeamLogo.Length];
			team2Logo.gameObject.transform.localScale = new Vector3(0f,0f,0f);
			iTween.ScaleTo(team2Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",.05f,"EaseType","easeOutBounce"));

		}
	

	}

	/**
	 * Helper function to get array of teams
	 * */
	public String[] getArrayOfTeams()
	{
		return arrayOfTeamLogo;
	}
}
