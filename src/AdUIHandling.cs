/*
 * Draws an on-screen test panel with Unity's immediate-mode GUI that persists across scenes. Each
 * button press writes a state into the shared AdConstants.currentState and then asks the
 * AdController on the object tagged "UI" to show an ad by numeric id, or to change state. OnGUI
 * runs on every GUI event, so all sizes are recomputed from the current screen size each time. Two
 * buttons also display the shared testCoins and isRewardedAd values.
 */
using UnityEngine;
public class AdUIHandling : MonoBehaviour {

	void Awake(){
		// Keeps this component's GameObject alive across scene loads, so the panel stays on screen
		// after the scene changes.
		DontDestroyOnLoad (this);
	}
  public void OnGUI()
  {
    GUIStyle fpsStyle = new GUIStyle();
    Rect fpsRect = new Rect(0, 0, Screen.width, Screen.height);
    fpsStyle.alignment = TextAnchor.LowerRight;
    // The font size scales with screen height; on a 1920-pixel-high screen it is 115 pixels.
    fpsStyle.fontSize = (int)(Screen.height * 0.06);
    fpsStyle.normal.textColor = new Color(0f, 0f, 0.5f, 1f);
    string text = string.Format("{0:0.} fps", "");
    GUI.Label(fpsRect, text, fpsStyle);
    // This sets the shared skin's button font, so it affects every GUI.Button drawn afterwards in
    // this pass; on a 1080-pixel-wide screen it is 37.
    GUI.skin.button.fontSize = (int)(0.035f * Screen.width);

    //--------------------------Left Column-----------------
    var buttonWidth = 0.35f * Screen.width;
    // Both columns use the same button size. Rows start 17.5% of the height apart and are 15%
    // tall, so each pair of rows leaves a 2.5% gap.
    var buttonHeight = 0.15f * Screen.height;
    var buttonleft = 0.10f * Screen.width;

    //--------------------------Right Column-----------------
    var buttonRight = 0.55f* Screen.width;

    Rect buttonRect;

    buttonRect = new Rect(buttonleft, 0.05f * Screen.height, buttonWidth, buttonHeight);

    if (GUI.Button(buttonRect, "Admob"))
    {
      // Each button pairs a state with an ad id. The controller is looked up by tag on every
      // click, so a missing "UI" object or AdController throws a NullReferenceException here.
      AdConstants.currentState = AdConstants.States.OnMainMenu;
      GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowAd(1);
    }

    buttonRect = new Rect(buttonleft, 0.225f * Screen.height, buttonWidth, buttonHeight);

    if (GUI.Button(buttonRect, "Facebook"))
    {
      AdConstants.currentState = AdConstants.States.OnGameOver;
      GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowAd(2);
    }

    buttonRect = new Rect(buttonleft, 0.40f * Screen.height, buttonWidth, buttonHeight);

    if (GUI.Button(buttonRect, "Chartboost"))
    {
      AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
      GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowAd(3);
    }

    buttonRect = new Rect(buttonleft, 0.575f * Screen.height, buttonWidth, buttonHeight);

    if (GUI.Button(buttonRect, "Iron source"))
    {
      AdConstants.currentState = AdConstants.States.OnMoreGames;
      GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowAd(4);
    }

    buttonRect = new Rect(buttonleft, 0.75f * Screen.height, buttonWidth, buttonHeight);

    if (GUI.Button(buttonRect, "Unity"))
    {
      AdConstants.currentState = AdConstants.States.OnRewarded;
      GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowAd(5);
    }


    //--------------------------Right Column-----------------


    buttonRect = new Rect(buttonRight, 0.05f * Screen.height, buttonWidth, buttonHeight);

    if (GUI.Button(buttonRect, "ad colony"))
    {
      AdConstants.currentState = AdConstants.States.OnPause;
      GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowAd(6);
    }

    buttonRect = new Rect(buttonRight, 0.225f * Screen.height, buttonWidth, buttonHeight);

    if (GUI.Button(buttonRect, "iron source rwearded "))
    {
      AdConstants.currentState = AdConstants.States.OnPlaying;
      GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowAd(13);
    }

    buttonRect = new Rect(buttonRight, 0.4f * Screen.height, buttonWidth, buttonHeight);

    // The label is rebuilt on every GUI pass, so it shows the current coin count. Clicking sets
    // OnBecomeActive and calls ChangeState instead of showing an ad.
    if (GUI.Button(buttonRect, "total Coins" + AdConstants.testCoins))
    {
      AdConstants.currentState = AdConstants.States.OnBecomeActive;
       GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
    }

    buttonRect = new Rect(buttonRight, 0.575f * Screen.height, buttonWidth, buttonHeight);

    // This button only displays the current reward flag; clicking it does nothing.
    if (GUI.Button(buttonRect, "isrewarded" + AdConstants.isRewardedAd))
    {
     
    }

    //--------------------------Showed Ad text-----------------
    fpsRect = new Rect(buttonRight, 0.9250f * Screen.height, buttonWidth, 0.05f * Screen.height);
    GUI.Label(fpsRect, string.Empty);
  }
}
