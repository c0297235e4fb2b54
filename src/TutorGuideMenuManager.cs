/*
 * Drives a step-by-step menu tutorial. On each FixedUpdate, the current state sets the message
 * text and the arrow position, and for most steps it names the one collider the player may touch.
 * checkBoxColliderGameObjects then turns off every other BoxCollider in the scene, but only while
 * shouldCheckBoxCollider is true; it clears the flag afterwards. So whatever changes state must
 * also set the flag back to true, or the new step's collider rules never apply.
 * enableBoxColliderGameObjects undoes the restriction.
 */
using UnityEngine;

public class TutorGuideMenuManager : MonoBehaviour {
	public enum TutorGuideState{
		SETTINGS,
		CHANGE_TEAM,
		SELECT_COUNTRY,
		AGE,
		AUTO_REPLAY,
		REPLAY,
		QUICK_MATCH,
		EDIT_PLAYER,
		ACCURACY,
		QUICKNESS,
		BACK,
		FINISHED
	}
	public UILabel message;
	public GameObject arrow;
	private BoxCollider[] obj;
	public bool shouldCheckBoxCollider;
	public GameObject messageWidget;
	/// <summary>
	/// Awake keeps the first instance and destroys any later ones; there is no DontDestroyOnLoad
	/// here, so the manager lives only as long as its scene.
	/// </summary>
	private static TutorGuideMenuManager tInstance=null;
	public static TutorGuideMenuManager instance{
		get{ 
			return tInstance;
		}
	}
	public TutorGuideState state;
	private string boxColliderObject;
	
	
	public void Awake(){
		if(tInstance==null){
			tInstance=this;
		}else{
			Debug.Log("DESTROY");
			Destroy(gameObject);
		}
	}
	
	
	// Use this for initialization
	void Start () {
		// The tutorial begins at CHANGE_TEAM, not SETTINGS. Setting the flag lets the first
		// FixedUpdate apply that step's collider rules.
		state=TutorGuideMenuManager.TutorGuideState.CHANGE_TEAM;
		shouldCheckBoxCollider=true;
	}
	
	void checkBoxColliderGameObjects(){
		if(shouldCheckBoxCollider){
			obj=FindObjectsOfType<BoxCollider>();
			foreach(BoxCollider col in obj){
				// A collider stays usable if its name matches the step's target or its root is
				// TeamSelectMenu(Clone); all others are disabled. In AGE, for example, every
				// "checkbox" collider and everything under that menu stays on.
				if(col.name==boxColliderObject || col.transform.root.name=="TeamSelectMenu(Clone)"){
					if(state!=TutorGuideMenuManager.TutorGuideState.BACK){
						// Before the BACK step, btnPlay and btnBack are forced off even when they
						// match, so the player cannot leave the screen early.
						if(col.name=="btnPlay" || col.name=="btnBack"){
							col.enabled=false;
						}
						else{
							col.enabled=true;
						}
					}else{
						col.enabled=true;
					}
				}else{
					col.enabled=false;
				}
			}
			// Clearing the flag makes the scene-wide scan run once per step instead of on every
			// physics tick.
			shouldCheckBoxCollider=false;
		}
	}
	public void enableBoxColliderGameObjects(){
		// This turns on every BoxCollider found, including ones disabled for reasons other than
		// the tutorial.
		obj=FindObjectsOfType<BoxCollider>();
		foreach(BoxCollider col in obj){
			Debug.Log(col.name);
			col.enabled=true;
		}
	}
	void FixedUpdate () {
		// Every assignment below repeats on each physics step, and in the SETTINGS and CHANGE_TEAM
		// steps iTween.MoveTo is started again each tick.
		switch(state){
		case TutorGuideMenuManager.TutorGuideState.SETTINGS:
			iTween.MoveTo(messageWidget,iTween.Hash("x", -639f, "y", 0f,"z",0f, "Time", 0.6f,"ignoretimescale",true, "EaseType", "easeOutBounce", "looptype", "once","islocal",true));
			message.text="Go To Settings";
			arrow.transform.localPosition=new Vector3(-858f,-564f,0f);
			break;
		case TutorGuideMenuManager.TutorGuideState.CHANGE_TEAM:
			iTween.MoveTo(messageWidget,iTween.Hash("x", -639f, "y", 0f,"z",0f, "Time", 0.6f,"ignoretimescale",true, "EaseType", "easeOutBounce", "looptype", "once","islocal",true));
			message.text="Change your team";
			boxColliderObject="ChangeTeam";
			checkBoxColliderGameObjects();
			arrow.transform.localPosition=new Vector3(-377f,-336f,0f);
			break;
		case TutorGuideMenuManager.TutorGuideState.SELECT_COUNTRY:
			message.text="Slide country bar to select your desired team.";
			boxColliderObject="SliderBG";
			checkBoxColliderGameObjects();
			arrow.transform.localPosition=new Vector3(-317f,-267f,0f);
			break;
		case TutorGuideMenuManager.TutorGuideState.AGE:
			message.text="Select your age from these ranges";
			boxColliderObject="checkbox";
			checkBoxColliderGameObjects();
			arrow.transform.localPosition=new Vector3(-393f,-382f,0f);
			break;
		case TutorGuideMenuManager.TutorGuideState.QUICK_MATCH:
			message.text="Play Quick match";
			boxColliderObject="Quick Mode";
			checkBoxColliderGameObjects();
			// Re-shows the arrow, which the BACK and FINISHED steps hide.
			arrow.SetActive(true);
			arrow.transform.localPosition=new Vector3(-118f,-264f,0f);
			break;
		case TutorGuideMenuManager.TutorGuideState.EDIT_PLAYER:
			message.text="Tap on '+' button to upgrade your team performance ";
			boxColliderObject="AddWidget";
			checkBoxColliderGameObjects();
			arrow.transform.localPosition=new Vector3(-711f,-239f,0f);
			break;
		case TutorGuideMenuManager.TutorGuideState.ACCURACY:
			message.text="Upgrade Team Accuracy";
			boxColliderObject="AddAccuracy";
			checkBoxColliderGameObjects();
			arrow.transform.localPosition=new Vector3(-286f,-227f,0f);
			break;
		case TutorGuideMenuManager.TutorGuideState.QUICKNESS:
			message.text="Upgrade Team Quickness";
			boxColliderObject="AddQuickness";
			checkBoxColliderGameObjects();
			arrow.transform.localPosition=new Vector3(-286f,-361f,0f);
			break;
		// REPLAY only changes the text; the target name and arrow keep the previous step's values,
		// and no scan runs. AUTO_REPLAY has no case, so nothing updates in that state.
		case TutorGuideMenuManager.TutorGuideState.REPLAY:
			message.text="Turn off replays if you don't want to see replays after every successful shoots";
			break;
		case TutorGuideMenuManager.TutorGuideState.BACK:
			message.text="Tap on next Button";
			boxColliderObject="btnPlay";
			checkBoxColliderGameObjects();
			arrow.SetActive(false);
			break;
		case TutorGuideMenuManager.TutorGuideState.FINISHED:
			message.text="Thats Great. Play your first quick match & register your first victory.\nGood Luck";
			boxColliderObject="Ok";
			checkBoxColliderGameObjects();
			arrow.SetActive(false);
			break;
		}
	}
}
