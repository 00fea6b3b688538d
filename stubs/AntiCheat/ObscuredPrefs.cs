// Stand-in for the Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs: typed
// preferences kept in the engine stand-in's PlayerPrefs (bool as 0/1, long and uint as text).
using System.Globalization;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>
	/// Values go into PlayerPrefs in plain form under the given key, unlike the Anti-Cheat
	/// Toolkit's ObscuredPrefs, which encrypts keys and values before storing them.
	/// </summary>
	public static class ObscuredPrefs
	{
		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public static void SetUInt(string key, uint value)
		{
			PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static uint GetUInt(string key)
		{
			uint value;
			if (PlayerPrefs.HasKey(key) && uint.TryParse(PlayerPrefs.GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			return 0;
		}

		public static void SetLong(string key, long value)
		{
			PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static long GetLong(string key, long defaultValue)
		{
			long value;
			if (PlayerPrefs.HasKey(key) && long.TryParse(PlayerPrefs.GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			return defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			PlayerPrefs.SetFloat(key, value);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return PlayerPrefs.GetFloat(key, defaultValue);
		}

		public static void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}

		public static string GetString(string key)
		{
			return GetString(key, string.Empty);
		}

		public static string GetString(string key, string defaultValue)
		{
			return PlayerPrefs.GetString(key, defaultValue);
		}

		public static void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}

		public static bool GetBool(string key, bool defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
		}

		public static bool HasKey(string key)
		{
			return PlayerPrefs.HasKey(key);
		}

		public static void DeleteKey(string key)
		{
			PlayerPrefs.DeleteKey(key);
		}
	}
}
