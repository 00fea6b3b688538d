/*
 * Static facade that turns UI calls into requests on the hall and room modules, the packer and the
 * message-task manager. The static constructor caches the hall and room singletons and registers a
 * Unity log callback before any member is used. Most methods forward their arguments one-to-one.
 * Others build a request object and hand it to HallModule.Singleton.SendMsg. A few read HallLogic
 * state at call time, such as the current table and chair or the player's own stats, so they must
 * run after that state has been filled in.
 */
using System;

namespace Eldeto.Common
{
	public static class NetMsgHelper
	{
        /// <summary>
        /// Set by the static constructor to HallModule.Singleton. Methods that go through this
        /// field follow any reassignment of it, but the many methods that call HallModule.Singleton
        /// directly keep using the singleton.
        /// </summary>
        public static HallModule Hall;
        /// <summary>
        /// Set by the static constructor to RoomModule.Singleton. All room-side forwarding below
        /// reads it, so reassigning it redirects those calls.
        /// </summary>
        public static RoomModule Room;

        /// <summary>
        /// Forwards everything to Hall.UserLogin. The default clientVer is the same constant that
        /// ReLogin passes, so a default login and a relogin report the same client version.
        /// </summary>
        public static void Login(string name, string psw, string bindcode = "", bool pswEncrypted = false, UInt32 clientVer = 1603220u, bool isLoginWithMobileCode = false)
        {
            Hall.UserLogin(name, psw, bindcode, pswEncrypted, clientVer, isLoginWithMobileCode);
        }

        public static void ClearMsgTask()
        {
            // Passes false to StopTask, the same call NetMsgQueue.ClearTask makes.
            MsgCmdManager.Singleton.StopTask(false);
        }

        /// <summary>
        /// The body is empty, but calling any static member runs the static constructor first, so
        /// this lets startup code force the Hall and Room assignment and the log registration at a
        /// chosen moment.
        /// </summary>
        public static void Init()
        { }
        

		static NetMsgHelper()
        {
            Hall = HallModule.Singleton;
            Room = RoomModule.Singleton;

            // Routes Unity's log output through LogCallback so failures raised on the UI side
            // reach the Debugger log.
            UnityEngine.Application.RegisterLogCallback(new UnityEngine.Application.LogCallback(LogCallback));
        }

        public static void LogCallback(string condition, string stackTrace, UnityEngine.LogType type)
        {
            // Only asserts and exceptions are forwarded. Plain logs, warnings and errors are
            // dropped here, and both forwarded kinds are written with their stack trace after a
            // line break.
            if (type == UnityEngine.LogType.Assert || type == UnityEngine.LogType.Exception)
            {
                Debugger.LogTimeErr("UI::: {0},{1}{2}", condition, Environment.NewLine, stackTrace);
            }
        }

        public static void ReLogin()
        {
            // Uses the same client version constant as Login's default.
            Hall.ReLogin(1603220u);
        }

        public static void Register(string loginname, string password, string nickname, byte bsex, string regSvr = "gamehall.example", int regSvrPort = 5060)
        {
            Hall.UserRegister(loginname, password, nickname, bsex, regSvr, regSvrPort);
        }
        public static bool EnterRoom(UInt16 serverid)
        {
            return Hall.EnterRoom(serverid);
        }

        public static bool FindSeat()
        {
            // Always asks with an argument of 1. Any other value requires calling
            // Room.SendFindSeatReq directly.
            return Room.SendFindSeatReq(1);
        }

        public static bool ComeinRoom(int roomid, int station)
        {
            // In an unchecked context the casts wrap instead of failing: roomid 65537 becomes room
            // 1, and station 256 becomes 0. Callers must keep roomid within 0–65535 and station
            // within 0–255.
            return Room.SendComeinRoom((UInt16)roomid, (byte)station);
        }

        public static bool ComeinRoomPsw(UInt16 room, byte station, byte[] psw)
        {
            return Room.SendComeinRoomPsw(room, station, psw);
        }

        public static bool SendLuckyCoinAutoBuy(byte bAutoBuy)
        {
            return Room.SendLuckyCoinAutoBuy(bAutoBuy);
        }

        public static bool SendLuckyCoinOrderReq(Int16 sReserved)
        {
            return Room.SendLuckyCoinOrderReq(sReserved);
        }

        public static bool SendIAmReady()
        {
            // Both this and SendRoomLeft pass a fixed 0 to the room module.
            return Room.SendIAmReady(0);
        }

        public static bool SendRoomLeft()
        {
            return Room.SendRoomLeft(0);
        }

        public static bool SendCutGameServer()
        {
            return Hall.SendCutGameServer(0);
        }
        public static void FastRegister(string password, string tgId)
        {
            // Calls the singleton directly, not through the Hall field.
            HallModule.Singleton.DoTaskFastRegisterTuiGuang(password, tgId);
        }
        public static bool ModifyInfo(uint uid, byte sex, string loginname, string nickname, string password, string oldpassword)
        {
            return Hall.ModifyInfo(uid, sex, loginname, nickname, password, oldpassword);
        }
        public static void Log(object obj)
        {
            Hall.Log(obj);
        }
        /// <summary>
        /// Reads and writes the flag on whatever module Hall currently refers to, so it holds no
        /// state of its own.
        /// </summary>
        public static bool LogInfo { get { return Hall.LogInfo; } set { Hall.LogInfo = value; } }

        public static bool SendBindMobileReq(byte byOP, string strMobile, string strOldMobile, string strVerifyCode)
        {
            return Hall.SendBindMobileReq(byOP, strMobile, strOldMobile, strVerifyCode);
        }

        public static bool SendBindMobileReq(string strMobile, string strOldMobile, string strVerifyCode, params EM_BIND_TYPE[] bts)
        {
            // Starts at 0, so calling with no flags sends an operation byte of 0.
            byte byOP = 0;
            foreach (EM_BIND_TYPE bt in bts)
            {
                // The flags are OR-ed together, so order and duplicates make no difference. Values
                // whose bytes are 0x01 and 0x04 give 0x05. A value above 255 keeps only its low
                // byte after the cast.
                byOP |= (byte)bt;
            }
            return Hall.SendBindMobileReq(byOP, strMobile, strOldMobile, strVerifyCode);
        }
        public static bool SendUserChat(string strDat)
        {
            return Room.SendUserChat(strDat);
        }
        public static void AHYDGetCheckCode(string mobile, UInt16 gameId)
        {
            Hall.DoTaskAHYDCheckCode(mobile, gameId);
        }

        public static void AHYDGetNewPassword(string mobile, string checkCode, UInt16 gameId)
        {
            Hall.DoTaskAHYDGetNewPassword(mobile, checkCode, gameId);
        }

        public static void SendGetGameUserNum()
        {
            Hall.SendGetGameUserNum();
        }
        public static void ChangeTable(UInt16 gameServerId)
        {
            // The table and chair come from HallLogic at the moment of the call, so the request
            // describes the seat the player holds now. The chair is narrowed to a byte.
            Hall.DoTaskChangeTable(gameServerId, HallLogic.curr_table, (byte)HallLogic.curr_chair);
        }

        /// <summary>
        /// 通用换桌函数
        /// </summary>
        public static void ChangeTableEx()
        {
            // Same seat source as ChangeTable, but no server id is given and the last argument is
            // fixed to false.
            HallModule.Singleton.DoTaskChangeTableEx(HallLogic.curr_table, (byte)HallLogic.curr_chair, false);
        }

        /// <summary>
        /// 加入/取消 新肉机处理队列
        /// 非0 --- 加入
        /// 0 --- 取消
        /// </summary>
        /// <param name="isQuene"></param>
        /// <returns></returns>
        public static bool SendHallQueneJoin(byte isQuene)
        {
            return Hall.SendHallQueneJoin(isQuene);
        }

        public static bool SendMacthRank(int serverid, int rankNum = 10)
        {
            return Hall.SendMacthRank(serverid, rankNum);
        }

        public static bool SendBindInfo()
        {
            return Hall.SendBindInfo();
        }

        //直接设置游戏端连接的服务器地址端口
        public static void SetSvrIpPort(string CTS_host, int CTS_port, string REG_host, int REG_port, UInt32 clientVersionInt = 20160701)
        {
            // Only forwards to Pub. Any connection opened before this call is not touched here.
            Pub.SetSvrIpPort(CTS_host, CTS_port, REG_host, REG_port, clientVersionInt);
        }
        //直接设置游戏端连接的服务器地址端口0
        public static void SetSvrIpPort0(bool packGameMsgs = false)
        {
            // Sends fixed hosts, ports and version to Pub.SetSvrIpPort. The result is the same as
            // calling SetSvrIpPort with those values.
            Pub.SetSvrIpPort("gamehall.example", 5170, "gamehall.example", 5060, 20160701u);
        }

        public static void SetProxyIpPort(string ip = "", int port = 0)
        {
            Pub.SetProxyIpPort(ip, port);
        }

        /// <summary>
        /// 第三方登录
        /// </summary>
        /// <param name="loginType3rd">客户端定义的第三方渠道</param>
        /// <param name="gameId">游戏ID</param>
        /// <param name="name">渠道登录传来的账号</param>
        /// <param name="password">渠道登录传来的密码</param>
        /// <param name="bindCode">绑定码，为空代表没有</param>
        public static void Login_3rdParty(UInt16 loginType3rd, UInt16 gameId, String name, String password, String bindCode = "", String commonInput = "", String specialInput = "", String proxyInput = "")
        {
            // The 3rd-party type is passed as given. The flag after gameId is fixed to false and
            // the argument after bindCode is fixed to "". The three extra inputs fill the last
            // three positions in order.
            Hall.DoTaskLogin_3rdParty(loginType3rd, name, password, gameId, false, bindCode, "", commonInput, specialInput, proxyInput);
        }

        /// <summary>
        /// 通过一点通 登录
        /// </summary>
        /// <param name="gameId">游戏唯一标识</param>
        /// <param name="appId">一点通应用ID appId 即为玩家的账号</param>
        /// <param name="code">一点通使用授权登录获取到的授权码</param>
        /// <param name="tgid">一点通传过来的推广平台编号</param>
        public static void LoginWebYiDianTong(UInt16 gameId, String appId, String code, String tgid)
        {
            // Doubled braces are format escapes that yield literal { and }. The tid field carries
            // Utils.msNowString at the moment of the call, so each call builds a different
            // payload.
            String jsonValue = String.Format(
                "{{\"appid\":\"{0}\",\"code\":\"{1}\",\"tid\":\"{2}\",\"tgid\":\"{3}\"}}",
                appId, code, Utils.msNowString, tgid);

            // The JSON is split into chunks of 200, 200 and 127 characters, so at most 527
            // characters are carried. For a 300-character string loopNum is 300/200+1 = 2: name
            // gets characters 0 to 199, psw gets 200 to 299, and gameData stays empty.
            int ilen = jsonValue.Length;
            // When the length is an exact multiple of 200, the last pass has ilen 0. For a
            // 200-character string, psw becomes Substring(200, 0), which is empty, so no exception
            // is raised.
            int loopNum = ilen / 200 + 1;

            String name = "";
            String psw = "";
            String gameData = "";

            // ilen falls by 200 after each pass, so on each pass it holds the characters remaining
            // from that chunk's start. Chunks after the third are ignored by the switch.
            for (int i = 0; i < loopNum; i++, ilen -= 200)
            {
                switch (i)
                {
                    case 0:
                        name = jsonValue.Substring(0, ilen > 200 ? 200 : ilen);
                        break;
                    case 1:
                        psw = jsonValue.Substring(200, ilen > 200 ? 200 : ilen);
                        break;
                    case 2:
                        gameData = jsonValue.Substring(400, ilen > 127 ? 127 : ilen);
                        break;
                }
            }

            // Compared with Login_3rdParty's call, the chunks go where that method puts
            // commonInput, specialInput and proxyInput. psw takes the commonInput slot, name the
            // specialInput slot and gameData the proxyInput slot, while the name and password
            // arguments are empty.
            Hall.DoTaskLogin_3rdParty(EM_LoginType3rd.EM_LoginType3rd_YiDianTong, "", "", gameId, false, "", "", psw, name, gameData);
        }

        public static void GetUserLogoIndex(uint userId, int iRes = 0)
        {
            // Sends the same request as GetUserData with the same arguments.
            HallModule.Singleton.SendUserDataReq(userId, iRes);
        }

        /// <summary>
        /// 是否强制吃心跳
        /// </summary>
        public static void SetForceEatHeartBeat(bool value)
        {
            // Writes the packer's flag directly. The value takes effect for whatever the packer
            // does next, with no restart.
            SyComPacker.Singleton.m_forceEatHeartRate = value;
        }

        public static void LogTime(String fmt, params object[] args)
        {
            // Prefixes the format with "UI>> " so these entries can be told apart from module
            // logs. Placeholders in fmt are filled from args as usual.
            Debugger.LogTime("UI>> " + fmt, args);
        }


        //获取完美模式数据
        public static void SendGetPerfectAwardInfo()
        {
            HallModule.Singleton.SendGetPerfectAwardInfo(); 
        }


        public static void SendGetMatchServerList(string TGID)
        {
            // Empties RoomManager's cached match server list before the request goes out. Until a
            // reply is handled, the list is empty rather than holding entries from an earlier
            // request.
            BaseSingleton<RoomManager>.Instance.MatchServerlist.Clear();
            HallModule.Singleton.SendGetMatchServerList(TGID);
        }
        public static void SendNoticeReq(int userId, int gameId, int curIndex, int userData)
        {
            // Builds the request object here and sends it through the hall module's generic
            // SendMsg. Mail, award-room and the other request helpers below follow the same
            // pattern.
            HallModule.Singleton.SendMsg(new WPServer_Notice_Req(userId, gameId, curIndex, userData));
        }

        public static void SendUserItemReqWithStr(int itemId, string param)
        {
            HallModule.Singleton.SendMsg(new WPServer_UseItemReqWithStr(itemId, param));
        }
        public static void EnterRoom(EM_NNRuleID rule, EM_FIELD_TYPE ft, ServerRoom Room = null)
        {
            // This overload selects a room by rule and field type. The ushort overload above asks
            // the hall for a server id instead. Room is an optional specific target.
            HallModule.Singleton.DoTaskEnterRoom2015(rule, ft, Room);
        }


        //发送消息包  类似发炸弹
        public static void SendMsg(Object msg)
        {
            // Sends any message object through the hall module without type checks here. What can
            // be encoded is up to SendMsg.
            HallModule.Singleton.SendMsg(msg);
        }

        //开启心跳包
        public static void StartHeartBeat()
        {
            SyComPacker.Singleton.StartHeartBeat();
        }

        //组合发送，获得玩家积分,荣誉积分，金点
        public static void GetCommonInfo(uint userId, ushort gameId, int usrData0 = 0, int usrData1 = 0)
        {
            HallModule.Singleton.SendGetCommonInfo(userId, gameId, usrData0, usrData1);
        }

        public static void GetHonour(uint userId, ushort gameId, int usrData0 = 0, int usrData1 = 0)
        {
            HallModule.Singleton.SendGetHonour(userId, gameId, usrData0, usrData1);
        }

        public static void GetUserData(uint userId, int iRes = 0)
        {
            HallModule.Singleton.SendUserDataReq(userId, iRes);
        }

        /// <summary>
        /// 获取玩家基本信息：积分、荣誉和金点
        /// </summary>
        public static void GetScoreHonorGoldpoint(uint userId, ushort gameId)
        {
            // Three separate requests go out one after another with default user data of 0. Their
            // replies are not tied together here, so callers must expect them to arrive
            // independently.
            GetCommonInfo(userId, gameId);
            GetHonour(userId, gameId);
            GetUserData(userId);
        }
		
        /// <summary>
        /// Read live from the packer on each access, not cached.
        /// </summary>
        public static bool SocketConnected { get { return SyComPacker.Singleton.Connected; } }

        public static uint GameSvrId
        {
            get
            {
                return HallModule.Singleton.GameSvrId;
            }
        }

        /// <summary>
        /// 手机快速注册：获取验证码
        /// </summary>
        public static void PhoneReg_GetCheckCode(String mobile, UInt16 sortId = 338)
        {
            // The parameter order is swapped relative to the wrapper: sortId goes first to the
            // hall task.
            HallModule.Singleton.DoTaskPhoneRegGetCheckCode(sortId, mobile);
        }

        /// <summary>
        /// 手机快速注册：注册
        /// </summary>
        /// <param name="sortId">游戏ID</param>
        /// <param name="tgid">推广商ID</param>
        /// <param name="mobile">手机号码</param>
        /// <param name="checkCode">手机接收到的短信校验码</param>
        public static void PhoneReg_Register(string tgid, String mobile, String checkCode, UInt16 sortId = 338)
        {
            // sortId moves to the front, followed by tgid, mobile and checkCode.
            HallModule.Singleton.DoTaskPhoneRegister(sortId, tgid, mobile, checkCode);
        }

        /// <summary>
        /// 手机快速注册：查询密码状态
        /// </summary>
        public static void PhoneReg_GetPasswordStatus(int userId, int userData)
        {
            HallModule.Singleton.DoTaskPhoneRegPasswordStatus(userId, userData);
        }


        /// <summary>
        /// 手机快速注册：修改密码
        /// </summary>
        public static void PhoneReg_ChangePsw(UInt32 userId, string name, string pswNew, string pswOld, UInt32 gameId)
        {
        }

        public static void ReqMail(int userID, int gameID, int curIndex, int userData)
        {
            HallModule.Singleton.SendMsg(new WPServer_Mail_Req(userID, gameID, curIndex, userData));
        }

        public static void ReqAwardRoom(UInt32 userId, int gameId, int reserved)
        {
            HallModule.Singleton.SendMsg(new MatchSvr_AwardRoom_Req2(userId, gameId, reserved));
        }
        //道具相关

        /// <summary>
        /// 玩家请求使用道具
        /// </summary>
        public static void SendUsePropItemReq(ENUM_PROPS_ID propId, int param1 = 0, int param2 = 0)
        {
            HallModule.Singleton.SendUsePropItemReq(propId, param1, param2);
        }

        /// <summary>
        /// 获取游戏人数信息
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="gameId"></param>
        public static void SendGsUserNumReq(uint userId, int gameId, int userData = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_GSUser_Req(userId, gameId, userData));
        }

        /// <summary>
        /// 获取广播消息
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="gameId">游戏ID</param>
        /// <param name="verion">版本号</param>
        public static void SendActivityReq(int userId, int gameId, int verion)
        {
            // Both ints are narrowed to UInt16, so values above 65535 wrap in an unchecked
            // context.
            HallModule.Singleton.SendMsg(new WPServer_Activity_Req(userId, (UInt16)gameId, (UInt16)verion));
        }

        /// <summary>
        /// 排行榜请求
        /// </summary>
        /// <param name="_type">1-->日榜 2-->周榜 3-->月榜</param>
        public static void SendRankReq(int _type, int _page, int _showListNum, int _lastRefTime)
        {
            // The player's stats are read from HallLogic at call time and sent along with the page
            // request.
            WPServer_CommonInfo_Res cinfo = HallLogic.UserDataEx.CommonInfo;
            // The total game count is wins plus losses plus draws, so 5, 3 and 2 give 10. It is
            // sent after the win count.
            int _allPks = cinfo.iWin + cinfo.iLose + cinfo.iDraw;
            // The logo index is narrowed to a byte, and the gold point and money values are cast
            // to int before sending.
            HallModule.Singleton.SendMsg(new WPServer_Rank_Req(_type, _page, _showListNum, _lastRefTime,
                (byte)HallLogic.UserDataEx.userData.iLogo, 
                HallLogic.SelfScore,
                HallLogic.SelfHonor, (int)HallLogic.SelfGoldPoint,
                (int)HallLogic.m_selfinfo.iMoney, cinfo.iWin, _allPks));
        }

        /// <summary>
        /// 请求获取配置表
        /// </summary>
        /// <param name="verType">配置表类型</param>
        /// <param name="clientVer">客户端版本</param>
        public static void ReqVersionConfig(ENUM_VERSION_CONFIG verType, int clientVer)
        {
            HallModule.Singleton.SendMsg(new WPServer_ConfigVersionReq(verType, clientVer));
        }

        /// <summary>
        /// 请求道具配置
        /// </summary>
        public static void ReqPropConfig(int param1 = 0, int param2 = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_PropConfigReq(param1, param2));
        }

        /// <summary>
        /// 请求商店配置
        /// </summary>
        public static void ReqShopConfig(ENUM_SHOP_TYPE shopType, int param1, string carrier)
        {
            HallModule.Singleton.SendMsg(new WPServer_ShopConfigReq(shopType, param1, carrier));
        }

        /// <summary>
        /// 购买商品
        /// </summary>
        public static void ReqShopBuy(int id, String carrier = "", String version = "")
        {
            HallModule.Singleton.SendMsg(new WPServer_ShopBuyReq(id, carrier, version));
        }

        /// <summary>
        /// 表情请求（文字，动作）
        /// </summary>
        public static void ReqSayAction(uint who, uint target, ENUM_ACTION action, int param)
        {
            HallModule.Singleton.SendMsg(new WPServer_SayAction(who, target, action, param));
        }

        /// <summary>
        /// 任务系统，发起任务状态
        /// </summary>
        public static void ReqSingleTaskState(uint userId, UInt16 gameId, UInt16 version, int taskId, int data0 = 0, int data1 = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_Task_Single_Req(userId, gameId, version, taskId, data0, data1));
        }

        /// <summary>
        /// 元宝背包情况
        /// </summary>
        /// <param name="res1"></param>
        /// <param name="res2"></param>
        public static void ReqGoldIngotsBackStat(int res1=0, int res2=0)
        {
            HallModule.Singleton.SendMsg(new WPServer_UserGoldIngotsBackStatReq(res1, res2));
        }

        /// <summary>
        /// 元宝背包领取
        /// </summary>
        /// <param name="res1"></param>
        /// <param name="res2"></param>
        public static void ReqPickUpGoldIngotsBack(int res1 = 0, int res2 = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_UserPickUpGoldIngotsBackReq(res1, res2));
        }

        #region 新快注
        public static void RegisterQuickly(string tgid, string loginName, string nickName, string password,bool sex=false, string idNumber = "", string realName = "")
        { 
            //手机快速注册
            HallModule.Singleton.DoTaskRegisterQuickly(tgid, loginName, nickName, password, sex, idNumber, realName);
        }
	    #endregion

        #region VIP平台

        /// <summary>
        /// VIP配置
        /// </summary>
        public static void ReqVIPConfig(int param1 = 0, int param2 = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_VIPConfigReq(param1, param2));
        }

        /// <summary>
        /// VIP专享点赞相关
        /// </summary>
        public static void ReqVIPPrise(EM_VIP_PRISE_OP op, UInt16 gameId, int userId, int userData)
        {
            HallModule.Singleton.SendMsg(new WPServer_ReqVIPPrise(op, gameId, userId, userData));
        }

        /// <summary>
        /// VIP专享修改昵称
        /// </summary>
        public static void ReqModifyVIPNickName(uint userId, string nickName, int opt = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_VipModify_NickNameReq(userId, nickName, opt));
        }

        /// <summary>
        /// VIP专享表情赠送
        /// </summary>
        public static void ReqSayIcon(int idMain, int idSub=0)
        {
            HallModule.Singleton.SendMsg(new WPServer_SayIconReq(idMain, idSub));
        }
        #endregion

        #region 比赛场相关
        /// <summary>
        /// 比赛场 顶层比赛列表请求
        /// </summary>
        public static void ReqMatchEntryTop(uint userId, UInt16 gameId, UInt16 version, string tgId)
        {
            HallModule.Singleton.SendMsg(new MatchSvr_MatchEntryTopReq(userId, gameId, version, tgId));
        }

        /// <summary>
        /// 比赛场 请求子级赛事
        /// </summary>
        public static void ReqMatchEntrySub(uint userId, UInt16 gameId, UInt32 parentId, string tgId, int versionCode = 2)
        {
            HallModule.Singleton.SendMsg(new MatchSvr_MatchEntrySubReq(userId, gameId, parentId, tgId, versionCode));
        }

        /// <summary>
        /// 比赛场 请求子级比赛报名状态
        /// </summary>
        public static void ReqMatchEntryStatus(uint userId, UInt32 entryId, UInt16 versionCode, UInt16 gameId, String tgId)
        {
            HallModule.Singleton.SendMsg(new MatchSvr_MatchEntryStatusQuery(userId, entryId, versionCode, gameId, tgId));
        }

        /// <summary>
        /// 比赛场 请求比赛详细信息
        /// </summary>
        public static void ReqMatchDetail2(uint userId, UInt32 entryId, UInt16 versionCode)
        {
            HallModule.Singleton.SendMsg(new MatchSvr_MatchDetailReq2(userId, entryId, versionCode));
        }
        #endregion

        #region 任务系统

        /// <summary>
        /// 任务系统 玩家请求领取奖励
        /// </summary>
        public static void ReqTaskReward(uint userId, UInt16 gameId, UInt16 version, UInt16 needUrl, EM_REWARD_REQ_TYPE reqType, int taskId)
        {
            HallModule.Singleton.SendMsg(new WPServer_Task_Reward_Req(userId, gameId, version, needUrl, reqType, taskId));
        }
        #endregion

        #region 库存
        public static void ReqShopStock(int type, int channelNum, String iParam1)
        {
            // The request constructor takes iParam1 before channelNum, the reverse of this
            // method's parameter order, so the arguments are swapped on purpose.
            HallModule.Singleton.SendMsg(new WPServer_ShopStockReq(type, iParam1, channelNum));
        }

        public static void ReqShopBuyWithStrReq(int type, string userinfo, string carrier)
        {
            HallModule.Singleton.SendMsg(new WPServer_ShopBuyWithStrReq(type, userinfo, carrier));
        }
        #endregion       
	}

}
