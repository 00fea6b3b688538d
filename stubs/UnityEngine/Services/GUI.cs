// Stand-in for the Unity engine: the immediate-mode GUI. Nothing is drawn and nothing is clicked; text fields keep their text.
namespace UnityEngine
{
    /// <summary>
    /// Nothing is drawn and nothing can be clicked here: Button always returns false and TextField
    /// returns its input unchanged, while Unity reports real clicks and typing.
    /// </summary>
    public class GUIStyle
    {
        public int fontSize { get; set; }
    }

    public sealed class GUISkin : ScriptableObject
    {
        public GUIStyle label { get; set; } = new GUIStyle();
    }

    public sealed class GUILayoutOption
    {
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

        public static void Label(Rect position, string text)
        {
        }

        public static bool Button(Rect position, string text)
        {
            return false;
        }

        public static string TextField(Rect position, string text)
        {
            return text;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return false;
        }
    }
}
