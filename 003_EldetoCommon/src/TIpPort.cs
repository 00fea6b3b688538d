/*
 * Holds one IP/port pair together with a validity flag and a date-hour stamp. It persists a single
 * pair through Pub under three fixed keys. The parameterless constructor and GetValue reload all
 * three keys. SetValue recomputes the flag and the stamp from the clock and writes them back.
 * TryParse and Create turn "ip:port" text into instances for IpPortsList. ValidDateIsToday
 * compares the stored stamp with the current time to decide whether the saved pair is still
 * usable.
 */
using System;

namespace Eldeto.Common
{	
	/// <summary>
	/// IP与Port对组
	/// </summary>
	public class TIpPort
	{
		//-------------------------------------------------------------------- static
		
		private const string	KEY_CENTER_IP_PORT	= "KEY_CENTER_IP_PORT";
		private const string	KEY_VALID_FLAG		= "KEY_VALID_FLAG";
		private const string	KEY_VALID_DATE		= "KEY_VALID_DATE";
		/// <summary>
		/// The text before '-' is the zero-padded year, month and day, and the text after it is the
		/// two-digit hour. ValidDateIsToday splits on '-' and compares the two parts as strings.
		/// </summary>
		private const string 	FMT_VALID_DATE		= "{0:d4}{1:d2}{2:d2}-{3:d2}";	// 字符串化时的格式: xxx-yy

		/// <summary>
		/// TryParse uses only the first two parts, so "a:80:x" parses as ip "a" and port 80.
		/// </summary>
		const char	CHAR_SPLIT = ':';	// "666.666.666.666:6666"
		
		
		//-------------------------------------------------------------------- public
		
		public string	ip;		///< IP
		public int		port;	///< PORT

		bool			mValidFlag;
		string			mValidDate;

		
		//-------------------------------------------------------------------- property
		
		public bool Valid
		{
			// True only when the IP is non-empty, the port is positive and the stored flag is set.
			get {return ValidValue && ValidFlag;}
		}

		public bool ValidValue
		{
			get
			{
				return (! string.IsNullOrEmpty(ip) && port > 0);
			}
		}

		public bool ValidFlag
		{
			get {return mValidFlag;}
			internal set {mValidFlag = value;}
		}

		public string ValidDate
		{
			get {return mValidDate;}
			internal set {mValidDate = value;}
		}

		public string port2str
		{
			get {return port.ToString();}
		}


		//-------------------------------------------------------------------- routine
		
		public void Reset()
		{
			ip = "";
			port = 0;
			// mValidDate is left as it is.
			mValidFlag = false;
		}

		// 读取保存的值
		public TIpPort()
		{
			Debugger.Log("==> TIpPort()");
			// 先读
			string strIpPort = Pub.ReadValueWithKey(KEY_CENTER_IP_PORT, ":0");
			// The default ":0" splits into "" and "0", giving an empty IP and port 0, so
			// ValidValue is false when nothing has been saved.
			TIpPort obj = Create(strIpPort);
			ip = obj.ip;
			port = obj.port;
			// Any stored flag text other than "0" counts as set.
			mValidFlag = (Pub.ReadValueWithKey(KEY_VALID_FLAG, "0") != "0");
			mValidDate = Pub.ReadValueWithKey(KEY_VALID_DATE, "");
			Debugger.Log("==> Load TIpPort: {0}, {1}, {2}", strIpPort,
			                          mValidFlag?"1":"0",
			                          mValidDate);
		}
		
		/// <summary>
		/// 新建IpPort
		/// </summary>
		/// <param name="ip"></param>
		/// <param name="port"></param>
		public TIpPort(string ip, int port)
		{
			this.ip = ip;
			this.port = port;
			// A pair built this way starts flagged when its IP and port pass ValidValue.
			mValidFlag = this.ValidValue;
		}
		
		// 由字符串转换来
		public static TIpPort Create(string strIpPort)
		{
			TIpPort obj;
			TryParse(strIpPort, out obj);
			// Returns null when TryParse rejects the text.
			return obj;
		}

		/// <summary>
		/// 保存下来
		/// </summary>
		public void SetValue(string ip, int port)
		{
			this.ip = ip;
			this.port = port;
			
			mValidFlag = this.ValidValue;
			
			mValidDate = string.Format(FMT_VALID_DATE, DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,DateTime.Now.Hour);
	
			// ToString writes "ip:port", which TryParse reads back.
			Pub.WriteValueWithKey(KEY_CENTER_IP_PORT, this.ToString());
			Pub.WriteValueWithKey(KEY_VALID_FLAG, this.mValidFlag?"1":"0");
			Pub.WriteValueWithKey(KEY_VALID_DATE, this.mValidDate);
			
			Debugger.Log("==> Save TIpPort: {0}, {1}, {2}", this.ToString(),
			                          mValidFlag?"1":"0",
			                          mValidDate);
		}

		/// <summary>
		/// IP/Port年月日和本机相同, 返回true, 否则false(换日, 换月, 换年, ...)
		/// </summary>
		public bool ValidDateIsToday()
		{
			string curValidDate = string.Format(FMT_VALID_DATE, DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,DateTime.Now.Hour);	// 20111013-21
			string[] tcur = curValidDate.Split(new char[]{'-'});
			// An empty stamp splits to one empty part, which fails the day check below, so
			// tvalid[1] is never read.
			string[] tvalid = (this.mValidDate ?? "").Split(new char[]{'-'});
			
			Debugger.Log("==> ValidDateIsToday: valid:{0}, now: {1}", mValidDate, curValidDate);
			if (tcur[0] != tvalid[0])
			{
				Debugger.Log("==> ValidDateIsToday: false1");
				return false;	// 不是同一天
			}
			
			// Compares the current hour, not the stored one, so at "00" or "01" the saved pair
			// counts as unusable even on the same day.
			if (string.Compare(tcur[1], "02") < 0)	// 小于"02"小时
			{
				Debugger.Log("==> ValidDateIsToday: false2");
				return false;	// 当前时间在"02"点之前, 视为无效
			}
			
			Debugger.Log("==> ValidDateIsToday: Valid={0} = {1} && {2}({3}:{4})",
			                          this.Valid,
			                          this.ValidFlag, this.ValidValue, this.ip, this.port);
			
			return Valid;	//是否可用
		}

		/// <summary>
		/// 读取IP/Port/Date 3参数
		/// </summary>
		/// <returns>
		/// true: IP/Port合法, 而且有效标志已设置
		/// false: 其他全部的其他情况
		/// </returns>
		public bool GetValue(ref string rip, ref int rport, ref string rdate)
		{			
			// 先读
			string strIpPort = Pub.ReadValueWithKey(KEY_CENTER_IP_PORT, ":0");
			TIpPort obj = Create(strIpPort);
			ip = obj.ip;
			port = obj.port;
			mValidFlag = (Pub.ReadValueWithKey(KEY_VALID_FLAG, "0") != "0");
			mValidDate = Pub.ReadValueWithKey(KEY_VALID_DATE, "");
			Debugger.Log("==> GetValue(Load TIpPort): {0}, {1}, {2}", strIpPort,
			                          mValidFlag?"1":"0",
			                          mValidDate);
	
			// The ref arguments are written only when the pair is valid; otherwise the caller's
			// values are left untouched.
			if (this.Valid)
			{
				rip = ip;
				rport = port;
				rdate = mValidDate;
			}
			return Valid;
		}
		
		public TIpPort(string ip, string strPort)
		{
			this.ip = ip;
			this.port = 0;
			// int.TryParse leaves port at 0 on failure. This constructor never sets mValidFlag, so
			// parsed pairs have Valid false.
			if(!int.TryParse(strPort, out this.port))
			{
				Debugger.LogTimeErr("xxx=> IpPort Format Error:(port=0) <-- \"{0}\"", strPort);
			}
		}
		
		/// <summary>
		/// 实际的实例化方法, 如果string为规定格式:IP:PORT, 则实例化, 否则返回null
		/// </summary>
		public static bool TryParse(string strIpPort, out TIpPort obj)
		{
			// A null string throws here. "a:" still splits into two parts, so it returns true with
			// port 0.
			string[] strs = strIpPort.Split(CHAR_SPLIT);
			if (strs.Length < 2)
			{
				Debugger.LogTimeErr("xxx=> IpPort Format Error: {0}", strIpPort);
				obj = null;	// false时, 不会调用到返回值的
				return false;
			}
			obj = new TIpPort(strs[0], strs[1]);
			return true;
		}

		public override string ToString()
		{
			return string.Format("{0}:{1}", ip, port);
		}
	}

}
