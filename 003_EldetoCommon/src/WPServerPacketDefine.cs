/*
 * Builds and reads the fixed-layout message bodies exchanged with the server. Each class is a
 * BasePacker that writes its fields in packMsgBody for requests or reads them in unpackMsgBody for
 * replies, and the order of the packField/unpackField calls fixes the byte layout. Text travels in
 * fixed-size byte arrays, which properties turn into strings through Utils as either UTF-8 or GBK.
 * Replies that carry a count plus a raw buffer expose typed lists through ItemsHelper.GetItems,
 * using BindItem, ITEM and PerfectAwardUnit as element types. Segmented customer-info replies are
 * joined in the static WPServer_GameCustomerInfo_Resp_All.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Eldeto.Common;

//负责打包收据的类

namespace Eldeto.Common
{
    //绑定信息
    public class BindItem : BasePacker
    {
        public byte[] _strBindCode = new byte[16];
        public string strBindCode
        {
            get { return Utils.Utf8BytesToUtf8String(_strBindCode);}
        }

        public byte[] _strArea = new byte[33];
        public string strArea
        {
            get { return Utils.Utf8BytesToUtf8String(_strArea);}
        }
        
        public int dTime;
        public uint dwIP;

        public const int _SIZE = 57;

        /// <summary>
        /// The read order, not the declaration order, sets the layout: the time comes first, then
        /// the 16-byte code, the IP and the 33-byte area. Swapping any two lines would shift every
        /// field that follows them.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField( out dTime );
            unpackField( _strBindCode );
            unpackField( out dwIP );
            unpackField( _strArea );
        }
    }

    //获取手机绑定的帐号列表回复
    public class WPServer_Get_BindInfo_Res_2 : BasePacker
    {
        /// <summary>
        /// Possible values of res; the codes 1 and 3 have no named member.
        /// </summary>
        public enum RES
        {
            enSuccess = 0, //成功
            enLoginFail = 2, //登陆不对
            enDBFail = 4, //数据库操作失败
        }

        public byte res;
        public uint userId;
        public int iNum;
        /// <summary>
        /// Raw bytes of the bind records as sent; Items reads records back from it using the count
        /// in iNum.
        /// </summary>
        public byte[] _list = new byte[1024];

        /// <summary>
        /// The list is derived from _list and iNum together, so it only reflects the reply after
        /// unpackMsgBody has filled both fields.
        /// </summary>
        public List<BindItem> Items
        {
            get { return ItemsHelper.GetItems<BindItem>(_list, iNum); }            
        }

        public const int _SIZE = 10;

        protected override void unpackMsgBody()
        {
            unpackField( out res );
            unpackField( out userId );
            unpackField( out iNum );
            unpackField( _list );
        }

    }

    /// <summary>
    /// A single 4-byte user id record, used as the element type for
    /// WPServer_Mobile_Bind_UserID.Items.
    /// </summary>
    public class ITEM : BasePacker
    {
        public uint userID;
        public const int _SIZE = 4;

        protected override void unpackMsgBody()
        {
            unpackField(out userID);
        }
    }

    //登录返回的绑定账户信息 
    public class WPServer_Mobile_Bind_UserID : BasePacker
    {
        /// <summary>
        /// The body is 4 + 16 + 4 + 1024 = 1048 bytes, which matches _SIZE, and it is read in the
        /// order used by unpackMsgBody.
        /// </summary>
        public uint myUserID;
        private byte[] _strMobile = new byte[16];
        public int iNum;
        private byte[] _list = new byte[1024];

        public string strMobile
        {
            get { return Utils.Utf8BytesToUtf8String(_strMobile); }
        }

        public List<ITEM> Items
        {
            get{ return ItemsHelper.GetItems<ITEM>(_list, iNum);}
        }

        public const int _SIZE = 1048;

        protected override void unpackMsgBody()
        {
            unpackField(out myUserID);
            unpackField(_strMobile);
            unpackField(out iNum);
            unpackField(_list);
        }

        /// <summary>
        /// Items is formatted through FmtHelper, so the log shows the decoded user ids rather than
        /// the raw 1024-byte buffer.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: myUserID={1}, _strMobile={2}, iNum={3}, _list={4}",
                base.ToString(), myUserID, strMobile, iNum, FmtHelper.ToString(Items));
        }
    }

    //异步登录
    public class WPServer_Login_3rdParty : BasePacker
    {
        private byte[] psw = new byte[33]; //密码第三方登录用于存储openId
        private byte[] id = new byte[33]; //第三方登录用户唯一Id
        private byte[] szBindCode = new byte[16]; //绑定码
        private byte[] szMachineNumber = new byte[65]; //硬件信息
        private byte[] strCommonInput = new byte[256];
        private byte[] strSpecialInput = new byte[256];
        private byte[] strProxyInput = new byte[128];
        /// <summary>
        /// Getters decode the fixed buffer as UTF-8. Setters copy the string into the existing
        /// buffer through Utils.ArrayCopy, so the buffer length (33, 33, 16 or 65 bytes) bounds
        /// what can be sent.
        /// </summary>
        public string Password { get { return Utils.Utf8BytesToUtf8String(psw); } set { Utils.ArrayCopy(value, psw); } }
        public string ID { get { return Utils.Utf8BytesToUtf8String(id); } set { Utils.ArrayCopy(value, id); } }
        public string BindCode { get { return Utils.Utf8BytesToUtf8String(szBindCode); } set { Utils.ArrayCopy(value, szBindCode); } }
        public string MachineNumber { get { return Utils.Utf8BytesToUtf8String(szMachineNumber); } set { Utils.ArrayCopy(value, szMachineNumber); } }


        /// <summary>
        /// These are bit flags OR-ed into wLoginType. Each is a distinct power of two from 1 to
        /// 16384, so any combination fits in a ushort without overlap.
        /// </summary>
        protected const ushort LOGIN_TYPE_VER29 = 1;	//从29版本开始，各个协议里的短位值使用二进制匹配，供以后扩展
        protected const ushort LOGIN_TYPE_PASSPOD = 2;
        protected const ushort LOGIN_TYPE_MOBILE = 4;
        protected const ushort LOGIN_TYPE_ID = 8;
        protected const ushort LOGIN_TYPE_MD5 = 16; // 传输过来的密码是否是已经计算过的 MD5 编码
        protected const ushort LOGIN_TYPE_ABNORMAL = 32; //, ///< 大厅还密码登陆是否专用于异常账户
        protected const ushort LOGIN_TYPE_VISITOR = 64; //, ///< 大厅还密码登陆是否专用于游客
        protected const ushort LOGIN_TYPE_CLIENTIP = 128; //, ///< 获取客户端IP
        protected const ushort LOGIN_TYPE_ACS_PTID = 256; //, //标记对接传的是官方 PortalID （相当于User ID）
        protected const ushort LOGIN_TYPE_ACS_USERID = 512; //?, //标记对接传的是代理输入值
        protected const ushort LOGIN_TYPE_MB_CK_CODE = 1024; //?, //标记手机号登录模式下是用验证码还是密码

        protected const ushort LOGIN_TYPE_WIRELESS = 2048;

        protected const ushort LOGIN_TYPE_TP = 4096; //判断是否是第三方自行控制登录流程

        protected const ushort LOGIN_TYPE_ANDROID = 8192; //?, //标记对接peer初始化值 android=8192
        protected const ushort LOGIN_TYPE_IOS = 16384; //?, //标记对接peer初始化值 ios=16384
        ushort wLoginType; //大大厅对接 key值
        ushort wThirdPartyType; //大大厅对接主类型字段
        byte byFlag; //小类型，进一步区分
        uint dwParam1; //注意命名规则参考大大厅文档
        uint dwParam2;

        /// <summary>
        /// The write order is the wire layout: 2 + 2 + 1 + 4 + 4 + 33 + 33 + 16 + 65 + 256 + 256 +
        /// 128 bytes, which sums to the 800 of _SIZE. The receiver reads by position, so moving any
        /// line changes the meaning of every later field.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(wLoginType);
            packField(wThirdPartyType);

            packField(byFlag);

            packField(dwParam1);
            packField(dwParam2);

            packField(psw);
            packField(id);

            packField(szBindCode);
            packField(szMachineNumber);

            packField(strCommonInput);
            packField(strSpecialInput);
            packField(strProxyInput);
        }

        public string CommonInput { get { return Utils.Utf8BytesToUtf8String(strCommonInput); } set { Utils.ArrayCopy(value, strCommonInput); } }
        public string SpecialInput { get { return Utils.Utf8BytesToUtf8String(strSpecialInput); } set { Utils.ArrayCopy(value, strSpecialInput); } }
        public string ProxyInput { get { return Utils.Utf8BytesToUtf8String(strProxyInput); } set { Utils.ArrayCopy(value, strProxyInput); } }

        /// <summary>
        /// Only the low byte of wThirdPartyType is kept before the cast to the enum. Every
        /// constructor here stores a value that came from the enum, so the upper byte is zero in
        /// practice.
        /// </summary>
        public EM_LoginType3rd LoginType3rd { get { return (EM_LoginType3rd)(byte)wThirdPartyType; } }

        public override string ToString()
        {
            return string.Format("{0}:wLoginType: {1}, wThirdPartyType:{2}, Password:{3}, Name:{4}, BindCode:{5}, MachineNumber:{6}, CommonInput:{7}, SpecialInput:{8}, ProxyInput:{9}",
                base.ToString(), wLoginType, wThirdPartyType, Password, ID, BindCode, MachineNumber, CommonInput, SpecialInput, ProxyInput);
        }

        /// <summary>
        /// Constructor for platform logins. The switch picks per-platform values for ID, the three
        /// input strings and byFlag. The shared tail then sets the login flags, bind code, platform
        /// type, inputs and machine number. For the four named platforms, caller-supplied inputs
        /// are replaced by platform data.
        /// </summary>
        public WPServer_Login_3rdParty(ThirdLoginInfo loginInfo, string commonInput = "", string specialInput = "", string proxyInput = "")
        {
            switch (loginInfo.loginType3rd)
            {
                case EM_LoginType3rd.ByWeChat:
                    WeChatLoginInfo wechatInfo = loginInfo as WeChatLoginInfo;
                    // A null or empty Password on the passed object is set to an empty string; the
                    // object is changed in place.
                    if(string.IsNullOrEmpty(loginInfo.Password)) loginInfo.Password = "";
                    ID = wechatInfo.appId;
                    // With a saved token, the access token, refresh token and open id fill the
                    // three inputs and byFlag is 0. Without one, only the authorization code is
                    // sent in CommonInput and byFlag is 1.
                    if (wechatInfo.HasToken)
                    {
                        commonInput = wechatInfo.access_token;
                        specialInput = wechatInfo.refresh_token;
                        proxyInput = wechatInfo.openId;
                        byFlag = 0;
                    }
                    else
                    {
                        commonInput = wechatInfo.code;
                        specialInput = "";
                        proxyInput = "";//能取userId，现阶段暂时不使用
                        byFlag = 1;
                    }
                    break;
                case EM_LoginType3rd.ByXiaomi:
                    XiaomiLoginInfo xiaomiInfo = loginInfo as XiaomiLoginInfo;
                    if (string.IsNullOrEmpty(loginInfo.Password)) loginInfo.Password = "";
                    ID = xiaomiInfo.appId;
                    // The numeric uid becomes text by concatenation with an empty string; playerId
                    // is converted the same way for the Huawei branch below.
                    commonInput = xiaomiInfo.uid + "";
                    specialInput = xiaomiInfo.session;
                    proxyInput = "";
                    byFlag = 1;
                    break;
                case EM_LoginType3rd.ByHuaWei:
                    HuaweiLoginInfo huaweiInfo = loginInfo as HuaweiLoginInfo;
                    if (string.IsNullOrEmpty(loginInfo.Password)) loginInfo.Password = "";
                    ID = huaweiInfo.appId;
                    commonInput = huaweiInfo.playerId + "";
                    specialInput = "";
                    proxyInput = "";
                    byFlag = 1;
                    break;
                case EM_LoginType3rd.ByOppo:
                    OppoLoginInfo oppoInfo = loginInfo as OppoLoginInfo;
                    if (string.IsNullOrEmpty(loginInfo.Password)) loginInfo.Password = "";
                    ID = oppoInfo.appId;
                    commonInput = oppoInfo.token;
                    specialInput = oppoInfo.ssoid;
                    proxyInput = "";
                    byFlag = 1;
                    break;
                // For any other platform, ID and Password are sent empty, and the three inputs
                // keep whatever the caller passed.
                default:
                    ID = "";
                    Password = "";
                    break;
            }
            var loginWithMobileCode = loginInfo.LoginWithCodeType == EM_LoginWithCodeType.MobileCode;
            var isIOS = Pub.RUNTIME_PLATFORM == RuntimePlatform.IPhonePlayer;
            var isAndroid = Pub.RUNTIME_PLATFORM == RuntimePlatform.Android;
            var loginWithId = loginInfo.LoginAccountType == EM_LoginAccountType.Id;
            // LOGIN_TYPE_TP, LOGIN_TYPE_ACS_USERID and LOGIN_TYPE_CLIENTIP are always set; the
            // remaining bits follow the login info and the runtime platform. Example: a visitor on
            // a real Android device, with no mobile code, no id account and no abnormal flag,
            // gives 4096|512|128|64|2048|8192 = 15040.
            wLoginType = (ushort)(LOGIN_TYPE_TP | LOGIN_TYPE_ACS_USERID | LOGIN_TYPE_CLIENTIP | (loginInfo.IsVisitor ? LOGIN_TYPE_VISITOR : 0) |
                                  (loginWithMobileCode ? LOGIN_TYPE_MB_CK_CODE : 0) |
                                  (loginInfo.IsRealDevice ? LOGIN_TYPE_WIRELESS : 0) |
                                  (isIOS ? LOGIN_TYPE_IOS : 0) |
                                  (loginWithId ? LOGIN_TYPE_ID : 0) |
                                  (loginInfo.IsAbnormalAccount ? LOGIN_TYPE_ABNORMAL : 0) |
                                  (isAndroid ? LOGIN_TYPE_ANDROID : 0));
            BindCode = loginInfo.LoginCode;
            // The enum is narrowed to a byte, then widened into the ushort field, which is why
            // LoginType3rd can read back only the low byte.
            wThirdPartyType = (byte)loginInfo.loginType3rd;
            CommonInput = commonInput;
            SpecialInput = specialInput;
            ProxyInput = proxyInput;
            // GetMachineNum fills a signed buffer. Each of the 65 values is reinterpreted as an
            // unsigned byte, so -1 is stored as 255. The result is written straight into
            // szMachineNumber, bypassing the UTF-8 setter.
            var machineNumber = new sbyte[65];
            CSecurity.GetMachineNum(machineNumber, Pub.DEVICE_NUMBER);
            for (int i = 0; i < 65; i++) { szMachineNumber[i] = (byte)machineNumber[i]; }
            Debugger.LogTime(loginInfo.ToString());
        }

        /// <summary>
        /// Constructor for name-and-password logins. It leaves LOGIN_TYPE_TP clear and takes the
        /// mobile-code bit from the static HallLogic.login_with_mobile instead of from per-call
        /// data. byFlag, dwParam1 and dwParam2 stay at 0.
        /// </summary>
        private WPServer_Login_3rdParty(ushort loginType3rd, string name, string password, bool isVisitor, string bindCode, string machineNumber = "", string commonInput = "", string specialInput = "", string proxyInput = "", bool pswIsMD5 = false)
        {
            // Example: a non-visitor with HallLogic.login_with_mobile false gives 512|128 = 640.
            wLoginType = (ushort)(LOGIN_TYPE_ACS_USERID | LOGIN_TYPE_CLIENTIP | (isVisitor ? LOGIN_TYPE_VISITOR : 0) | (HallLogic.login_with_mobile ? LOGIN_TYPE_MB_CK_CODE : 0));
            wThirdPartyType = loginType3rd;
            Debugger.LogTimeErr(">>>==={0}, {1}, {2}", loginType3rd, wLoginType, name);
            // The password is passed through CSecurity.GetEncodePassword unless pswIsMD5 marks it
            // as already encoded. The public overload below always passes false, so only
            // subclasses can skip the encoding.
            Password = pswIsMD5 ? password : CSecurity.GetEncodePassword(password);
            ID = name;
            BindCode = bindCode;
            CommonInput = commonInput;
            SpecialInput = specialInput;
            ProxyInput = proxyInput;
            sbyte[] szNum = new sbyte[65];
            CSecurity.GetMachineNum(szNum, Pub.DEVICE_NUMBER);
            for (int i = 0; i < 65; i++) { szMachineNumber[i] = (byte)szNum[i]; }
        }

        /// <summary>
        /// Lets subclasses supply an already encoded password by passing pswIsMD5 as true;
        /// everything else is forwarded unchanged to the private constructor.
        /// </summary>
        protected WPServer_Login_3rdParty(EM_LoginType3rd loginType3rd, string name, string password, bool isVisitor, string bindCode, string machineNumber = "", string commonInput = "", string specialInput = "", string proxyInput = "", bool pswIsMD5 = false)
            : this((ushort)loginType3rd, name, password, isVisitor, bindCode, machineNumber, commonInput, specialInput, proxyInput, pswIsMD5)
        {

        }

        public WPServer_Login_3rdParty(EM_LoginType3rd loginType3rd, string name, string password, bool isVisitor, string bindCode, string machineNumber = "", string commonInput = "", string specialInput = "", string proxyInput = "")
            : this((ushort)loginType3rd, name, password, isVisitor, bindCode, machineNumber, commonInput, specialInput, proxyInput, false)
        {
           
        }

        public const int _SIZE = 800;
    }

     /// <summary>
     /// Reply carrying third-party login data: one state byte of EM_RES bits followed by 1024 bytes
     /// of text. That gives 1 + 1024 = 1025 bytes, matching _SIZE.
     /// </summary>
     public class WPServer_3rdPartyData_Common : BasePacker
    {
         /// <summary>
         /// Each member is a single bit, so byState can report several kinds of content in one
         /// reply.
         /// </summary>
         [Flags]
         public enum EM_RES
         {
             WECHAT_HEADIMG_URL = 1,
             HEADINFO = 2,
             MIDDLEINFO = 4,
             ENDINFO = 8,
             WECHAT_OPENID_TOKEN = 16,
             USER_INFO = 32,
             LOGIN_ERROR_INFO = 64,
             WECHAT_LOGIN_RET = 128,
         }

         public byte byState; //WPServer::ThirdPartyData_CommonResp::ENUM_RES
         private byte[] listInfo = new byte[1024];

         public const int _SIZE = 1025;
        

          protected override void unpackMsgBody()
          {
              unpackField(out byState);
              unpackField(listInfo);
          }

          /// <summary>
          /// This text is decoded from GBK, unlike the UTF-8 string fields in the login and bind
          /// packets.
          /// </summary>
          public string Info { get { return Utils.GBKBytesToUtf8String(listInfo); } }
          /// <summary>
          /// Tests only bit 128. For example, byState 129 (WECHAT_LOGIN_RET plus
          /// WECHAT_HEADIMG_URL) returns true, and byState 1 returns false.
          /// </summary>
          public bool HasThirdDataResp()
          {
              return (byState & (byte) EM_RES.WECHAT_LOGIN_RET) == (byte)EM_RES.WECHAT_LOGIN_RET;
          }

          public override string ToString()
          {
              return string.Format("{0}: byState={1}, Info={2}", base.ToString(), byState, Info);
          }
     }

     /// <summary>
     /// Same layout and parsing as the common reply; only the type differs, so each reply kind can
     /// be told apart by class.
     /// </summary>
     public class WPServer_3rdPartyData_Special : WPServer_3rdPartyData_Common
    {
        public const int _SIZE = 1025;

        public override string ToString()
        {
            return string.Format("{0}", base.ToString());
        }
    }

     /// <summary>
     /// Same layout as the common reply, distinguished only by its type.
     /// </summary>
     public class WPServer_3rdPartyData_Proxy : WPServer_3rdPartyData_Common
     {
         public const int _SIZE = 1025;

         public override string ToString()
         {
             return string.Format("{0}", base.ToString());
         }
     }

    //获取玩家的游戏信息请求
    public class WPServer_Get_CommonInfo : BasePacker
    {
        /// <summary>
        /// The request body is 4 + 2 + 4 + 4 = 14 bytes, written by packMsgBody in this order.
        /// </summary>
        public uint dwUserID;
        public ushort wGameID;

        public int iUserData0;
        public int iUserData1;

        public const int _SIZE = 14;

        protected override void packMsgBody()
        {
            packField(dwUserID);
            packField(wGameID);
            packField(iUserData0);
            packField(iUserData1);
        }

        public WPServer_Get_CommonInfo(uint uid, ushort gameId, int usrData0 = 0, int usrData1 = 0)
        {
            dwUserID = uid;
            wGameID = gameId;

            iUserData0 = usrData0;
            iUserData1 = usrData1;
        }

        public override string ToString()
        {
            return string.Format("{0}: dwUserID={1}, wGameID={2}, iUserData0={3}, iUserData1={4}",
                base.ToString(), dwUserID, wGameID, iUserData0, iUserData1);
        }
    }

    /// <summary>
    /// Reply of ten ints read in order, 40 bytes in all. An iRes of 0 means success, and Success
    /// checks exactly that.
    /// </summary>
    public class WPServer_CommonInfo_Res : BasePacker
    {
        public enum _RES // for byRes
        {
		    eFail = -1,		    // 失败
		    eSuccess = 0,	    // 成功
        }

        public int iRes;

        public int iUserID;
        public int iMoney;
        public int iBankMoney;
        public int iScore;

        public int iWin;
        public int iLose;
        public int iDraw;
        public int iRunAway;
        public int iDrop;

        public bool Success { get { return iRes == 0; } }
        /// <summary>
        /// Runaways and drops are left out of this total, so they do not lower WinRate.
        /// </summary>
        public int iTotal { get { return iWin + iLose + iDraw; } }

        public float WinRate
        {
            get
            {
                // When no games were counted, the division uses 1 instead of 0, so an empty record
                // yields 0 rather than NaN. Example: 3 wins, 1 loss and 0 draws give 3 / 4 = 0.75.
                return (float) iWin / ((iTotal == 0) ? 1 : iTotal);
            }
        }

		public const int _SIZE = 40;

        protected override void unpackMsgBody()
        {
            unpackField(out iRes);

            unpackField(out iUserID);
            unpackField(out iMoney);
            unpackField(out iBankMoney);
            unpackField(out iScore);

            unpackField(out iWin);
            unpackField(out iLose);
            unpackField(out iDraw);
            unpackField(out iRunAway);
            unpackField(out iDrop);
        }

        public override string ToString()
        {
            return string.Format("{0}: iRes={1}, iUserID={2}, iMoney={3}, iBankMoney={4}, iScore={5}, iWin={6}, iLose={7}, iDraw={8}, winRate={9}, iRunAway={10}, iDrop={11}",
                base.ToString(), iRes, iUserID, iMoney, iBankMoney, iScore, iWin, iLose, iDraw, WinRate, iRunAway, iDrop);
        }

        /// <summary>
        /// Reports the raw result code as text.
        /// </summary>
        public override string GetBuryingPointResult()
        {
            return iRes.ToString();
        }
    }

    /// <summary>
    /// Request of 8 bytes: the user id, then the reserved int the caller passes in.
    /// </summary>
    public class WPServer_UserData_Req : BasePacker
    {
        public uint dwUserId;
        public  int iReserved;
        public const int _SIZE = 8;
        protected override void packMsgBody()
        {
            packField(dwUserId);
            packField(iReserved);
        }

        public WPServer_UserData_Req(uint userId, int res)
        {
            dwUserId = userId;
            iReserved = res;
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}", base.ToString(), dwUserId, iReserved);
        }
    }
    /// <summary>
    /// Ten ints in declaration order, 40 bytes in all. WPServer_UserData_Resp builds this object
    /// from its property buffer through Utils.BytesToStruct.
    /// </summary>
    public class Plugin_UserData : BasePacker
    {
        public uint dwUserId;
        public int iLogo;

        public int iLoginNameCnt;
        public int iNickNameCnt;
        public int iPwdCnt;
        public int iMobileBindState;
        public int iPerfectAward;

        public int iGoldPoint;
        public int iVip;
        public int iVipExpired;
        public bool IsVip
        {
            // VIP status needs a non-zero iVip and an expiry still ahead of the server clock held
            // in WP_WPServer_ServerTimeResp.tmSvrNow, so it can change without a new packet.
            get { return iVip != 0 && WP_WPServer_ServerTimeResp.tmSvrNow < iVipExpired;}
        }
        /// <summary>
        /// True only when all four counters (login name, nickname, password and mobile bind) are
        /// positive; any zero makes it false.
        /// </summary>
        public bool HasModified { get { return iLoginNameCnt > 0 && iNickNameCnt > 0 && iPwdCnt > 0 && iMobileBindState > 0; } }
        public bool HasAward{ get { return iPerfectAward > 0; } }
        /// <summary>
        /// Seconds of VIP left. Example: an expiry of 1000 with a server time of 400 gives 600; a
        /// non-VIP user gives 0.
        /// </summary>
        public int SecondsExpired { get { if (!IsVip) return 0; return iVipExpired - (int) WP_WPServer_ServerTimeResp.tmSvrNow; } }

        public const int _SIZE = 40;

        protected override void unpackMsgBody()
        {
            unpackField(out dwUserId);
            unpackField(out iLogo);
            unpackField(out iLoginNameCnt);
            unpackField(out iNickNameCnt);
            unpackField(out iPwdCnt);
            unpackField(out iMobileBindState);
            unpackField(out iPerfectAward);
            unpackField(out iGoldPoint);
            unpackField(out iVip);
            unpackField(out iVipExpired);
        }
        public override string ToString()
        {
            return
                string.Format(
                    "{0} : userId={1}, logo={2}, cntName={3}, cntNick={4}, cntPsw={5}, sttBind={6}, perfectAward={7}, HasModified={8}, HasAward={9}, GoldPoint={10}, Vip={11}/{12}",
                    base.ToString(), dwUserId, iLogo, iLoginNameCnt, iNickNameCnt, iPwdCnt, iMobileBindState,
                    iPerfectAward, HasModified, HasAward, iGoldPoint, iVip, iVipExpired);
        }
    }

    public class WPServer_UserData_Resp : BasePacker
    {    
        /// <summary>
        /// The whole 1000-byte body is a single buffer; UserData converts it each time the property
        /// is read.
        /// </summary>
        private byte[] strProperty = new byte[1000];

        public const int _SIZE = 1000;

        protected override void unpackMsgBody()
        {
            unpackField( strProperty );
        }


        public Plugin_UserData UserData { get { return (Plugin_UserData)Utils.BytesToStruct(strProperty, typeof(Plugin_UserData), 0); } }
        public override string ToString()
        {
            return string.Format("{0} :: {1}", base.ToString(), UserData);
        }      
    }

    public class WPServer_ChangeLogo : BasePacker
    {
        public short iLogo;
        public short iLogoFrame;

        public const int _SIZE = 4;

        protected override void packMsgBody()
        {
            packField(iLogo);
            packField(iLogoFrame);
        }

        /// <summary>
        /// The field chosen by type receives index narrowed to short and the other is zeroed. A
        /// type that matches neither case leaves both fields at 0.
        /// </summary>
        public WPServer_ChangeLogo(int index, EM_ChangeLogoType type)
        {
            switch (type)
            {
                case EM_ChangeLogoType.LOGO:
                    iLogo = (short)index;
                    iLogoFrame = 0;
                    break;
                case EM_ChangeLogoType.LOGO_FRAME:
                    iLogoFrame = (short)index;
                    iLogo = 0;
                    break;
            }
            
        }

        public override string ToString()
        {
            return string.Format("{0}: iLogo={1},iLogoFrame={2}", base.ToString(), iLogo, iLogoFrame);
        }
    }

    public class WPServer_ChangeLogo_Resp : BasePacker
    {
        public int iResult;
        /// <summary>
        /// A non-zero frame marks a frame change. Otherwise, including when both fields are 0, the
        /// reply is treated as a logo change.
        /// </summary>
        public EM_ChangeLogoType ChangeType{ get{ if (iLogoFrame != 0) return EM_ChangeLogoType.LOGO_FRAME; return EM_ChangeLogoType.LOGO;}}
        public short iLogo;
        public short iLogoFrame;

        public const int _SIZE = 8;

        protected override void unpackMsgBody()
        {
            unpackField(out iResult);
            unpackField(out iLogo);
            unpackField(out iLogoFrame);
        }

        /// <summary>
        /// Here a non-zero iResult counts as success, the opposite convention to
        /// WPServer_CommonInfo_Res, where 0 means success.
        /// </summary>
        public bool Success { get { return iResult!=0; } }

        public override string ToString()
        {
            return string.Format("{0}: iResult={1}({2}), iLogo={3}", base.ToString(), iResult, Success ? "success" : "fail", iLogo);
        }
    }

    /// <summary>
    /// Same 14-byte layout and field order as WPServer_Get_CommonInfo.
    /// </summary>
    public class WPServer_Get_GameCustomerInfo : BasePacker
    {
        public uint dwUserID;
        public ushort wGameID;

        public int iUserData0;
        public int iUserData1;

        public const int _SIZE = 14;

        protected override void packMsgBody()
        {
            packField(dwUserID);
            packField(wGameID);
            packField(iUserData0);
            packField(iUserData1);
        }
        public WPServer_Get_GameCustomerInfo(uint uid, ushort gameId, int usrData0 = 0, int usrData1 = 0)
        {
            dwUserID = uid;
            wGameID = gameId;

            iUserData0 = usrData0;
            iUserData1 = usrData1;
        }

        public override string ToString()
        {
            return string.Format("{0}: dwUserID={1}, wGameID={2}, iUserData0={3}, iUserData1={4}",
                base.ToString(), dwUserID, wGameID, iUserData0, iUserData1);
        }        
    }

    public class WPServer_GameCustomerInfo_Resp : BasePacker
    {
        public int iUserID;
        public byte byState; //是否分段及段位信息    //0bit：保留   //1bit：前端是否需要清空  //2bit：首段   //3bit：中段    //4bit：尾段
        public byte[] strInfo = new byte[1024];
        
        
        public string Info { get { return Utils.Utf8BytesToUtf8String(strInfo); } }

        /// <summary>
        /// Bits tested: 0x02 for begin, 0x04 for middle and 0x08 for end. A single reply can be
        /// both first and last segment; for example, byState 10 sets IsBegin and IsEnd.
        /// </summary>
        public bool IsBegin { get{ return ((byState&0x02) != 0);}}
        public bool IsMiddle {get{ return ((byState&0x04) != 0);}}
        public bool IsEnd {get{ return ((byState&0x08) != 0);}}

        public const int _SIZE = 1029;

        protected override void unpackMsgBody()
        {
            unpackField(out iUserID);
            unpackField(out byState);
            unpackField(strInfo);
        }

        public override string ToString()
        {
            return string.Format("{0} : {1}, {2}<{3}|{4}|{5}>, {6}",
                base.ToString(),iUserID,byState,IsBegin?"H":".", IsMiddle?"B":".",IsEnd?"T":".",Info);
        }

        /// <summary>
        /// Hands this segment to the shared static accumulator. Segments are appended, so they must
        /// be processed in arrival order.
        /// </summary>
        public void UpdateItemsAll()
        {
            Debugger.Log("UpdateItemsAll: xml={0}", Info);

            WPServer_GameCustomerInfo_Resp_All.AddXml(iUserID, Info, IsBegin, IsEnd);
        }
    }

    /// <summary>
    /// Process-wide accumulator for segmented customer info. A single buffer is shared by all
    /// replies, so segments from different users must not interleave.
    /// </summary>
    public static class WPServer_GameCustomerInfo_Resp_All
    {
        public static bool IsEnd { get { return _isEnd; } }
        private static bool _isEnd = false;

        public static int UserId { get { return _usrId; } } 
        private static int _usrId = 0;

        public static string Xml;
        /// <summary>
        /// A begin segment replaces Xml, and any other segment appends to it; the user id and end
        /// flag always reflect the latest segment. Example: "A" (begin), "B", then "C" (end) leave
        /// Xml as "ABC" and IsEnd true. A continuation that arrives first appends to a null Xml,
        /// which concatenation treats as empty.
        /// </summary>
        public static void AddXml(int userId, string xml, bool isBegin, bool isEnd)
        {
            _usrId = userId;

            Xml = isBegin ? xml : Xml + xml;
            _isEnd = isEnd;
        }
    }

    /// <summary>
    /// Broadcast body of 1 + 1 + 2 + 4 × 4 + 768 = 788 bytes, matching _SIZE.
    /// </summary>
    public class WPServer_Broadcast_Msg : BasePacker
    {
        /// <summary>
        /// Each area value is a single bit, so a byChatArea combining several areas casts to a
        /// value with no named member.
        /// </summary>
        public enum EM_CHAT_AREA // for byChatArea
        {
            HALL_CHAT = 1,	// 大厅
            GAME_CHAT = 2,	// 游戏
            GAME_HORSE = 4, //跑马灯
            GAME_STATIC = 8,    //静止公告
            GAME_MOBILE = 16, // 游戏手机端
        };

        public enum EM_CHAT_TYPE //for byChatType
        {
            SYSTEM = 0,		//系统广播
            JINJISAI = 1,	//金鸡赛广播
            USERCHAT = 2,//用户广播
            BUGLE = 3, //用户喇叭
            GM = 4,	//GM广播
            MOBILE = 5, //手机玩家广播
        };
        public byte byChatType; //广播类型
        public EM_CHAT_TYPE ChatType { get { return (EM_CHAT_TYPE)byChatType; }}

        public byte byChatArea; //广播区域
        public EM_CHAT_AREA ChatArea { get { return (EM_CHAT_AREA)byChatArea; } }

        public ushort wIsTop; //置顶行数
        public int iSortID; //用于在客户端根据近期或重要顺序，排列显示的索引值,较小值的靠前显示
        public uint dwUserID; //谁发的消息
        public uint dwTime; //广播时间
        public uint dwUserData1; //预留

        private const int ROOM_CHAT_INFO_LEN = 768;
        public byte[] strInfo = new byte[768];
        /// <summary>
        /// The message text is decoded from GBK.
        /// </summary>
        public string TextMsg{ get { return Utils.GBKBytesToUtf8String(strInfo); } }

        public const int _SIZE = 788;

        protected override void unpackMsgBody()
        {
            unpackField(out byChatType);
            unpackField(out byChatArea);
            unpackField(out wIsTop);
            unpackField(out iSortID);
            unpackField(out dwUserID);
            unpackField(out dwTime);
            unpackField(out dwUserData1);
            unpackField(strInfo);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}, isTop={3}, sortId={4}, userId={5}, time={6}, {7}, {8}",
                base.ToString(), ChatType, ChatArea, wIsTop, iSortID, dwUserID, dwTime, dwUserData1, TextMsg);
        }
    }

    /// <summary>
    /// Body of 1 + 3 × 4 + 4 × 4 + 4 × 4 + 384 = 429 bytes; the type byte here is private and read
    /// first.
    /// </summary>
    public class WPServer_BroadcastExtra_Msg : BasePacker
    {
        private const int MAX_ITEM = 4;

        private byte byChatType;
        public WPServer_Broadcast_Msg.EM_CHAT_TYPE ChatType { get { return (WPServer_Broadcast_Msg.EM_CHAT_TYPE)byChatType;} }

        public int iTime;
        public int iUserID;
        public int iUserData1;

        /// <summary>
        /// Both arrays are fixed at MAX_ITEM entries and unpackField reads each one whole, so their
        /// length is part of the wire layout.
        /// </summary>
        public int[] iPriseIcon = new int[MAX_ITEM];
        public int[] iPriseNum = new int[MAX_ITEM];

        private const int LOCAL_MES_LEN = 384;
        private byte[] strInfo = new byte[LOCAL_MES_LEN];
        public string Info { get { return Utils.GBKBytesToUtf8String(strInfo); } }

        public const int _SIZE = 429;

        protected override void unpackMsgBody()
        {
            unpackField(out byChatType);
            unpackField(out iTime);
            unpackField(out iUserID);
            unpackField(out iUserData1);

            unpackField(iPriseIcon);
            unpackField(iPriseNum);
            unpackField(strInfo);
        }

        public override string ToString()
        {
            return string.Format("{0}: byChatType={1}({2}), iTime={3}, iUserID={4}, iUserData1={5}, iPriseIcon={6}, iPriseNum={7}, strInfo={8}",
                base.ToString(), byChatType, ChatType, iTime, iUserID, iUserData1, Utils.AryToString(iPriseIcon), Utils.AryToString(iPriseNum), Info);
        }
    }

    //某礼包的奖励信息
    public class WPServer_PerfectAwardInfo_Req : BasePacker
    {
        public int iReserved; //调用方可以自己保留
        public const int _SIZE = 4;
        /// <summary>
        /// The parameterless constructor leaves iReserved at 0.
        /// </summary>
        public WPServer_PerfectAwardInfo_Req()
        {
        }

        public WPServer_PerfectAwardInfo_Req(int res)
        {
            iReserved = res;
        }

        protected override void packMsgBody()
        {
            packField(iReserved);
        }
    }

    public class PerfectAwardUnit :  BasePacker
    {
        public enum AwardType
        {
            JETTON = 1,     //筹码
            SILVER = 2, //银子，银子暂时已经不用了
            GOLDMONEY = 3,  //元宝
            SCORE = 4,      //ic卡奖券_废弃
            PROP = 100,     //道具
        }

        public int iType;	//类型	// K_AWARDS_OTHER
        public AwardType awardType { get { return (AwardType)iType; } }

        public int iID;     //道具id	iType == K_AWARDS_PROP时，表示道具id, 其他情况下本字段值为0
        public int iNum;    //数量

        public const int _SIZE = 12;

        public override string ToString()
        {
            // The cast shows the member name when iType matches one; otherwise it shows the
            // number.
            return string.Format("{0}: {1}({2}), {3}, {4}",
                base.ToString(), iType, (AwardType)iType, iID, iNum);
        }

        protected override void unpackMsgBody()
        {
            unpackField(out iType);
            unpackField(out iID);
            unpackField(out iNum);
        }
    }

    public class WPServer_PerfectAwardInfo_Resp : BasePacker
    {
        public int iNum;	//数据数量
        /// <summary>
        /// The buffer fits 1024 / 12 = 85 whole PerfectAwardUnit records; iNum tells Items how many
        /// to read.
        /// </summary>
        private byte[] strData = new byte[1024]; //PerfectAwardUnit
        public List<PerfectAwardUnit> Items
        {
            get { return ItemsHelper.GetItems<PerfectAwardUnit>(strData, iNum); }
        }

        public const int _SIZE = 1028;

        public override string ToString()
        {
            return FmtHelper.ToString(base.ToString(), Items); 
        }

        protected override void unpackMsgBody()
        {

            unpackField(out iNum);
            unpackField(strData);
        }

    }

    //查询服务器ID的等级列表
    //对象：游戏
    //回复：WPServer_MatchServerList_Resp
    public class WPServer_MatchServerList_Req : BasePacker
    {
        /// <summary>
        /// Encodes the value as UTF-8 and copies it in at offset 0. An encoding longer than the
        /// 50-byte buffer makes CopyTo throw an ArgumentException.
        /// </summary>
        public string TGID { set{ Utils.Utf8StringToUtf8Bytes(value).CopyTo(strTGID, 0);} }
        private byte[] strTGID = new byte[50];

        public WPServer_MatchServerList_Req()
        {
        }

        //strTGID 为空返回全部游戏列表(200)
        public WPServer_MatchServerList_Req(string tgid)
        {
            TGID = tgid;
        }

        public const int _SIZE = 50;
        protected override void packMsgBody()
        {
            packField(strTGID);
        }
    }

    //获取道具信息请求
    public class WPServer_UserEffectList_Req : BasePacker
    {
        //请求对象，0=玩家本人，否则，为目标玩家
        public int iTargetUserID;
        public WPServer_UserEffectList_Req(int userId)
        {
            iTargetUserID = userId;
        }
        public const int _SIZE = 4;

        protected override void packMsgBody()
        {
            packField(iTargetUserID);
        }
    }
    //请求GM广播消息包
    public class WPServer_Notice_Req : BasePacker
    {
        /// <summary>
        /// Four ints, 16 bytes, written by packMsgBody in declaration order.
        /// </summary>
        public int iUserID;
        public int iGameID;
        public int iCurIndex;
        public int iVersion;
        public WPServer_Notice_Req()
        {
        }
        public WPServer_Notice_Req(int userID, int gameID, int curIndex, int version)
        {
            iUserID = userID;
            iGameID = gameID;
            iCurIndex = curIndex;
            iVersion = version;
        }
        public const int _SIZE = 16;

        protected override void packMsgBody()
        {
            packField(iUserID);
            packField(iGameID);
            packField(iCurIndex);
            packField(iVersion);
        }

        public override string ToString()
        {
            return string.Format("{0}: userId={1}, gameId={2}, curIndex={3}, version={4}", base.ToString(), iUserID, iGameID, iCurIndex, iVersion);
        }

    }

}
