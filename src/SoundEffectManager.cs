using UnityEngine;

/// <summary>
/// The match scene's crowd sound; it plays only while sound is on.
/// </summary>
public class SoundEffectManager : MonoBehaviour
{
	public static SoundEffectManager instance;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		playCrowdSound();
	}

	public void playCrowdSound()
	{
		if (ControllerScript.isSoundOn())
		{
			GetComponent<AudioSource>().Play();
		}
	}

	public void stopCrowdSound()
	{
		GetComponent<AudioSource>().Stop();
	}
}
