/*
 * Holds the data needed to log in, either with an account or through a third-party platform.
 * LoginInfo covers account logins and checks through EmptyAccount whether enough credentials are
 * present. ThirdLoginInfo carries the shared third-party fields, and each platform subclass fixes
 * loginType3rd in its constructor and adds its own token or id fields. A caller builds one through
 * the subclass's Create, then fills the platform fields with an Update method once the platform
 * returns them.
 */
using System;

namespace Eldeto.Common
{
	public class LoginInfo
	{
		public bool IsRealDevice;
		public bool IsAbnormalAccount;
		public EM_LoginWithCodeType LoginWithCodeType;
		public EM_LoginAccountType LoginAccountType;
		public string LoginCode;
		public bool PswEncrypted;
		public string UserName;
		public UInt32 UserId;
		public string Password;
		public string PasswordMd5;
		public bool IsVisitor;
		public UInt32 ClientMsgVersion;   //客户端协议版本号 放到这里可以扩展到其他模块
		public bool IsDisconnectReLogin;  //是否是重新连上后登陆，重连的时候不用弹出断线弹框

		/// <summary>
		/// With a Name account, this is true when the user name is empty or both passwords are
		/// empty. Any type other than Name or Id counts as empty. With an Id account, UserId must
		/// be nonzero and at least one password present: UserId 0 gives true even with a password.
		/// </summary>
		public bool EmptyAccount
		{
			get
			{
				if (LoginAccountType == EM_LoginAccountType.Name)
				{
					return string.IsNullOrEmpty(UserName) || (string.IsNullOrEmpty(Password) && string.IsNullOrEmpty(PasswordMd5));
				}
				else
				{
					return LoginAccountType != EM_LoginAccountType.Id ||
					       (UserId == 0 || (string.IsNullOrEmpty(Password) && string.IsNullOrEmpty(PasswordMd5)));
				}
			}
		}


		public override string ToString()
		{
			return string.Format("IsRealDevice: {0}, LoginWithCodeType: {1}, LoginAccountType: {2}, LoginCode: {3}, PswEncrypted: {4}, UserName: {5}, UserId: {6}, Password: {7},PasswordMd5: {8}, IsVisitor: {9}, ClientMsgVersion: {10}，IsAbnormalAccount: {11}", IsRealDevice, LoginWithCodeType, LoginAccountType, LoginCode, PswEncrypted, UserName, UserId, Password, PasswordMd5, IsVisitor, ClientMsgVersion, IsAbnormalAccount);
		}
	}

	//第三方登陆信息
	public class ThirdLoginInfo
	{
		public bool IsRealDevice;
		public bool IsAbnormalAccount; 
		public EM_LoginWithCodeType LoginWithCodeType;
		public EM_LoginAccountType LoginAccountType;
		public string LoginCode;
		public bool IsDisconnectReLogin;  //是否是重新连上后登陆，重连的时候不用弹出断线弹框
		public bool IsVisitor;
		public UInt32 ClientMsgVersion;   //客户端协议版本号 放到这里可以扩展到其他模块

		//账号密码也是第三方登陆需要的
		public string UserName; 
		public string Password;
		
		/// <summary>
		/// Set only by the subclasses, each in its parameterless constructor; on a plain
		/// ThirdLoginInfo it keeps its default value.
		/// </summary>
		public EM_LoginType3rd loginType3rd { get; protected set; }
		/// <summary>
		/// Both are read from Pub constants on each access, so they are not stored per instance.
		/// </summary>
		public UInt16 gameId { get { return Pub.GAME_ID; } }
		public UInt16 sortId { get { return Pub.CHANNEL_ID; } }

		public override string ToString()
		{
			return string.Format("IsRealDevice: {0}, IsAbnormalAccount: {1}, LoginWithCodeType: {2}, LoginCode: {3}, IsVisitor: {4}, ClientMsgVersion: {5}, UserName: {6}, Password: {7}, loginType3rd: {8}, gameId: {9}, sortId: {10}",
				IsRealDevice, IsAbnormalAccount, LoginWithCodeType, LoginCode, IsVisitor, 
				ClientMsgVersion, UserName, Password, loginType3rd, gameId, sortId);
		}
	}

	public class WeChatLoginInfo : ThirdLoginInfo
	{
		public string access_token { get; private set; }
		public string refresh_token { get; private set; }
		public string openId { get; private set; }
		public string code { get; private set; }
		public string appId { get { return Pub.WECHAT_APPID; } }

		/// <summary>
		/// Fixes the login type for all WeChat instances; Create and the token constructor both
		/// rely on it.
		/// </summary>
		public WeChatLoginInfo()
		{
			this.loginType3rd = EM_LoginType3rd.ByWeChat;
		}
		
		/// <summary>
		/// Leaves the tokens, openId and code null, so HasToken is false until UpdateToken runs.
		/// </summary>
		public static WeChatLoginInfo Create(UInt32 clientMsg, bool isRealDevice, bool isAbnormalAccount)
		{
			return new WeChatLoginInfo()
			{
				IsRealDevice = isRealDevice,
				IsAbnormalAccount = isAbnormalAccount,
				IsVisitor = false,
				ClientMsgVersion = clientMsg,
				Password = "",
				UserName = "",
				LoginCode = "",
			};
		}

		/// <summary>
		/// Used when an account name and password accompany the WeChat login; this also sets
		/// LoginAccountType, which Create leaves at its default.
		/// </summary>
		public void SetUserAccount(string userName, string userPassword, EM_LoginAccountType type)
		{
			this.Password = userPassword;
			this.UserName = userName;
			this.LoginAccountType = type;
		}
		
		/// <summary>
		/// Starts from existing tokens; UserName, Password and LoginCode stay null here, unlike
		/// after Create.
		/// </summary>
		public WeChatLoginInfo(string openId, string access_token, string refresh_token)
		{
			this.access_token = access_token;
			this.openId = openId;
			this.refresh_token = refresh_token;

			this.loginType3rd = EM_LoginType3rd.ByWeChat;
		}

		public void UpdateToken(string openId, string access_token, string refresh_token)
		{
			this.access_token = access_token;
			this.openId = openId;
			this.refresh_token = refresh_token;
		}

		/// <summary>
		/// Needs both tokens to be non-empty; openId is not checked.
		/// </summary>
		public bool HasToken
		{
			get
			{
				return !string.IsNullOrEmpty(access_token) && !string.IsNullOrEmpty(refresh_token);
			}
		}

		public void UpdateCode(string code)
		{
			this.code = code;
		}

		public override string ToString()
		{
			return string.Format("{0},access_token: {1}, refresh_token: {2}, openId: {3}, code: {4}, appId: {5}",
				base.ToString(), access_token, refresh_token, openId, code, appId);
		}
	}

	public class XiaomiLoginInfo : ThirdLoginInfo
	{
		public string session { get; private set; }
		public long uid { get; private set; }
		public string appId { get { return "YOUR_XIAOMI_APP_ID"; } }

		public XiaomiLoginInfo()
		{
			this.loginType3rd = EM_LoginType3rd.ByXiaomi;
		}

		/// <summary>
		/// loginType3rd is set both by the constructor and in the initializer, with the same value
		/// each time.
		/// </summary>
		public static XiaomiLoginInfo Create(UInt32 clientMsg, bool isRealDevice, bool isAbnormalAccount)
		{
			return new XiaomiLoginInfo()
			{
				IsRealDevice = isRealDevice,
				IsAbnormalAccount = isAbnormalAccount,
				IsVisitor = false,
				ClientMsgVersion = clientMsg,
				Password = "",
				UserName = "",
				LoginCode = "",
				loginType3rd = EM_LoginType3rd.ByXiaomi,
			};
		}
		
		/// <summary>
		/// Stores the uid and session that the platform returns after sign-in.
		/// </summary>
		public void Update(long uid, string session)
		{
			this.uid = uid;
			this.session = session;
		}

		public override string ToString()
		{
			return string.Format("{0}, session: {1}, uid: {2}, appId: {3}",
				base.ToString(), session, uid, appId);
		}
	}
	
	/// <summary>
	/// Follows the same pattern: constructor sets the type, Create fills the common fields, and
	/// Update stores the platform's player data.
	/// </summary>
	public class HuaweiLoginInfo : ThirdLoginInfo
	{
		public string playerId { get; private set; }
		public int playerLevel { get; private set; }
		public string appId { get { return "YOUR_HUAWEI_APP_ID"; } }

		public HuaweiLoginInfo()
		{
			this.loginType3rd = EM_LoginType3rd.ByHuaWei;
		}

		public static HuaweiLoginInfo Create(UInt32 clientMsg, bool isRealDevice, bool isAbnormalAccount)
		{
			return new HuaweiLoginInfo()
			{
				IsRealDevice = isRealDevice,
				IsAbnormalAccount = isAbnormalAccount,
				IsVisitor = false,
				ClientMsgVersion = clientMsg,
				Password = "",
				UserName = "",
				LoginCode = "",
				loginType3rd = EM_LoginType3rd.ByHuaWei,
			};
		}

		public void Update(int playerLevel, string playerId)
		{
			this.playerLevel = playerLevel;
			this.playerId = playerId;
		}

		public override string ToString()
		{
			return string.Format("{0}, playerId: {1}, playerLevel: {2}, appId: {3}",
				base.ToString(), playerId, playerLevel, appId);
		}
	}

	/// <summary>
	/// Same pattern again, with Update storing the token and ssoid.
	/// </summary>
	public class OppoLoginInfo : ThirdLoginInfo
	{
		public string token { get; private set; }
		public string ssoid { get; private set; }
		public string appId { get { return "YOUR_OPPO_APP_ID"; } }

		public OppoLoginInfo()
		{
			this.loginType3rd = EM_LoginType3rd.ByOppo;
		}

		public static OppoLoginInfo Create(UInt32 clientMsg, bool isRealDevice, bool isAbnormalAccount)
		{
			return new OppoLoginInfo()
			{
				IsRealDevice = isRealDevice,
				IsAbnormalAccount = isAbnormalAccount,
				IsVisitor = false,
				ClientMsgVersion = clientMsg,
				Password = "",
				UserName = "",
				LoginCode = "",
				loginType3rd = EM_LoginType3rd.ByOppo,
			};
		}

		public void Update(string token, string ssoid)
		{
			this.token = token;
			this.ssoid = ssoid;
		}

		public override string ToString()
		{
			return string.Format("{0}, token: {1}, ssoid: {2}, appId: {3}",
				base.ToString(), token, ssoid, appId);
		}
	}
}
