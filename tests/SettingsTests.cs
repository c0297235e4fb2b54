/*
 * Tests check the preferences kept by ControllerScript, the team tuning values, the settings menu,
 * the reset dialogs and the saving of the squad list. Host.Reset stands for a restart of the game,
 * so that values read afterwards must come from storage. The settings tests build the menu under a
 * root object named as a clone and step the host once, so that the menu reads the stored options
 * before any toggle is pressed. Reset requests go through an alert dialog, and the progress is
 * cleared only when that dialog is confirmed.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	[Fact]
	public void PreferencesReadTheirDefaultsWhenNothingIsStored()
	{
		Assert.True(ControllerScript.isSoundOn());
		Assert.True(ControllerScript.isRadarOn());
		Assert.True(ControllerScript.isFacebookSharingEnabled());
		Assert.True(ControllerScript.isEveryPlayOnOffEnabled());
		Assert.False(ControllerScript.isAutoReplayEnabled());
		Assert.False(ControllerScript.hasUserRatedApp());
		Assert.False(ControllerScript.hasUserViewedTutorial());
		Assert.Equal(0, ControllerScript.totalNumberOfMatchesPlayed());
		Assert.Equal(0, ControllerScript.totalNumberOfMatchesWon());
		Assert.Equal(3, ControllerScript.getGamePlayTimeFactor());
		Assert.Equal(1, ControllerScript.getCurrentSelectedStadium());
		// This reads false when nothing is stored, and playedFirstTime makes it read true.
		Assert.False(ControllerScript.isPlayingFirstTime());
	}

	[Fact]
	public void PreferencesSurviveARestartOfTheGame()
	{
		ControllerScript.toggleRadarOnOff(false);
		// These setters take an integer flag, where 0 turns the option off and 1 turns it on.
		ControllerScript.toggleFacebookSharingOnOff(0);
		ControllerScript.EveryPlayOnOff(0);
		ControllerScript.AutoReplayOnOff(1);
		ControllerScript.userHasRatedApp();
		ControllerScript.userHasViewedTutorial();
		ControllerScript.recordAMatchComplete();
		ControllerScript.recordAMatchComplete();
		ControllerScript.recordAMatchWon();
		ControllerScript.setGamePlayTimeFactor(5);
		ControllerScript.setCurrentSelectedStadium(2);
		ControllerScript.unlockStadium("stadium2");
		ControllerScript.unlockStadium("stadium4");
		ControllerScript.playedFirstTime();

		Host.Reset();

		Assert.False(ControllerScript.isRadarOn());
		Assert.False(ControllerScript.isFacebookSharingEnabled());
		Assert.False(ControllerScript.isEveryPlayOn());
		Assert.True(ControllerScript.isAutoReplayEnabled());
		Assert.True(ControllerScript.hasUserRatedApp());
		Assert.True(ControllerScript.hasUserViewedTutorial());
		Assert.Equal(2, ControllerScript.totalNumberOfMatchesPlayed());
		Assert.Equal(1, ControllerScript.totalNumberOfMatchesWon());
		Assert.Equal(5, ControllerScript.getGamePlayTimeFactor());
		Assert.Equal(2, ControllerScript.getCurrentSelectedStadium());
		Assert.True(ControllerScript.isPlayingFirstTime());
		ControllerScript.lockStadiums();
		// lockStadiums locks stadium2 again but leaves stadium4 unlocked.
		Assert.False(ControllerScript.isStadiumUnlock("stadium2"));
		Assert.True(ControllerScript.isStadiumUnlock("stadium4"));
	}

	[Fact]
	public void TeamTuningFallsBackToTheLineUpsPerformance()
	{
		// With no squad stored, the default one's starters average 69, 67, 65, 63 and 61.
		GameConstants.teamPlayerList = new ArrayList();
		// 65 is the mean of the five starter values: 325 / 5.
		Assert.Equal(65f, TeamManagementScript.getMyTeamAccuracy(), 3);
		Assert.Equal(6.5f, TeamManagementScript.getMyTeamQuickness(), 3);
		Assert.Equal(3, TeamManagementScript.getMyTeamDunks());

		TeamManagementScript.setMyTeamAccuracy(80);
		TeamManagementScript.setMyTeamQuickness(6.2f);
		TeamManagementScript.setMyTeamDunks(5);
		Assert.Equal(80f, TeamManagementScript.getMyTeamAccuracy());
		Assert.Equal(6.2f, TeamManagementScript.getMyTeamQuickness());
		Assert.Equal(5, TeamManagementScript.getMyTeamDunks());

		TeamManagementScript.TrainingModeValues();
		// TrainingModeValues overwrites the static values with 90 for accuracy and 5 for
		// quickness.
		Assert.Equal(90f, TeamManagementScript.PLAYER_ACCURACY_VALUE);
		Assert.Equal(5f, TeamManagementScript.PLAYER_QUICKNESS_VALUE);
	}

	private static SettingsMenuListener Settings()
	{
		// The listener is parented under an object with this name, and the settings tests rely on
		// that name existing.
		GameObject root = Obj("SettingsMenu(Clone)");
		SettingsMenuListener settings = Script<SettingsMenuListener>(s =>
		{
			s.musicStatus = Sprite().gameObject;
			s.everyPlayStatus = Sprite().gameObject;
			s.shareStatus = Sprite().gameObject;
			s.selectedTeam = Sprite().gameObject;
			s.autoReplayStatus = Sprite().gameObject;
			s.hand = Obj("Hand");
		});
		settings.transform.parent = root.transform;
		Host.Step();
		return settings;
	}

	private static string SpriteOf(GameObject go) { return go.GetComponent<UISprite>().spriteName; }

	[Fact]
	public void SettingsMenuShowsAndTogglesTheStoredOptions()
	{
		MenuMusicController music = Music();
		ControllerScript.AutoReplayOnOff(1);
		SettingsMenuListener settings = Settings();
		// With no team stored, the question-mark sprite is shown and the hand stays visible.
		Assert.Equal("with question mark", SpriteOf(settings.selectedTeam));
		Assert.True(settings.hand.activeSelf);
		Assert.Equal("ON", SpriteOf(settings.musicStatus));
		Assert.Equal("ON", SpriteOf(settings.shareStatus));
		Assert.Equal("ON", SpriteOf(settings.everyPlayStatus));
		Assert.Equal("ON", SpriteOf(settings.autoReplayStatus));

		settings.MusicStatus();
		Assert.Equal("OFF", SpriteOf(settings.musicStatus));
		Assert.False(ControllerScript.isSoundOn());
		// Turning sound off also stops the music source that is playing, and turning it on again
		// restarts it.
		Assert.False(music.GetComponent<AudioSource>().isPlaying);
		settings.MusicStatus();
		Assert.True(music.GetComponent<AudioSource>().isPlaying);

		settings.facebookShareStatus();
		Assert.False(ControllerScript.isFacebookSharingEnabled());
		settings.AutoEveryPlayReplayStatus();
		Assert.Equal("OFF", SpriteOf(settings.autoReplayStatus));
		settings.AutoEveryPlayReplayStatus();
		settings.EveryPlayStatus();
		// Turning EveryPlay off also turns auto replay off and shows it as OFF, even though auto
		// replay had been turned back on just before.
		Assert.Equal("OFF", SpriteOf(settings.autoReplayStatus));
		Assert.False(ControllerScript.isEveryPlayOn());
		Assert.False(ControllerScript.isAutoReplayEnabled());
		settings.EveryPlayStatus();
		// Turning EveryPlay on again restores auto replay.
		Assert.True(ControllerScript.isAutoReplayEnabled());
	}

	[Fact]
	public void SettingsMenuWithAStoredTeamHidesTheHandAndOpensMenus()
	{
		GameConstants.mySelectedTeam = "CAV";
		GameConstants.saveMySelectedTeam("League", 1);
		GameObject mainMenu = Obj("MainMenu(Clone)", "MainMenu");
		SettingsMenuListener settings = Settings();
		Assert.Equal("CAV", SpriteOf(settings.selectedTeam));
		// A stored team shows its own sprite and hides the hand.
		Assert.False(settings.hand.activeSelf);

		settings.OpenTutorial();
		Assert.NotNull(Find("TutorialMenu(Clone)"));
		settings.ChangeTeam();
		Host.Step();
		Assert.NotNull(Find("RegionTeamSelectionMenu(Clone)"));
		Assert.Equal(MenuManager.MenuState.TEAM_SELECTION_MENU, MenuManager.state);
		Assert.Equal(MenuManager.MenuState.SETTING_MENU, MenuManager.previousState);
		// A destroyed UnityEngine.Object converts to false, so these two checks show that changing
		// the team destroys both the settings menu and the main menu.
		Assert.False(settings);
		Assert.False(mainMenu);
	}

	private static void StoreProgress()
	{
		// The knockout and tournament values are each saved after being set, so that they sit in
		// storage as well as in the static fields.
		koGameConstants.suddenDeathMatchNumber = 4;
		GameConstants.SaveKnockoutStaticVariablesValue();
		GameConstants.tournamentMatchNumber = 3;
		GameConstants.tournamentPlayingTeams = new ArrayList { new tournamentTeam("MVK", 4, 10, true, 2, 1, 0, false) };
		GameConstants.SavetournamentStaticVariablesValue();
	}

	[Fact]
	public void ConfirmResetsTheProgressAskedAndCancelKeepsIt()
	{
		StoreProgress();
		SettingsMenuListener settings = Settings();
		settings.ResetTournament();
		AlertDialogManager dialog = Dialog();
		Assert.Equal("All your progress will be lost ?", dialog.descriptionLabel.text);
		// Cancel leaves both the knockout and the tournament progress untouched.
		dialog.CancelButtonClicked();
		Assert.Equal(3, GameConstants.tournamentMatchNumber);
		Assert.Equal(4, koGameConstants.suddenDeathMatchNumber);

		settings.ResetKnockout();
		Dialog().ConfirmButtonClicked();
		// Confirming a knockout reset clears only the knockout value, and the tournament match
		// number stays at 3.
		Assert.Equal(0, koGameConstants.suddenDeathMatchNumber);
		Assert.Equal(3, GameConstants.tournamentMatchNumber);
		Host.Step();

		settings.ResetTournament();
		Dialog().ConfirmButtonClicked();
		Assert.Equal(0, GameConstants.tournamentMatchNumber);
		GameConstants.LoadtournamentStaticVariablesValue();
		// The saved tournament is cleared as well, so loading it again gives an empty team list.
		// The menu stays on the settings screen.
		Assert.Empty(GameConstants.tournamentPlayingTeams);
		Assert.Equal(MenuManager.MenuState.SETTING_MENU, MenuManager.state);
	}

	[Fact]
	public void AClosedSettingsScreenResetsNothing()
	{
		SettingsMenuListener settings = Settings();
		settings.ResetKnockout();
		Dialog().CancelButtonClicked();
		settings.ResetTournament();
		Dialog().CancelButtonClicked();
		settings.CloseDialog();
		Host.Step();
		// The progress is stored only after the screen has closed, so that the dialog below has
		// something to reset.
		StoreProgress();

		Instantiate("SubMenus/AlertDialog");
		// A dialog that was not opened by a live settings screen resets nothing when it is
		// confirmed.
		Dialog().ConfirmButtonClicked();
		Assert.Equal(3, GameConstants.tournamentMatchNumber);
		Assert.Equal(4, koGameConstants.suddenDeathMatchNumber);
	}

	private static void Instantiate(string path) { Object.Instantiate(Resources.Load(path)); }

	[Fact]
	public void SavedSquadLoadsBackInOrderWithNullsKept()
	{
		// The squad mixes a full entry, a null entry and an entry with a null name, to show that
		// saving and loading keep all three.
		ArrayList squad = new ArrayList { new TeamManagement("07", "Lebra", 80, 70, 60, 50), null, new TeamManagement("09", null, 1, 2, 3, 4) };
		GameConstants.teamPlayerList = squad;
		PlayerListStorage.plistSave(squad);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "PlayerListInfo.dat")));
		// The list in memory is emptied, so that the counts below can only come from the file.
		GameConstants.teamPlayerList = new ArrayList();

		PlayerListStorage.plistLoad();
		Assert.Equal(3, GameConstants.teamPlayerList.Count);
		TeamManagement first = (TeamManagement)GameConstants.teamPlayerList[0];
		Assert.Equal(("07", "Lebra", 80f, 70f, 60f, 50f), (first.ShirtNumber, first.PlayerName, first.Aggression, first.Dribling, first.Physical, first.BallControl));
		Assert.Null(GameConstants.teamPlayerList[1]);
		Assert.Null(((TeamManagement)GameConstants.teamPlayerList[2]).PlayerName);

		PlayerListStorage.plistSave(null);
		PlayerListStorage.plistLoad();
		// Saving null and then loading it makes the list null.
		Assert.Null(GameConstants.teamPlayerList);
	}

	[Fact]
	public void NoSavedSquadLeavesTheListAsItWas()
	{
		ArrayList current = new ArrayList { new TeamManagement("01", "Carry", 1, 1, 1, 1) };
		GameConstants.teamPlayerList = current;
		PlayerListStorage.plistLoad();
		// With no file stored, loading keeps the very same list object rather than replacing it.
		Assert.Same(current, GameConstants.teamPlayerList);
	}
}
