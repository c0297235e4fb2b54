/*
 * Lets the player pick a team and a uniform. Start loads the saved uniform and team and keeps the
 * team as prevSelectedTeam. It falls back to "MVK" when no team is saved and moves the tutorial
 * guide on if one is present. Flag buttons change mySelectedTeam in memory only, while the uniform
 * buttons cycle through 1–12 and save at once. Next compares the team with prevSelectedTeam. An
 * unchanged team simply goes back; a changed one opens an alert whose confirm and cancel handlers
 * both reopen the main menu and destroy this one.
 */
using System;
using UnityEngine;


public class TeamSelectionMenuListener : MonoBehaviour
{
	
	public UISprite team1Logo;
	
	private int indexOfTeam1;
	
	private string[] arrayOfTeamLogo;
	
	private string prevSelectedTeam;

    public UILabel teamName;

    public UILabel uniformNo;

    public Material myUniform;

    public GameObject current ;

	public UILabel nameLabel;
	
	public UILabel ageLabel;
	
	public UILabel status;
	
	public UIToggle option1;
	
	public UIToggle option2;
	
	public UIToggle option3;
	
	private string name;
	
	private int age;

	private int uiflag;

	public GameObject closeBtn;

	public Transform CountryWidget;

    private int buttonIndex = 1;

	void Start ()
	{

        // UniformButton(null) hides the selection marker and reads the saved uniform again. The
        // texture and number label are then set from buttonIndex.
        buttonIndex = GameConstants.getMyUniform();

        UniformButton(null);
        // Uniform textures are loaded from Resources by number, as in "Textures/Uniform/7".
        myUniform.mainTexture = Resources.Load("Textures/Uniform/" + buttonIndex) as Texture2D;
        uniformNo.text = string.Empty + buttonIndex;
		GameConstants.loadMySelectedTeam();
		prevSelectedTeam = GameConstants.mySelectedTeam;
		arrayOfTeamLogo =  ControllerScript.getArrayOfTeams();
		// An empty saved team becomes "MVK", which is saved with the selected continent and 1.
		if(GameConstants.mySelectedTeam.Equals(string.Empty))
		{
			GameConstants.mySelectedTeam = "MVK";
			GameConstants.saveMySelectedTeam(GameConstants.selectedContinent,1);
		}

        if ((GameObject.FindGameObjectWithTag("TutorGuide"))!=null)
        {
            TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.SELECT_COUNTRY;
            TutorGuideMenuManager.instance.shouldCheckBoxCollider = true;
        }
        // A null team falls back to the first entry of getArrayOfTeams; an empty string was
        // already handled above.
        if (GameConstants.mySelectedTeam == null) {
			GameConstants.mySelectedTeam = arrayOfTeamLogo[0];
		}
		team1Logo.spriteName = GameConstants.mySelectedTeam;
	}

    public void UniformButton(GameObject index) {
        if (index != null)
        {
            // The button's object name must be a number such as "7", since int.Parse throws on
            // anything else.
            buttonIndex = int.Parse(index.name);
            
            current.SetActive(true);
            // The marker moves under the pressed button and is centred on it.
            current.transform.parent = index.transform;
            current.transform.localPosition = Vector3.zero;
        }
        else
        {
            current.SetActive(false);

            buttonIndex = GameConstants.getMyUniform();
        }
        myUniform.mainTexture = Resources.Load("Textures/Uniform/" + buttonIndex) as Texture2D;
        GameConstants.setMyUniformTexture(buttonIndex);
    }

    public void UniformUpButton()
    {
        // Numbers wrap: up from 12 goes to 1, and down from 1 goes to 12.
        if (buttonIndex < 12)
        {
            buttonIndex++;
        }
        else
        {
            buttonIndex = 1;
        }
        uniformNo.text = string.Empty + buttonIndex;
        myUniform.mainTexture = Resources.Load("Textures/Uniform/" + buttonIndex) as Texture2D;
        GameConstants.setMyUniformTexture(buttonIndex);
    }

    public void UniformDownButton()
    {
        if (buttonIndex > 1)
        {
            buttonIndex-- ;
        }
        else
        {
            buttonIndex = 12;
        }
        uniformNo.text = string.Empty + buttonIndex;
        myUniform.mainTexture = Resources.Load("Textures/Uniform/" + buttonIndex) as Texture2D;
        GameConstants.setMyUniformTexture(buttonIndex);
    }
	
	public void backButtonClicked()
	{
        Instantiate(Resources.Load("Menus/MainMenu"));

        Destroy(transform.root.gameObject);
	}
	
	/// <summary>
	/// A changed team is saved, and other progress reset, only once the alert dialog is confirmed.
	/// </summary>
	public void nextButtonClicked()
	{
		if (GameConstants.mySelectedTeam == prevSelectedTeam)
		{
			backButtonClicked();
			return;
		}
		// The handlers are hooked only when the team differs; OnDestroy removes them.
		AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;
		AlertDialogManager.descriptionText = "All your progress will be lost ?";
		AlertDialogManager.enableCloseButton = true;
		Instantiate(Resources.Load("SubMenus/AlertDialog"));
	}
	
	public void sliderFlagButtonClicked(GameObject flag)
	{ 
		team1Logo.spriteName = flag.name;
		teamName.text = flag.name;
		// The choice is not saved here. Only the confirm handler saves it.
		GameConstants.mySelectedTeam = flag.name;
	}
	private void AlertDialogConfirmButtonClicked()
	{
		// The team is saved first, then knockout, tournament, wc and sudden-death progress are all
		// reset.
		GameConstants.saveMySelectedTeam(GameConstants.selectedContinent, 1);
		GameAnalyticsManager.SendCustomEvent("teamSelectionMenu:changeTeam:"+GameConstants.mySelectedTeam);
		GameConstants.KnockoutQuitAndResetStaticVariables();
		GameConstants.tournamentQuitAndResetStaticVariables();
        wcGameConstants.wcQuitAndResetStaticVariables();
        koGameConstants.SuddenDeathQuitAndResetStaticVariables();
		OpenSelectionMenu();
	}
	
	private void AlertDialogCancelButtonClicked()
	{
		OpenSelectionMenu();
	}
	
	private void OpenSelectionMenu()
	{
		Instantiate(Resources.Load("Menus/MainMenu"));
		// The header is refreshed to show the current team after the main menu is created.
		GameObject.FindGameObjectWithTag("HeaderMenu").GetComponent<HeaderBarListener>().updateTeam();
		// previousState keeps the menu state from before the switch to MAIN_MENU.
		MenuManager.previousState = MenuManager.state;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        if ((GameObject.FindGameObjectWithTag("TutorGuide")) != null)
        {
            TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.QUICK_MATCH;
            TutorGuideMenuManager.instance.shouldCheckBoxCollider = true;
        }
        Destroy(transform.root.gameObject);
    }
	
	private void OnDestroy()
	{
			Debug.Log("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
	}
}
