using UnityEngine;

/// <summary>
/// The ball. owner is the player holding it, or null while it is free.
/// </summary>
public class Sphere : MonoBehaviour
{
	public GameObject owner;
	public bool isdunkShoot;
}
