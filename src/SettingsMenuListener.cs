/*
 * Drives the settings screen. Start loads the saved team and sets each toggle sprite to "ON" or
 * "OFF" from the settings stored through ControllerScript. Each toggle handler takes the sprite's
 * current name as the current state, flips the sprite and writes the new value back, so sprite and
 * stored setting must stay in step. The two reset buttons open a shared alert dialog and hook this
 * object's handlers onto AlertDialogManager's static events. The confirm handler resets knockout
 * or tournament progress depending on which button opened the dialog.
 */
using UnityEngine;

public class SettingsMenuListener : MonoBehaviour
{
    public GameObject musicStatus;

    public GameObject everyPlayStatus;

    public GameObject shareStatus;

    public GameObject selectedTeam;

    public GameObject autoReplayStatus;

    public GameObject hand;

    /// <summary>
    /// Set true by ResetKnockout and false by ResetTournament. It keeps its last value until one of
    /// them runs again.
    /// </summary>
    private bool isKnockoutAlertDialog;

    private void Start()
    {

        // The team must be loaded before the checks below read mySelectedTeam.
        GameConstants.loadMySelectedTeam();
        Debug.Log(this);
        Debug.Log("settings menu called. ");
        // An empty string means no team has been chosen yet, so a placeholder sprite is shown in
        // place of a flag.
        if (GameConstants.mySelectedTeam == string.Empty)
        {
            selectedTeam.GetComponent<UISprite>().spriteName = "with question mark";
        }
        else
        {
            selectedTeam.GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
        }
        // These "ON"/"OFF" names are not only display. The toggle handlers later read them back as
        // the current state.
        if (ControllerScript.isFacebookSharingEnabled())
        {

            shareStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
        }
        else
        {
            shareStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";
        }


        if (ControllerScript.isSoundOn())
        {

            musicStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
        }
        else
        {
            musicStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";
        }

        if (ControllerScript.isEveryPlayOn())
        {
            everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
        }
        else
        {
            everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";
        }

        if (ControllerScript.isAutoReplayEnabled())
        {
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
        }
        else
        {
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";
        }

        // The hand pointer appears under the same condition as the placeholder flag: no saved
        // team.
        if (GameConstants.mySelectedTeam == string.Empty)
        {
            hand.SetActive(true);
        }
        else
        {

            hand.SetActive(false);
        }
    }



    private void OnClick()
    {
    }

    public void ResetKnockout()
    {
        isKnockoutAlertDialog = true;
        // The handlers are removed before they are added, so they are on the static events once
        // however often the dialog is opened, and OnDestroy takes them off.
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
        AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
        AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
        AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;
        // The text and close-button flag are set on static fields before the dialog prefab is
        // instantiated.
        AlertDialogManager.descriptionText = "All your progress will be lost ? ";
        AlertDialogManager.enableCloseButton = true;
        // The prefab is loaded from a Resources folder by path. The new instance is not kept here.
        Instantiate(Resources.Load("SubMenus/AlertDialog"));
    }

    public void ResetTournament()
    {
        // This flag decides which progress the confirm handler resets.
        isKnockoutAlertDialog = false;
        // Takes the same steps as ResetKnockout, differing only in the flag set above.
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
        AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
        AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
        AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;
        AlertDialogManager.descriptionText = "All your progress will be lost ?";
        AlertDialogManager.enableCloseButton = true;
        Instantiate(Resources.Load("SubMenus/AlertDialog"));
    }


    public void CloseDialog()
    {
        // Destroys the whole root hierarchy, not just this component's object.
        Destroy(transform.root.gameObject);
    }

    public void MusicStatus()
    {
        // The sprite name is the state. "ON" becomes "OFF" and passes false to toggleSoundOnOff,
        // and the reverse passes true.
        if (musicStatus.gameObject.GetComponent<UISprite>().spriteName == "ON")
        {
            musicStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";
            ControllerScript.toggleSoundOnOff(false);
        }
        else
        {

            musicStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
            ControllerScript.toggleSoundOnOff(true);
        }

    }
    public void facebookShareStatus()
    {
        if (shareStatus.gameObject.GetComponent<UISprite>().spriteName == "ON")
        {
            shareStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";
            // Facebook sharing is stored as 0 or 1 rather than as a bool.
            ControllerScript.toggleFacebookSharingOnOff(0);
        }
        else
        {

            shareStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
            ControllerScript.toggleFacebookSharingOnOff(1);
        }

    }

    public void EveryPlayStatus()
    {
        if (everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName == "ON")
        {
            everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";
            // Switching EveryPlay off also switches auto replay off, sprite and setting both.
            // Switching it on turns both on.
            ControllerScript.EveryPlayOnOff(0);
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";
            ControllerScript.AutoReplayOnOff(0);
        }
        else
        {

            everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
            ControllerScript.EveryPlayOnOff(1);
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";
            ControllerScript.AutoReplayOnOff(1);
        }
    }

    public void AutoEveryPlayReplayStatus()
    {
        // Auto replay toggles alone, without looking at the EveryPlay state.
        if (autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName == "ON")
        {
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "OFF";

            ControllerScript.AutoReplayOnOff(0);
        }
        else
        {

            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "ON";

            ControllerScript.AutoReplayOnOff(1);
        }
    }


    public void RestorePurchases()
    {

    }

    public void OpenTutorial()
    {
        // The tutorial opens on top; this settings screen stays in place.
        Instantiate(Resources.Load("SubMenus/TutorialMenu"));
    }

    public void OpenLeaderboard()
    {

    }

    /// <summary>
    /// The handlers stay subscribed after a click, so they can fire again until OnDestroy removes
    /// them.
    /// </summary>
    private void AlertDialogConfirmButtonClicked()
    {

        if (isKnockoutAlertDialog)
        {
            koGameConstants.SuddenDeathQuitAndResetStaticVariables();
        }
        else
        {
            GameConstants.tournamentQuitAndResetStaticVariables();
        }
        MenuManager.state = MenuManager.MenuState.SETTING_MENU;
    }

    /// <summary>
    /// Cancel keeps the progress.
    /// </summary>
    private void AlertDialogCancelButtonClicked()
    {
        MenuManager.state = MenuManager.MenuState.SETTING_MENU;
    }

    /// <summary>
    /// If the handlers stayed on the static events, those events would still hold delegates
    /// pointing at this destroyed component.
    /// </summary>
    private void OnDestroy()
    {
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
        AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
    }

    public void ChangeTeam()
    {
        // Sets the state to team selection, opens that menu, records settings as the screen to
        // return to, and then removes both this screen and the main menu.
        MenuManager.state = MenuManager.MenuState.TEAM_SELECTION_MENU;
        Instantiate(Resources.Load("Menus/RegionTeamSelectionMenu"));
        MenuManager.previousState = MenuManager.MenuState.SETTING_MENU;
        Destroy(transform.root.gameObject);
        // The main menu is found by its tag. The null check covers the case where no object with
        // that tag is active.
        GameObject mainMenu = GameObject.FindGameObjectWithTag("MainMenu");
        if (mainMenu != null)
        {
            Destroy(mainMenu);
        }
    }
}
