using UnityEngine;

/// <summary>
/// Alert shown when the player cannot afford an item; callers set the static itemName and itemCost
/// before the dialog is created.
/// </summary>
public class CoinsAlertMenuListener: MonoBehaviour
{
	//STRING VARIABLES
	public static string itemName;

	//INT VARIABLES
	public static int itemCost;

	//GAME OBEJECT VARIABLES
	public UILabel itemNameLabel;
	public UILabel itemCostLabel;
	public UILabel descriptionLabel;
	public GameObject alertBoxBody;

	void Awake()
	{
		//FADING IN FROM BEHIND ANIMATION
		iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f,"ignoretimescale",true));
		MenuManager.previousState = MenuManager.state;
		Starter();
	}

	private void Starter()
	{
		// Shortfall is cost minus current coins, e.g. cost 500 with 320 coins gives 180 needed; it
		// is stored globally so other code can read it.
		GameConstants.neededCoins = (itemCost - GameConstants.getCoins ());
		MenuManager.state = MenuManager.MenuState.INSUFFICIENT_COINS_MENU;
		//ASSIGNING TEXT VALUES TO ALERT LABELS
		itemNameLabel.text = itemName;
		itemCostLabel.text = string.Empty+itemCost;
		// The shortfall is printed as is, so a zero or negative value shows up in the text
		// unchanged.
		descriptionLabel.text = string.Empty+GameConstants.neededCoins+" More Needed.\n  Watch  Video \n*OR*\n Play Quick Mode to earn coins.";

	}

	//ON OK BUTTTON ACTION LISTENER
	public void OKButtonClicked()
	{
		Debug.Log ( "CURRENT STATE " + MenuManager.state  + "  " +  MenuManager.MenuState.SELECTION_MENU);
		switch( MenuManager.state ){
		case MenuManager.MenuState.SELECTION_MENU:
			Debug.Log ( "destory selection menu " );
			break;

		case MenuManager.MenuState.STADIUM_SELECTION_MENU:
			break;
			
		}
				// Awake recorded the menu that opened the alert; it is restored before the dialog is
				// destroyed.
				MenuManager.state = MenuManager.previousState;
		
		//DESTROY ALERT DIALOG OBEJCT
		Destroy(gameObject.transform.root.gameObject);


	}

	/// <summary>
	/// ON WATCH VIDEO EVENT CLICKED
	/// </summary>
	public void WatchVideoAdsClicked()
	{
		#region set ad rewarded state
		Debug.Log ("Watch Video Ad");
        GameConstants.rewardCurrentState = GameConstants.AdRewardStates.Insufficient;
        GameObject ui = GameObject.FindGameObjectWithTag("UI");
        if (ui != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
		#endregion
		// Recomputes the shortfall and labels two seconds later, after the rewarded video may have
		// granted coins.
		Invoke ("Starter", 2.0f);
	}

	//ON CANCEL BUTTTON ACTION LISTENER
	public void CancelButtonClicked()
	{
		//DESTROY ALERT DIALOG OBEJCT
		Destroy(gameObject.transform.root.gameObject);
	}
}
