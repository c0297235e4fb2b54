// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine.GUI, GUIStyle, TextAnchor): draws
// nothing; a button answers true once for a tap that the host queued inside its rect.
namespace UnityEngine
{
    public enum TextAnchor { LowerRight }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin
    {
        public GUIStyle button = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        public static void Label(Rect position, string text) { }

        public static void Label(Rect position, string text, GUIStyle style) { }

        public static bool Button(Rect position, string text)
        {
            int click = Host.clicks.FindIndex(position.Contains);
            if (click < 0) return false;
            Host.clicks.RemoveAt(click);
            return true;
        }
    }
}

namespace UnityEngine.UI
{
}
