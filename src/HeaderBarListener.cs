using UnityEngine;

/// <summary>
/// The header bar (tag HeaderMenu): the player's team and coins.
/// </summary>
public class HeaderBarListener : MonoBehaviour
{
	public UILabel teamName;
	public UISprite teamFlag;
	public UILabel coins;

	void Start()
	{
		updateTeam();
	}

	public void updateTeam()
	{
		teamName.text = GameConstants.mySelectedTeam;
		teamFlag.spriteName = GameConstants.mySelectedTeam;
		coins.text = GameConstants.getCoins().ToString();
	}
}
