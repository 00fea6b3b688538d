/*
 * Defines fixed-layout binary messages for the game platform's ad, shop, web-service, wealth, VIP,
 * match and prop traffic, built on BasePacker. Outgoing types override packMsgBody and incoming
 * types override unpackMsgBody. Each calls packField or unpackField once per field in wire order,
 * so that call sequence, not the field declaration order, sets the byte layout. Each _SIZE
 * constant is the byte count of that sequence. Text fields are fixed byte arrays exposed through
 * properties that convert to and from strings via Utils. WmMsgs, PropMsgs and PythonMsg only hold
 * numeric message IDs and buffer lengths.
 */
using System;
using Eldeto.Common;

namespace Eldeto.Common
{
	//新的平台消息，主要是给广告好用的
    public class WPServer2_ShopBuyYingYongBaoReq : BasePacker
	{
		/// <summary>
		/// 980 is the packed body length: 4 (id) + 32 (carrier) + 32 (version) + 768 (buf) + 4 × 4
		/// (user data) + 128 (extend info).
		/// </summary>
		public const int _SIZE = 980;	//消息长度
		private const int BUFF_LEN = 768;	//CompData长度
		private const int EXTEND_LEN = 128;	//ExtendInfo长度

		//msg
		public int		id;				//商品ID
		public int		iUserData0;		//用户自定义数据
		public int		iUserData1;		//用户自定义数据
		public int		iUserData2;		//用户自定义数据
		public int		iUserData3;		//用户自定义数据

		/// <summary>
		/// The buffer is fixed at 32 bytes and is written in full by packMsgBody, so the wire width
		/// stays the same whatever string was stored.
		/// </summary>
		private byte[] strCarrier = new byte[32];	//运营商
		public string Carrier {
			get { return Utils.Utf8BytesToUtf8String(strCarrier); }
			// CopyTo writes from index 0 and throws if the converted byte array is longer than the
			// 32-byte buffer, so callers must keep the UTF-8 form of the value within that length.
			set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strCarrier, 0); }
		}	
		private byte[] strVersion = new byte[32];	//Version
		public string Version {
			get { return Utils.Utf8BytesToUtf8String(strVersion); }
			set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strVersion, 0); }
		}	
		/// <summary>
		/// This 768-byte array is the largest part of the message; Buf's setter follows the same
		/// rule as Carrier's, so its value must fit in 768 UTF-8 bytes.
		/// </summary>
		private byte[] strBuf = new byte[768];	//payInfo
		public string Buf {
			get { return Utils.Utf8BytesToUtf8String(strBuf); }
			set {
				Utils.Utf8StringToUtf8Bytes(value).CopyTo(strBuf, 0); }
		}	
		private byte[] strExtendInfo = new byte[128];	//扩展信息
		public string ExtendInfo {
			get { return Utils.Utf8BytesToUtf8String(strExtendInfo); }
			set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strExtendInfo, 0); }
		}	

		/// <summary>
		/// Leaves every number at 0 and every text buffer all zero bytes, so a message packed right
		/// away carries empty strings.
		/// </summary>
		public WPServer2_ShopBuyYingYongBaoReq()
		{
			//do nothing
		}
		/// <summary>
		/// Each string argument goes through its property setter, so each must fit its buffer (32,
		/// 32, 768 and 128 bytes) or construction throws; extendInfo defaults to an empty string.
		/// </summary>
		public WPServer2_ShopBuyYingYongBaoReq(int shopUnitId,
			string carrier, string version, string buf,int userdata0 = 0, 
			int userdata1 = 0, int userdata2 = 0, int userdata3 = 0,
			string extendInfo = "")
		{
			id			= shopUnitId;
			Carrier		= carrier;	
			Version		= version;		
			Buf			= buf;			
			iUserData0	= userdata0;	
			iUserData1	= userdata1;	
			iUserData2	= userdata2;	
			iUserData3	= userdata3;
			ExtendInfo	= extendInfo;
		}

		/// <summary>
		/// The wire order interleaves the types: id, carrier, version and buf come first, then the
		/// four ints, then extend info. This differs from the field declaration order, and the
		/// receiver depends on this exact sequence.
		/// </summary>
		override protected void packMsgBody()
		{
			packField(id);
			packField(strCarrier);
			packField(strVersion);
			packField(strBuf);
			packField(iUserData0);
			packField(iUserData1);
			packField(iUserData2);
			packField(iUserData3);
			packField(strExtendInfo);
		}

		public override String ToString()
		{
			// Decodes each byte buffer back to a string through its getter, so the log shows text
			// rather than raw bytes.
			return string.Format("{0}: id={1}, Carrier={2}, Version={3}, Buf={4}, iUserData0={5}, iUserData1={6}, iUserData2={7}, iUserData3={8}, ExtendInfo={9}",
				base.ToString(), id, Carrier, Version, Buf, iUserData0, iUserData1, iUserData2, iUserData3, ExtendInfo);
		}
	}

	public class WPServer_Notice_AD_Req : BasePacker
	{
		/// <summary>
		/// 66 = four 4-byte ints (16) + the 50-byte TGID buffer.
		/// </summary>
		public const int _SIZE = 66;
		//msg
		public int 			iUserID;	//UserID
		public int 			iGameID;	//GameID
		public int 			iVersion;	//Version
		public int 			iUserData;	//UserData
		/// <summary>
		/// Only reachable through the TGID property; the setter rejects values whose UTF-8 form
		/// exceeds 50 bytes by way of CopyTo throwing.
		/// </summary>
		private byte[]		strTGID = new byte[50];	//strTGID
		/// <summary>
		/// The four ints are packed before the TGID bytes, even though the constructor takes tgid
		/// first.
		/// </summary>
		protected override void packMsgBody()
		{
			packField(iUserID);
			packField(iGameID);
			packField(iVersion);
			packField(iUserData);
			packField(strTGID);
		}

		public string TGID {
			get { return Utils.Utf8BytesToUtf8String(strTGID); }
			set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strTGID, 0); }
		}
		/// <summary>
		/// The only constructor, so every instance must be given a tgid, user, game and version;
		/// data defaults to 0.
		/// </summary>
		public WPServer_Notice_AD_Req(string tgid, int userId, int gameId, int version, int data = 0)
		{
			iUserID = userId;
			iGameID = gameId;
			iVersion = version;
			iUserData = data;
			TGID = tgid;
		}
		public override String ToString()
		{
			return string.Format("{0}: iUserID={1}, iGameID={2}, iVersion={3}, iUserData={4}, TGID={5}",
				base.ToString(),iUserID, iGameID, iVersion, iUserData,TGID);
		}
	}

	/// <summary>
	/// Implements ISelfSize so code that handles a run of units can ask each one its fixed length
	/// through GetSize.
	/// </summary>
	public class ADUnit : BasePacker, ISelfSize
	{
		/// <summary>
		/// 460 = adID (4) + picID (4) + iUserData1 (4) + the 448-byte URL buffer, the same value
		/// GetSize returns.
		/// </summary>
		public const int _SIZE = 460;	//消息长度
		private const int AD_LEN = 448;	//AD长度

		//msg
		public int adID;		//广告ID       
		public int picID;	    //广告图片ID   
		public int iUserData1;	//用户自定义数据1
		private byte[] strUrl = new byte[448];
		/// <summary>
		/// Read-only because the URL only ever arrives by unpacking; there is no setter.
		/// </summary>
		public string Url {
			get { return Utils.Utf8BytesToUtf8String(strUrl); }
		}

		public ADUnit()
		{
			//do nothing
		}
		public int GetSize()
		{
			return _SIZE;
		}

		/// <summary>
		/// Reads three ints and then fills all 448 bytes of strUrl, so each unit consumes exactly
		/// _SIZE bytes of input.
		/// </summary>
		protected override void unpackMsgBody()
		{
			unpackField(ref adID);	
			unpackField(ref picID);
			unpackField(ref iUserData1);
			unpackField(strUrl);	
		}
		public override String ToString()
		{
			return string.Format("{0}: adID={1}, picID={2}, iUserData1={3}, Url={4}",
				base.ToString(), adID, picID, iUserData1, Url);
		}
	}

	/// <summary>
	/// The generic argument ties this response to ADUnit records; the body keeps the unit bytes as
	/// a raw block.
	/// </summary>
	public class WPServer_AdResp:HeadBodyTail<ADUnit>
	{
		/// <summary>
		/// 1026 = flag byte + count byte + the 1024-byte raw block.
		/// </summary>
		public const int _SIZE = 1026;
		//msg
		private byte flag;
		private byte bNum;
		private byte[] buff = new byte[1024];
		
		/// <summary>
		/// flag and bNum are read as single bytes ahead of the block; all 1024 bytes of buff are
		/// read whatever bNum holds.
		/// </summary>
		protected override void unpackMsgBody()
		{
			unpackField(ref flag);
			unpackField(ref bNum);
			unpackField(buff);
		}
		/// <summary>
		/// Adds only a trailing space to the base text, so flag, bNum and the block contents do not
		/// show in logs.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0} ", base.ToString());
		}
	}

	public class WPServer_NoticeADClick : BasePacker
	{
		/// <summary>
		/// 12 = three 4-byte ints: user, game and ad ID.
		/// </summary>
		public const int _SIZE = 12;
		//msg
		public int 			iUserID;	//UserID
		public int 			iGameID;	//GameID
		public int 			iAdID;	//AdID

		protected override void packMsgBody()
		{
			packField(iUserID);
			packField(iGameID);
			packField(iAdID);
		}
		/// <summary>
		/// The empty constructor leaves all three IDs at 0 for callers that fill the fields
		/// directly.
		/// </summary>
		public WPServer_NoticeADClick(){}
		public WPServer_NoticeADClick(int userId, int gameId, int adId)
		{
			iUserID = userId;
			iGameID = gameId;
			iAdID = adId;
		}
		public override String ToString()
		{
			return string.Format("{0}: iUserID={1}, iGameID={2}, iAdID={3}",
				base.ToString(), iUserID, iGameID,iAdID);
		}
	}

	public class MS_Msg_WebService_Req : BasePacker//webservice消息
	{
		public const int MAX_STR_LEN = 1004;
		/// <summary>
		/// 1020 is the maximum: 4 + 4 + 4 + 4 header bytes plus the 1004-byte string buffer. The
		/// packed body is shorter whenever iStrLen is below 1004.
		/// </summary>
		public const int _SIZE = 1020;	//消息长度
		//msg
		public uint dwUserID;
		public uint dwKey;
		public uint dwReserved;
		/// <summary>
		/// iStrLen must lie between 0 and MAX_STR_LEN. packMsgBody indexes the buffer with it, so a
		/// larger value throws IndexOutOfRangeException, and a value of 0 or less sends no string
		/// bytes.
		/// </summary>
		public int iStrLen;
		public byte[] strJsonParams = new byte[MAX_STR_LEN];	//Params

		protected override void packMsgBody()
		{
			packField(dwUserID);
			packField(dwKey);
			packField(dwReserved);
			packField(iStrLen);
			// Sends only the first iStrLen bytes one at a time; for example iStrLen = 20 packs 16
			// header bytes + 20 = 36 bytes, not 1020.
			for(int i=0; i<iStrLen; i++)
			{
				packField(strJsonParams[i]);
			}
		}
		/// <summary>
		/// Decodes the whole 1004-byte buffer as GBK rather than only iStrLen bytes, so the result
		/// depends on the bytes after the counted length.
		/// </summary>
		public string JsonParams {
			get { return Utils.EncodedBytesToString(strJsonParams, "GBK"); }
		}

		public override string ToString()
		{
			return string.Format("{0} : dwUserID={1}, dwKey={2}, dwReserved={3}, iStrLen={4}, JsonResult={5}", base.ToString(), dwUserID, dwKey, dwReserved, iStrLen, JsonParams);
		}
	}

	public class MS_Msg_WebService_Resp : BasePacker//webservice消息
	{
		public const int MAX_STR_LEN = 1004;
		/// <summary>
		/// Same layout as the request: a 16-byte header followed by up to 1004 result bytes, 1020
		/// at most.
		/// </summary>
		public const int _SIZE = 1020;	//消息长度
		//msg
		public uint dwUserID;
		public uint dwKey;
		public uint dwReserved;
		public int iStrLen;
		public byte[] strJsonResult = new byte[MAX_STR_LEN];	//Result

		protected override void unpackMsgBody()
		{
			unpackField(ref dwUserID);
			unpackField(ref dwKey);
			unpackField(ref dwReserved);
			unpackField(ref iStrLen);
			// The length read just before is passed along, so only iStrLen bytes land in
			// strJsonResult; the rest of the array keeps what it held before.
			unpackField(strJsonResult, iStrLen);
		}
		/// <summary>
		/// Like JsonParams, this decodes the full 1004-byte buffer with the GBK encoding.
		/// </summary>
		public string JsonResult {
			get { return Utils.EncodedBytesToString(strJsonResult, "GBK"); }
		}

		public override string ToString()
		{
			return string.Format("{0} : dwUserID={1}, dwKey={2}, dwReserved={3}, iStrLen={4}, JsonResult={5}", base.ToString(), dwUserID, dwKey, dwReserved, iStrLen, JsonResult);
		}
	}

	/// <summary>
	/// 可更新字段在此添加，别在下面写枚举了。
	/// </summary>
	public partial class Update_UserNewVIPInfo_Res : BasePacker
	{
		/// <summary>
		/// Each member is a separate bit, 0x2 through 0x200, so several can be OR-ed into
		/// iUpdateflag. For example enGold | enVipLevel = 0x84. All fit in the 16-bit field.
		/// </summary>
		public enum UPDATE_FLAG : int
		{
			enGoldIngot			= 0x2,								//不影响其他字段 字段功能：更新GoldIngots
			enVipLevel			= 0x4,								//不影响其他字段 字段功能：更新iVIPLevel
			enNewVIP			= 0x8,								//可影响其他字段 字段功能：更新bNewVIP
			enNewVIPActive		= 0x10,								//可影响其他字段 字段功能：更新bNewVIPActive
			enNewVIPPoint		= 0x20,								//可影响其他字段 字段功能：更新iNewVIPPoint
			enNewVIPExpireTime	= 0x40,								//不影响其他字段 字段功能：更新dwNewVIPTime
			enGold				= 0x80,								//不影响其他字段 字段功能：更新iGold
			enRealName			= 0x100,							//不影响其他字段 字段功能：更新realName
			enRecharge			= 0x200								//不影响其他字段 字段功能：是否开启充值通道
		}

		/// <summary>
		/// Sums to 38 bytes, one term per unpackField call in order, with the 8 standing for the
		/// double expiry time.
		/// </summary>
		public const int _SIZE = 4 + 2 + 1 + 1 + 4 + 4 + 4 + 1 + 1 + 4 + 8 + 4;
		public uint ulId;							          //玩家ID
		/// <summary>
		/// Holds a bitwise combination of UPDATE_FLAG values; it is a ushort, so only the low 16
		/// bits of any flag can be carried.
		/// </summary>
		public ushort iUpdateflag;					          //由客服端填定，如上述枚举定义。
		public byte byReserved;								  //保留，检测玩家是否在大厅状态。0.不在大厅 WPS游戏Handle.Reg上线除外 1.在大厅
		public byte byIsRealName;							  //玩家是否实名认证 32-1 1字节 0无认证 1实名认证
		public int iGoldIngots;							      //玩家元宝
		public int iDiffGold;						          //玩家金币差值 调试用
		public int iNewVIPLevel;					          //VIP等级
		public byte bNewVIP;						          //是否新增VIP功能
		public byte bNewVIPActive;					          //VIP是否有效
		public int iNewVIPPoint;					          //成长值
		public double dbNewVIPExpireTime;							  //VIP有效期限 float64类型
		public uint ulKey;						              //校验字段 A+(iGoldIngot<<1) + (iVipLevel<<2) + (iNewVip<<3)+(iNewVipActive<<4)+(iNewVipPoint<<5)+(iNewVipTime<<6)+(UserID<<7)+100
		/// <summary>
		/// Exposes only bit 0 of byIsRealName, so other bits in that byte survive reads and writes.
		/// </summary>
		public byte bRealName
		{
			get { return (byte)(byIsRealName & 0x0001); }
			// Clears bit 0 and ORs in the low bit of value. For example, with byIsRealName = 0x06,
			// setting 1 gives (0x06 & 0xFE) | 1 = 0x07, and setting 2 keeps bit 0 clear because 2
			// & 0x01 = 0.
			set { byIsRealName = (byte)((byIsRealName & 0xFE) | (value & 0x01));}
		}
		public bool IsInGame
		{
			get
			{
				// Any nonzero byReserved counts as true, not just 1.
				return byReserved != 0 ? true : false;
			}
		}



		/// <summary>
		/// Reads the twelve fields in declaration order, 38 bytes in all, matching _SIZE.
		/// </summary>
		protected override void unpackMsgBody()
		{
			unpackField(ref ulId);
			unpackField(ref iUpdateflag);
			unpackField(ref byReserved);
			unpackField(ref byIsRealName);
			unpackField(ref iGoldIngots);
			unpackField(ref iDiffGold);
			unpackField(ref iNewVIPLevel);
			unpackField(ref bNewVIP);
			unpackField(ref bNewVIPActive);
			unpackField(ref iNewVIPPoint);
			unpackField(ref dbNewVIPExpireTime);
			unpackField(ref ulKey);
		}

		public override string ToString()
		{
			return string.Format("{0} : ulId={1}, iUpdateflag={2}, iGoldIngots={3}, iNewVIPLevel={4}, ulKey={5}, iDiffGold={6},byReserved={7}",
				base.ToString(), ulId,iUpdateflag, iGoldIngots, iNewVIPLevel, ulKey, iDiffGold,byReserved);
		}
	}

	public class WPServer2_Update_Wealth : BasePacker		//财富更新消息
	{
		/// <summary>
		/// 24 = userID (4) + iDifMoney (4) + iDifLottery (4) + three reserved ints (12).
		/// </summary>
		public const int _SIZE = 24;
		public uint		userID;		//用户id
		public int		iDifMoney;		//钱差
		public int		iDifLottery;		//奖券差
		public int[]    iReserved = new int[3];			//保留，暂定存_WPS_Game_Update_Extend(uint). 值为2的时候财富变化了，不是2bit
	
		protected override void unpackMsgBody()
		{
			unpackField(ref userID);
			unpackField(ref iDifMoney);
			unpackField(ref iDifLottery);
			// Fills all three elements of the preallocated array, so its length of 3 fixes 12
			// bytes of the layout.
			unpackField(iReserved);
		}
		public override string ToString()
		{
			return string.Format("{0}, UserId: {1}, IDifMoney: {2}, IDifLottery: {3}, IReserved: {4}", base.ToString(), userID, iDifMoney, iDifLottery, iReserved);
        }
	}

    #region Cash
	public class _MS_MSG_Cash_Req : BasePacker
	{
		/// <summary>
		/// The request carries only one reserved 4-byte value.
		/// </summary>
		public const int _SIZE = 4;	//消息长度
		//msg
		public uint  dwReserved1;		//保留
		
		protected override void packMsgBody()
		{
			packField(dwReserved1);
		}
		
		override public string ToString()
		{
			return string.Format("{0} : dwReserved1={1} ", base.ToString(), dwReserved1);
		}
	}
	
	public class _MS_MSG_Cash_Resp : BasePacker
	{
		/// <summary>
		/// 16 = user ID (4) + cash (4) + the 8-byte reserved long.
		/// </summary>
		public const int _SIZE = 16;	//消息长度
		//msg
		public uint dwUserid;			// 玩家ID
		public int  iCash;			//现金数额
		public long llReserved1;		//保留
		
		protected override void unpackMsgBody()
		{
			unpackField(ref dwUserid);
			unpackField(ref iCash);
			unpackField(ref llReserved1);
		}
		
		override public string ToString()
		{
			return string.Format("{0} : dwUserID = {1},iCash = {2},llReserved1={3} ", base.ToString(),dwUserid ,iCash, llReserved1);
		}
	}
    #endregion

	#region GoldIngots

	public class _MS_MSG_GoldIngots_Req : BasePacker
	{
		/// <summary>
		/// As with the cash request, one reserved uint makes up the whole 4-byte body.
		/// </summary>
		public const int _SIZE = 4;	//消息长度
		//msg
		public uint  dwReserved1;		//保留
		
		protected override void packMsgBody()
		{
			packField(dwReserved1);
		}
		
		override public string ToString()
		{
			return string.Format("{0} : dwReserved1={1} ", base.ToString(), dwReserved1);
		}
	}
	
	public class _MS_MSG_GoldIngots_Resp : BasePacker
	{
		/// <summary>
		/// 14 = user ID (4) + the 8-byte ingot amount (a long despite the int-style name) + the
		/// 2-byte reserved short.
		/// </summary>
		public const int _SIZE = 14;	//消息长度
		//msg
		public uint dwUserid;			// 玩家ID
		public long iGoldIngots;			//元宝数额
		public short wReserved1;		//保留
		
		protected override void unpackMsgBody()
		{
			unpackField(ref dwUserid);
			unpackField(ref iGoldIngots);
			unpackField(ref wReserved1);
		}
		
		override public string ToString()
		{
			return string.Format("{0} : dwUserID = {1},iGoldIngots = {2},wReserved1={3} ", base.ToString(),dwUserid ,iGoldIngots, wReserved1);
		}
	}
    #endregion

	#region Match相关

	/// <summary>
	/// Message IDs are bytes, so each must fit 0–255; the values run from 32 to 64 and then from 80
	/// to 89, with some numbers left out.
	/// </summary>
	public class WmMsgs
	{
		public const byte WMATCH_SERVER_MSG 					= 7;	//房间服务器交互
		public const byte MATCH_MSG_MATCHENTRY_REQ 				= 32;	//比赛列表请求
		public const byte MATCH_MSG_MATCHENTRY_LIST_RESP		= 33;	//比赛列表回应
		public const byte MATCH_MSG_MATCHENTRY_DETAIL_REQ       = 34;	//比赛详情请求
		public const byte MATCH_MSG_MATCHENTRY_DETAIL_RESP      = 35;	//比赛详情回应
		public const byte MATCH_MSG_MATCHENTRY_ACT_REQ      	= 36;	//比赛报名、退赛请求
		public const byte MATCH_MSG_MATCHENTRY_ACT_RESP     	= 37;	//比赛报名、退赛回复
		public const byte MATCH_MSG_PUSHUIMSG              		= 38;	//比赛体现阶段、人数
		public const byte MATCH_MSG_PUSHUIMSG_UPDATE            = 39;	//比赛体现阶段、人数更新
		public const byte MATCH_MSG_RANK_REQ                    = 40;	//比赛排名请求
		public const byte MATCH_MSG_RANK_RESP                   = 41;	//比赛排名回应
		public const byte MATCH_MSG_REQ_CLIENT_LOGIN_GS         = 42;	//请求客户端登录游戏服务器
		public const byte MATCH_MSG_AWARDROOM_REQ               = 43;	//奖券分配方案请求
		public const byte MATCH_MSG_AWARDROOM_LIST_RESP 		= 44;	//奖券分配方案回复
		public const byte MATCH_MSG_AWARDROOM_PICKUP 			= 45;	//比赛领取总奖池
		public const byte MATCH_MSG_AWARDROOM_PICKUP_BAG 		= 46;	//比赛领取奖包
		public const byte MATCH_MSG_AWARDROOM_PICKUP_RESP 		= 47;	//比赛领取总奖池回应
		public const byte MATCH_MSG_RANK_UPDATE               	= 48;	//比赛排名更新
		public const byte MATCH_MSG_MATCH_CUTRETURN             = 49;	//比赛淘汰奖
		public const byte MATCH_MSG_MATCHENTRY_RULE_RESP		= 50;	//比赛报名规则回复
		public const byte MATCH_MSG_MATCHENTRY_SUB_REQ			= 52;	//报名子比赛
		public const byte MATCH_MSG_MATCHENTRY_SUB_RESP			= 53;	//报名子比赛回应
		public const byte MATCH_MSG_AWARDROOM_REQ2              = 54;	//请求发放总奖池
		public const byte MATCH_MSG_AWARDROOM_LIST_RESP2 		= 55;	//请求发放总池回复
		public const byte MATCH_MSG_PICPASS_LIST				= 56;	//UI配置, EntryIndex，EntryIndex，...
		public const byte MATCH_MSG_MATCHENTRYTOP_REQ			= 57;	//置顶比赛列表请求
		public const byte MATCH_MSG_MATCHENTRYTOP_LIST_RESP		= 58;	//置顶比赛列表回复
		public const byte MATCH_MSG_MATCHENTRYSUB_LIST_RESP2	= 59;	//多房间列表回复2，支持主比赛、子比赛
		public const byte MATCH_MSG_MATCHENTRY_DETAIL_REQ2		= 60;	//比赛报名详情请求2
		public const byte MATCH_MSG_MATCHENTRY_RULE_RESP2		= 62;	//比赛报名规则回复2
		public const byte MATCH_MSG_MATCHENTRYSTATS_QUERY		= 63;	//当前参加的赛事数量查询请求
		public const byte MATCH_MSG_MATCHENTRYSTATS_LIST_RESP	= 64;	//当前参加的赛事数量查询回复
		public const byte MATCH_MSG_USERSIGNUP_INFOEX			= 88;	//收到消息： 用户上来批量报名赛事的消息，批量查询结果通知

		/// <summary>
		/// Buffer lengths for match-related string fields; they are plain ints and are not
		/// themselves message IDs.
		/// </summary>
		public const int ID_MATCH_LEN_16		= 16;
		public const int ID_MATCH_LEN_32		= 32;
		public const int ID_MATCH_LEN_64		= 64;
		public const int ID_MATCH_LEN_49		= 49;
		public const int ID_MATCH_LEN_128		= 128;
		public const int ID_MATCH_LEN_256		= 256;
		public const int ID_MATCH_LEN_512		= 512;
		public const int ID_MATCH_LEN_768		= 768;
		public const int ID_MATCH_LEN_1000		= 1000;

		public const byte MATCH_MSG_MATCHCITYCONFIG_LIST		= 80;	//比赛城市配置列表
		public const byte MATCH_MSG_USERSIGNUP_INFO				= 81;	//用户报名信息
		public const byte MATCH_MSG_USERSIGNUP_INFO_UPDATE_RET	= 82;	//用户报名信息更新结果
		public const byte MATCH_MSG_HONNORROOM_REQ				= 83;	//荣誉室请求
		public const byte MATCH_MSG_HONNORROOM_LIST_RESP		= 84;	//荣誉室列表回复
	}
	/// <summary>
	/// Kept as a constant holder beside WmMsgs; the sub-IDs here start again at 1.
	/// </summary>
	public class PropMsgs
	{
		public const byte WPS_PROP_MSG							= 8;	//房间服务器交互

		public const byte PROP_SERVER_GAMEPROPINFO              = 1;	//服务器->客户端  道具开关，价格等
		public const byte PROP_SERVER_USERPROPINFO              = 2;	//服务器->客户端  第一帧玩家道具数量
		public const byte PROP_MODULE_BUY               	    = 3;	//客户端->服务器  购买道具
		public const byte PROP_SERVER_BUY_RESULT             	= 4;	//服务器->客户端  购买结果 

		public const byte PROP_MODULE_PRESENT	                = 5;	//客户端->服务器  赠送道具
		public const byte PROP_SERVER_PRESENT_RESULT            = 6;	//服务器->客户端  赠送结果

		public const byte PROP_MODULE_USE     	                = 7;	//客户端->服务器  使用道具
		public const byte PROP_SERVER_USE_RESULT            	= 8;	//服务器->客户端  使用结果

		public const byte PROP_SERVER_GAMEPROPINFO_OK           = 9;	//服务器->客户端  道具开关，价格等 发送结束标记
		public const byte PROP_SERVER_USERPROPINFO_OK           = 10;	//服务器->客户端  第一帧玩家道具数量 发送结束标记

		public const byte PROP_USE_LITTLESPEAKER                = 11;	//客户端->任何服务器  使用小喇叭
		public const byte PROP_BANK_DRAW_MONEY_MSG              = 12;	//客户端->服务器  	//银行系统
		public const byte PROP_BANK_DRAW_MONEY_RESULT           = 13;	//服务器->客户端  	//银行系统
		public const byte PROP_BANK_SAVE_MONEY_MSG              = 14;	//客户端->服务器  	//银行系统
		public const byte PROP_BANK_SAVE_MONEY_RESULT           = 15;	//服务器->客户端  	//银行系统
		public const byte PROP_BANK_CHANGE_PSW_MSG              = 16;	//客户端->服务器  	//银行系统
		public const byte PROP_BANK_CHANGE_PSW_RESULT           = 17;	//服务器->客户端  	//银行系统

		public const byte PROP_EPAY_CHECK_CARD_MSG              = 18;	//客户端->服务器  	//易支付系统
		public const byte PROP_EPAY_CHECK_CARD_RESULT           = 19;	//服务器->客户端  	//易支付系统
		public const byte PROP_EPAY_DO_PAY_MSG                  = 20;	//客户端->服务器  	//易支付系统
		public const byte PROP_EPAY_DO_PAY_RESULT               = 21;	//服务器->客户端  	//易支付系统
		public const byte PROP_SERVER_EXCHANGE_RESULT           = 22;	//服务器->客户端  兑换结果
		public const byte PROP_SERVER_USERPROPINFO21            = 23;   //服务器->客户端  查询玩家道具，2012-03，兼容版
		public const byte PROP_BANK_DRAW_MONEY_MSG32            = 24;   //客户端->服务器  	//银行系统	32字节变长
		public const byte PROP_BANK_CHANGE_PSW_MSG32            = 25;   //客户端->服务器  	//银行系统	32字节变长
		public const byte PROP_OPERATE							= 26;	//道具操作     兼容13及OwnerType String
		public const byte PROP_OPERATE_RESULT					= 27;	//道具操作返回 兼容13及OwnerType String

		public const byte PROP_SERVER_BET_RESULT                = 28;	//服务器->客户端 激情投注结果
		public const byte PROP_SERVER_WIN_RESULT                = 29;	//服务器->客户端 激情比赛奖励结果
		public const byte PROP_SERVER_REWARD_RESULT             = 30;	//服务器->客户端 激情投注返奖结果

		/// <summary>
		/// Lengths shared by prop message buffers; CHAT_DATA_LEN sets the size of
		/// Prop_Use_LittleSpeaker's text block.
		/// </summary>
		public const int CARD_NUM_LEN           = 22;//卡号长度
		public const int USER_ID_LEN            = 33;//晒元宝截图长度
		public const int RESULT_STR_LEN         = 160;//描述过程字符串
		public const int CHAT_DATA_LEN          = 256;//喇叭聊天信息长度
	}

	#region V11道具
	public class Prop_GamePropInfo : BasePacker		//道具开关，价格等
	{
		/// <summary>
		/// A single 2-byte prop ID per record.
		/// </summary>
		public const int _SIZE = 2;
		public ushort wPropId;			//道具Id

		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
		}
	}

	public class Prop_GamePropInfo_List : NetMsg_List<Prop_GamePropInfo>
	{
		/// <summary>
		/// 1020 is the size cap of the list message; each entry is a 2-byte Prop_GamePropInfo.
		/// </summary>
		public const int _SIZE = 1020;
	}

	public class Prop_UserPropInfo : BasePacker		//玩家道具信息
	{
		/// <summary>
		/// 12 = prop ID (2) + count (2) + the 8-byte double expiry time.
		/// </summary>
		public const int _SIZE = 12;
		public ushort wPropId;			//道具Id
		public short sNum;				//玩家拥有道具数量
		public double dExpireTime;			//过期时间

		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref sNum);
			unpackField(ref dExpireTime);
		}
	}

	public class Prop_UseProp : BasePacker		//使用道具
	{
		public const int _SIZE = 4;
		public ushort wPropId;			//道具Id
		public short sNum;				//数量

		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref sNum);
		}
	}

	public class Prop_UseProp_Result : BasePacker		//使用结果
	{
		public const int _SIZE = 5;
		public ushort		wPropId;			//道具Id
		public short		sNum;				//数量
		public byte		byResult;			//结果1使用成功，0其他

		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref sNum);
			unpackField(ref byResult);
		}
	}

	public class Prop_ExchangeProp_Result : BasePacker		//兑换结果
	{
		/// <summary>
		/// 11 = prop ID (2) + count (2) + received count (2) + money (4) + result (1).
		/// </summary>
		public const int _SIZE = 11;
		public ushort		wPropId;			//道具Id
		public short		sNum;				//数量
		public short		sReceivedRosNum;	//实际获得的胡牌券数量，因为道具可能增加
		public int			lExchangeMoney;		//兑换获得的金币数量
		public byte		byResult;			//结果1兑换成功，0其他

		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref sNum);
			unpackField(ref sReceivedRosNum);
			unpackField(ref lExchangeMoney);
			unpackField(ref byResult);
		}
	}

	public class Prop_PresentProp : BasePacker		//赠送道具
	{
		/// <summary>
		/// 8 = target user (4) + prop ID (2) + count (2); the result form adds one result byte for
		/// 9.
		/// </summary>
		public const int _SIZE = 8;
		public uint		ToUserId;			//赠送的目标
		public ushort		wPropId;			//道具Id
		public short		sNum;				//数量

		protected override void unpackMsgBody()
		{
			unpackField(ref ToUserId);
			unpackField(ref wPropId);
			unpackField(ref sNum);
		}
	}

	public class Prop_PresentProp_Result : BasePacker		//赠送结果
	{
		public const int _SIZE = 9;
		public uint		ToUserId;			//赠送的目标
		public ushort		wPropId;			//道具Id
		public short		sNum;				//数量
		public byte		byResult;			//结果1赠送成功，0其他

		protected override void unpackMsgBody()
		{
			unpackField(ref ToUserId);
			unpackField(ref wPropId);
			unpackField(ref sNum);
			unpackField(ref byResult);
		}
	}

	public class Prop_BuyProp : BasePacker		//购买道具
	{
		public const int _SIZE = 4;
		public ushort		wPropId;			//道具Id
		public short		sNum;				//数量

		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref sNum);
		}
	}

	public class Prop_BuyProp_Result : BasePacker		//购买结果
	{
		public const int _SIZE = 5;
		public ushort		wPropId;			//道具Id
		public short		sNum;				//数量
		public byte		byResult;			//结果0失败，1成功， 2金币不够 3元宝不够 4或券不够
		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref sNum);
			unpackField(ref byResult);
		}
	}
	#endregion

	#region 3.x道具相关

	public class Prop_UserPropInfo13 : BasePacker		//玩家道具信息
	{
		/// <summary>
		/// 16 = kind (2) + prop ID (2) + count (4) + the 8-byte double expiry time.
		/// </summary>
		public const int _SIZE = 16;
		public ushort		wKindId;		//道具大类
		public ushort		wPropId;		//道具Id
		public int			iNum;			//数量
		public double		dExpireTime;	//过期时间

		public DateTime ExpireTime
		{
			get
			{
				// The cast to long drops any fractional part before conversion, so 1.9 and 1.0
				// give the same DateTime.
				return CommonUtils.ConvertLongToDateTimeForCPP((long)dExpireTime);
			}
		}
		public EM_PropKind Kind
		{
			get
			{
				// A plain enum cast with no range check, so a kind number missing from EM_PropKind
				// still yields a value of that enum type.
				return (EM_PropKind)(wKindId);
			}
		}
		public PropTypeId PropId
		{
			get
			{
				return (PropTypeId)wPropId;
			}
		}
		protected override void unpackMsgBody()
		{
			unpackField(ref wKindId);
			unpackField(ref wPropId);
			unpackField(ref iNum);
			unpackField(ref dExpireTime);
		}
	}
	/// <summary>
	/// Same 1020-byte cap as the V11 list, but the entries are the 16-byte Prop_UserPropInfo13
	/// records.
	/// </summary>
	public class Prop_UserPropInfo_List : NetMsg_List<Prop_UserPropInfo13>
	{
		public const int _SIZE = 1020;
	}    

	public class Prop_UseProp13 : BasePacker		//使用道具
	{
		/// <summary>
		/// In the 13-suffixed types the count grows to a 4-byte int, so this body is 2 + 4 = 6
		/// bytes against 4 in the V11 Prop_UseProp.
		/// </summary>
		public const int _SIZE = 6;
		public ushort			wPropId;		//道具Id
		public int				iNum;			//数量

		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref iNum);
		}
	}

	public class Prop_UseProp_Result13 : BasePacker		//使用结果
	{
		public const int _SIZE = 7;
		public ushort			wPropId;		//道具Id
		public int				iNum;			//数量
		public byte				byResult;		//结果1使用成功，0其他

		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref iNum);
			unpackField(ref byResult);
		}
	}

	public class Prop_ExchangeProp_Result13 : BasePacker		//兑换结果
	{
		/// <summary>
		/// 15 = prop ID (2) + count (4) + received count (4) + money (4) + result (1).
		/// </summary>
		public const int _SIZE = 15;
		public ushort			wPropId;			//道具Id
		public int				iNum;				//数量
		public int				iReceivedRosNum;	//实际获得的胡牌券数量，因为道具可能增加
		public int				lExchangeMoney;		//兑换获得的金币数量
		public byte				byResult;			//结果1兑换成功，0其他

		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref iNum);
			unpackField(ref iReceivedRosNum);
			unpackField(ref lExchangeMoney);
			unpackField(ref byResult);
		}
	}

	public class Prop_PresentProp13 : BasePacker		//赠送道具
	{
		/// <summary>
		/// 10 = target user (4) + prop ID (2) + count (4); the result form adds a result byte for
		/// 11.
		/// </summary>
		public const int _SIZE = 10;
		public UInt32			ToUserId;		//赠送的目标
		public ushort			wPropId;		//道具Id
		public int				iNum;			//数量

		protected override void unpackMsgBody()
		{
			unpackField(ref ToUserId);
			unpackField(ref wPropId);
			unpackField(ref iNum);
		}
	}

	public class Prop_PresentProp_Result13 : BasePacker		//赠送结果
	{
		public const int _SIZE = 11;
		public UInt32			ToUserId;		//赠送的目标
		public ushort			wPropId;		//道具Id
		public int				iNum;			//数量
		public byte				byResult;		//结果1赠送成功，0其他

		protected override void unpackMsgBody()
		{
			unpackField(ref ToUserId);
			unpackField(ref wPropId);
			unpackField(ref iNum);
			unpackField(ref byResult);
		}
	}

	public class Prop_BuyProp13 : BasePacker		//购买道具
	{
		public const int _SIZE = 6;
		public ushort			wPropId;		//道具Id
		public int				iNum;			//数量

		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref iNum);
		}
	}

	public class Prop_BuyProp_Result13 : BasePacker		//购买结果
	{
		public const int _SIZE = 7;
		public ushort		wPropId;		//道具Id
		public int			iNum;			//数量
		public byte			byResult;		//结果0失败，1成功， 2金币不够 3元宝不够 4或券不够
		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref iNum);
			unpackField(ref byResult);
		}
	}
	#endregion

	#region 激情竞猜
	public class Prop_BetProp_Result13 : BasePacker		//投注道具
	{
		/// <summary>
		/// The three guess-related results share this 7-byte layout: prop ID (2), count (4) and
		/// result (1).
		/// </summary>
		public const int _SIZE = 7;
		public ushort		wPropId;		//道具Id
		public int			iNum;			//数量
		public byte			byResult;		//结果0失败，1成功， 2余额不够
		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref iNum);
			unpackField(ref byResult);
		}
	}

	public class Prop_WinProp_Result13 : BasePacker		//返奖道具
	{
		public const int _SIZE = 7;
		public ushort		wPropId;		//道具Id
		public int			iNum;			//数量
		public byte			byResult;		//结果0失败，1成功， 2余额不够
		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref iNum);
			unpackField(ref byResult);
		}
	}

	public class Prop_RewardProp_Result13 : BasePacker		//奖励道具
	{
		public const int _SIZE = 7;
		public ushort		wPropId;		//道具Id
		public int			iNum;			//数量
		public byte			byResult;		//结果0失败，1成功， 2余额不够
		protected override void unpackMsgBody()
		{
			unpackField(ref wPropId);
			unpackField(ref iNum);
			unpackField(ref byResult);
		}
	}
	#endregion

	public class Prop_GamePropInfo_OK : BasePacker		//道具开关，价格等 发送结束标记
	{
		/// <summary>
		/// End-of-sequence markers carry no body; unpackMsgBody reads nothing, so receiving the
		/// message type alone signals completion.
		/// </summary>
		public const int _SIZE = 0;

		protected override void unpackMsgBody()
		{
		}
	}

	public class Prop_UserPropInfo_OK : BasePacker		//玩家道具信息 发送结束标记
	{
		public const int _SIZE = 0;

		protected override void unpackMsgBody()
		{
		}
	}

	public class Prop_Use_LittleSpeaker : BasePacker 	//使用小喇叭
	{
		/// <summary>
		/// 265 = user ID (4) + prop ID (2) + three colour bytes + the 256-byte text block.
		/// </summary>
		public const int _SIZE = 265;
		public uint			userId;
		public ushort			wPropId;
		public byte			r;
		public byte			g;
		public byte			b;
		public byte[] strDat = new byte[PropMsgs.CHAT_DATA_LEN];
		//修正数据包的大小，因为如果带有0，数据传输会出错，通过逗号来区分
		public void Fix(int msgSize, int curSize)
		{
			// Writes a terminating zero at index 256 - msgSize + curSize - 1. For example, msgSize
			// 10 and curSize 4 give index 249. The result must fall within 0–255 or the array
			// access throws.
			strDat[256 - msgSize + (curSize-1)] = 0;			
		}
		/// <summary>
		/// Returns the space left after the text, less one byte for a terminator.
		/// </summary>
		public int GetFreeSize()
		{
			// Finds the first zero byte; without one the full buffer length of 256 is used.
			int len = Array.IndexOf(strDat, (byte)0);
			// With the first zero at 100 the result is 256 - 100 - 1 = 155; with no zero it is -1.
			return 256 - (len < 0 ? strDat.Length : len) - 1;
		}
		protected override void unpackMsgBody()
		{
			unpackField(ref userId);
			unpackField(ref wPropId);
			unpackField(ref r);
			unpackField(ref g);
			unpackField(ref b);
			unpackField(strDat);
		}
	}

	/// <summary>
	/// Not a packer itself; it is the payload type read inside Prop_Operate_Result.
	/// </summary>
	public class Prop_Operate
	{
		/// <summary>
		/// 24 matches six 4-byte fields, so op is counted as 4 bytes on the wire.
		/// </summary>
		public const int _SIZE = 24;
		public PROP_OP	op;				//0 查询 1 扣除	2增加 3结果通知
		public uint		userID;			//user id
		public uint		toUserID;		//to user id
		public uint		dwPropId;		//道具Id
		public int		iNum;			//数量
		public int		iRemain;		//结果的剩余数量
	}

	public class Prop_Operate_Result : BasePacker		//操作结果
	{
		/// <summary>
		/// 28 = the 24-byte embedded operation + the 4-byte result code.
		/// </summary>
		public const int _SIZE = 28;
		public Prop_Operate		aOP;			//原始操作结果
		public uint				dwResult;		//结果0成功，1未知错误，2道具不够不够

		/// <summary>
		/// The embedded operation is read first and the result code follows it.
		/// </summary>
		protected override void unpackMsgBody()
		{
			unpackField(ref aOP);
			unpackField(ref dwResult);
		}

	}

    #endregion

    #region Python消息

	public class PythonMsg
	{
		/// <summary>
		/// Unlike the byte-sized IDs above, this ID is a uint, so it cannot be stored in a byte
		/// message-type field.
		/// </summary>
		public const uint ID_GAME_CONFIG = 0x530001;										//!< 读取游戏配置
	}
	#endregion
}
