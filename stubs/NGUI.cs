// Stand-in for NGUI's widgets (UILabel, UISprite, UISlider, UIToggle): components that hold the
// values the menus set; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
    public float fillAmount = 1;
    public float alpha = 1;
    public Color color = Color.white;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIToggle : MonoBehaviour
{
}
