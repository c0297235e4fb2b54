/*
 * Drives a story-mode submenu that lists the team names of the chosen region, shows which levels
 * are cleared and lets the player start the next match. Awake reads the static
 * StoryModeConstants.storyNumber to pick one of five region name arrays, then activates, labels
 * and bounces in one slot per name. Start then marks each slot with a tick or a cross, and it
 * enables a slot's collider only when the previous level is unlocked. The next button copies a
 * team name into ControllerScript.team2Name before opening the versus menu. Both buttons replace
 * this whole menu hierarchy with a prefab loaded from Resources.
 */
using UnityEngine;

public class SubStoryMenuManager : MonoBehaviour {

	/// <summary>
	/// Entries are indexed like the region arrays. Each entry's parent is the slot object that
	/// holds the BoxCollider, and the label and the Icon child sit under the entry itself. The
	/// array needs at least as many entries as the region array in use.
	/// </summary>
	public GameObject[] tickSprite;

	string continentName="";

	/// <summary>
	/// Awake runs before Start, so slots are activated and named before Start sets their tick or
	/// cross sprite. A storyNumber of 0 to 3 selects region_0 to region_3.
	/// </summary>
	void Awake(){
		if (StoryModeConstants.storyNumber == 0) {
			continentName = "region_0";
			for (int i = 0; i < StoryModeConstants.region_0.Length; i++) {
				tickSprite [i].transform.parent.gameObject.SetActive (true);
				tickSprite [i].GetComponentInChildren<UILabel> ().text = StoryModeConstants.region_0 [i];
				tickSprite [i].transform.Find ("Icon").GetComponent<UISprite> ().spriteName = StoryModeConstants.region_0 [i];
				// Animates from zero local scale to the slot's current scale over 0.5 s with a
				// bounce. Because of ignoretimescale, it still plays when Time.timeScale is 0.
				iTween.ScaleFrom (tickSprite [i].transform.parent.gameObject,iTween.Hash("x",0.0f,"y",0,"z",0,"Time",.5f,"isLocal",true,"EaseType","easeOutBounce", "ignoretimescale", true));
			}
		} else if(StoryModeConstants.storyNumber == 1){
			continentName = "region_1";
			for(int i=0;i<StoryModeConstants.region_1.Length;i++) {
				tickSprite [i].transform.parent.gameObject.SetActive (true);
				tickSprite [i].GetComponentInChildren<UILabel> ().text = StoryModeConstants.region_1 [i];
				tickSprite [i].transform.Find ("Icon").GetComponent<UISprite> ().spriteName = StoryModeConstants.region_1 [i];
				iTween.ScaleFrom (tickSprite [i].transform.parent.gameObject,iTween.Hash("x",0.0f,"y",0,"z",0,"Time",.5f,"isLocal",true,"EaseType","easeOutBounce", "ignoretimescale", true));
			}
		} else if (StoryModeConstants.storyNumber == 2) {
			continentName = "region_2";
			for (int i = 0; i < StoryModeConstants.region_2.Length; i++) {
				tickSprite [i].transform.parent.gameObject.SetActive (true);
				tickSprite [i].GetComponentInChildren<UILabel> ().text = StoryModeConstants.region_2 [i];
				tickSprite [i].transform.Find ("Icon").GetComponent<UISprite> ().spriteName = StoryModeConstants.region_2 [i];
				iTween.ScaleFrom (tickSprite [i].transform.parent.gameObject,iTween.Hash("x",0.0f,"y",0,"z",0,"Time",.5f,"isLocal",true,"EaseType","easeOutBounce", "ignoretimescale", true));
			}
		} else if (StoryModeConstants.storyNumber == 3) {
			continentName = "region_3";
			for (int i = 0; i < StoryModeConstants.region_3.Length; i++) {
				tickSprite [i].transform.parent.gameObject.SetActive (true);
				tickSprite [i].GetComponentInChildren<UILabel> ().text = StoryModeConstants.region_3 [i];
				tickSprite [i].transform.Find ("Icon").GetComponent<UISprite> ().spriteName = StoryModeConstants.region_3 [i];
				iTween.ScaleFrom (tickSprite [i].transform.parent.gameObject,iTween.Hash("x",0.0f,"y",0,"z",0,"Time",.5f,"isLocal",true,"EaseType","easeOutBounce", "ignoretimescale", true));
			}
		} else {
			// Any storyNumber outside 0 to 3 lands here, including negatives. nextButtonClicked
			// instead matches 4 explicitly and leaves team2Name unchanged for other values.
			continentName = "region_4";
			for (int i = 0; i < StoryModeConstants.region_4.Length; i++) {
				tickSprite [i].transform.parent.gameObject.SetActive (true);
				tickSprite [i].GetComponentInChildren<UILabel> ().text = StoryModeConstants.region_4 [i];
				tickSprite [i].transform.Find ("Icon").GetComponent<UISprite> ().spriteName = StoryModeConstants.region_4 [i];
				iTween.ScaleFrom (tickSprite [i].transform.parent.gameObject,iTween.Hash("x",0.0f,"y",0,"z",0,"Time",.5f,"isLocal",true,"EaseType","easeOutBounce", "ignoretimescale", true));
			}
		}
	}

	// Use this for initialization
	void Start () {
		// Index i is both the slot and the level number. Unlocked levels show the tick sprite and
		// the rest show Btn_Cross. This loop covers every tickSprite entry, including slots Awake
		// left inactive.
		for (int i = 0; i < tickSprite.Length; i++) {
			if (StoryModeConstants.isLevelUnlocked (i)) {
				tickSprite [i].GetComponent<UISprite> ().spriteName = "tick";
			} else {
				tickSprite [i].GetComponent<UISprite> ().spriteName = "Btn_Cross";
			}
		}

		// Slot 0 is skipped, so its collider keeps the state set in the prefab. Slot i becomes
		// clickable only when level i-1 is unlocked; for example, slot 3 needs level 2.
		for (int i = 1; i < tickSprite.Length; i++) {
			if (StoryModeConstants.isLevelUnlocked (i - 1)) {
				tickSprite [i].transform.parent.gameObject.GetComponent<BoxCollider> ().enabled = true;
			} else {
				tickSprite [i].transform.parent.gameObject.GetComponent<BoxCollider> ().enabled = false;
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Instantiates the StoryModeMenu prefab, then destroys the topmost object of this hierarchy,
	/// so the whole submenu is removed and not just this component's object.
	/// </summary>
	public void backButtonClicked(){
		Instantiate (Resources.Load ("Menus/StoryModeMenu"));
		Destroy (transform.root.gameObject);
	}

	public void nextButtonClicked(){
		if (StoryModeConstants.storyNumber == 0) {
			// levelNumber indexes the selected region's array and must be within its bounds. For
			// example, storyNumber 2 with levelNumber 1 stores region_2[1].
			ControllerScript.team2Name = StoryModeConstants.region_0 [StoryModeConstants.levelNumber];
		} else if (StoryModeConstants.storyNumber == 1) {
			ControllerScript.team2Name = StoryModeConstants.region_1 [StoryModeConstants.levelNumber];
		} else if (StoryModeConstants.storyNumber == 2) {
			ControllerScript.team2Name = StoryModeConstants.region_2 [StoryModeConstants.levelNumber];
		} else if (StoryModeConstants.storyNumber == 3) {
			ControllerScript.team2Name = StoryModeConstants.region_3 [StoryModeConstants.levelNumber];
		} else if (StoryModeConstants.storyNumber == 4) {
			ControllerScript.team2Name = StoryModeConstants.region_4 [StoryModeConstants.levelNumber];
		}

		// team2Name is assigned before Instantiate runs, and Awake on the new objects runs during
		// that call, so the new menu can already read the assigned name.
		Instantiate (Resources.Load ("Menus/VersusMenu"));
		Destroy (transform.root.gameObject);
	}
}
