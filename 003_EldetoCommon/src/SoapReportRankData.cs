/*
 * Decodes server ranking replies and match-city data. Each packet class reads its body by calling
 * the inherited unpackField once per field, in a fixed order, so that order and the array lengths
 * must match the byte layout. Fixed byte arrays become text through Utils.Utf8BytesToUtf8String on
 * every property read. The response classes read their own leading fields and then the inherited
 * flag, bNum and an, with HeadBodyTail typed by the row class. MatchCityData instead parses two
 * length-prefixed strings from a raw buffer.
 */
using System;


namespace Eldeto.Common
{
	// 每日排名
	public class WPServer_Rank_Daily : BasePacker, ISelfSize
	{
		public int GetSize()
		{
			return _SIZE;
		}
		/// <summary>
		/// The 77 bytes are the sum of the fields unpacked below: seven 4-byte ints (28 bytes) plus
		/// the 49-byte nickname.
		/// </summary>
		public const int _SIZE = 77;
		public int rank;
		byte[] nickname = new byte[49];
		public int championNum;
		public int runnerUpNum;
		public int thirdNum;
		public int gameNum;
		public int userData0;
		public int userData1;
		/// <summary>
		/// The call order is the byte order, so moving a call or resizing nickname shifts every
		/// later field and makes _SIZE wrong.
		/// </summary>
		protected override void unpackMsgBody()
		{
			unpackField (out rank);
			unpackField (nickname);
			unpackField (out championNum);
			unpackField (out runnerUpNum);
			unpackField (out thirdNum);
			unpackField (out gameNum);
			unpackField (out userData0);
			unpackField (out userData1);
		}
		/// <summary>
		/// The text is decoded on each read, and the raw 49-byte array stays the stored form.
		/// </summary>
		public string Nickname
		{
			get { return Utils.Utf8BytesToUtf8String (nickname); }
		}
		public override string ToString ()
		{
			return string.Format ("{0}: rank={1}, Nickname={2}, championNum={3}, runnerUpNum={4}, thirdNum={5}, gameNum={6}, userData0={7}, userData1={8}", base.ToString (), rank, Nickname, championNum, runnerUpNum, thirdNum, gameNum, userData0, userData1);
		}
	}
	// 每日排名 应答
	public class WPServer_Rank_Daily_Resp : HeadBodyTail<WPServer_Rank_Daily>
	{
		public const int _SIZE = 1024;
		public uint userData0;
		public ushort userData1;
		byte[] date = new byte[64];
		/// <summary>
		/// userData0 (4 bytes) and userData1 (2 bytes) come before the inherited flag, bNum, the
		/// 64-byte date and an, in that order.
		/// </summary>
		protected override void unpackMsgBody ()
		{
			unpackField (out userData0);
			unpackField (out userData1);
			unpackField (out flag);
			unpackField (out bNum);
			unpackField (date);
			unpackField (an);
		}
		public string Date
		{
			get { return Utils.Utf8BytesToUtf8String (date); }
		}
		public override string ToString ()
		{
			return string.Format("{0}: userData0={1}, userData1={2}, date={3}", 
			                     base.ToString(), userData0, userData1, Date);
		}
	}
	// 每周排名
	public class WPServer_Rank_Weekly : WPServer_Rank_Daily
	{
		/// <summary>
		/// Weekly rows reuse the daily fields and unpack order. This constant hides the base one
		/// with the same value, and the inherited GetSize returns the base 77.
		/// </summary>
		public const int _SIZE = 77;
	}
	// 每周排名 应答
	public class WPServer_Rank_Weekly_Resp : HeadBodyTail<WPServer_Rank_Weekly>
	{
		public const int _SIZE = 1024;
		public uint userData0;
		public ushort userData1;
		byte[] date = new byte[64];
		protected override void unpackMsgBody()
		{
			unpackField (out userData0);
			unpackField (out userData1);
			unpackField (out flag);
			unpackField (out bNum);
			unpackField (date);
			unpackField (an);
		}
		public string Date
		{
			get { return Utils.Utf8BytesToUtf8String (date); }
		}
		public override string ToString ()
		{
			return string.Format("{0}: userData0={1}, userData1={2}, date={3}", 
			                     base.ToString(), userData0, userData1, Date);
		}
	}

	public class WPServer_Rank_LianLei : BasePacker, ISelfSize
	{
		public int GetSize()
		{
			return _SIZE;
		}
		/// <summary>
		/// The 81 bytes are five 4-byte ints (20 bytes), the 49-byte nickname and the 12-byte
		/// achieveDate.
		/// </summary>
		public const int _SIZE = 81;
		public int rank;
		byte[] nickname = new byte[49];
		public int lianLeiNum;
		public int xunZhangNo;
		byte[] achieveDate = new byte[12];
		public int userData0;
		public int userData1;
		protected override void unpackMsgBody()
		{
			unpackField (out rank);
			unpackField (nickname);
			unpackField (out lianLeiNum);
			unpackField (out xunZhangNo);
			unpackField (achieveDate);
			unpackField (out userData0);
			unpackField (out userData1);
		}
		public override string ToString ()
		{
			return string.Format("{0}: rank={1}, nickname={2}, lianLeiNum={3}, xunZhangNo={4}, achieveDate={5}, userData0={6}, userData1={7}", 
			                     base.ToString(), rank, Nickname, lianLeiNum, xunZhangNo, AchieveDate, userData0, userData1);
		}
		public string Nickname { get { return Utils.Utf8BytesToUtf8String (nickname); } }
		public string AchieveDate { get { return Utils.Utf8BytesToUtf8String (achieveDate); } }
	}
	public class WPServer_Rank_LianLei_Resp : HeadBodyTail<WPServer_Rank_LianLei>
	{
		public const int _SIZE = 1024;
		public uint userData0;
		byte[] date = new byte[64];
		/// <summary>
		/// Unlike the daily and weekly responses, this one has no userData1, so flag follows
		/// userData0 directly.
		/// </summary>
		protected override void unpackMsgBody()
		{
			unpackField (out userData0);
			unpackField (out flag);
			unpackField (out bNum);
			unpackField (date);
			unpackField (an);
		}
		public string Date { get { return Utils.Utf8BytesToUtf8String (date); } }
		public override string ToString ()
		{
			return string.Format ("{0}: userData0={1}, Date={2}", base.ToString (), userData0, Date);
		}
	}

	public class MatchCityData : ISelfSize
	{
		ushort citynameLen;
		byte[] strCityName;
		ushort citySubLen;
		byte[] strCitySubInfo;

		public int GetSize ()
		{
			// Each string has a 2-byte length prefix, so a 6-byte city name and 10-byte district
			// text give 2+6+2+10 = 20.
			return 2 + citynameLen + 2 + citySubLen;
		}
		/// <summary>
		/// 比赛地
		/// </summary>
		internal string CityName {
			get {
				return Utils.Utf8BytesToUtf8String (strCityName);
			}
		}
		/// <summary>
		/// 地区数组
		/// </summary>
		/// <value>The city districts.</value>
		internal string[] CityDistricts {
			get {
				// Text of "a,b" gives two entries, and empty text gives one empty entry rather
				// than an empty array.
				return StrDistricts.Split (new char[]{','});
			}
		}
		internal string StrDistricts {
			get {
				return Utils.Utf8BytesToUtf8String (strCitySubInfo);
			}
		}

		public MatchCityData ()
		{
		}

		public MatchCityData (byte[] data, int dataLen)
		{
			// index is passed by ref, so the districts read starts where the city-name field
			// ended, and the two calls must stay in this order.
			int index = 0;

			// 比赛地
			BasePacker.UnpackLenAndData (data, ref index,
			                 ref citynameLen, ref strCityName);
			// Districts
			BasePacker.UnpackLenAndData (data, ref index,
			                 ref citySubLen, ref strCitySubInfo);
		}
		public override string ToString ()
		{
			return string.Format ("{0}: city={1}, districts={2}", 
			                     base.ToString (), 
			                     CityName, StrDistricts);
		}
	}

	public class MatchCity : VarUnitDataContainer<MatchCityData>, ISelfSize
	{
		public new const int _SIZE = 1000;

		protected override void unpackMsgBody ()
		{
			// The whole body goes into buff in a single call, while CityName and CityDistricts are
			// read through UnitData.
			unpackField (buff);
		}
		/// <summary>
		/// 比赛地
		/// </summary>
		public string CityName {
			get {
				return UnitData.CityName;
			}
		}
		/// <summary>
		/// 地区数组
		/// </summary>
		/// <value>The city districts.</value>
		public string[] CityDistricts {
			get {
				return UnitData.CityDistricts;
			}
		}
		public override string ToString ()
		{
			return string.Format ("{0}: city={1}, dictricts={2}",
			                     base.ToString (), CityName, UnitData.StrDistricts);
		}
	}
}
