/*
 * Tests check the story mode menus and the line-up screen, using slot objects built by hand with
 * the child layout that the menus read. The story tests show which opponent each slot names, which
 * slots are ticked or clickable from the unlocked levels, and that unlocked levels are kept per
 * region across a restart. The line-up tests show what a substitute slot displays, what selecting
 * one does, and that the default squad is stored and read back.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
	/// <summary>
	/// Each slot is an inactive button with a collider and a Tick sprite. The Tick sprite has a
	/// Name label and an Icon sprite as children, and the menu is handed the Tick sprites.
	/// </summary>
	private static SubStoryMenuManager StoryMenu(int slots = 5)
	{
		GameObject[] ticks = new GameObject[slots];
		for (int i = 0; i < slots; i++)
		{
			GameObject button = Obj("Slot" + i);
			button.AddComponent<BoxCollider>();
			button.SetActive(false);
			ticks[i] = Sprite("Tick", button.transform).gameObject;
			Label("Name", ticks[i].transform);
			Sprite("Icon", ticks[i].transform);
		}
		SubStoryMenuManager menu = Script<SubStoryMenuManager>(m => m.tickSprite = ticks);
		Host.Step();
		return menu;
	}

	/// <summary>
	/// A slot counts as clickable when the collider on the Tick sprite's parent button is enabled.
	/// </summary>
	private static bool Clickable(SubStoryMenuManager menu, int slot) { return menu.tickSprite[slot].transform.parent.GetComponent<BoxCollider>().enabled; }

	[Fact]
	public void StoryMenuShowsTheRegionsOpponentsAndOpensTheMatch()
	{
		StoryModeConstants.storyNumber = 1;
		StoryModeConstants.unlockLevel(0);
		SubStoryMenuManager menu = StoryMenu();
		Assert.True(menu.tickSprite[4].transform.parent.gameObject.activeSelf);
		Assert.Equal("South Africa", menu.tickSprite[2].GetComponentInChildren<UILabel>().text);
		Assert.Equal("South Africa", menu.tickSprite[2].transform.Find("Icon").GetComponent<UISprite>().spriteName);
		// With level 0 unlocked, slot 0 shows a tick and the others show a cross.
		Assert.Equal(new[] { "tick", "Btn_Cross", "Btn_Cross", "Btn_Cross", "Btn_Cross" }, menu.tickSprite.Select(t => t.GetComponent<UISprite>().spriteName));
		Assert.True(Clickable(menu, 1));
		// The slot after the unlocked one, slot 1, can be clicked, while slot 2 cannot.
		Assert.False(Clickable(menu, 2));

		StoryModeConstants.levelNumber = 2;
		menu.nextButtonClicked();
		Host.Step();
		// With levelNumber 2, the next button picks slot 2's opponent, opens the versus menu and
		// destroys the story menu.
		Assert.Equal("South Africa", ControllerScript.team2Name);
		Assert.NotNull(Find("VersusMenu(Clone)"));
		Assert.False(menu);
	}

	[Fact]
	public void LevelsAreKeptPerRegionAcrossARestart()
	{
		StoryModeConstants.storyNumber = 3;
		StoryModeConstants.unlockLevel(1);
		Host.Reset();
		Assert.True(StoryModeConstants.isLevelUnlocked(1));
		StoryModeConstants.storyNumber = 2;
		// Unlocks are kept separately for each region, so region 2 does not see region 3's level
		// 1.
		Assert.False(StoryModeConstants.isLevelUnlocked(1));

		StoryModeConstants.storyNumber = 7;
		SubStoryMenuManager menu = StoryMenu();
		Assert.Equal("Turkey", menu.tickSprite[0].GetComponentInChildren<UILabel>().text);
		menu.backButtonClicked();
		Host.Step();
		Assert.NotNull(Find("StoryModeMenu(Clone)"));
	}

	[Fact]
	public void WinningTheTestLevelTicksItAndOpensTheNextOpponent()
	{
		StoryModeConstants.storyNumber = 0;
		StoryModeConstants.levelNumber = 2;
		TestMenuManager test = Script<TestMenuManager>();
		// Winning level 2 of region 0 marks that level as ticked and makes level 3 the next
		// opponent that can be clicked.
		test.winPoint();
		test.backButtonClicked();
		Host.Step();
		Assert.NotNull(Find("SubStoryMenu(Clone)"));
		SubStoryMenuManager menu = StoryMenu();
		Assert.Equal("tick", menu.tickSprite[2].GetComponent<UISprite>().spriteName);
		Assert.True(Clickable(menu, 3));
	}

	private static GameObject Slot(int i)
	{
		GameObject slot = Obj(i.ToString());
		// The children are added in a fixed order: the badge with its flag is child 0, four labels
		// are children 1 to 4, two gaps are children 5 and 6, and the bar is child 7.
		Sprite("Flag", Sprite("Badge", slot.transform).transform);
		for (int j = 0; j < 4; j++) Label("Label" + j, slot.transform);
		Obj("Gap", "Untagged", slot.transform);
		Obj("Gap", "Untagged", slot.transform);
		Sprite("Bar", slot.transform);
		return slot;
	}

	private static SubstitutePlayersList LineUp()
	{
		GameObject menu = Obj("PlayerLineUpMenu(Clone)");
		// The menu stays inactive while its components are added and wired, because Unity defers
		// Awake until activation, so they only start once the fields are set.
		menu.SetActive(false);
		PlayerLineUpManager manager = menu.AddComponent<PlayerLineUpManager>();
		manager.lineUpManager = Obj("LineUp");
		manager.PlayerSwapManager = Obj("Swap");
		manager.PlayerSkillManager = Obj("Skills");
		manager.adviceLabel = Label();
		PlayerSkillsManager skills = menu.AddComponent<PlayerSkillsManager>();
		skills.playerName = Label(); skills.aggression = Label(); skills.dribling = Label(); skills.physical = Label(); skills.ballControl = Label();
		SubstitutePlayersList subs = menu.AddComponent<SubstitutePlayersList>();
		subs.subPlayers = new[] { Slot(0), Slot(1) };
		menu.SetActive(true);
		Host.Step();
		return subs;
	}

	[Fact]
	public void SubstitutesShowTheirSkillsAndOneCanBePicked()
	{
		GameConstants.mySelectedTeam = "CAV";
		GameConstants.saveMySelectedTeam("League", 1);
		GameConstants.managerAdvice = "Train players to enhance their skills";
		SubstitutePlayersList subs = LineUp();
		PlayerLineUpManager manager = subs.GetComponent<PlayerLineUpManager>();
		Assert.Equal("Train players to enhance their skills", manager.adviceLabel.text);
		Assert.Equal(15, manager.tournament1.listPlayers.Count);
		UILabel[] labels = subs.subPlayers[0].GetComponentsInChildren<UILabel>();
		Assert.Equal(new[] { "11", "Karim", "59%", "CAV" }, labels.Select(l => l.text));
		// Child 7 is the bar, and its fill is the 59% skill as a fraction.
		Assert.Equal(0.59f, subs.subPlayers[0].transform.GetChild(7).GetComponent<UISprite>().fillAmount, 4);
		// Child 0's child is the flag, which shows the team sprite.
		Assert.Equal("CAV", subs.subPlayers[1].transform.GetChild(0).GetChild(0).GetComponent<UISprite>().spriteName);

		subs.selectedSubPlayer(subs.subPlayers[1]);
		// Picking a substitute hides the line-up and swap views and shows only the skills view.
		Assert.Equal((false, false, true), (manager.lineUpManager.activeSelf, manager.PlayerSwapManager.activeSelf, manager.PlayerSkillManager.activeSelf));
		PlayerSkillsManager skills = subs.GetComponent<PlayerSkillsManager>();
		Assert.Equal(new[] { "Dincan", "58", "56", "60", "54" }, new[] { skills.playerName.text, skills.aggression.text, skills.dribling.text, skills.physical.text, skills.ballControl.text });
	}

	[Fact]
	public void TheDefaultSquadIsStoredOnceAndReloaded()
	{
		LineUp();
		// The first LineUp call leaves the default squad in the shared list.
		ArrayList stored = GameConstants.teamPlayerList;
		((TeamManagement)stored[5]).PlayerName = "Rookie";
		PlayerListStorage.plistSave(stored);
		Host.Reset();
		GameConstants.teamPlayerList = new ArrayList();

		SubstitutePlayersList subs = LineUp();
		// The name changed at index 5 appears in the first substitute slot, so the first
		// substitute is read from that position in the stored squad.
		Assert.Equal("Rookie", subs.subPlayers[0].GetComponentsInChildren<UILabel>()[1].text);
	}
}
