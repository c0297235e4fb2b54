/*
 * A ring whose hideReplayButton deactivates the replay button assigned to it.
 */
using UnityEngine;

public class Ring : MonoBehaviour
{
	public GameObject replayButton;

	public void hideReplayButton()
	{
		replayButton.SetActive(false);
	}
}
