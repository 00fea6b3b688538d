/*
 * Static helpers to load a prefab from Resources, format large numbers compactly, and open a URL
 * through the page when running as a web player.
 */
using UnityEngine;

public class Util
{
    public static GameObject LoadPrefab(string path)
    {
        return Resources.Load<GameObject>(path);
    }

    public static string NumToString(long num)
    {
        // Values below 10000, including every negative number, are returned unchanged.
        if (num < 10000)
            return num.ToString();

        if (num < 100000000)
        {
            // This truncates to two decimals of ten-thousands. For example, 12345678 becomes
            // 123456, then 1234.56, and the six-character cut gives "1234.5万".
            string text = ((int)(num / 100f) / 100f).ToString();
            if (text.Length > 6)
                text = text.Substring(0, 6);
            return text + "万";
        }

        // This truncates to two decimals of hundred-millions. For example, 250000000 gives 250,
        // then 2.5 + "亿".
        return (int)(num / 1e6f) / 100f + "亿";
    }

    public static void OpenURL(string url)
    {
        // A web player calls the page's Operate function; everything else uses
        // Application.OpenURL.
        if (Application.isWebPlayer)
        {
            Application.ExternalCall("Operate", "openwindow", url);
        }
        else
        {
            Application.OpenURL(url);
        }
    }
}
