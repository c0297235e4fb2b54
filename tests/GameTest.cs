using System;
using System.IO;
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, a clock at 0 and empty PlayerPrefs in a folder of its own,
/// and builds what the scene would hold as Unity does: fields set before the object is activated.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Host.Reset();
		GameAnalytics.designEvents.Clear();
		Application.openedURLs.Clear();
	}

	public void Dispose()
	{
		TearDown();
		Host.Reset();
	}

	protected virtual void TearDown() { }

	/// <summary>
	/// Adds T to a new object, lets wire set its public fields, then activates it (Awake, OnEnable).
	/// </summary>
	protected static T Script<T>(Action<T> wire = null, string tag = "Untagged", string name = null) where T : Component
	{
		GameObject go = new GameObject(name ?? typeof(T).Name) { tag = tag };
		go.SetActive(false);
		T script = go.AddComponent<T>();
		wire?.Invoke(script);
		go.SetActive(true);
		return script;
	}

	protected static GameObject Obj(string name, string tag = "Untagged", Transform parent = null)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		return go;
	}

	protected static UILabel Label(string name = "Label", Transform parent = null) { return Obj(name, "Untagged", parent).AddComponent<UILabel>(); }

	protected static UISprite Sprite(string name = "Sprite", Transform parent = null) { return Obj(name, "Untagged", parent).AddComponent<UISprite>(); }

	protected static UISlider Slider() { return Obj("Slider").AddComponent<UISlider>(); }

	/// <summary>The object of that name in the scene (a prefab's clone is "Name(Clone)").</summary>
	protected static GameObject Find(string name)
	{
		return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
	}

	/// <summary>The menu music, tagged BGMController, as the menu scene holds it.</summary>
	protected static MenuMusicController Music()
	{
		GameObject go = Obj("BGM", "BGMController");
		go.AddComponent<AudioSource>();
		return go.AddComponent<MenuMusicController>();
	}

	/// <summary>
	/// Plays the SubMenus/AlertDialog prefab's part: its clone gets the dialog script.
	/// </summary>
	protected static AlertDialogManager Dialog()
	{
		GameObject clone = Find("AlertDialog(Clone)");
		clone.SetActive(false);
		AlertDialogManager dialog = clone.AddComponent<AlertDialogManager>();
		dialog.descriptionLabel = Label();
		dialog.closeButton = Obj("Close");
		clone.SetActive(true);
		Host.Step();
		return dialog;
	}

	protected static HeaderBarListener Header()
	{
		return Script<HeaderBarListener>(h => { h.teamName = Label(); h.teamFlag = Sprite(); h.coins = Label(); }, "HeaderMenu");
	}

	/// <summary>The object tagged UI: the ad controller and the four ad listeners.</summary>
	protected static AdController AdUI()
	{
		GameObject ui = Obj("AdController", "UI");
		AdController controller = ui.AddComponent<AdController>();
		ui.AddComponent<ChartboostAdListener>();
		ui.AddComponent<FacebookAdListener>();
		ui.AddComponent<IronSourceAdListener>();
		ui.AddComponent<UnityAdListener>();
		return controller;
	}

	protected static TutorGuideMenuManager TutorGuide()
	{
		return Script<TutorGuideMenuManager>(t => { t.message = Label(); t.arrow = Obj("Arrow"); t.messageWidget = Obj("Message"); }, "TutorGuide");
	}

	/// <summary>The match scene's Main Camera with its InGameState, holding the score.</summary>
	protected static InGameState InGame(int scoreLocal = 0, int scoreVisiting = 0)
	{
		Obj("Main Camera", "MainCamera").AddComponent<Camera>();
		InGameState inGame = Camera.main.gameObject.AddComponent<InGameState>();
		inGame.score_local = scoreLocal;
		inGame.score_visiting = scoreVisiting;
		return inGame;
	}

	/// <summary>The match scene's crowd sound.</summary>
	protected static AudioSource Crowd()
	{
		GameObject crowd = Obj("Crowd");
		AudioSource audio = crowd.AddComponent<AudioSource>();
		crowd.AddComponent<SoundEffectManager>();
		return audio;
	}

	/// <summary>The match scene's Main Camera with Camera_Game following the ball.</summary>
	protected static Camera_Game MatchCamera(Sphere ball)
	{
		return Script<Camera_Game>(c =>
		{
			c.gameObject.AddComponent<Camera>();
			c.inGame = c.gameObject.AddComponent<InGameState>();
			c.sphere = ball; c.camX = Slider(); c.camY = Slider();
		}, "MainCamera");
	}
}
