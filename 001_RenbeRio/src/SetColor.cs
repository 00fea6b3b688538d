/*
 * Applies named colors from text tables in Resources under Color/ to a UILabel or UIInput on the
 * same object, and serves them to other code through GetColor. A key is "table/name", or a bare
 * name read from the default table. Each table is loaded once, on its first lookup, into a static
 * cache shared by all instances.
 */
using System;
using UnityEngine;

public class SetColor : MonoBehaviour
{
	public string key = string.Empty;
	
	private static string mBasePath = "Color/";
	
	private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, Color>> mMap
		= new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, Color>>();
	
	// Use this for initialization
	void Awake()
	{
		SetLabelColor();
		SetInputColor();
	}
	
	private void SetLabelColor()
	{
		if (!HasColor(key))
		{
			return;
		}
		
		UILabel label = gameObject.GetComponent<UILabel>();
		
		if (label != null)
		{
			label.color = GetColor(key);
		}
	}
	
    private void SetInputColor()
    {
        if (!HasColor(key))
        {
            return;
        }

        UIInput input = gameObject.GetComponent<UIInput>();

        if (input != null)
        {
            input.activeTextColor = GetColor(key);
        }
    }
	
	/// <summary>
	/// "btn_color/btn_tab_selected" gives [btn_color, btn_tab_selected] and "title" gives [default,
	/// title]; parts after a second slash are ignored.
	/// </summary>
	private static string[] GetParam(string key)
	{
		key = key.Trim();
		
		if (!key.Contains("/"))
		{
			key = "default" + "/" + key;
		}
		string[] param = key.Split(new char[]{'/'});
		
		return param;
	}
	
	public static Color GetColor(string key)
	{
		if (HasColor(key))
		{
			string[] param = GetParam(key);
			return mMap[param[0]][param[1]];
		}
		else
		{
			// A missing key yields a Color with all channels zero.
			return new Color();
		}
	}

    public static string GetColor16(string key)
    {
        Color color = GetColor(key);
        // Each channel is written as two hex digits. (10,200,255) gives "0AC8FF".
        return ((int)(color.r * 255)).ToString("X2") + ((int)(color.g * 255)).ToString("X2") + ((int)(color.b * 255)).ToString("X2");
    }
	
	public static bool HasColor(string key)
	{

		if (string.IsNullOrEmpty(key))
		{
			return false;
		}
		
		string[] param = GetParam(key);
		
		if (!mMap.ContainsKey(param[0]))
		{
			LoadColor(param[0]);
		}
		
		if (mMap[param[0]].ContainsKey(param[1]))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	private static void LoadColor(string path)
	{
		if (mMap.ContainsKey(path))
		{
			return;
		}
		// The table is registered before loading, so a missing file stays cached as empty and is
		// not looked up again.
		mMap[path] = new System.Collections.Generic.Dictionary<string, Color>();
		
		TextAsset textFile = Resources.Load(mBasePath + path, typeof(TextAsset)) as TextAsset;
		
		if (textFile == null)
		{
			return;
		}
		
		ByteReader byteReader = new ByteReader(textFile.bytes);
		
		string temp = byteReader.ReadLine();
		while (temp != null)
		{
			// Each matching line "name = (r,g,b)" with 0-255 values becomes an opaque color, so
			// "red = (255,0,0)" gives (1,0,0,1); a later line with the same name replaces the
			// earlier one.
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"\s*([^\s]+)\s*=\s*\((\d+),(\d+),(\d+)\)");
			System.Text.RegularExpressions.Match match = regex.Match(temp);
			
			if (match.Success)
			{
				Color color = new Color();
				color.a = 1;
				color.r = float.Parse(match.Groups[2].Value) / 255;
				color.g = float.Parse(match.Groups[3].Value) / 255;
				color.b = float.Parse(match.Groups[4].Value) / 255;

				mMap[path][match.Groups[1].Value] = color;
			}
			
			temp = byteReader.ReadLine();
		}
	}
}
