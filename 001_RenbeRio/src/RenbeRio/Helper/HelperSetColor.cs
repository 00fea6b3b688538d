/*
 * Looks up named colors from text assets under Resources/Color/ and caches each file's entries in
 * a static map on first use. A key is "file/name", or a bare "name" that is read from the
 * "default" file. Lines of the form name = (r,g,b), with 0–255 integers, become opaque colors. The
 * component applies its key in Awake to the Text color and the InputField selection color on the
 * same object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace RenbeRio.Helper
{
    public class HelperSetColor : MonoBehaviour
    {
        static private string mBasePath = "Color/";
        /// <summary>
        /// 颜色配置文件   静态存储,只加载一次
        /// </summary>
        static Dictionary<string, Dictionary<string, Color>> mMap = new Dictionary<string, Dictionary<string, Color>>();


        public string key = string.Empty;

        void Awake()
        {
            SetLabelColor();
            SetInputColor();
        }

        void SetLabelColor()
        {
            if (!HasColor(key)) return;

            Text label = gameObject.GetComponent<Text>();
            if (label != null)
            {
                label.color = GetColor(key);
            }
        }

        void SetInputColor()
        {
            if (!HasColor(key)) return;

            InputField input = gameObject.GetComponent<InputField>();
            if (input != null)
            {
                input.selectionColor = GetColor(key);
            }
        }

        static string[] GetParam(string key)
        {
            // " red " becomes ["default","red"] and "ui/title" becomes ["ui","title"]; with extra
            // slashes, such as "a/b/c", only the first two parts are used.
            key = key.Trim();
            if (!key.Contains("/"))
            {
                key = "default/" + key;
            }
            return key.Split('/');
        }

        public static Color GetColor(string key)
        {
            if (HasColor(key))
            {
                string[] str = GetParam(key);
                // An unknown key gives new Color(), which is transparent black (0,0,0,0).
                return mMap[str[0]][str[1]];
            }
            return new Color();
        }


        public static string GetColor16(string key)
        {
            Color col = GetColor(key);
            // Channels are truncated, not rounded, and alpha is left out: (1,0.5,0) gives
            // 255,127,0 and so "FF7F00".
            return ((int)(col.r * 255)).ToString("X2") + ((int)(col.g * 255)).ToString("X2") + ((int)(col.b * 255)).ToString("X2");
        }

        public static bool HasColor(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }
            string[] str = GetParam(key);
            if (!mMap.ContainsKey(str[0]))
            {
                // The file is loaded on the first lookup into it.
                LoadColor(str[0]);
            }
            if (mMap[str[0]].ContainsKey(str[1]))
            {
                return true;
            }
            return false;
        }


        static void LoadColor(string path)
        {
            if (mMap.ContainsKey(path)) return;

            // The entry is stored before loading so that a missing asset still counts as loaded.
            mMap[path] = new Dictionary<string, Color>();
            TextAsset ta = Resources.Load(mBasePath + path, typeof(TextAsset)) as TextAsset;

            if (ta == null)
            {
                return;
            }

            ByteReader reader = new ByteReader(ta.bytes);

            string line = reader.ReadLine();
            while (line != null)
            {
                // Names are any run of non-space characters; the numbers must be bare digits with
                // no spaces inside the parentheses. "title = (255,128,0)" gives (1, 0.502, 0, 1),
                // and a later line with the same name overwrites an earlier one.
                Regex regex = new Regex(@"\s*([^\s]+)\s*=\s*\((\d+),(\d+),(\d+)\)");
                Match m = regex.Match(line);

                if (m.Success)
                {
                    Color c = new Color();
                    c.a = 1;
                    c.r = float.Parse(m.Groups[2].Value) / 255f;
                    c.g = float.Parse(m.Groups[3].Value) / 255f;
                    c.b = float.Parse(m.Groups[4].Value) / 255f;
                    mMap[path][m.Groups[1].Value] = c;
                }
                line = reader.ReadLine();
            }
        }

    }
}
