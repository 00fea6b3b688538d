/*
 * Fills a Text label from text files loaded through Resources. A key is split into a file part and
 * an entry part. HasText loads the file when mMap has no entry under the file part, and then looks
 * up the entry part. GetText returns the entry, or an empty string. The map is static, so every
 * instance and every caller shares the last dictionary loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace RenbeRio.Helper 
{
	/// <summary>
	/// 文字显示脚本
	/// </summary>
	public class HelperSetText : MonoBehaviour
	{
		public string key = string.Empty;

		/// <summary>
		/// Folder under a Resources directory. A file part of "ui" loads "TextData/ui".
		/// </summary>
		static string mBasePath = "TextData/";
        static Dictionary<string, string> mMap = new Dictionary<string, string>();

		void Awake()
		{
			SetLabelText();
		}

		// 设置文字
		void SetLabelText()
		{
			// Empty or unmatched keys leave the label's existing text untouched.
			if (!HasText(key)) { return; }

            // Only a Text on this same object is filled. Children are not searched.
            Text label = gameObject.GetComponent<Text>();
            if (label != null)
            {  
                label.text = GetText(key);
            }
		}

		static string[] GetParam(string key)
		{
			// With no slash, the file part becomes "default". "title" gives ["default", "title"],
			// and " ui/ok " gives ["ui", "ok"]. With "a/b/c", only "a" and "b" are used.
			key = key.Trim();
			if (!key.Contains("/")) 
			{ 
				key = "default/" + key; 
			} 
			return key.Split('/'); 
		}

		/// <summary>
		/// 获得指定文字
		/// </summary>
		/// <param name="key"> [文件名/Key值]
		/// 	 文件名: 使用指定文件\默认是Default.txt文件. </param>
		/// <returns></returns>
		public static string GetText(string key) 
		{
			if (HasText(key))
			{
				string[] keys = GetParam(key);
				// Safe to index here because HasText just confirmed that keys[1] is in mMap.
				return mMap[keys[1]];
			}
			return string.Empty;
		}

		/// <summary>
		/// 是否存在指定文字
		/// </summary>
		/// <param name="key">[文件名/Key值].
		/// 	 文件名: 使用指定文件\默认是Default.txt文件. </param>
		/// <returns></returns>
		public static bool HasText(string key) 
		{
			if (string.IsNullOrEmpty(key)) 
			{ 
				return false; 
			}

			string[] key2 = GetParam(key);
			if (!mMap.ContainsKey(key2[0])) 
			{ 
				LoadText(key2[0]); 
			}

            if (mMap.ContainsKey(key2[1]))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// 载入对应Text文件.
		/// </summary>
		/// <param name="path"></param>
		static void LoadText(string path)
		{
			if (mMap.ContainsKey(path)) 
			{ 
				return; 
			}

            // The map is replaced with an empty one before loading, so a missing asset leaves the
            // map empty.
            mMap = new Dictionary<string, string>();

			TextAsset text = Resources.Load(mBasePath + path, typeof(TextAsset)) as TextAsset;
			if (text == null) { return; }

			ByteReader reader = new ByteReader(text.bytes); 
			mMap = reader.ReadDictionary();
		}
	}
}
