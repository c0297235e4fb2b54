/*
 * When a match ends, this pauses game time and reads both scores from the InGameState component on
 * the main camera. If the local score is at least the visiting score, it credits the quick-match
 * win coins to the stored total. In story mode it then unlocks a story level, and on the world map
 * it unlocks the next country or continent. It then fills in the team names, flag sprites and the
 * score line. Every button handler sets the time scale back to 1 before it leaves, because Start
 * froze it.
 */
using System;
using UnityEngine;

public class MatchEndMenuManager : MonoBehaviour
{
    public UILabel goalsLabel;

    public UILabel team1Label;

    public UILabel team2Label;

    public UILabel coinsEarn;

    public UISprite team1Sprite;

    public UISprite team2Sprite;

    private bool isPlayerWonMatch = false;

    private void Start()
    {

        // A time scale of zero stops time-driven play behind the menu. The restart, quit and play
        // handlers set it back to 1; without that, the next scene would start frozen.
        Time.timeScale = 0;

        Debug.Log(GameModeManager.mode + ":****************** ControllerScript.winningTeam" + ControllerScript.winningTeam);

        int score_local = Camera.main.GetComponent<InGameState>().score_local;

        int score_visiting = Camera.main.GetComponent<InGameState>().score_visiting;


        // Because the test is ">=", a draw such as 2-2 also counts as won here, so it earns coins
        // and unlocks.
        if (score_local >= score_visiting)
        {
            isPlayerWonMatch = true;
        }


        if (isPlayerWonMatch)
        {
            coinsEarn.text = GameConstants.CoinsEarnQuickMatchWin.ToString();
            // The counting label on the coins object gets the same amount as its end value, so it
            // matches the text set just above.
            coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.CoinsEarnQuickMatchWin;
            // The reward is added to the stored total, so a balance of 100 grows by
            // CoinsEarnQuickMatchWin.
            GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.CoinsEarnQuickMatchWin);
            if (GameModeManager.mode == GameModeManager.GameMode.STORY)
            {
                // Only the current levelNumber is passed in; which level that unlocks is decided
                // inside unlockLevel.
                StoryModeConstants.unlockLevel(StoryModeConstants.levelNumber);
            }
            else if (GameModeManager.mode != GameModeManager.GameMode.QUICK_MATCH)
            {
                // Quick match earns only the coins. Of the remaining modes, only WORLDMAP changes
                // what is unlocked.
                if (GameModeManager.mode == GameModeManager.GameMode.WORLDMAP)
                {
                    // Clearing the last country of a continent (selectedCountry counts from 0, so
                    // the last is that continent's team count less one) unlocks the next continent
                    // and its first country, in the order America, Africa, Oceania, Asia, Europe.
                    if (GameConstants.selectedContinent.Equals("America") && GameConstants.selectedCountry == ControllerScript.AmericanTeams.Length - 1)
                    {
                        GameConstants.unlockItem("Africa");
                        GameConstants.unlockItem("Africa_0");
                    }
                    else if (GameConstants.selectedContinent.Equals("Africa") && GameConstants.selectedCountry == ControllerScript.AfricanTeams.Length - 1)
                    {
                        GameConstants.unlockItem("Oceania");
                        GameConstants.unlockItem("Oceania_0");
                    }
                    else if (GameConstants.selectedContinent.Equals("Oceania") && GameConstants.selectedCountry == ControllerScript.OceanicTeams.Length - 1)
                    {
                        GameConstants.unlockItem("Asia");
                        GameConstants.unlockItem("Asia_0");
                    }
                    else if (GameConstants.selectedContinent.Equals("Asia") && GameConstants.selectedCountry == ControllerScript.AsianTeams.Length - 1)
                    {
                        GameConstants.unlockItem("Europe");
                        GameConstants.unlockItem("Europe_0");
                    }
                    else if (GameConstants.selectedContinent.Equals("Europe") && GameConstants.selectedCountry == ControllerScript.EuropianTeams.Length - 1)
                    {
                        // After the last European country nothing more is unlocked; the only
                        // effect is the log line.
                        print("gameFinished...");
                    }
                    else
                    {
                        // Any other country unlocks the next one on its continent by key. For
                        // example, "Asia" with selectedCountry 2 unlocks "Asia_3".
                        GameConstants.unlockItem(GameConstants.selectedContinent + "_" + (GameConstants.selectedCountry + 1));
                        print("country:" + GameConstants.selectedCountry);
                    }
                }
            }
        }
        // The team string serves both as the label text and as the sprite name, so each team needs
        // a sprite of the same name.
        team1Label.text = GameConstants.mySelectedTeam;
        team2Label.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
        team1Sprite.spriteName = GameConstants.mySelectedTeam;
        team2Sprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
        // The local score comes first; 3 local and 1 visiting shows "3-1".
        goalsLabel.text = score_local + "-" + score_visiting;
        // This runs after the labels are set, whether or not the match was won.
        dispayStoreItemDialog();
    }

    public void restartButtonClicked()
    {
        // Restarting resets the time scale before the gameplay scene loads.
        Time.timeScale = 1;
        ControllerScript.LoadGamePlayScene();
    }

    public void tellFriendButtonClicked()
    {
    }

    public void QuitMatchButtonClicked()
    {
        Time.timeScale = 1;
        // Quitting sets the menu state before loading the menu scene; PlayButtonClicked takes the
        // same three steps.
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        ControllerScript.LoadMenuScene();
    }

    public void PlayButtonClicked()
    {
        Time.timeScale = 1;
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        ControllerScript.LoadMenuScene();
    }

    /// <summary>
    /// Decides by winningTeam, a team name, not by the scores used in Start. When the player's team
    /// won, it returns at once. Otherwise it branches on whether the count of matches played is
    /// even or odd.
    /// </summary>
    private void dispayStoreItemDialog()
    {
        if (ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam))
        {
            return;
        }
        else
        {
            // An even count checks unlimited energy first and then perfect snatch. An odd count
            // checks perfect snatch first, negated, and then unlimited energy.
            if (ControllerScript.totalNumberOfMatchesPlayed() % 2 == 0)
            {
                if (StoreItemsManagerScript.isUnlimitedEnergyUnlocked())
                {
                }
                else if (StoreItemsManagerScript.isPerfectSnatchUnlocked())
                {
                }
            }
            else
            {
                if (!StoreItemsManagerScript.isPerfectSnatchUnlocked())
                {
                }
                else if (!StoreItemsManagerScript.isUnlimitedEnergyUnlocked())
                {
                }
            }
        }
    }

}
