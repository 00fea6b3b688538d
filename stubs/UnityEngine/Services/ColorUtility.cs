// Stand-in for the Unity engine: ColorUtility, HTML colour strings to and from Color.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class ColorUtility
    {
        private static readonly Dictionary<string, string> s_Named = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "red", "#FF0000FF" }, { "cyan", "#00FFFFFF" }, { "blue", "#0000FFFF" }, { "darkblue", "#0000A0FF" },
            { "lightblue", "#ADD8E6FF" }, { "purple", "#800080FF" }, { "yellow", "#FFFF00FF" }, { "lime", "#00FF00FF" },
            { "fuchsia", "#FF00FFFF" }, { "white", "#FFFFFFFF" }, { "silver", "#C0C0C0FF" }, { "grey", "#808080FF" },
            { "black", "#000000FF" }, { "orange", "#FFA500FF" }, { "brown", "#A52A2AFF" }, { "maroon", "#800000FF" },
            { "green", "#008000FF" }, { "olive", "#808000FF" }, { "navy", "#000080FF" }, { "teal", "#008080FF" },
            { "aqua", "#00FFFFFF" }, { "magenta", "#FF00FFFF" }
        };

        // Accepts #RGB, #RGBA, #RRGGBB, #RRGGBBAA and the colour names; a failed parse leaves the colour white.
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color(1f, 1f, 1f, 1f);
            if (string.IsNullOrEmpty(htmlString))
            {
                return false;
            }
            string s = htmlString.Trim();
            string named;
            if (s[0] != '#')
            {
                if (!s_Named.TryGetValue(s, out named))
                {
                    return false;
                }
                s = named;
            }
            s = s.Substring(1);
            if (s.Length == 3 || s.Length == 4)
            {
                string expanded = string.Empty;
                foreach (char c in s)
                {
                    expanded += new string(c, 2);
                }
                s = expanded;
            }
            if (s.Length == 6)
            {
                s += "FF";
            }
            uint value;
            if (s.Length != 8 || !uint.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
            {
                return false;
            }
            color = new Color32((byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value);
            return true;
        }
    }
}
