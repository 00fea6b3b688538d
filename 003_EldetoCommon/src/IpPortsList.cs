/*
 * Keeps a list of TIpPort entries that is stored under one key as a single string, with '@'
 * between entries. Read fetches the stored string through Pub, and Load splits it, keeping only
 * the entries TIpPort.TryParse accepts. Write joins the list back together and stores it. Init
 * trims stray '@' from both ends, loads the text, and stores that trimmed text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Eldeto.Common
{	
	/// <summary>
	/// IP列表(以"@"符号分割每条IP:PORT)
	/// </summary>
	public class IpPortsList
	{
		const char	CHAR_SPLIT = '@';	// "666.666.666.666:6666@777.777.777.777:7777"
		
		private List<TIpPort> mList = new List<TIpPort>();
		
		private string mKey;
		public IpPortsList(string key)
		{
			if (string.IsNullOrEmpty(key))
				new Exception("\"key\" can NOT be null/empty!");
			mKey = key;
		}
		
		public void Write()
		{
			StringBuilder sb = new StringBuilder();
			foreach (TIpPort obj in mList)
			{
				sb.Append(obj.ToString()).Append(CHAR_SPLIT);
			}
			// TrimEnd removes the '@' left after the last entry; an empty list stores an empty
			// string.
			Pub.WriteValueWithKey(mKey, sb.ToString().TrimEnd(CHAR_SPLIT));
		}
		
		public int Read()
		{
			string strIpsPorts = Pub.ReadValueWithKey(mKey, "");
			return Load(strIpsPorts);
		}
		
		/// <summary>
		/// 加载IP列表字符串, 格式错误的条目被忽略
		/// </summary>
		public int Load(string strValue)
		{
			// A null strValue throws here. An empty string splits to one empty entry, which
			// TryParse rejects for having no ':', so the list ends up empty.
			string[] strs = strValue.Split(CHAR_SPLIT);
			mList.Clear();
			foreach (string str in strs)
			{
				Add(str);
			}
			return mList.Count;
		}
		
		/// <summary>
		/// 加载IP列表并保存
		/// </summary>
		public void Init(string strValue)
		{
			strValue = strValue.Trim(CHAR_SPLIT);
			Load(strValue);
			// The trimmed input is stored as given, not rebuilt from mList, so entries that Load
			// skipped are still saved.
			Pub.WriteValueWithKey(mKey, strValue);
		}

		public override string ToString()
		{
			return string.Format("", base.ToString());
		}
		
		
		//-------------------------------------------------------------------- sub
		
		// "666.666.666.666:6666"
		/// <summary>
		/// 增加一条IpPort到列表
		/// </summary>
		private void Add(string strIpPort)
		{
			TIpPort obj;
			if (TIpPort.TryParse(strIpPort, out obj))	// obj无须Dispose
			{
				mList.Add(obj);
			}
		}
	}
}
