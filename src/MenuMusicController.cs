using UnityEngine;

/// <summary>
/// Background music (tag BGMController), kept across scene loads; one instance only.
/// </summary>
public class MenuMusicController : MonoBehaviour
{
	public static MenuMusicController instance;

	void Awake()
	{
		if (instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		if (ControllerScript.isSoundOn())
		{
			play();
		}
	}

	public void play()
	{
		GetComponent<AudioSource>().Play();
	}

	public void stop()
	{
		GetComponent<AudioSource>().Stop();
	}
}
