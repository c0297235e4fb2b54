/*
 * Drives the team selection menu, the arrow team picker, the team upgrade menu, the coins alert
 * and the tutorial guide through their public button handlers, then checks the static state they
 * share in GameConstants, TeamManagementScript, MenuManager and PlayerPrefs. Each menu is built by
 * Script with its serialized fields filled by helper factories. Host.Step runs after building so
 * start-up code has read that state before any assertion. Several tests store a team or coin
 * balance first, so the menu starts from known values.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TeamTests : GameTest
{
	/// <summary>
	/// Builds the selection menu with every field its handlers touch; current is the marker object
	/// that UniformButton moves under the pressed uniform button.
	/// </summary>
	private static TeamSelectionMenuListener TeamMenu()
	{
		return Script<TeamSelectionMenuListener>(t =>
		{
			t.team1Logo = Sprite();
			t.teamName = Label();
			t.uniformNo = Label();
			t.myUniform = new Material();
			t.current = Obj("Current");
		});
	}

	[Fact]
	public void TeamMenuPicksUniformAndTeam()
	{
		TeamSelectionMenuListener menu = TeamMenu();
		// One step lets the menu start and show the stored team; the defaults expected here are
		// team MVK and uniform 1.
		Host.Step();
		GameConstants.loadMySelectedTeam();
		Assert.Equal("MVK", GameConstants.mySelectedTeam);
		Assert.Equal("MVK", menu.team1Logo.spriteName);
		Assert.Equal("1", menu.uniformNo.text);
		Assert.Equal("1", menu.myUniform.mainTexture.name);

		// A uniform button's name is its number: pressing "7" reparents the marker under it, loads
		// the texture named 7 and stores 7 as the uniform.
		GameObject seven = Obj("7");
		menu.UniformButton(seven);
		Assert.Same(seven.transform, menu.current.transform.parent);
		Assert.Equal("7", menu.myUniform.mainTexture.name);
		Assert.Equal(7, GameConstants.getMyUniform());

		// From 12, up wraps to 1 and down wraps back to 12, so 12 is the last uniform and 1 the
		// first in both directions.
		menu.UniformButton(Obj("12"));
		menu.UniformUpButton();
		Assert.Equal("1", menu.uniformNo.text);
		Assert.Equal(1, GameConstants.getMyUniform());
		menu.UniformDownButton();
		Assert.Equal("12", menu.uniformNo.text);
		Assert.Equal("12", menu.myUniform.mainTexture.name);

		// Picking a flag sets the logo, the name label and the stored team together; back then
		// opens the main menu and destroys this menu, which a destroyed Unity object reports as
		// false.
		menu.sliderFlagButtonClicked(Obj("CAV"));
		Assert.Equal(("CAV", "CAV", "CAV"), (menu.team1Logo.spriteName, menu.teamName.text, GameConstants.mySelectedTeam));
		menu.backButtonClicked();
		Host.Step();
		Assert.NotNull(Find("MainMenu(Clone)"));
		Assert.False(menu);
	}

	[Fact]
	public void ConfirmedNewTeamIsSavedAndProgressReset()
	{
		// Header and guide exist first so a confirmed change can update the header's team name and
		// move the tutorial on.
		HeaderBarListener header = Header();
		TutorGuideMenuManager guide = TutorGuide();
		Host.Step();
		GameConstants.mySelectedTeam = "MVK";
		// Storing MVK before the menu starts makes it the current team, so picking CAV counts as a
		// change that needs confirmation.
		GameConstants.saveMySelectedTeam("League", 1);
		TeamSelectionMenuListener menu = TeamMenu();
		Host.Step();
		// With a guide present, opening the team menu puts the tutorial at SELECT_COUNTRY.
		Assert.Equal(TutorGuideMenuManager.TutorGuideState.SELECT_COUNTRY, guide.state);
		// Nonzero progress in the three modes lets the test prove that confirming a new team
		// resets each of them to zero.
		GameConstants.tournamentMatchNumber = 4;
		wcGameConstants.wcMatchNumber = 2;
		koGameConstants.suddenDeathMatchNumber = 3;

		menu.sliderFlagButtonClicked(Obj("CAV"));
		menu.nextButtonClicked();
		// Confirming saves CAV, logs a changeTeam design event, opens the main menu and advances
		// the guide to QUICK_MATCH.
		Dialog().ConfirmButtonClicked();
		Host.Step();

		GameConstants.loadMySelectedTeam();
		Assert.Equal("CAV", GameConstants.mySelectedTeam);
		Assert.Equal((0, 0, 0), (GameConstants.tournamentMatchNumber, wcGameConstants.wcMatchNumber, koGameConstants.suddenDeathMatchNumber));
		Assert.Contains("teamSelectionMenu:changeTeam:CAV", GameAnalyticsSDK.GameAnalytics.designEvents);
		Assert.NotNull(Find("MainMenu(Clone)"));
		Assert.Equal("CAV", header.teamName.text);
		Assert.Equal(MenuManager.MenuState.MAIN_MENU, MenuManager.state);
		Assert.Equal(TutorGuideMenuManager.TutorGuideState.QUICK_MATCH, guide.state);
		Assert.False(menu);
	}

	[Fact]
	public void CancelledNewTeamIsNotSaved()
	{
		Header();
		GameConstants.mySelectedTeam = "MVK";
		GameConstants.saveMySelectedTeam("League", 1);
		TeamSelectionMenuListener menu = TeamMenu();
		Host.Step();
		menu.sliderFlagButtonClicked(Obj("CAV"));
		menu.nextButtonClicked();
		// Cancelling still returns to the main menu but leaves MVK as the stored team.
		Dialog().CancelButtonClicked();
		Host.Step();
		Assert.NotNull(Find("MainMenu(Clone)"));
		GameConstants.loadMySelectedTeam();
		Assert.Equal("MVK", GameConstants.mySelectedTeam);
	}

	[Fact]
	public void UnchangedTeamGoesBackWithoutAsking()
	{
		GameConstants.mySelectedTeam = "MVK";
		GameConstants.saveMySelectedTeam("League", 1);
		TeamSelectionMenuListener menu = TeamMenu();
		Host.Step();
		// With the stored team still selected, next opens no alert dialog and goes straight to the
		// main menu.
		menu.nextButtonClicked();
		Assert.Null(Find("AlertDialog(Clone)"));
		Assert.NotNull(Find("MainMenu(Clone)"));
	}

	[Fact]
	public void TeamPickerArrowsWrapAndSkipTheOtherSide()
	{
		TeamSelectionManager picker = Script<TeamSelectionManager>(t => { t.team1Logo = Sprite(); t.team2Logo = Sprite(); });
		Host.Step();
		// On side 1, next gives WAR, previous from WAR gives RCK, and previous again gives 6ERS;
		// next from 6ERS returns to RCK.
		picker.selectNextTeam(1);
		Assert.Equal("WAR", GameConstants.mySelectedTeam);
		picker.selectPreviousTeam(1);
		Assert.Equal("RCK", picker.team1Logo.spriteName);
		picker.selectPreviousTeam(1);
		Assert.Equal("6ERS", GameConstants.mySelectedTeam);
		picker.selectNextTeam(1);
		Assert.Equal("RCK", GameConstants.mySelectedTeam);

		// Side 2 writes ControllerScript.team2Name instead of the selected team; after next gives
		// WAR, two previous presses end on 6ERS and the side 2 logo follows.
		picker.selectNextTeam(2);
		Assert.Equal("WAR", ControllerScript.team2Name);
		picker.selectPreviousTeam(2);
		picker.selectPreviousTeam(2);
		Assert.Equal("6ERS", ControllerScript.team2Name);
		Assert.Equal("6ERS", picker.team2Logo.spriteName);
	}

	/// <summary>
	/// Builds the upgrade menu with an empty team player list and a header, so upgrades can refresh
	/// the header's coin label; one step runs its start-up.
	/// </summary>
	private static TeamUpgradationMenu Upgrades()
	{
		Header();
		GameConstants.teamPlayerList = new System.Collections.ArrayList();
		TeamUpgradationMenu menu = Script<TeamUpgradationMenu>(u =>
		{
			u.accuracy = Slider(); u.quickness = Slider(); u.accuracyNextLevel = Slider(); u.quicknessNextLevel = Slider();
			u.accuracyLabel = Label(); u.quicknessLabel = Label(); u.dunkLabel = Label(); u.teamName = Label(); u.teamFlag = Sprite();
			u.buyAccuracyWidget = Obj("AddAccuracy"); u.buyQuicknessWidget = Obj("AddQuickness"); u.buyDunkWidget = Obj("AddDunk");
			u.accuracyUpgradeCost = Label(); u.quicknessUpgradeCost = Label(); u.dunkUpgradeCost = Label();
		});
		Host.Step();
		return menu;
	}

	[Fact]
	public void UpgradesSpendCoinsAndRaiseTheTeam()
	{
		TeamUpgradationMenu menu = Upgrades();
		// Labels show current accuracy, quickness and dunks, and the cost labels show the price of
		// each next upgrade.
		Assert.Equal(("65%", "84%", "3"), (menu.accuracyLabel.text, menu.quicknessLabel.text, menu.dunkLabel.text));
		Assert.Equal(("65", "83", "60"), (menu.accuracyUpgradeCost.text, menu.quicknessUpgradeCost.text, menu.dunkUpgradeCost.text));

		// Each upgrade subtracts its cost from a starting 500: 500 - 65 - 83 - 60 leaves 292,
		// which the header shows. Accuracy goes from 65 to 70, quickness to 6.7 (checked to four
		// places for float error) and dunks from 3 to 4.
		menu.upgradeAccuracy();
		menu.upgradeQuickness();
		menu.upgradeDunks();
		Assert.Equal(500 - 65 - 83 - 60, GameConstants.getCoins());
		Assert.Equal(70f, TeamManagementScript.getMyTeamAccuracy());
		Assert.Equal(6.7f, TeamManagementScript.getMyTeamQuickness(), 4);
		Assert.Equal(4, TeamManagementScript.getMyTeamDunks());
		Assert.Equal("292", GameObject.FindGameObjectWithTag("HeaderMenu").GetComponent<HeaderBarListener>().coins.text);

		// OK leaves for the versus menu.
		menu.OkButtonClicked();
		Host.Step();
		Assert.NotNull(Find("VersusMenu(Clone)"));
		Assert.Equal(MenuManager.MenuState.VERSUS_MENU, MenuManager.state);
	}

	[Fact]
	public void UpgradesHideAtTheirCaps()
	{
		// Seeded values that one upgrade each brings to its cap in this test: the buy widgets are
		// still shown before, and all three hide after, with the next-level accuracy bar dropping
		// to 0.
		TeamManagementScript.setMyTeamAccuracy(90);
		TeamManagementScript.setMyTeamQuickness(6.9f);
		TeamManagementScript.setMyTeamDunks(10);
		TeamUpgradationMenu menu = Upgrades();
		Assert.True(menu.buyAccuracyWidget.activeSelf && menu.buyQuicknessWidget.activeSelf && menu.buyDunkWidget.activeSelf);
		// updateCoins sets the balance, as the 10 and 320 coin tests show, so 1000 is enough for
		// all three upgrades.
		GameConstants.updateCoins(1000);
		menu.upgradeAccuracy();
		menu.upgradeQuickness();
		menu.upgradeDunks();
		Assert.False(menu.buyAccuracyWidget.activeSelf || menu.buyQuicknessWidget.activeSelf || menu.buyDunkWidget.activeSelf);
		Assert.Equal(0f, menu.accuracyNextLevel.value);
	}

	[Fact]
	public void TooFewCoinsOpenTheCoinsAlertAndSpendNothing()
	{
		// With 10 coins each upgrade fails: it records the item name and full cost for the coins
		// alert and opens that dialog, while coins and accuracy stay unchanged.
		GameConstants.updateCoins(10);
		TeamUpgradationMenu menu = Upgrades();
		menu.upgradeAccuracy();
		Assert.Equal(("Gain Accuracy", 65), (CoinsAlertMenuListener.itemName, CoinsAlertMenuListener.itemCost));
		menu.upgradeQuickness();
		Assert.Equal(("Gain Quickness", 83), (CoinsAlertMenuListener.itemName, CoinsAlertMenuListener.itemCost));
		menu.upgradeDunks();
		Assert.Equal(("Gain Dunks", 60), (CoinsAlertMenuListener.itemName, CoinsAlertMenuListener.itemCost));
		Assert.NotNull(Find("CoinsAlertDialog(Clone)"));
		Assert.Equal(10, GameConstants.getCoins());
		Assert.Equal(65f, TeamManagementScript.getMyTeamAccuracy());
	}

	[Fact]
	public void UpgradeTutorialStepsToFinishedAndEnds()
	{
		TutorGuideMenuManager guide = TutorGuide();
		// The play button's collider shows whether the tutorial is blocking it.
		BoxCollider play = Obj("btnPlay").AddComponent<BoxCollider>();
		TeamUpgradationMenu menu = Upgrades();
		Assert.Equal(TutorGuideMenuManager.TutorGuideState.ACCURACY, guide.state);
		menu.upgradeAccuracy();
		// Stepping 70 frames gives the guide time to react to the upgrade before its state is
		// checked.
		Host.Step(70);
		Assert.Equal(TutorGuideMenuManager.TutorGuideState.QUICKNESS, guide.state);
		menu.upgradeQuickness();
		Host.Step(70);
		Assert.Equal(TutorGuideMenuManager.TutorGuideState.FINISHED, guide.state);
		Assert.False(play.enabled);

		// OK at the end saves TutorialGuide as 1, enables play again and destroys the guide.
		menu.OkButtonClicked();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialGuide"));
		Assert.True(play.enabled);
		Assert.False(guide);
	}

	/// <summary>
	/// The static item name and cost are set before the alert is built so its start-up reads them.
	/// </summary>
	private static CoinsAlertMenuListener CoinsAlert(int cost)
	{
		CoinsAlertMenuListener.itemName = "Gain Dunks";
		CoinsAlertMenuListener.itemCost = cost;
		return Script<CoinsAlertMenuListener>(c =>
		{
			c.itemNameLabel = Label(); c.itemCostLabel = Label(); c.descriptionLabel = Label(); c.alertBoxBody = Obj("Body");
		});
	}

	[Fact]
	public void CoinsAlertShowsTheShortfallAndCloses()
	{
		// 320 coins against a cost of 500 gives the 180 shortfall shown in the description.
		GameConstants.updateCoins(320);
		MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
		CoinsAlertMenuListener alert = CoinsAlert(500);
		Assert.Equal(("Gain Dunks", "500"), (alert.itemNameLabel.text, alert.itemCostLabel.text));
		Assert.StartsWith("180 More Needed.", alert.descriptionLabel.text);
		// OK and Cancel both destroy the alert, and OK leaves MenuManager.state at SELECTION_MENU.
		alert.OKButtonClicked();
		Host.Step();
		Assert.Equal(MenuManager.MenuState.SELECTION_MENU, MenuManager.state);
		Assert.False(alert);

		alert = CoinsAlert(500);
		alert.CancelButtonClicked();
		Host.Step();
		Assert.False(alert);
	}

	[Fact]
	public void WatchingAVideoPaysTheShortfall()
	{
		// The ad UI is created and started first so a rewarded video can run.
		AdUI();
		Host.Step();
		GameConstants.updateCoins(320);
		CoinsAlertMenuListener alert = CoinsAlert(500);
		// The reward pays the 180 shortfall at once, taking coins to 500, but the description
		// still reads 180 after 60 steps and 0 only after 121.
		alert.WatchVideoAdsClicked();
		Assert.Equal(500, GameConstants.getCoins());
		Assert.Equal(AdConstants.States.OnRewarded, AdConstants.currentState);
		Host.Step(60);
		Assert.StartsWith("180 More", alert.descriptionLabel.text);
		Host.Step(61);
		Assert.StartsWith("0 More Needed.", alert.descriptionLabel.text);
	}

	[Fact]
	public void MenuTutorialKeepsOnlyTheTargetButtonClickable()
	{
		// Target buttons, one unrelated collider and one collider under a TeamSelectMenu clone
		// show which colliders the guide leaves clickable.
		TutorGuideMenuManager guide = TutorGuide();
		BoxCollider changeTeam = Obj("ChangeTeam").AddComponent<BoxCollider>();
		BoxCollider play = Obj("btnPlay").AddComponent<BoxCollider>();
		BoxCollider other = Obj("Settings").AddComponent<BoxCollider>();
		BoxCollider inTeamMenu = Obj("Flag", "Untagged", Obj("TeamSelectMenu(Clone)").transform).AddComponent<BoxCollider>();
		// A second guide is destroyed at start, so the first stays the single instance.
		TutorGuideMenuManager second = TutorGuide();
		Host.Step();
		Assert.Same(guide, TutorGuideMenuManager.instance);
		Assert.False(second);
		Assert.Equal(TutorGuideMenuManager.TutorGuideState.CHANGE_TEAM, guide.state);
		Assert.Equal("Change your team", guide.message.text);
		// In CHANGE_TEAM only the ChangeTeam collider and colliders inside the team menu stay
		// enabled.
		Assert.Equal((true, false, false, true), (changeTeam.enabled, play.enabled, other.enabled, inTeamMenu.enabled));

		// The test sets shouldCheckBoxCollider along with the new state; after one step BACK
		// leaves play clickable instead of ChangeTeam.
		guide.state = TutorGuideMenuManager.TutorGuideState.BACK;
		guide.shouldCheckBoxCollider = true;
		Host.Step();
		Assert.Equal((false, true), (changeTeam.enabled, play.enabled));

		guide.enableBoxColliderGameObjects();
		Assert.True(FindObjectsEnabled());
	}

	/// <summary>
	/// True when every BoxCollider in the scene is enabled, and also true when there are none.
	/// </summary>
	private static bool FindObjectsEnabled() { return Object.FindObjectsOfType<BoxCollider>().All(c => c.enabled); }
}
