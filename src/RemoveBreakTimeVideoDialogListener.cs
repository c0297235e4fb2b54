/*
 * Shows a break-time dialog that scales in over 0.6 seconds and switches the ad controller to its
 * half-summary state. The game is paused once the animation ends. A purchase result unlocks the
 * matching store item and closes the dialog, and OnDestroy sets normal game speed back however the
 * dialog closes.
 */
using UnityEngine;

public class RemoveBreakTimeVideoDialogListener : MonoBehaviour {
    public GameObject alertBoxBody;

	// Use this for initialization
	void Awake () {
        //FADING IN FROM BEHIND ANIMATION
        iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f,"ignoretimescale",true));
		// The pause is delayed by 0.6 seconds to match the length of the scale-in animation.
		Invoke("pauseGame",0.6f);

        #region set ad state
        GameObject ui = GameObject.FindGameObjectWithTag("UI");
        if (ui != null)
        {
           
            AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
        #endregion
	}

	void Start () {
	
	}

	void pauseGame(){
		Time.timeScale=0;
	}

	public void closeDialogButtonClicked(){
		Destroy(gameObject.transform.parent.gameObject);
	}

	public void confirmPurchaseButtonClicked(){

	}

	public void InappPurchaseSuccessfull(string itemKey){
		Debug.Log("InAppSuccessfull KEY "+itemKey);
		// Both keys are checked on their own, and the dialog is destroyed whatever key arrives.
		if(itemKey.Equals("basketball2016.unlimitedenergy")){
			StoreItemsManagerScript.unlockUnlimitedEnergy();
			
		} 
		if(itemKey.Equals("basketball2016.removeads"))
		{
			StoreItemsManagerScript.turnOffAds();
		}
		Destroy(gameObject.transform.root.gameObject);
	}

	void OnDestroy(){
		Time.timeScale = 1;
	}

}
