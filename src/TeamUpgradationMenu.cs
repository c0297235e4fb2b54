/*
 * Shows the selected team's accuracy, quickness and dunk stats with their upgrade costs, and
 * spends coins to raise them. SetupAllValues reads every value from TeamManagementScript and
 * redraws the sliders, labels, cost texts and buy widgets. Each upgrade method checks coins,
 * writes the new stat, then calls SetupAllValues again so the screen and the header bar match the
 * stored values. When an object tagged TutorGuide exists, the tutorial steps from ACCURACY to
 * QUICKNESS to FINISHED, and OkButtonClicked ends the tutorial once it has reached FINISHED.
 */
using UnityEngine;

public class TeamUpgradationMenu : MonoBehaviour
{
	public UISlider accuracy;
	public UISlider quickness;
	public UISlider accuracyNextLevel;
	public UISlider quicknessNextLevel;
	public UILabel accuracyLabel;
	public UILabel quicknessLabel;
	public UILabel dunkLabel;
	public UILabel teamName;
	public UISprite teamFlag;

	public GameObject buyAccuracyWidget;
	public GameObject buyQuicknessWidget;
	public GameObject buyDunkWidget;

	public UILabel accuracyUpgradeCost;
	public UILabel quicknessUpgradeCost;
	public UILabel dunkUpgradeCost;

	void Start ()
	{
		// Values are drawn before the tutorial state is set, so the guide starts on a filled-in
		// screen.
		this.SetupAllValues ();

		//for tutorial
		if (GameObject.FindGameObjectWithTag ("TutorGuide") != null) {
			TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.ACCURACY;
			TutorGuideMenuManager.instance.shouldCheckBoxCollider = true;
		}
		teamName.text = "" + GameConstants.mySelectedTeam;
		teamFlag.spriteName = GameConstants.mySelectedTeam;

	}
	
	void Update ()
	{

	}

	/// <summary>
	/// Quickness is stored on a scale that multiplying by 12.85 turns into a percentage: quickness
	/// 7 gives 89.95, shown as "90%" with the slider at 0.8995. Accuracy is already a percentage,
	/// so 60 shows "60%" and a slider value of 0.6.
	/// </summary>
	void SetupAllValues ()
	{
		accuracyLabel.text = TeamManagementScript.getMyTeamAccuracy ().ToString ("f0")+"%";
		quicknessLabel.text = (TeamManagementScript.getMyTeamQuickness () * 12.85f).ToString ("f0")+"%";
		dunkLabel.text = TeamManagementScript.getMyTeamDunks ().ToString ("f0");

		accuracy.value = (TeamManagementScript.getMyTeamAccuracy () / 100f);
		quickness.value = (TeamManagementScript.getMyTeamQuickness () * 12.85f / 100f);


		if (TeamManagementScript.getMyTeamAccuracy () < 95f) {
			// The next-level slider previews a gain of 0.05 on top of the current value, e.g. 0.60
			// becomes 0.65 for accuracy 60.
			accuracyNextLevel.value = (TeamManagementScript.getMyTeamAccuracy () / 100f) + 0.05f;
			buyAccuracyWidget.SetActive (true);
		} else {
			accuracyNextLevel.value = 0;
			buyAccuracyWidget.SetActive (false);
		}

		// This cap of 7 is the same limit that upgradeQuickness checks, so the buy widget and the
		// purchase guard agree.
		if (TeamManagementScript.getMyTeamQuickness () < 7) {
			quicknessNextLevel.value = (TeamManagementScript.getMyTeamQuickness () * 12.85f / 100f) + 0.05f;
			buyQuicknessWidget.SetActive (true);
		} else {
			quicknessNextLevel.value = 0;
			buyQuicknessWidget.SetActive (false);
		}

		// Dunks can be bought while below 11; at 11 or more the buy widget is hidden.
		if (TeamManagementScript.getMyTeamDunks () < 11) {
			buyDunkWidget.SetActive (true);
		} else {
			buyDunkWidget.SetActive (false);
		}

		// Costs come from the current stats: accuracy 60 costs 60 coins, quickness 5 costs
		// int(64.25) = 64, and 3 dunks cost 3 × 20 = 60.
		accuracyUpgradeCost.text = (TeamManagementScript.getMyTeamAccuracy ()).ToString ("f0");
		quicknessUpgradeCost.text = ((int)(TeamManagementScript.getMyTeamQuickness () * 12.85f)).ToString ("f0");
		dunkUpgradeCost.text = (TeamManagementScript.getMyTeamDunks () * 20).ToString ("f0");

		// Needs an object tagged HeaderMenu in the scene; if none exists, GetComponent is called
		// on null and throws.
		GameObject.FindGameObjectWithTag ("HeaderMenu").GetComponent<HeaderBarListener> ().updateTeam ();
	}

	/// <summary>
	/// Charges coins equal to the current accuracy, truncated to int, then adds 5. For example, 100
	/// coins at accuracy 70 leave 30 coins and accuracy 75. If coins are short, the cost and name
	/// are handed to the coin alert dialog before it is loaded.
	/// </summary>
	public void   upgradeAccuracy ()
	{
		if (GameConstants.getCoins () >= TeamManagementScript.getMyTeamAccuracy ()) {

			GameConstants.updateCoins (GameConstants.getCoins () - (int)(TeamManagementScript.getMyTeamAccuracy ()));
			TeamManagementScript.setMyTeamAccuracy (TeamManagementScript.getMyTeamAccuracy () + 5f);
			this.SetupAllValues ();
		
			//for tutor Guide
			if (GameObject.FindGameObjectWithTag ("TutorGuide") != null) {
				// Moves the tutorial to the QUICKNESS step after a one-second delay.
				Invoke ("changeState1", 1);
			}

		} else  {
			CoinsAlertMenuListener.itemCost = (int)(TeamManagementScript.getMyTeamAccuracy ());
			CoinsAlertMenuListener.itemName = "Gain Accuracy";
			Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));
		}
	}

	private void changeState1 ()
	{
		TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.QUICKNESS;
		TutorGuideMenuManager.instance.shouldCheckBoxCollider = true;
	}


	/// <summary>
	/// Cost is the truncated percentage, and each purchase adds 0.2. For example, quickness 5 costs
	/// 64 coins and becomes 5.2.
	/// </summary>
	public void   upgradeQuickness ()
	{
		if ((GameConstants.getCoins () >= ((int)(TeamManagementScript.getMyTeamQuickness () * 12.85f))) && (TeamManagementScript.getMyTeamQuickness () < 7)) {

			GameConstants.updateCoins (GameConstants.getCoins () - (int)(TeamManagementScript.getMyTeamQuickness () * 12.85f));
			TeamManagementScript.setMyTeamQuickness (TeamManagementScript.getMyTeamQuickness () + 0.2f);
			this.SetupAllValues ();
		
			//for tutor Guide
			if (GameObject.FindGameObjectWithTag ("TutorGuide") != null) {
				Invoke ("changeState2", 1);
			}

		} else  {
			CoinsAlertMenuListener.itemCost = (int)(TeamManagementScript.getMyTeamQuickness () * 12.85f);
			CoinsAlertMenuListener.itemName = "Gain Quickness";
			Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));
		}
	}

	/// <summary>
	/// Cost is 20 coins per dunk already owned, and each purchase adds one: 3 dunks cost 60 and
	/// become 4.
	/// </summary>
	public void   upgradeDunks ()
	{
		if ((GameConstants.getCoins () >= (TeamManagementScript.getMyTeamDunks () * 20)) && (TeamManagementScript.getMyTeamDunks () < 11)) {

			GameConstants.updateCoins (GameConstants.getCoins () - TeamManagementScript.getMyTeamDunks () * 20);
			TeamManagementScript.setMyTeamDunks (TeamManagementScript.getMyTeamDunks () + 1);
			this.SetupAllValues ();
		
			//for tutor Guide
			if (GameObject.FindGameObjectWithTag ("TutorGuide") != null) {
				// A dunk purchase during the tutorial also moves it straight to FINISHED.
				Invoke ("changeState2", 1);
			}

		} else  {
			CoinsAlertMenuListener.itemCost = TeamManagementScript.getMyTeamDunks () * 20;
			CoinsAlertMenuListener.itemName = "Gain Dunks";
			Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));
		}
	}

	private void changeState2 ()
	{
		TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.FINISHED;
		TutorGuideMenuManager.instance.shouldCheckBoxCollider = true;
	}


	public void OkButtonClicked ()
	{
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		Instantiate (Resources.Load ("Menus/VersusMenu"));
		// Destroy takes effect after the current frame, so the tutorial check below still runs in
		// this call.
		Destroy (transform.root.gameObject);


		//for tutorial
		if ((GameObject.FindGameObjectWithTag ("TutorGuide") != null) && (TutorGuideMenuManager.instance.state == TutorGuideMenuManager.TutorGuideState.FINISHED)) {
			GameConstants.unlockTutorial ("TutorialGuide");
			TutorGuideMenuManager.instance.enableBoxColliderGameObjects ();
			Destroy (GameObject.FindGameObjectWithTag ("TutorGuide"));
		}
	}
	
	
}
