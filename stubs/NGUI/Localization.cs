// Stand-in for NGUI's Localization: the languages named in the header of the "Localization"
// text resource ("KEY,English,..."), and the chosen language, kept in PlayerPrefs.
using UnityEngine;

public static class Localization
{
	private static string[] mLanguages;
	private static bool mLoaded;

	public static string[] knownLanguages
	{
		get
		{
			if (!mLoaded)
			{
				mLoaded = true;
				TextAsset asset = Resources.Load<TextAsset>("Localization");
				if (asset != null)
				{
					string header = new ByteReader(asset.bytes).ReadLine();
					if (header != null)
					{
						string[] columns = header.Split(',');
						if (columns.Length > 1)
						{
							mLanguages = new string[columns.Length - 1];
							for (int i = 1; i < columns.Length; i++)
							{
								mLanguages[i - 1] = columns[i].Trim().Trim('"');
							}
						}
					}
				}
			}
			return mLanguages;
		}
	}

	public static string language
	{
		get
		{
			string[] langs = knownLanguages;
			return PlayerPrefs.GetString("Language", langs != null && langs.Length > 0 ? langs[0] : "English");
		}
		set
		{
			PlayerPrefs.SetString("Language", value);
		}
	}
}
