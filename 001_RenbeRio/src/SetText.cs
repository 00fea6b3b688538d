/*
 * Sets a UILabel's text in Awake from a key looked up in tables loaded from Resources under
 * TextData/ through ByteReader.ReadDictionary. Keys take the "table/name" form, and a bare name
 * uses the default table.
 */
using System;
using UnityEngine;

public class SetText : MonoBehaviour
{
	public string key = string.Empty;

	private static string mBasePath = "TextData/";
	private static System.Collections.Generic.Dictionary<string, string> mMap =
	    new System.Collections.Generic.Dictionary<string, string>();
	
	// Use this for initialization
	void Awake()
	{
		SetLabelText();
	}
	
	private void SetLabelText()
	{
		if (!HasText(key))
		{
			return;
		}
		
		UILabel label = gameObject.GetComponent<UILabel>();
		
		if (label != null)
		{
			label.text = GetText(key);
		}
	}
	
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
	
	public static string GetText(string key)
	{
		if (HasText(key))
		{
			string[] param = GetParam(key);
			// Only the name part is used to look up the entry.
			return mMap[param[1]];
		}
		else
		{
			// Missing keys yield an empty string.
			return string.Empty;
		}
	}
	
	public static bool HasText(string key)
	{
		if (string.IsNullOrEmpty(key))
		{
			return false;
		}
		
		string[] param = GetParam(key);
		
		if (!mMap.ContainsKey(param[0]))
		{
			LoadText(param[0]);
		}
		
		if (mMap.ContainsKey(param[1]))
		{
            Debug.LogError("有这个文本");
			return true;
		}
		else
		{
			return false;
		}
		
	}
	
	private static void LoadText(string path)
	{
		if (mMap.ContainsKey(path))
		{
			return;
		}
		
		// Each load swaps in a fresh map, so the static cache holds at most the entries of the
		// last table loaded.
		mMap = new System.Collections.Generic.Dictionary<string, string>();
		
		TextAsset textFile = Resources.Load(mBasePath + path, typeof(TextAsset)) as TextAsset;
		
		if (textFile == null)
		{
			return;
		}
		
		ByteReader byteReader = new ByteReader(textFile.bytes);
		
		mMap = byteReader.ReadDictionary();

	}
	
}
