/*
 * Holds game-wide state in static fields that any scene can read and write, such as team indexes,
 * team names, match flags and the distance thresholds. It also keeps the team-code and country
 * tables that getTeamNameInt picks from using GameConstants.selectedContinent. Each setting and
 * counter is stored in PlayerPrefs under a string key, and every setter calls PlayerPrefs.Save
 * straight away. Scene changes go through LoadMenuScene and LoadGamePlayScene. After a match,
 * lineUpMenuCalled uses GameConstants.winner to update the loss streak and the manager advice,
 * then opens the line-up menu.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;


public class ControllerScript : MonoBehaviour
{
    public enum DifficultyState { EASY, NORMAL, HARD };
    public static int team1 = 0;
    public static int team2 = 0;
    public static int chal = 0;
    public static string tournamentPlaayingTeam = string.Empty;
    public static string myRegion;
    public static string[] getArrayOfPlayers = { "Carry", "Kevine", "Koba", "Lebra", "Jardan", "Karim", "Dincan", "James", "Hard", "Dark", "Johan", "Richie", "Mess", "Neo", "Owen" };

    /// <summary>
    /// Holds fifteen two-digit odd numbers as strings, the same count as getArrayOfPlayers, so any
    /// index valid in one array is valid in the other.
    /// </summary>
    public static string[] getNumberOfPlayers = { "01", "03", "05", "07", "09", "11", "13", "15", "17", "19", "21", "23", "25", "27", "29" };

    /// <summary>
    /// The continent tables differ in size: America 9, Oceania 5, Africa 7, Europe 12, League 12,
    /// League2 7, Asia 12. An index that is valid for one table can fall outside another.
    /// </summary>
    public static string[] AmericanTeams = { "Venezuela", "USA", "Canada", "Uruguay", "Panama", "Jamaica",
        "Mexico","Brazil","Argentina"};

    public static string[] OceanicTeams = { "Newzealand", "Indonesia", "Fiji", "PNG", "Austrailia" };
    public static string[] AfricanTeams = { "Angola", "Ukraine", "South Africa", "Nicaragua", "Senegal", "Egypt", "Ivory Coast" };
    public static string[] EuropianTeams = { "Turkey", "Poland", "Russia", "Bulgaria","France","Serbia","England","Ireland",
        "Italy","Spain","Portugal","Germany"};
    public static string[] LeagueTeams = { "RCK", "BUL", "WAR", "KNC", "CAV", "GRZ",
        "CLP", "SPR","SUN", "PAC", "MVK", "6ERS" };

    public static string[] League2Teams = { "CLT", "LAK", "THD",
        "WLV", "RAP", "HOR", "LOS"  };
    public static string[] AsianTeams = { "China", "Cuba", "Dominican", "North Korea", "India", "Iraq", "Japan",
        "Kazakhstan", "Pakistan","Philippines","South Korea","Thailand" };

    public static bool sprintEnabled = false;
    public static bool playerKickEnabled = false;
    public static bool playerPassEnabled = false;
    public static bool playerForceSnatchEnabled = false;
    public static bool playerGoldenShoeEnabled = false;


    public static string team1Name;
    public static string team2Name;
    public static int timeFactor = 1;

    /// <summary>
    /// Builds a new array on each call with the same codes as LeagueTeams, so a caller can change
    /// the result without touching LeagueTeams.
    /// </summary>
    public static string[] getArrayOfTeams()
    {


        return new string[] { "RCK", "BUL", "WAR", "KNC", "CAV", "GRZ",
        "CLP", "SPR","SUN", "PAC", "MVK", "6ERS" };
    }



    /// <summary>
    /// Returns 15 codes taken from both LeagueTeams and League2Teams, plus HWK, which is in neither
    /// table.
    /// </summary>
    public static string[] getArrayOfClubTeams()
    {
        return new string[] { "RCK", "BUL", "WAR", "CAV", "GRZ",
    "CLP", "RAP","SUN", "MVK", 
        "CLT", "LAK", "THD", "HWK", "PAC",
        "KNC" };
    }

    /// <summary>
    /// Picks the table for the selected continent and indexes it directly. TeamNumber must be below
    /// that table's length: with "Oceania", index 5 throws IndexOutOfRangeException because the
    /// table has 5 entries. A continent string that matches none of the branches returns an empty
    /// string.
    /// </summary>
    public static string getTeamNameInt(int TeamNumber)
    {
        string teamname = string.Empty;
        if (GameConstants.selectedContinent.Equals("America"))
        {
            teamname = AmericanTeams[TeamNumber];
        }
        else if (GameConstants.selectedContinent.Equals("Africa"))
        {
            teamname = AfricanTeams[TeamNumber];
        }
        else if (GameConstants.selectedContinent.Equals("Asia"))
        {
            teamname = AsianTeams[TeamNumber];
        }
        else if (GameConstants.selectedContinent.Equals("Oceania"))
        {
            teamname = OceanicTeams[TeamNumber];
        }
        else if (GameConstants.selectedContinent.Equals("Europe"))
        {
            teamname = EuropianTeams[TeamNumber];
        }
        else if (GameConstants.selectedContinent.Equals("League"))
        {
            teamname = LeagueTeams[TeamNumber];
        }
        else if (GameConstants.selectedContinent.Equals("League2"))
        {
            teamname = League2Teams[TeamNumber];
        }


        return teamname;
    }


    public static void LoadMenuScene()
    {

        Application.LoadLevel("MainMenuScene");
    }

    public static void LoadGamePlayScene()
    {

        // The loading menu is created before the async load starts, so it is on screen while
        // Basket_Match loads in the background.
        Instantiate(Resources.Load("SubMenus/LoadingMenu"));

        Application.LoadLevelAsync("Basket_Match");
    }

    public static bool isTeamTired = false;

    /// <summary>
    /// Both branches end the same way: the header is created only if no object tagged Header
    /// exists, which avoids a second header, and then the line-up menu is created. Only the streak
    /// counter and the advice text differ.
    /// </summary>
    public static void lineUpMenuCalled()
    {


        isTeamTired = true;
        if (GameConstants.winner == GameConstants.Winner.PLAYER)
        { //if user win the match


            // A win clears the loss streak, so the next loss counts as the first again.
            GameConstants.totalConsecutiveLoses = 0;
            GameConstants.managerAdvice = "Your team players look tired, lets substitute them";
            if (GameObject.FindGameObjectWithTag("Header") == null)
            {

                Instantiate(Resources.Load("Menus/HeaderMenu"));


            }

            Instantiate(Resources.Load("Menus/PlayerLineUpMenu"));
        }
        else
        { //if ai win the match
            // The advice follows the streak count after it is incremented. For example, two
            // earlier losses followed by this one give 3 and the strategy message. Seven or more
            // losses fall through to the training message.
            GameConstants.totalConsecutiveLoses++;
            if (GameConstants.totalConsecutiveLoses == 1)
            {
                GameConstants.managerAdvice = "Its a first loss, lets check out team line up";
            }
            else if (GameConstants.totalConsecutiveLoses == 2)
            {
                GameConstants.managerAdvice = "Its a worry time,Substitute Player by best skilled players";
            }
            else if (GameConstants.totalConsecutiveLoses == 3)
            {
                GameConstants.managerAdvice = "Its been 3 defeats in a row, We have to change our strategy now";
            }
            else if (GameConstants.totalConsecutiveLoses == 4)
            {
                GameConstants.managerAdvice = "Its a worry time,Substitute Player by best skilled players";
            }
            else if (GameConstants.totalConsecutiveLoses == 5)
            {
                GameConstants.managerAdvice = "Its a worry time,Substitute Player by best skilled players";
            }
            else if (GameConstants.totalConsecutiveLoses == 6)
            {
                GameConstants.managerAdvice = "Its been 3 defeats in a row, We have to change our strategy now";
            }

            else
                GameConstants.managerAdvice = "Train players to enhance their skills";


            if (GameObject.FindGameObjectWithTag("Header") == null)
            {

                Instantiate(Resources.Load("Menus/HeaderMenu"));

            }
            Instantiate(Resources.Load("Menus/PlayerLineUpMenu"));
        }


    }



    public static bool isFacebookSharingEnabled()
    {

        // Facebook sharing and EveryPlay default to on (1) and auto replay defaults to off (0).
        // The setters store the flag unchanged, and only exactly 1 reads as on, so any other value
        // reads as off.
        return PlayerPrefs.GetInt("FacebookSharing", 1) == 1;
    }

    public static void toggleFacebookSharingOnOff(int flag)
    {

        PlayerPrefs.SetInt("FacebookSharing", flag);
        PlayerPrefs.Save();

    }

    public static bool isEveryPlayOnOffEnabled()
    {

        return PlayerPrefs.GetInt("EveryPlay", 1) == 1;
    }

    public static void EveryPlayOnOff(int flag)
    {

        PlayerPrefs.SetInt("EveryPlay", flag);
        PlayerPrefs.Save();

    }

    public static bool isAutoReplayEnabled()
    {

        return PlayerPrefs.GetInt("AutoReplay", 0) == 1;
    }

    public static void AutoReplayOnOff(int flag)
    {

        PlayerPrefs.SetInt("AutoReplay", flag);
        PlayerPrefs.Save();

    }



    public static bool isRadarOn()
    {

        // The radar is on by default until toggleRadarOnOff(false) stores 0.
        return 1 == PlayerPrefs.GetInt("radarEnabled", 1);
    }

    public static void toggleRadarOnOff(bool shouldRadarEnabled)
    {

        if (shouldRadarEnabled)
        {
            PlayerPrefs.SetInt("radarEnabled", 1);
        }
        else
        {
            PlayerPrefs.SetInt("radarEnabled", 0);
        }
        PlayerPrefs.Save();

    }

    public static bool isSoundOn()
    {

        return 1 == PlayerPrefs.GetInt("soundEnabled", 1);
    }

    /// <summary>
    /// Turning sound on in Basket_Match starts the crowd sound, and in any other scene it starts
    /// the menu music. Turning sound off always stops the menu music and also stops the crowd sound
    /// in Basket_Match. The preference is saved after the audio calls.
    /// </summary>
    public static void toggleSoundOnOff(bool shouldSoundEnabled)
    {

        if (shouldSoundEnabled)
        {

            PlayerPrefs.SetInt("soundEnabled", 1);
            if (Application.loadedLevelName == "Basket_Match")
            {
                SoundEffectManager.instance.playCrowdSound();
            }
            else
            {
                MenuMusicController.instance.play();
            }

        }
        else
        {

            PlayerPrefs.SetInt("soundEnabled", 0);
            MenuMusicController.instance.stop();
            if (Application.loadedLevelName == "Basket_Match")
            {
                SoundEffectManager.instance.stopCrowdSound();
            }
            else
            {
                MenuMusicController.instance.stop();
            }

        }
        PlayerPrefs.Save();
    }
    public static MenuMusicController getBGMController()
    {

        // Finds the controller by tag on each call. If no object is tagged BGMController, the
        // GetComponent call on null throws NullReferenceException.
        return GameObject.FindGameObjectWithTag("BGMController").GetComponent<MenuMusicController>();

    }

    public static bool isEveryPlayOn()
    {

        // Reads the same "EveryPlay" key with the same default as isEveryPlayOnOffEnabled, so both
        // methods always agree.
        return 1 == PlayerPrefs.GetInt("EveryPlay", 1);
    }



    /// <summary>
    /// This static field is separate from the PlayerPrefs key of the same name. userHasRatedApp and
    /// hasUserRatedApp read and write only the key.
    /// </summary>
    public static bool isRatesUS = false;
    public static void userHasRatedApp()
    {

        PlayerPrefs.SetInt("isRatesUS", 1);
        PlayerPrefs.Save();
    }

    public static bool hasUserRatedApp()
    {

        // Defaults to 0, so this returns false until userHasRatedApp has run.
        return 1 == PlayerPrefs.GetInt("isRatesUS", 0);
    }




    public static void userHasViewedTutorial()
    {

        PlayerPrefs.SetInt("ViewedTutorial", 1);
        PlayerPrefs.Save();
    }

    public static bool hasUserViewedTutorial()
    {

        return 1 == PlayerPrefs.GetInt("ViewedTutorial", 0);
    }

    public static void submitScoreToLeaderBoard(Int32 score, string leaderboard_key)
    {
    }

    public static void displayLeaderBoard(string leaderboard_key)
    {
    }

    public static int totalNumberOfMatchesPlayed()
    {

        return PlayerPrefs.GetInt("MatchedPlayed", 0);
    }

    /// <summary>
    /// Reads the stored total, adds one and writes it back. Counting starts from 0 when the key has
    /// never been set.
    /// </summary>
    public static void recordAMatchComplete()
    {

        int totalMatches = totalNumberOfMatchesPlayed();
        totalMatches++;
        PlayerPrefs.SetInt("MatchedPlayed", totalMatches);
        PlayerPrefs.Save();
    }




    public static int totalNumberOfMatchesWon()
    {

        return PlayerPrefs.GetInt("MatchedWon", 0);
    }

    /// <summary>
    /// Uses the same read, increment and save pattern as recordAMatchComplete, but on the
    /// "MatchedWon" key.
    /// </summary>
    public static void recordAMatchWon()
    {

        int totalMatchesWon = totalNumberOfMatchesWon();
        totalMatchesWon++;
        PlayerPrefs.SetInt("MatchedWon", totalMatchesWon);
        PlayerPrefs.Save();
    }


    public static string getSocialSharingMessage()
    {

        return "we win ";
    }

    public static bool isGameEnd = false;

    public static void setGamePlayTimeFactor(int factor)
    {

        PlayerPrefs.SetInt("GamePlayTimeCounter", factor);
        PlayerPrefs.Save();

    }

    public static int getGamePlayTimeFactor()
    {

        // Returns 3 when no time factor has been saved. This value is separate from the static
        // timeFactor field.
        return PlayerPrefs.GetInt("GamePlayTimeCounter", 3);

    }

    public static int rateCount = 1;

    public static int challangeRate = 5;

    public static void setCurrentSelectedStadium(int stadium)
    {

        PlayerPrefs.SetInt("CurrentSelectedStadium", stadium);
        PlayerPrefs.Save();


    }
    public static int getCurrentSelectedStadium()
    {

        // Defaults to stadium 1 until setCurrentSelectedStadium stores another number.
        return PlayerPrefs.GetInt("CurrentSelectedStadium", 1);
    }

    /// <summary>
    /// The stadium string is used directly as the PlayerPrefs key. A stadium counts as unlocked
    /// only after unlockStadium has written 1 under that exact name.
    /// </summary>
    public static bool isStadiumUnlock(string stadium)
    {

        return PlayerPrefs.GetInt(stadium, 0) == 1;
    }

    public static void unlockStadium(string stadium)
    {

        PlayerPrefs.SetInt(stadium, 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Resets only the "stadium2" and "stadium3" keys. Any other key set by unlockStadium keeps its
    /// value.
    /// </summary>
    public static void lockStadiums()
    {

        PlayerPrefs.SetInt("stadium2", 0);
        PlayerPrefs.SetInt("stadium3", 0);
        PlayerPrefs.Save();
    }
    public static DifficultyState difficultyState;



    public static int shootNo = 0;

    /// <summary>
    /// Acts only while Basket_Match is loaded. It destroys every object tagged PlayerTeam1 or
    /// OponentTeam, one object from each goalkeeper tag, and the main camera.
    /// </summary>
    public static void manuallyDestroyAnimationClipsFromPlayers()
    {
        Debug.Log(Application.loadedLevelName);
        if (Application.loadedLevelName == "Basket_Match")
        {

            Debug.Log("manuallyDestroyAnimationClipsFromPlayers Basket_Match");
            GameObject[] PlayerTeam1 = GameObject.FindGameObjectsWithTag("PlayerTeam1");

            GameObject[] OponentTeam = GameObject.FindGameObjectsWithTag("OponentTeam");
            foreach (GameObject g in PlayerTeam1)
            {
                GameObject.Destroy(g);

            }
            foreach (GameObject g in OponentTeam)
            {
                GameObject.Destroy(g);

            }
            GameObject.Destroy(GameObject.FindGameObjectWithTag("GoalKeeper"));
            GameObject.Destroy(GameObject.FindGameObjectWithTag("GoalKeeper_Oponent"));
            GameObject.Destroy(Camera.main.gameObject);

            Debug.Log(Application.loadedLevelName + " End");
        }
    }

    public static bool isPlayingFirstTime()
    {

        // Reads 0 until playedFirstTime stores 1. After that, this returns true on every later
        // call.
        return 1 == PlayerPrefs.GetInt("FirstMatch", 0);
    }

    public static void playedFirstTime()
    {

        PlayerPrefs.SetInt("FirstMatch", 1);
        PlayerPrefs.Save();

    }

    public static float smallDist;
    public static float mediumDist;
    public static float largeDist;
    public static float xlargeDist;


    public static bool matchDraw;
    public static string winningTeam;
    public static bool isTorunament;
}
