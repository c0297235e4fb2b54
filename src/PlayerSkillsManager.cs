using UnityEngine;

/// <summary>
/// The skills panel of the substitute picked in SubstitutePlayersList (slot i is player i + 5).
/// </summary>
public class PlayerSkillsManager : MonoBehaviour
{
	public UILabel playerName;
	public UILabel aggression;
	public UILabel dribling;
	public UILabel physical;
	public UILabel ballControl;

	public void SetupValues()
	{
		TeamManagement tm = (TeamManagement)GameConstants.teamPlayerList[SubstitutePlayersList.subPlayerClicked + 5];
		playerName.text = tm.PlayerName;
		aggression.text = tm.Aggression.ToString("f0");
		dribling.text = tm.Dribling.ToString("f0");
		physical.text = tm.Physical.ToString("f0");
		ballControl.text = tm.BallControl.ToString("f0");
	}
}
