/*
 * Holds static tuning values for the enemy and player teams. The player's accuracy, quickness and
 * dunk count are kept in PlayerPrefs through set/get pairs. Each getter also copies the value it
 * reads into the matching static field.
 */
using UnityEngine;
	
public class TeamManagementScript : MonoBehaviour
{
	public static float ENEMY_DEFENCE_VALUE;
	
	public static float ENEMY_ACCURACY_VALUE;
	
	public static float ENEMY_QUICKNESS_VALUE;
	
	public static float NUMBER_OF_PLAYERS;
	
	public static int MAP_DUNKS;
	
	public static float NUMBER_OF_ROUNDS;
	
	public static int ENEMY_DUNKS;
	
	public static float enemySmallThrow;
	
	public static float enemyMediumThrow;
	
	public static float enemyLargeThrow;
	
    public static float enemyxLargeThrow;

    public static float PLAYER_DEFENCE_VALUE;

    public static float PLAYER_ACCURACY_VALUE;

    public static float PLAYER_QUICKNESS_VALUE;

    public static int PLAYER_DUNKS;

	// Use this for initialization
	void Start ()
	{
			
	}

    /// <summary>
    /// Sets the values in memory only; nothing is written to PlayerPrefs.
    /// </summary>
    public static void TrainingModeValues()
    {
        PLAYER_ACCURACY_VALUE = 90;
        PLAYER_QUICKNESS_VALUE = 5;
    }

    // Update is called once per frame
    void Update ()
	{
			
	}



    public static void setMyTeamAccuracy(float value)
    {
        PlayerPrefs.SetFloat("Accuracy", value);
    }

    public static float getMyTeamAccuracy()
    {
        GameConstants.getPerformance();
        // With no saved "Accuracy", the default is PLAYER_PERFORMANCE_VALUE times 100, so 0.8
        // gives 80. getPerformance is called before that value is used.
        PLAYER_ACCURACY_VALUE = PlayerPrefs.GetFloat("Accuracy", GameConstants.PLAYER_PERFORMANCE_VALUE * 100);
        return PLAYER_ACCURACY_VALUE;
    }

    public static void setMyTeamQuickness(float value)
    {
        PlayerPrefs.SetFloat("Quickness", value);
    }

    public static float getMyTeamQuickness()
    {
        GameConstants.getPerformance();
        // The quickness default scales by 10 instead, so 0.8 gives 8.
        PLAYER_QUICKNESS_VALUE = PlayerPrefs.GetFloat("Quickness", GameConstants.PLAYER_PERFORMANCE_VALUE * 10);
        return PLAYER_QUICKNESS_VALUE;
    }

    public static void setMyTeamDunks(int value)
    {
        PlayerPrefs.SetInt("MyDunks", value);
    }

    public static int getMyTeamDunks()
    {
        // The dunk count defaults to 3 when "MyDunks" has never been saved.
        PLAYER_DUNKS = PlayerPrefs.GetInt("MyDunks",3);
        return PLAYER_DUNKS;
    }

   
}
