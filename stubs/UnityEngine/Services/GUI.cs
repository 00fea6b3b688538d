// Stand-in for the Unity engine: the immediate-mode GUI. Nothing is drawn and nothing is clicked; text fields keep their text.
namespace UnityEngine
{
    public class GUIStyle
    {
        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
        }

        public int fontSize { get; set; }

        public TextAnchor alignment { get; set; }

        public bool wordWrap { get; set; }

        public FontStyle fontStyle { get; set; }
    }

    public sealed class GUISkin : ScriptableObject
    {
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle textField { get; set; } = new GUIStyle();
        public GUIStyle box { get; set; } = new GUIStyle();
    }

    public sealed class GUILayoutOption
    {
    }

    public class GUIContent
    {
        public GUIContent()
        {
        }

        public GUIContent(string text)
        {
            this.text = text;
        }

        public string text { get; set; }
    }

    public static class GUI
    {
        private static GUISkin s_Skin;

        public static GUISkin skin
        {
            get
            {
                if (s_Skin == null)
                {
                    s_Skin = ScriptableObject.CreateInstance<GUISkin>();
                }
                return s_Skin;
            }
            set { s_Skin = value; }
        }

        public static Color color { get; set; } = Color.white;

        public static bool enabled { get; set; } = true;

        public static void Label(Rect position, string text)
        {
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
        }

        public static bool Button(Rect position, string text)
        {
            return false;
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return false;
        }

        public static string TextField(Rect position, string text)
        {
            return text;
        }

        public static string TextField(Rect position, string text, GUIStyle style)
        {
            return text;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
        }

        public static void Box(Rect position, string text)
        {
        }
    }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return false;
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
        }

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption();
        }
    }
}
