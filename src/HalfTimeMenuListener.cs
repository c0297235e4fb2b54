/*
 * Restores normal game speed and destroys the whole half-time dialog.
 */
using UnityEngine;

public class HalfTimeMenuListener : MonoBehaviour {

	

	void Start () {
	
	}
	

	public void startMatchButtonClicked(){
		Time.timeScale = 1;
		Destroy(gameObject.transform.root.gameObject);
	}

	
}
