/*
 * Holds key/value settings read from configuration text assets and hands out typed values. Load
 * first checks a static cache by name. On a miss it asks the ResourceManager for the asset, parses
 * its bytes into a string dictionary and caches the result under that name. The getters read that
 * dictionary and return an empty or zero value for an absent key. UnLoad drops one cached entry,
 * while ClearConfig drops all of them and the resource manager's bundle asset cache.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace RenbeRio.Helper
{
    public class HelperConfig
    {
        /// <summary>
        /// Cache shared by every caller, keyed by the name passed to Load.
        /// </summary>
        private static Dictionary<string, HelperConfig> mConfigList = new Dictionary<string, HelperConfig>();

        private Dictionary<string, string> mConfig;
        private string mName;

        private HelperConfig(string name, byte[] data)
        {
            mName = name;
            var br = new ByteReader(data);
            mConfig = br.ReadDictionary();
        }

        public static string Get(string key, params object[] args)
        {
            // The one-argument GetString overload is chosen here, so the raw stored text goes
            // unformatted to ExtentionText.Get together with args.
            return ExtentionText.Get(Load("InfoConfig").GetString(key), args);
        }
        
        public static HelperConfig Load(string item)
        {
            HelperConfig config;
            mConfigList.TryGetValue(item, out config);
            if (config != null)
            {
                return config;
            }

            TextAsset textRes = Singleton<ResourceManager>.Instance.LoadConfig(item);
            if (textRes == null)
            {
                DebugLog.LogErr("HelperConfig, Path is error : {0}{1}", "Config/", item);
                // A missing asset is not cached, so the next Load with the same name asks the
                // ResourceManager again.
                return null;
            }
            config = new HelperConfig(item, textRes.bytes);
            mConfigList[item] = config;
            return config;
        }

        public int GetInt(string key)
        {
            if (mConfig.ContainsKey(key))
            {
                // int.Parse uses the current culture and throws on a non-numeric value.
                return int.Parse(mConfig[key]);
            }
            return 0;
        }

        public int[] GetInts(string key)
        {
            if (mConfig.ContainsKey(key))
            {
                // A value such as "1, 2,3" gives {1, 2, 3}, since int.Parse accepts surrounding
                // spaces; an empty piece, as from a trailing comma, throws.
                string[] datas = mConfig[key].Split(',');
                List<int> ints = new List<int>();
                foreach (var s in datas)
                {
                    ints.Add(int.Parse(s));
                }
                return ints.ToArray();
            }

            return new int[0];
        }

        public string GetString(string key, params object[] objs)
        {
            if (mConfig.ContainsKey(key))
            {
                try
                {
                    // A format error, such as "{1}" with a single argument, is logged and the
                    // unformatted value is returned.
                    return string.Format(mConfig[key], objs);
                }catch(System.Exception e)
                {
                    HelperLog.E("HelperConfig", e.Message);
                    return mConfig[key];
                }
            }
            return string.Empty;
        }
		
		public string GetString(string key)
		{
			if (mConfig.ContainsKey(key))
			{
				return mConfig[key];
			}
			return string.Empty;
		}


        public string[] GetStrings(string key)
        {
            if (mConfig.ContainsKey(key))
            {
                return mConfig[key].Split(',');
            }
            return new string[0];
        }

        public float GetFloat(string key)
        {
            if (mConfig.ContainsKey(key))
            {
                // Invariant culture makes "1.5" parse the same way under every device locale.
                return float.Parse(mConfig[key], CultureInfo.InvariantCulture);
            }
            return 0f;
        }

        public float[] GetFloats(string key)
        {
            if (mConfig.ContainsKey(key))
            {
                string[] datas = mConfig[key].Split(',');
                List<float> floats = new List<float>();
                foreach (var s in datas)
                {
                    floats.Add(float.Parse(s, CultureInfo.InvariantCulture));
                }
                return floats.ToArray();
            }

            return new float[0];
        }

        public Color GetColor(string key)
        {
            var array = GetInts(key);
            if (array.Length >= 3)
            {
                // Channels are 0–255 integers: "255,128,0" gives (1, 0.502, 0) with alpha 1.
                // Values past the third are ignored, and fewer than three give default(Color),
                // which is transparent black.
                return new Color(array[0]/255f, array[1]/255f, array[2]/255f);
            }
            return default(Color);
        }

        public void UnLoad()
        {
            mConfigList.Remove(mName);
        }

        public static void ClearConfig()
        {
            mConfigList.Clear();
            Singleton<ResourceManager>.Instance.ClearBundleAssetsCache();
        }
    }
}
