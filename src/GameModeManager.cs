/// <summary>
/// Holds the current game mode in one static that is shared across scenes; until it is set, it
/// reads QUICK_MATCH, the first value.
/// </summary>
public class GameModeManager
{
	public enum GameMode
	{
		QUICK_MATCH,
		KNOCKOUT,
		TOURNAMENT,
		WORLDCUP,
		QUARTERFINAL,
		WORLDMAP,
		STORY,
		TRAINING,
		Level1,
		Level2,
		Level3,
		Level4
	}

	public static GameMode mode;
}
