/*
 * Holds one player's shirt number, name and four skill values. PlayerListStorage saves and
 * restores these fields, and SubstitutePlayersList averages the four skills for display.
 */
using UnityEngine;




[System.Serializable]
public class TeamManagement{
	

	public string PlayerName;
	public string ShirtNumber;
	public float Aggression;
	public float Dribling;
	public float Physical;
	public float BallControl;


	public TeamManagement(string num, string name,float aggression ,float dribling ,float physical ,float ballControl)
	{
		

		PlayerName = name;
		ShirtNumber = num;

		Aggression = aggression;

		Dribling = dribling;
		
		Physical = physical;
		
		BallControl = ballControl;
	
		
	}


	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
