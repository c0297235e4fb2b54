/*
 * Handles the rate-us dialog. Rating opens the store link and records the rating, and either
 * button destroys the whole dialog.
 */
using UnityEngine;

public class RateUsMenuListener : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}

	public void RateNowButtonClicked()
	{
		Application.OpenURL(AndroidNativeConstants.ratepopubUrl);
		ControllerScript.userHasRatedApp();
		Destroy(gameObject.transform.root.gameObject);

	}

	public void LaterButtonClicked()
	{
		Destroy(gameObject.transform.root.gameObject);
		
	}

}
