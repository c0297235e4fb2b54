/*
 * Keeps one tournament manager alive across scene loads, but only when
 * ControllerScript.isTorunament is set. When it is created, it picks a random opponent that is
 * neither the player's team nor an earlier pick, and stores it in ControllerScript.team2Name.
 * tournamentTeam is a serializable per-team record of points, match count and results.
 */
using UnityEngine;
using System.Collections;

public class TorunametManagerScript : MonoBehaviour 
{
	private static TorunametManagerScript mInstance;
	
	public static TorunametManagerScript instance{
		get{
			
			if(mInstance==null){
				Debug.Log("Instance is null");
			}
			return mInstance;
		}
	}
	
	
	public void Awake(){
		// Outside a tournament the object removes itself and returns before the singleton check,
		// so mInstance is never assigned.
		if(ControllerScript.isTorunament==false)
		{
			Destroy(this.gameObject);
			return;
		}
		
		if(mInstance==null){
			mInstance=this;
			// The list must exist before selectRandomTeamsForTournament runs, because that method
			// both reads and fills it.
			arrayOfTeams=new ArrayList();
			
			Debug.Log("DontDestroyOnLoad");
			DontDestroyOnLoad(gameObject);
			selectRandomTeamsForTournament();
			
			
		}else{
			Debug.Log("DESTROY");
			Destroy(gameObject);
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
	ArrayList arrayOfTeams;
	public static int depthOfTournament=3;
	
	public int tournamentProgressStatus=1;
	public void selectRandomTeamsForTournament(){
		
		string[] teams=ControllerScript.getArrayOfTeams();
		
		// The integer overload of Random.Range excludes its upper bound, so only indices 0 to 3 of
		// the team array are ever drawn.
		int i=Random.Range(0,4);
		string team=teams[i];
		if(!arrayOfTeams.Contains(team) && !team.Equals(GameConstants.mySelectedTeam)){
			arrayOfTeams.Add(team);
			ControllerScript.team2Name=team;
			Debug.Log(GameConstants.mySelectedTeam+" VS "+ControllerScript.team2);
		}else{
			// A rejected pick retries by recursion until it draws an unused team that differs from
			// the player's.
			selectRandomTeamsForTournament();
		}
		
	}
}

[System.Serializable]
public class tournamentTeam{
	public string name;
	public int pointss;
	public int matchNumber;
	
	public int win;
	public int lose;
	public int draw;
	public bool playing;
	public bool alreadyPlayedWithHost;
	
	public tournamentTeam(string name,int points,int matchNumber,bool playing,int win,int lose,int draw,bool alreadyPlayedWithHost){
		this.name=name;
		pointss=points;
		this.matchNumber=matchNumber;
		this.playing=playing;
		this.win=win;
		this.lose=lose;
		this.draw=draw;
		this.alreadyPlayedWithHost=alreadyPlayedWithHost;
	}
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
