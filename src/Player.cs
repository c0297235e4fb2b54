/*
 * Every player shares one speed factor that starts at 1, and each keeps its own inArea flag.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public static float playerSpeedFactor = 1;
	public bool inArea;
}
