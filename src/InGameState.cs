using UnityEngine;

/// <summary>
/// Match state on the Main Camera: the play state, the throw-in spot, the score and the last player
/// to touch the ball.
/// </summary>
public class InGameState : MonoBehaviour
{
	public enum GameState { PLAYING, THROW_IN, THROW_IN_DOING, THROW_IN_CHASING }

	public GameState state;
	public Vector3 positionSide;
	public bool baseLine;
	public int score_local;
	public int score_visiting;
	public GameObject lastTouched;

	/// <summary>
	/// Between rounds the two teams change places: the i-th player of each team takes the other's
	/// spot.
	/// </summary>
	public void swapPositions()
	{
		GameObject[] team1 = GameObject.FindGameObjectsWithTag("PlayerTeam1");
		GameObject[] team2 = GameObject.FindGameObjectsWithTag("OponentTeam");
		for (int i = 0; i < team1.Length && i < team2.Length; i++)
		{
			Vector3 place = team1[i].transform.position;
			team1[i].transform.position = team2[i].transform.position;
			team2[i].transform.position = place;
		}
	}
}
