/// <summary>
/// Holds the current and previous menu state as statics any scene can read; both start at
/// MAIN_MENU, the first value.
/// </summary>
public class MenuManager
{
	public enum MenuState
	{
		MAIN_MENU,
		SELECTION_MENU,
		SETTING_MENU,
		TEAM_SELECTION_MENU,
		VERSUS_MENU,
		HUD_MENU,
		TOURNAMENT_MENU,
		INSUFFICIENT_COINS_MENU,
		STADIUM_SELECTION_MENU
	}

	public static MenuState state;
	public static MenuState previousState;
}
