using UnityEngine;

public class TestMenuManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Unlocks the current level, which ticks it in the story menu and enables the next opponent.
	/// </summary>
	public void winPoint(){
		StoryModeConstants.unlockLevel (StoryModeConstants.levelNumber);
	}

	public void lostPoint(){
	}

	public void backButtonClicked(){
		Instantiate (Resources.Load ("Menus/SubStoryMenu"));
		Destroy (transform.root.gameObject);
	}

	public void nextButtonClicked(){
		
	}
}
