using System.Collections;
using UnityEngine;

/// <summary>
/// The line-up screen (Menus/PlayerLineUpMenu): the manager's advice, the squad and its panels.
/// </summary>
public class PlayerLineUpManager : MonoBehaviour
{
	public class Squad
	{
		public ArrayList listPlayers = new ArrayList();
	}

	public GameObject lineUpManager;
	public GameObject PlayerSwapManager;
	public GameObject PlayerSkillManager;
	public UILabel adviceLabel;
	public Squad tournament1 = new Squad();

	public void teamLineUp()
	{
		adviceLabel.text = GameConstants.managerAdvice;
		lineUpManager.SetActive(true);
		PlayerSwapManager.SetActive(false);
		PlayerSkillManager.SetActive(false);
	}

	/// <summary>
	/// Loads the stored squad, or the default one when none is stored.
	/// </summary>
	public void loadPlayerList()
	{
		GameConstants.teamPlayerList = new ArrayList();
		PlayerListStorage.plistLoad();
		if (GameConstants.teamPlayerList.Count == 0)
		{
			saveDefaultSquad();
		}
		tournament1.listPlayers = GameConstants.teamPlayerList;
	}

	/// <summary>
	/// The 15 players of ControllerScript's roster, starters strongest, made the squad and stored.
	/// </summary>
	public static void saveDefaultSquad()
	{
		GameConstants.teamPlayerList = new ArrayList();
		for (int i = 0; i < ControllerScript.getArrayOfPlayers.Length; i++)
		{
			GameConstants.teamPlayerList.Add(new TeamManagement(ControllerScript.getNumberOfPlayers[i], ControllerScript.getArrayOfPlayers[i], 70 - 2 * i, 68 - 2 * i, 72 - 2 * i, 66 - 2 * i));
		}
		PlayerListStorage.plistSave(GameConstants.teamPlayerList);
	}
}
