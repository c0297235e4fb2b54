/*
 * Fills the substitute slots from the lineup manager's tournament player list and opens the skill
 * screen when a slot is clicked. OnGameRefresh runs on Start: it first has PlayerLineUpManager
 * build the lineup and load players, then shows the list entries from index 5 onward, one per
 * slot.
 */
using UnityEngine;

public class SubstitutePlayersList : MonoBehaviour {
	public GameObject[] subPlayers;
		
	public static int subPlayerClicked;

	void Start()
	{
		OnGameRefresh ();
	}

	public void OnGameRefresh()
	{

		GetComponent <PlayerLineUpManager>().teamLineUp();
		GetComponent <PlayerLineUpManager>().loadPlayerList();
		GameConstants.loadMySelectedTeam();
		for (int i=0; i<subPlayers.Length; i++)
		{
			 TeamManagement tm= (TeamManagement)GetComponent <PlayerLineUpManager>().tournament1.listPlayers [i + 5];
			 UILabel[] lbl= subPlayers[i].GetComponentsInChildren <UILabel>();
			 subPlayers[i].GetComponentInChildren <UISprite>().transform.GetChild(0).GetComponent <UISprite>().spriteName=GameConstants.mySelectedTeam;
			// The bar fill is the mean of the four stats divided by 100. For example, stats of 80,
			// 60, 70 and 90 average 75, which gives a fill of 0.75 and the label "75%".
			subPlayers[i].transform.GetChild(7).GetComponent <UISprite>().fillAmount=((tm.Aggression+tm.BallControl+tm.Dribling+tm.Physical)/4)/100;
			lbl[0].text=tm.ShirtNumber.ToString();
			lbl[1].text=tm.PlayerName.ToString();
			lbl[2].text=((tm.Aggression+tm.BallControl+tm.Dribling+tm.Physical)/4).ToString("f0")+"%";
			lbl[3].text=GameConstants.mySelectedTeam;
		}

	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void selectedSubPlayer(GameObject playerName)
	{
		subPlayerClicked=int.Parse (playerName.name);
		GetComponent <PlayerLineUpManager>().lineUpManager.SetActive(false);
		GetComponent <PlayerLineUpManager>().PlayerSwapManager.SetActive (false);
		GetComponent <PlayerLineUpManager>().PlayerSkillManager.SetActive(true);
		GetComponent <PlayerSkillsManager>().SetupValues();
	}
}
