using System;
using Eldeto.Common;
using UnityEngine;
using System.Threading;

namespace Eldeto.Common
{
    public class CommModule
    {
        private static CommModule mSingleton;
        public static bool Active { get; set; }

        static HallModule hall           { get { return HallModule.Singleton; } }
        static RoomModule room           { get { return RoomModule.Singleton; } }
        static PropModule prop           { get { return PropModule.Singleton; } }
        public static CommModule Singleton
        {
            get
            {
                if (mSingleton != null) return mSingleton;
                mSingleton = new CommModule();
                return mSingleton;
            }
        }

        #region Log to CMD
        public static void print(System.Object message)
        {
#if UNITY_EDITOR
            UnityEngine.Debug.Log(message);
#else
#endif
        }
        #endregion
        
        #region LOG underlying
        public void LogCallback(string condition, string stackTrace, LogType type)
        {
            switch (type)
            {
                case LogType.Assert:
                    Debugger.LogTimeErr("UI::: {0}", condition);
                    break;
                case LogType.Error:
                    Debugger.LogTimeErr("UI::: {0}", condition);
                    break;
                case LogType.Exception:
                    Debugger.LogTimeErr("UI::: {0},{1}{2}", condition, Environment.NewLine, stackTrace);
                    break;
                case LogType.Log:
                    break;
                case LogType.Warning:
                    break;
                default:
                    break;
            }
        }
        
        public static void ClearTask()
        {
            MsgCmdManager.Singleton.NotifyUiTaskResult = false;
            MsgCmdManager.Singleton.StopTask(true);
        }
        public void Stop()
        {
            Debugger.LogTime("CommModule Stop --L-- " + Application.loadedLevelName);
            hall.Disconnect();
            room.Disconnect();
            ClearTask();
            SySocket.StopRecvThread();
            SyComPacker.Singleton.StopUnpacker();

        }

        #endregion

        #region --SelectRoom.cs logic bridge--
        public static void Login(string name, string psw, string bindcode = "", bool pswEncrypted = false, uint clientVer = 1603220, bool isLoginWithMobileCode = false)
        {
            hall.UserLogin(name, psw, bindcode, pswEncrypted, clientVer, isLoginWithMobileCode);

        }
        public static void Login(LoginInfo loginInfo)
        {
            hall.UserLogin(loginInfo);

        }
        public static void ReLogin()
        {
            print("R e L o g i n . . .");
            HallModule.Singleton.ReLogin(1603220);
        }
        #endregion

        #region --Comm Module method--
        #region ---RoomModule实现---
        public bool FindSeat()
        {
            return room.SendFindSeatReq(1);
        }

        public bool ComeinRoom(int roomid, int station)
        {
            return room.SendComeinRoom((ushort)roomid, (byte)station);
        }
        public bool ComeinRoomPsw(ushort roomid, byte station, byte[] psw)
        {
            return room.SendComeinRoomPsw(roomid, station, psw);
        }

        public bool WatcherComeinRoom(int roomid, int station)
        {
            return room.SendWatcherComeinRoom((ushort)roomid, (byte)station);
        }
        public bool WatcherComeinRoomPsw(ushort roomid, byte station, byte[] psw)
        {
            return room.SendWatcherComeinRoomPsw(roomid, station, psw);
        }

        public bool SendLuckyCoinAutoBuy(byte bAutoBuy)
        {
            return room.SendLuckyCoinAutoBuy(bAutoBuy);
        }
        public bool SendLuckyCoinOrderReq(Int16 sReserved)
        {
            return room.SendLuckyCoinOrderReq(sReserved);
        }

        public bool SetEnterTableConfig(int iMinScore, byte byIPLimit, byte[] psw)
        {
            return room.SetEnterTableConfig(iMinScore, byIPLimit, psw);
        }

        public bool SendIAmReady()
        {
            return room.SendIAmReady((byte)0);
        }
        public bool SendRoomLeft()
        {
            return room.SendRoomLeft((byte)0);
        }

        public UInt32 KickUser(UInt32 userID)
        {
            var me = HallLogic.m_hallUserDataManager.MyData;
            if (me == null) return (uint)EM_KickUser.ERROR_NO_POWER;
            if (!me.IsGM() && (me.GetVIPGrade() == 0 || !me.IsNewVIPActive())) return (uint)EM_KickUser.ERROR_NO_POWER;

            if (me._userID == userID) return (uint)EM_KickUser.ERROR_SELF_KICK; //self

            //check the target
            var targetUser = HallLogic.m_hallUserDataManager.GetUser(userID);
            if (targetUser == null) return (uint)EM_KickUser.ERROR_USER_NOT_FOUND;//target not exist
            if (targetUser.IsPlaying()) return (uint)EM_KickUser.ERROR_USER_PLAYING;//target is playing,can't kick.
            if (HallLogic.curr_table != targetUser.tableID) return (uint)EM_KickUser.ERROR_USER_NOT_FOUND;//target not exist
            
            if (me.GetKickGrade() <= targetUser.GetKickGrade()) return (uint)EM_KickUser.ERROR_TARGET_BIG;//targer grade can't less than me

            if (room.SendKickUser(userID)) return (uint)EM_KickUser.ERROR_SEND_OK;

            return (uint)EM_KickUser.ERROR_SEND_FAILED;//send failed
        }

        public bool AllowWatcher(byte bAllow)
        {
            return room.SendAllowWatcher(bAllow);
        }

        public bool SendCutGameServer()
        {
            return hall.SendCutGameServer((byte)0);
        }

        #endregion


        public static void FastRegister(string password, string tgId)
        {
            HallModule.Singleton.DoTaskFastRegisterTuiGuang(password,tgId);
        }

        #region ---HallModule实现---

        public void Log(object obj)
        {
            hall.Log(obj);
        }
        public bool LogInfo { get { return hall.LogInfo; } }
        public bool SendBindMobileReq(byte byOP, string strMobile, string strOldMobile, string strVerifyCode)
        {
            return hall.SendBindMobileReq(byOP, strMobile, strOldMobile, strVerifyCode);
        }

        public static bool SendBindMobileReq(string strMobile, string strOldMobile, string strVerifyCode, params EM_BIND_TYPE[] bts)
        {
            byte byOp = 0;
            foreach (var item in bts)
            {
                byOp|= (byte)item;
            }
            return hall.SendBindMobileReq(byOp, strMobile, strOldMobile, strVerifyCode);
        }

        public bool SendBindMacReq(byte bIsBind, string strMac, string strPsw, bool passwordEncode)
        {
            return hall.SendBindMacReq(bIsBind, strMac, strPsw, passwordEncode);
        }

        public bool SendBindMacGetCode(byte byRequest)
        {
            return hall.SendBindMacGetCode(byRequest);
        }

        public bool SendUserChat(string strDat)
        {
            return room.SendUserChat(strDat);
        }
        public void AHYDGetCheckCode(string mobile,UInt16 gameId)
        {
            HallModule.Singleton.DoTaskAHYDCheckCode(mobile, gameId);
        }
        public void AHYDGetNewPassword(string mobile, string checkCode, UInt16 gameId)
        {
            HallModule.Singleton.DoTaskAHYDGetNewPassword(mobile, checkCode, gameId);
        }
        public void SendGetGameUserNum()
        {
            HallModule.Singleton.SendGetGameUserNum();
        }
        public static void ChangeTableEx(bool isNewFindSeatMsg = false)
        {
            Debugger.Log("CommModule.ChangeTableEx()");
            HallModule.Singleton.DoTaskChangeTableEx(HallLogic.curr_table, HallLogic.curr_chair, isNewFindSeatMsg);
        }

        public static void QuickFindSeat(byte lastTable = 0, byte lastChair = 0, bool isNewFindSeatMsg = false)
        {
            HallModule.Singleton.DoTaskQucikFindSeat(lastTable, lastChair);
        }

        public static void QuickFindSeatAndStart(byte lastTable = 0, byte lastChair = 0, bool isNewFindSeatMsg = false)
        {
            HallModule.Singleton.DoTaskQuickFindSeatAndStart(lastTable, lastChair, isNewFindSeatMsg);
        }
        public static void SendFindSeatAndStart(byte lastTable = 0, byte lastChair = 0, bool isNewFindSeatMsg = false)
        {
            HallModule.Singleton.SendFindSeatAndStart(lastTable, lastChair, isNewFindSeatMsg);
        }
        public static void SendFindSeat(byte lastTable = 0, byte lastChair = 0, bool isNewFindSeatMsg = false)
        {
            HallModule.Singleton.SendFindSeat(lastTable, lastChair, isNewFindSeatMsg);
        }
        public static void ChangeTable2015()
        {
            ChangeTableEx(true);
        }

        public bool SendHallQueneJoin(byte isQuene)
        {
            return hall.SendHallQueneJoin(isQuene);
        }

        public bool SendMacthRank(int serverid, int rankNum = 10)
        {
            return hall.SendMacthRank(serverid, rankNum);
        }

        public bool SendBindInfo()
        {
            return hall.SendBindInfo();
        }
        #endregion

        public static void SetSvrIpPort(string CTS_host, int CTS_port, string REG_host, int REG_port,uint clientVersionUint = 20160701)
        {
            Pub.SetSvrIpPort(CTS_host,CTS_port,REG_host,REG_port, clientVersionUint);
        }

        public static void SetSvrIpPort0(bool packGameMsgs = false, uint clientVersionUint = 20160701)
        {
            Pub.SetSvrIpPort("gamehall.example", 5170, "gamehall.example", 5060, clientVersionUint);
        }

        public static void SetProxyIpPort(string ip="", int port=0)
        {
            Pub.SetProxyIpPort(ip, port);
        }

        public static void LoginWebYiDianTong(ushort gameId, string appId, string code,string tgId)
        {
            var jsonString = string.Format("{{\"appid\":\"{0}\",\"code\":\"{1}\",\"tid\":\"{2}\",\"tgId\":\"{3}\"}}", appId, code, Utils.msNowString, tgId);
            var jsonStrPart = "";
            var jsonStrPart1 = "";
            var jsonStrPart2 = "";
            int jsonStrLen = jsonString.Length;
            for (int i = 0, count = (jsonStrLen / 200) + 1; i < count; jsonStrLen -= 200, i++)
            {
                switch (i)
                {
                    case 0:
                        jsonStrPart1 = jsonString.Substring(0, jsonStrLen > 200 ? 200 : jsonStrLen);
                        break;
                    case 1:
                        jsonStrPart = jsonString.Substring(200, jsonStrLen > 200 ? 200 : jsonStrLen);
                        break;
                    case 2:
                        jsonStrPart2 = jsonString.Substring(400, (jsonStrLen>127?127:jsonStrLen));
                        break;
                }
            }
            HallModule.Singleton.DoTaskLogin_3rdParty((EM_LoginType3rd)(byte)201, "", "", (ushort)gameId, false, "", "", jsonStrPart, jsonStrPart1, jsonStrPart2);
        }

        public static void ChangeLogo(int index)
        {
            HallModule.Singleton.ChangeLogo(index);
        }
        public static void ChangeLogoFrame(PropTypeId frameId)
        {
            HallModule.Singleton.ChangeLogoFrame(frameId);
        }
        public static void GetUserLogoIndex(UInt32 userId, int iRes = 0)
        {
            HallModule.Singleton.SendUserDataReq(userId, iRes);
        }

        public static void SetForceEatHeartBeat(bool value)
        {
            SyComPacker.Singleton.m_forceEatHeartRate = value;
        }

        public static void LogTimeMsg(string msg)
        {
        }

        public static void LogTime(string fmt, params object[] args)
        {
        }


        public static void SendGetPerfectAwardInfo()
        {
            HallModule.Singleton.SendGetPerfectAwardInfo();
        }


        public static void SendGetMatchServerList(string TGID)
        {
            RoomManager.Instance.MatchServerlist.Clear();
            HallModule.Singleton.SendGetMatchServerList(TGID);
        }
        
        public static void SendNoticeReq(int userId, int gameId, int curIndex, int userData)
        {
            HallModule.Singleton.SendMsg(new WPServer_Notice_Req(userId, gameId, curIndex, userData), 100);
        }

        /// <summary>
        /// 系统拉入报名比赛
        /// </summary>
        public static void SendUserItemReqWithStr(int itemId,string param)
        {
            HallModule.Singleton.SendMsg(new WPServer_UseItemReqWithStr(itemId, param), 100);
        }

        private static void EnterRoom(ServerRoom room, EM_EnterRoomMethod method, int type, ushort gameId)
        {
            HallModule.Singleton.DoTaskEnterRoom(room, method, type, gameId);
        }

        public static void SendVerifyAccountReq(string loginName, int userData0 = 0, int userData1 = 0, int userData2 = 0, int userData3 = 0, string extentInfo = "")
        {
            hall.DoTaskVerifyAccount(loginName, userData0, userData1, userData2, userData3,extentInfo);
        }

        public static void EnterRoom(ushort serverid, ushort gameId)
        {
            EnterRoom(RoomManager.Instance.GetRoomById(serverid), EM_EnterRoomMethod.E_ENTERROOMMETHOD_SMART, 1, gameId);
        }

        public static void EnterRoomByGameId(ushort gameId, int type, EM_EnterRoomMethod method)
        {
            EnterRoom((ServerRoom)null, method, type, gameId);
        }

        public static void SendMsg(System.Object msg)
        {
            HallModule.Singleton.SendMsg(msg, 100);
        }

        public static void SendMsgUnknown(System.Object msg)
        {
            SyComPacker.Singleton.SendMsgUnknown(msg);

        }
        public  void StartHeartBeat()
        {
            SyComPacker.Singleton.StartHeartBeat(15000);
        }

        public static void GetCommonInfo(UInt32 userId,UInt16 gameId,int usrData0 = 0,int usrData1 = 0)
        {
            HallModule.Singleton.SendGetCommonInfo(userId, gameId, usrData0, usrData1);
        }

        public static void GetHonour(UInt32 userId, UInt16 gameId, int usrData0 = 0, int usrData1 = 0)
        {
            HallModule.Singleton.SendGetHonour(userId, gameId, usrData0, usrData1);
        }

        public static void GetUserData(UInt32 userId, int iRes = 0)
        {
            HallModule.Singleton.SendUserDataReq(userId, iRes);
        }
        
        public static void GetScoreHonorGoldpoint(UInt32 userId, UInt16 gameId)
        {
            GetCommonInfo(userId, gameId, 0, 0);
            GetHonour(userId, gameId, 0, 0);
            GetUserData(userId, 0);
        }
 
        public static bool SocketConnected 
        { 
            get{ return SyComPacker.Singleton.Connected;}
        }
        public static uint GameSvrId
        {
            get{return HallModule.Singleton.GameSvrId;}
        }
        public static void PhoneReg_GetCheckCode(string mobile,UInt16 sortId = 338)//338 四川斗地主提取机器码
        {
            HallModule.Singleton.DoTaskPhoneRegGetCheckCode(sortId,mobile);
        }
        /// <summary>
        /// 手机号码注册        
        /// </summary>
        /// <param name="mobile">手机号码</param>
        public static void PhoneReg_Register(string tgId,string mobile,string checkCode, UInt16 sortId = 338)//338 四川斗地主提取机器码
        {
            HallModule.Singleton.DoTaskPhoneRegister(sortId, tgId, mobile, checkCode);
        }
        public static void PhoneReg_GetPasswordStatus(int userId, int userData)
        {
            HallModule.Singleton.SendMsg(new WPServer_PSWChange_Req(userId, userData), 100);
        }


        public static void ReqMail(Int32 userID, Int32 gameID, Int32 curIndex, Int32 userData)
        {
            HallModule.Singleton.SendMsg(new WPServer_Mail_Req(userID, gameID, curIndex, userData), 100);
        }

        /// <summary>
        /// 请求房间比赛基本信息
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="gameId"></param>
        public static void ReqAwardRoom(UInt32 userId, Int32 gameId, Int32 reserved)
        {
            HallModule.Singleton.SendMsg(new MatchSvr_AwardRoom_Req2(userId, gameId, reserved), 100);
        }

        public static void SendUsePropItemReq(ENUM_PROPS_ID propId, int param1 = 0, int param2 = 0)
        {
            HallModule.Singleton.SendUsePropItemReq(propId, param1, param2);
        }

        #region 游戏人数
        public static void SendGsUserNumReq(UInt32 userId, Int32 gameId, Int32 userData = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_GSUser_Req(userId, gameId, userData), 100);
        }
        #endregion
        #region 活动
        public static void SendActivityReq(Int32 userId, Int32 gameId, Int32 verion)
        {
            HallModule.Singleton.SendMsg(new WPServer_Activity_Req(userId, (UInt16)gameId, (UInt16)verion), 100);
        }

        public static void SendActivityReqEx(Int32 userId, Int32 gameId, Int32 verion,string channel)
        {
            HallModule.Singleton.SendMsg(new WPServer_ActivityEx_Req(userId, (UInt16)gameId, (UInt16)verion,channel), 100);
        }
        #endregion

        #region 排行榜
        public static void SendRankReq(int _type, int _page, int _showListNum, int _lastRefTime)
        {
            var common = HallLogic.UserDataEx.CommonInfo;
            var n = common.iWin + common.iLose + common.iDraw;
            HallModule.Singleton.SendMsg(new WPServer_Rank_Req(_type, _page, _showListNum, _lastRefTime, (byte)HallLogic.UserDataEx.userData.iLogo, HallLogic.SelfScore, HallLogic.SelfHonor, (int)HallLogic.SelfGoldPoint, (int)HallLogic.m_selfinfo.iMoney, common.iWin, n), 100);
        }
        #endregion

        #region 产品配置
        public static void ReqVersionConfig(ENUM_VERSION_CONFIG verType, Int32 clientVer)
        {
            HallModule.Singleton.SendMsg(new WPServer_ConfigVersionReq(verType, clientVer), 100);
        }
        #endregion

        #region 道具配置
        public static void ReqPropConfig(Int32 param1 = 0, Int32 param2 = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_PropConfigReq(param1, param2), 100);
        }
        #endregion

        #region 商城配置
        public static void ReqShopConfig(ENUM_SHOP_TYPE shopType, Int32 param1, string carrier)
        {
            HallModule.Singleton.SendMsg(new WPServer_ShopConfigReq(shopType, param1, carrier), 100);
        }
        #endregion

        #region 商城购买
        public static void ReqShopBuy(Int32 id, string carrier = "", string version = "")
        {
            HallModule.Singleton.SendMsg(new WPServer_ShopBuyReq(id, carrier, version), 100);
        }
        #endregion

        #region 点击头像看到动作
        public static void ReqSayAction(UInt32 who, UInt32 target, ENUM_ACTION action, Int32 param)
        {
            HallModule.Singleton.SendMsg(new WPServer_SayAction(who, target, action, param), 100);
        }
        #endregion

        #region 对单个任务领取
        public static void ReqSingleTaskState(Int32 taskId, UInt16 version, Int32 data0 = 0, Int32 data1 = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_Task_Single_Req(HallLogic.m_selfinfo.dwUserID, Pub.GAME_ID, version, taskId, data0, data1), 100);
        }
        #endregion


        #region 捕鱼金元宝抽水相关
        public static void ReqGoldIngotsBackStat(Int32 res1 = 0, Int32 res2 = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_UserGoldIngotsBackStatReq(res1, res2), 100);
        }
        public static void ReqPickUpGoldIngotsBack(Int32 res1 = 0, Int32 res2 = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_UserPickUpGoldIngotsBackReq(res1, res2), 100);
        }
        #endregion

        #region 手机客户端上传  先用这版四斗地主自己的接口

        public static void RegisterQuickly(string tgId,string loginName, string nickName, string password, bool sex = false, string idNumber = "", string realName = "")
        {
            HallModule.Singleton.DoTaskRegisterQuickly(tgId, loginName, nickName, password, sex, idNumber, realName);
        }

        public static void Register(string tgId, string loginName, string nickName, string password, bool sex = false, string idNumber = "", string realName = "")
        {
            RegisterQuickly(tgId, loginName, nickName, password, sex, idNumber, realName);
        }

        #endregion

        #region VIP
        public static void ReqVIPConfig(Int32 param1 = 0, Int32 param2 = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_VIPConfigReq(param1, param2), 100);
        }

        public static void ReqVIPPrise(EM_VIP_PRISE_OP op, UInt16 gameId, Int32 userId, Int32 userData)
        {
            HallModule.Singleton.SendMsg(new WPServer_ReqVIPPrise(op, gameId, userId, userData), 100);
        }

        public static void ReqModifyVIPNickName(UInt32 userId, string nickName, Int32 opt = 0)
        {
            HallModule.Singleton.m_newNickName_Vip = nickName;
            HallModule.Singleton.SendMsg(new WPServer_VipModify_NickNameReq(userId, nickName, opt), 100);
        }
        #endregion

        #region Say建
        public static void ReqSayIcon(Int32 idMain, Int32 idSub = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_SayIconReq(idMain, idSub), 100);
        }
        #endregion
        #region 比赛场房间
        /// <summary>
        /// 请求比赛入口
        /// </summary>
        public static void ReqMatchEntryTop(UInt32 userId, UInt16 gameId, UInt16 version, string tgId)
        {
            HallModule.Singleton.SendMsg(new MatchSvr_MatchEntryTopReq(userId, gameId, version, tgId), 100);
        }

        /// <summary>
        /// 请求比赛列表
        /// </summary>
        public static void ReqMatchEntrySub(UInt32 userId, UInt16 gameId, UInt32 parentId, string tgId, int versionCode = 2)//versionCode 1=旧比赛场  2=新比赛场
        {
            HallModule.Singleton.SendMsg(new MatchSvr_MatchEntrySubReq(userId, gameId, parentId, tgId, versionCode), 100);
        }
        /// <summary>
        /// 请求比赛状态
        /// </summary>
        public static void ReqMatchEntryStatus(UInt32 userId, UInt32 entryId, UInt16 versionCode, UInt16 gameId, string tgId)
        {
            HallModule.Singleton.SendMsg(new MatchSvr_MatchEntryStatusQuery(userId, entryId, versionCode, gameId, tgId), 100);
        }
        /// <summary>
        /// 请求比赛详情
        /// </summary>
        public static void ReqMatchDetail2(UInt32 userId, UInt32 entryId, UInt16 versionCode)
        {
            HallModule.Singleton.SendMsg(new MatchSvr_MatchDetailReq2(userId, entryId, versionCode), 100);
        }
        #endregion

        #region 任务的领取
        public static void ReqTaskReward(UInt32 userId, UInt16 gameId, UInt16 version, UInt16 needUrl, EM_REWARD_REQ_TYPE reqType, Int32 taskId)
        {
            HallModule.Singleton.SendMsg(new WPServer_Task_Reward_Req(userId, gameId, version, needUrl, reqType, taskId), 100);
        }
        #endregion

        #region 礼包
        public static void ReqShopStock(int type, int channelNum, string iParam1)
        {
            HallModule.Singleton.SendMsg(new WPServer_ShopStockReq(type, iParam1, channelNum), 100);
        }

        public static void ReqShopBuyWithStrReq(int type, string userinfo, string carrier)
        {
            HallModule.Singleton.SendMsg(new WPServer_ShopBuyWithStrReq(type, userinfo, carrier), 100);
        }
        #endregion

        #region 手机端机器码注册
        public static void RegisterMachineNumber_Quickly(string gameVersion, string tgId, string nickName, string password, string machineNumber)
        {
            //EM_REGISTER_METHOD.快捷注册
            HallModule.Singleton.DoTaskRegisterQuickly_MachineNum(gameVersion, tgId, password, nickName, machineNumber);
        }

        public static void RegisterMachineNumber(
            string gameVersion
            , string tgId
            , string loginName
            , string nickName
            , string password
            , string machineNumber
            , byte logoIndex = 0
            , string email = ""
            , int sortId = 338
            , string key = ""
            , bool sex = false	 // 男为假
            , string idNumber = ""
            , string realName = ""
            )
        {
            //EM_REGISTER_METHOD.默认注册
            HallModule.Singleton.DoTaskRegisterWithMachineNumber(gameVersion, true, tgId, loginName, nickName, password, machineNumber, logoIndex, email, sortId, key, sex, idNumber, realName);
        }

        public static void Register_NewGame(string tgId,string version, string loginName, string nickName, string password, string machineNumber, byte logo, bool isAutoRegister = false,
            uint sortId = 338, bool sex = false, string eMailAddr = "", string key = "", string strEx0 = "", string strEx1 = "",
            int userData0 = 0, int userData1 = 0, int userData2 = 0, int userData3 = 0, int userData4 = 0, int userData5 = 0)
        {
            var autoRe = isAutoRegister ? 1u : 0U;

            HallModule.Singleton.DoTaskRegister_NewGame(tgId, version, loginName, nickName, password, machineNumber, logo, autoRe, sortId, sex, eMailAddr, key, strEx0, strEx1,
                userData0, userData1, userData2, userData3, userData4, userData5);
        }
        #endregion

        #region 账号，密码，邮箱，设备码，来源等  特殊渠道参数处理
        /// <summary>
        /// 设备码和通用参数 DEVICE_NUMBER，specialInput
        /// 读取游戏Or机器码渠道配置文件JsonPromotionH5.json 到参数中，在外部统一读取为参数
        /// 参数顺序为 commonInput ，specialInput ，proxyInput 
        /// 用于登录，注册，绑定账号，重置密码等含有机器码的接口中  专用于特殊渠道中
        /// </summary>
        /// <param name="commonInput"></param>
        /// <param name="specialInput"></param>
        /// <param name="proxyInput"></param>
        public static void HandleSpecialInput(ref string commonInput, ref string specialInput, ref string proxyInput)
        {
            var str = specialInput;
            var jsonStrLen = str.Length;
            for (int i = 0, count = (jsonStrLen / 200) + 1; i < count; jsonStrLen -= 200, i++)
            {
                switch (i)
                {
                    case 0:
                        specialInput = str.Substring(0, jsonStrLen > 200 ? 200 : jsonStrLen);
                        break;
                    case 1:
                        commonInput = str.Substring(200, jsonStrLen > 200 ? 200 : jsonStrLen);
                        break;
                    case 2:
                        proxyInput = str.Substring(400, (jsonStrLen > 127 ? 127 : jsonStrLen));
                        break;
                }
            }
        }
        #endregion

        #region 第三方通用登录接口 微信，Facebook, ......
        public static void Login_3rdParty(ThirdLoginInfo loginInfo, string commonInput = "", string specialInput = "", string proxyInput = "")
        {
            Debugger.Log(">>>3rdLogin: specialInput={0},commonInput={1},proxyInput={2}", specialInput, commonInput, proxyInput);
            HallModule.Singleton.DoTaskLogin_3rdParty(loginInfo, commonInput, specialInput, proxyInput);
        }

        public static void Login_3rdParty(EM_LoginType3rd loginType3rd, string name, string password, string bindCode = ""
            , string commonInput = "", string specialInput = "", string proxyInput = "", uint clientVer = 201603220)
        {
            Debugger.Log(">>>3rdLogin: specialInput={0}", specialInput);
            Debugger.Log(">>>3rdLogin: commonInput={0}", commonInput);
            Debugger.Log(">>>3rdLogin: proxyInput={0}", proxyInput);
            HallModule.Singleton.DoTaskLogin_3rdParty_201412(loginType3rd, name, password, false, bindCode, "", commonInput, specialInput, proxyInput, clientVer);
        }

        public static void ModifyInfo(UInt32 uid, byte sex, string loginname, string nickname, string password, string oldpassword, bool isOldProtocol = false)
        {
            //201412
            if (isOldProtocol)
            {
                HallModule.Singleton.DoTaskModifyInfo(uid, sex, loginname, nickname, password, oldpassword);
            }
            else
            {
                HallModule.Singleton.DoTaskModifyInfo201412(uid, sex, loginname, nickname, password, oldpassword);
            }
        }
        #endregion  
        #region 绑定手机号码

        public static void BindMobile(uint userID, string password, string phoneNumber, string checkCode)
        {
            HallModule.Singleton.SendMsg(new WPServer_New_Bind_Mobile_Req(userID, password, phoneNumber, checkCode), 100);
        }
        #endregion

        #region 重置密码
        public static void ResetPasswordMobile(uint userID, string password, string phoneNumber, string checkCode)
        {
            if (userID == 0) userID = HallLogic.m_selfinfo.dwUserID;

            if (HallLogic.OnLine)
            {
                HallModule.Singleton.SendMsg(new WPServer_Mobile_Reset_Psw_Req(userID, password, phoneNumber, checkCode), 100);
            }
            else
            {
                HallModule.Singleton.Reconnect(Pub.REGISTER_SERVER_IP, Pub.REGISTER_SERVER_PORT, null);
                HallModule.Singleton.SendMsg(new WRServer_Mobile_Reset_Psw_Req(userID, password, phoneNumber, checkCode), 100);
            }
        }

        #endregion
        #region 机器码
        public static void ReqUidBindMac(UInt32 userID, string machineNumber)
        {
            HallModule.Singleton.SendMsg(new WPServer_Mac_Bind_Uid_Req(userID, Pub.GAME_ID, machineNumber), 100);
        }
        #endregion

        public static void GetLoginInfo(string machineNumber = "")
        {
            HallModule.Singleton.GetLoginInfo(machineNumber);
        }

        #region 手机端  web登录 一点通
        public static void LoginWeb_3rd_YDT(ushort gameId, string appId, string code, string tgId, string modelType)
        {
            var jsonString = string.Format("{{\"appid\":\"{0}\",\"code\":\"{1}\",\"tid\":\"{2}\",\"tgId\":\"{3}\",\"gameid\":\"{4}\",\"nick\":\"{5}\"}}", appId, code, Utils.msNowString, tgId,gameId,modelType); ;
            var jsonStrPart = "";
            var jsonStrPart1 = "";
            var jsonStrPart2 = "";
            int jsonStrLen = jsonString.Length;
            for (int i = 0, count = (jsonStrLen / 200) + 1; i < count; jsonStrLen -= 200, i++)
            {
                switch (i)
                {
                    case 0:
                        jsonStrPart1 = jsonString.Substring(0, jsonStrLen > 200 ? 200 : jsonStrLen);
                        break;
                    case 1:
                        jsonStrPart = jsonString.Substring(200, jsonStrLen > 200 ? 200 : jsonStrLen);
                        break;
                    case 2:
                        jsonStrPart2 = jsonString.Substring(400, (jsonStrLen > 127 ? 127 : jsonStrLen));
                        break;
                }
            }
       
            HallModule.Singleton.DoTaskLogin_3rdParty_201412(EM_LoginType3rd.ByYDT, "", "", false, "", "", jsonStrPart, jsonStrPart1, jsonStrPart2, 201603220);
        }
        #endregion

        #region 游戏外设
        public static void GetGamePeripheralInfo(UInt32 userId, Int32 gameVersion, Int32 dataType)
        {
            HallModule.Singleton.SendMsg(new WPServer_GamePeripheral_Info_Req(userId, Pub.GAME_ID, gameVersion, dataType), 100);
        }
        #endregion

        #region 检查资源版本情况
        public static void CheckCommonVersion(UInt32 userId, Int32 gameVersion, Int32 dataType, Int32 dataClient)
        {
            HallModule.Singleton.SendMsg(new WPServer_Game_Check_Common_Version_Info_Req(userId, Pub.GAME_ID, gameVersion, dataType, dataClient), 100);
        }
        #endregion

        #region iTaskFan -version 2的签到 + 新增手机签到协议
        public static void ReqSignupDaily(Int32 userId, Int32 version, EM_OP_SIGNIN_REQ op)
        {
            HallModule.Singleton.SendMsg(new WPServer2_Dally_Req(userId, Pub.GAME_ID, version, op), 100);
        }

        public static void ReqSignupSum(Int32 userId, Int32 version, EM_OP_SIGNIN_REQ op, Int32 index)
        {
            HallModule.Singleton.SendMsg(new WPServer2_Sum_Req(userId, Pub.GAME_ID, version, op, index), 100);
        }


        public static void ReqRecover(Int32 userId, Int32 version = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer2_RecoverReq(userId, Pub.GAME_ID, version), 100);
        }

        #endregion

        #region 商城批量购买
        public static void ReqShopBatchBuy(Int32 id, Int32 num, string carrier)
        {
            HallModule.Singleton.SendMsg(new WPServer_ShopBatchBuyReq(id, num, carrier), 100);

        }
        #endregion


        #region 服务器时间--update
        public static void ReqServerTime(int request = 1)
        {
            HallModule.Singleton.ReqServerTime(request);
        }
        #endregion

        #region 新手任务 ---update 
        public static void ReqTaskAntetype(UInt32 userId, UInt16 version = 2)//version默认2  1已废弃
        {
            HallModule.Singleton.SendMsg(new WPServer_Task_Antetype_Req(userId, Pub.GAME_ID, version), 100);
        }
        #endregion


        #region 手机绑定
        /// <param name="bIsLogin">绑定|修改绑定</param>
        public static void ReqBindMobileCheckCode(bool bIsLogin, string strMobile, string loginName = "")
        {
            HallModule.Singleton.ReqBindMobileCheckCode(bIsLogin, strMobile, 0, loginName);
        }
        public static void DoTaskGetBindMobileCodeWithoutLogin(string mobileNum, uint userId, uint gameId)
        {
            HallModule.Singleton.DoTaskGetBindMobileCodeWithoutLogin(mobileNum, userId, gameId);
        }
        #endregion


        #region 游戏特效通用请求与响应
        public static void ReqGameEffect(uint userId, uint userIdTarget, EM_GAME_ACTION actionEffect)
        {
            HallModule.Singleton.SendMsg(new WPServer_Game_Effect_Req(userId, userIdTarget, Pub.GAME_ID, actionEffect)); ;
        }

        public static void ReqGameEffectConfig(uint userId)
        {
            HallModule.Singleton.SendMsg(new WPServer_Get_Game_Effect_Config_Req(userId, Pub.GAME_ID));
        }
        #endregion

        #region M2实名制后的短信验证码
        /// <summary>
        /// 发送实名制后的请求验证码的请求
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="mobileNumber"></param>
        public static void ReqRegMobileCheckCode(string loginName, string mobileNumber)
        {
            HallModule.Singleton.Reconnect(Pub.REGISTER_SERVER_IP, Pub.REGISTER_SERVER_PORT, null);
            HallModule.Singleton.SendMsg(new WRServer_Mobile_CheckCode_Req(loginName, mobileNumber, Pub.DEVICE_NUMBER, Pub.GAME_ID), 100);
        }
        #endregion

        #region 手机客户端 ---> 旁观请求

        //S->C Game:20 id:125 
        //public variables:
        //uint SendDataLen            1----数据包包体长度
        //byte StationID              玩家请求的座位号
        //ushort HallId               玩家请求的房间号，从0开始
        public static void ReqWatcherSitDown(byte stationId, UInt16 roomId = 0)
        {
            HallModule.Singleton.SendMsg(new WP_WPServerWatcherSitDownReq(stationId, roomId));
        }

        #endregion
        #region 随机描述请求协议
        //C->S Hall:1 id:274
        public static void ReqRandomDesc(int userId, int taskId, int priseId, int version)
        {
            HallModule.Singleton.SendMsg(new WPServer_RandomDesc_Req(userId, taskId, priseId, version));
        }
        #endregion



        /// <summary>
        /// 断开连接
        /// </summary>
        public static void Disconnect()
        {
            ClearTask();
            HallModule.Singleton.Disconnect();
            NetMsgQueue.Clear();
        }


        public static void ReqSuppleMentEX(Int32 userId,Int32 gameId,Int32 num,EM_MONEY_TYPE moneyType,Int32 costSubType,Int32 costNum, EM_SUPPLEMENT supplementType = EM_SUPPLEMENT.DEFAULT)
        {
            HallModule.Singleton.SendMsg(new WPServer2_SuppleMentEXReq(userId, Pub.GAME_ID, num, moneyType, costSubType, costNum, supplementType));
        }


        public static void Reconnect()
        {
            Thread reconnectThread = new Thread(() =>
                {
                    SySocket.NeedUseIpList = false;
                    Debugger.Log("==> Reconnect()");
                    string ip; int port; Pub.GetCurrentIpPort(out ip, out port);
                    HallModule.Singleton.Reconnect(ip, port);
                });
            reconnectThread.Start();
        }


        public static void ReqNewbie(int iUserID, int iGameID, int iVersion,int iOP, int iDayIndex, int iUserData0 = 0, int iUserData1 = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer2_Newbie_Req(iUserID, iGameID, iVersion, iOP, iDayIndex, iUserData0, iUserData1));
        }

        public static void ReqNewbie(int iUserID, int iGameID, int iVersion, EM_OP_SIGNIN_REQ Operation, int iDayIndex, int iUserData0 = 0, int iUserData1 = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer2_Newbie_Req(iUserID, iGameID, iVersion, (int)Operation, iDayIndex, iUserData0, iUserData1));
        }


        public static void SendResetPswMD5Req(uint userId, string passwordOldMD5, string passwordNew)
        {
            HallModule.Singleton.SendMsg(new WPServer_ResetPSW_Req(userId, passwordOldMD5, passwordNew), 100);
        }


        public static void SendVerifyAccountReq_afterLogin(string loginName, int userData0 = 0, int userData1 = 0, int userData2 = 0, int userData3 = 0, string extentInfo = "")
        {
            HallModule.Singleton.SendMsg(new WPServer2_Verification_Account_Req(loginName, userData0, userData1, userData2, userData3, extentInfo), 100);
        }



        #region 实名认证相关
        /// <summary>
        /// 请求实名认证
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="realName"></param>
        /// <param name="idCard"></param>
        /// <param name="extentInfo"></param>
        /// <param name="data0"></param>
        /// <param name="data1"></param>
        /// <param name="data2"></param>
        /// <param name="data3"></param>
        public static void SendRealNameReq(UInt32 uid, string realName, string idCard, string extentInfo = "", Int32 data0 = 0, Int32 data1 = 0, Int32 data2 = 0, Int32 data3 = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer2_RealName_Req(uid, realName, idCard, extentInfo, data0, data1, data2, data3), 100);
        }
        #endregion

        #region MMA 记录用户信息
        /// <summary>
        /// MMA 记录用户信息
        /// </summary>
        /// <param name="uid">UserID</param>
        /// <param name="version">游戏版本号</param>
        /// <param name="tgid">推广 ID</param>
        /// <param name="machineNum">设备码</param>
        /// <param name="sortId">来源 ID</param>
        /// <param name="extInfo1">安卓传送设备 ID 信息</param>
        /// <param name="extInfo2">安卓传送手机品牌</param>
        /// <param name="extInfo3">安卓传送手机型号</param>
        public static void SendRecordUserInfo(UInt32 uid, string version, string tgid, string machineNum, UInt32 sortId = 338, Int32 data0 = 0, Int32 data1 = 0, Int32 data2 = 0, Int32 data3 = 0, string extInfo1 = "", string extInfo2 = "", string extInfo3 = "")
        {
            HallModule.Singleton.SendMsg(new WPServer2_Record_UserInfo_Req(uid, version, tgid, machineNum, sortId, data0, data1, data2, data3, extInfo1, extInfo2, extInfo3), 100);
        }
        #endregion

        #region 新版消息确认协议
        /// <summary>
        /// 新版消息确认协议
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="strid"></param>
        /// <param name="styleid"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="ret"></param>
        /// <param name="reserved1"></param>
        /// <param name="reserved2"></param>
        /// <param name="reserved3"></param>
        /// <param name="resStr"></param>
        public static void SendHintMsgExConfirm(UInt16 flag, byte strid, byte styleid, byte param1, byte param2, Int32 ret = 1, Int32 reserved1 = 0, Int32 reserved2 = 0, Int32 reserved3 = 0, string resStr = "")
        {
            HallModule.Singleton.SendMsg(new WP_WPServer_Hint_Msg_Ex_Confirm(flag, strid, styleid, param1, param2, ret, reserved1, reserved2, reserved3, resStr), 100);
        }
        #endregion

        #region 私人场开局
        /// <summary>
        /// 发送私人场开局请求
        /// </summary>
        public static void SendPrivateRoomStartGameReq()
        {
            HallModule.Singleton.SendMsg(new WPServer2_PrivateRoomInfo_StartGame_Req(0, 0, 0, 0), 100);
        }
        #endregion

        #region 红包
        /// <summary>
        /// 发送红包领取请求
        /// </summary>
        public static void SendRedPacketFetchReq(int redPacketId, int userId, int askId)
        {
            HallModule.Singleton.SendMsg(new WPServer2_RedPacketFetchReq(redPacketId, userId, askId), 100);
        }

        /// <summary>
        /// 发送领取记录排行榜请求
        /// </summary>
        public static void SendRedPacketRankListReq(int redPacketId, int userId)
        {
            HallModule.Singleton.SendMsg(new WPServer2_RedPacketRankListReq(redPacketId, userId), 100);
        }
        #endregion

        #region 任务客户端驱动

        /// <summary>
        /// 发送任务客户端驱动
        /// </summary>
        public static void SendTaskClientTrigger(uint userID, int gameID, EM_TRIGGER trigger, int triggerOP = 0, int triggerNum = 1) {
            HallModule.Singleton.SendMsg(new WPServer_Task_Client_Trigger(userID, gameID, trigger, triggerOP, triggerNum), 100);
        }

        /// <summary>
        /// 放弃新手任务
        /// </summary>
        public static void SendGiveupNewbieTask(int taskId, ushort version) {
            HallModule.Singleton.SendMsg(new WPServer_Task_Single_Req(HallLogic.m_selfinfo.dwUserID, Pub.GAME_ID, version, taskId, 0, 1), 100);
        }
        #endregion


        #region 保险箱

        /// <summary>
        /// 获取隐私
        /// </summary>
        public static void SendSafeboxStateReq(uint userID, int gameID, int userData0 = 0, int userData1 = 0) {
            HallModule.Singleton.SendMsg(new WPServer2_SafeboxState_Req(userID, gameID, userData0, userData1), 100);
        }

        /// <summary>
        /// 保险箱存取款
        /// </summary>
        public static void SendSafeboxMoneyReq(uint userId, EM_SAFEBOX_OP op, long opNum, string psw = "", int userData0 = 0, int userData1 = 0) {
            HallModule.Singleton.SendMsg(new WPServer2_SafeboxMoney_Req(userId, Pub.GAME_ID, op, opNum, psw, userData0, userData1), 100);
        }

        /// <summary>
        /// 设置保险箱密码
        /// </summary>
        public static void SendSafeboxPswReq(uint userId, string oldPsw, string newPsw, int userData0 = 0, int userData1 = 0) {
            HallModule.Singleton.SendMsg(new WPServer2_SafeBox_Psw_Req(userId, Pub.GAME_ID, oldPsw, newPsw, userData0, userData1), 100);
        }

        /// <summary>
        /// 重置保险箱密码
        /// </summary>
        public static void SendSafeboxPswResetReq(uint userId, int userData0 = 0, int userData1 = 0) {
            HallModule.Singleton.SendMsg(new WPServer2_Safebox_ResetPsw_Req(Pub.GAME_ID, userId, userData0, userData1), 100);
        }

        /// <summary>
        /// 设置自动存取款
        /// </summary>
        public static void SendSafeboxAutoSaveReq(uint userId, uint autoSaveFlag) {
            HallModule.Singleton.SendMsg(new WPServer_AutoSave_Req(userId, autoSaveFlag), 100);
        }
        #endregion

        #region VIP
        public static void SendVipPositionReq(EM_VIPPOS_REQTYPE reqType, EM_VIPPOS pos, int res1 = 0, int res2 = 0) {
            HallModule.Singleton.SendMsg(new WPServer2_VipPosition_Req(reqType, pos, res1, res2), 100);
        }

        //---------------------------HttpUrlStatistics----------------------------

        /// <summary>
        /// 发送大厅请求到web服务器（记录进入大厅）
        /// </summary>
        public static void SendRoomUserListReq(int param1 = 0, int param2 = 0) {
            HallModule.Singleton.SendMsg(new WPServer2_RoomUserList_Req(param1, param2), 100);
        }

        /// <summary>
        /// 发送进入游戏请求到web服务器（记录进入游戏）
        /// </summary>
        public static void SendGameDirectReq(int param1 = 0, int param2 = 0) {
            HallModule.Singleton.SendMsg(new WPServer2_GameDirect_Req(param1, param2), 100);
        }

        #endregion


        #region Mma 第三方登录 传入其他数据
        /// <summary>
        /// Mma 传入第三方其他数据
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="version"></param>
        public static void SendRecordUserInfo3rd(UInt32 userId, string version)
        {
            HallModule.Singleton.SendMsg(new WPServer2_Record_UserInfo_3rdParty_Req(userId, version), 100);
        }
        #endregion

        #region 礼包码

        public static void SendGiftReq(uint userId, string token, string channel, int userData0 = 0, int userData1 = 0) {
            HallModule.Singleton.SendMsg(new WPServer2_GiftReq((int)Pub.GAME_ID, userId, token, channel, userData0, userData1), 100);
        }

        #endregion

        #region 转盘活动

        public static void SendTurnTableUserReq(uint userId, int askId, EM_OP_TURNTABLE op, int userData0 = 0, int userData1 = 0) {
            HallModule.Singleton.SendMsg(new WPServer2_TurnTableUser_Req((int)Pub.GAME_ID, (int)userId, askId, op, userData0, userData1), 100);
        }

        public static void SendTurnTableDescReq(uint userId, int userData0 = 0, int userData1 = 0) {
            HallModule.Singleton.SendMsg(new WPServer2_TurnTableDesc_Req((int)Pub.GAME_ID, (int)userId, userData0), 100);
        }
        #endregion

        public static void SendUserQueue(bool isQueue, int userData0 = 0, int userData1 = 0) {
            HallModule.Singleton.SendMsg(new WPServer2_Moblie_UserQueue(isQueue, userData0, userData1), 100);
        }
        #region 现金商城

        /// <summary>
        /// 现金余额请求
        /// </summary>
        public static void SendCashReq(uint iReserved) {
            var req = new _MS_MSG_Cash_Req();
            req.dwReserved1 = iReserved;
            HallModule.Singleton.SendMsg(req, 100);
        }

        /// <summary>
        /// 引宝余额请求
        /// </summary>
        public static void SendGoldIngotsReq(uint iReserved) {
            var req = new _MS_MSG_GoldIngots_Req();
            req.dwReserved1 = iReserved;
            HallModule.Singleton.SendMsg(req, 100);
        }

        /// <summary>
        /// 用户购买商品协议（支持游戏内元宝支付）
        /// </summary>
        /// <param name="shopUnitId">商品表ID</param>
        /// <param name="carrier">渠道</param>
        /// <param name="version">客户端版本</param>
        /// <param name="buf">传入参数，密码</param>
        /// <param name="userdata0">整型传入-暂时支持比赛场报名，值是房间id(比赛场房间页头上"SM"后面的数字)</param>
        /// <param name="userdata1">保留参数</param>
        /// <param name="userdata2">保留参数</param>
        /// <param name="userdata3">保留参数</param>
        /// <param name="extendInfo">字符串，（比赛场）如果有比赛报名邀请码，string=1001（邀请码内容）</param>
        public static void SendShopBuyYingYongBao(Int32 shopUnitId, string carrier, string version, string buf, Int32 userdata0 = 0, Int32 userdata1 = 0, Int32 userdata2 = 0, Int32 userdata3 = 0, string extendInfo = "")
        {
            HallModule.Singleton.SendMsg(new WPServer2_ShopBuyYingYongBaoReq(shopUnitId, carrier, version, buf, userdata0, userdata1, userdata2, userdata3, extendInfo), 100);
        }
        #endregion

        #region 首页活动
        public static void SendNoticeAdClick(int userId, int gameId, int adId)
        {
            HallModule.Singleton.SendMsg(new WPServer_NoticeADClick(userId, gameId, adId), 100);

        }
        /// <summary>
        /// 自己的功能
        /// </summary>
        /// <returns></returns>
        public static bool SelfLeftRoom()
        {
            return RoomModule.Singleton.SendRoomLeft((byte)0);
        }
        public static bool SelfCutGameServer()
        {
            return HallModule.Singleton.SendCutGameServer((byte)0);
        }

        public static void SendNoticeAdReq(string tgid, int userId, int gameId, int iVersion, int idata = 0)
        {
            HallModule.Singleton.SendMsg(new WPServer_Notice_AD_Req(tgid, userId, gameId, iVersion, idata), 100);
        }

        //------------PropModule------------

        /// <summary>
        /// 购买道具
        /// </summary>
        /// <param name="wPropId"></param>
        /// <param name="iPropNum"></param>
        public static void BuyProp(UInt16 wPropId, Int32 iPropNum)
        {
            PropModule.Singleton.BuyProp(wPropId, iPropNum);
        }

        /// <summary>
        /// 使用道具
        /// </summary>
        /// <param name="wPropId"></param>
        /// <param name="iPropNum"></param>
        public static void UseProp(UInt16 wPropId, Int32 iPropNum)
        {
            PropModule.Singleton.UseProp(wPropId, iPropNum);
        }

        /// <summary>
        /// 赠送道具
        /// </summary>
        public static void PresentProp(UInt32 ToUserId, UInt16 wPropId, Int32 iPropNum)
        {
            PropModule.Singleton.PresentProp(ToUserId, wPropId, iPropNum);
        }

        /// <summary>
        /// 禁言
        /// 扩展字段bit2=禁言（权限最小档位:禁言20分钟永久,次之30分钟永久 不可解禁）
        /// </summary>
        public static void ChatBan(UInt32 userDst, UInt32 userSrc, Int16 nums, bool ban)
        {
            PropModule.Singleton.SendMsg_ChatBen(userDst, userSrc, nums, ban);
        }

        /// <summary>
        /// 使用小喇叭
        /// </summary>
        public static void UseLittleSpeaker(string speakerData, byte r, byte g, byte b)
        {
            PropModule.Singleton.SendLittleSpeakerData(speakerData, r, g, b);
        }

        /// <summary>
        /// 汇率兑换金币
        /// </summary>
        public static void ExchangeBeansToCash(Int32 iBeans)
        {
            PropModule.Singleton.ExchangeBeansToCash(iBeans);
        }

        /// <summary>
        /// 汇率兑换元宝
        /// </summary>
        public static void ExchangeCashToBeans(Int32 iCash)
        {
            PropModule.Singleton.ExchangeCashToBeans(iCash);
        }
        /// <summary>
        /// 请求包括几个大厅 和几个房间的总人数
        /// </summary>
        /// <param name="gameId"></param>
        public static void GetGameServersUserCnt(Int32 gameId)
        {
            HallModule.Singleton.SendMsg(new WPServer_GSUser_Req(HallLogic.m_selfinfo.dwUserID, gameId));
        }

        #endregion

        #region  中榜单功能
        #region json协议

        /// <summary>
        /// 发送json消息，
        /// </summary>
        /// <param name="msgType">协议子id</param>
        /// <param name="msg">json数据</param>
        private static void SendCSJsonMsg(EM_JsonReqMsgType msgType, Json_Req_Base msg) {
            HallModule.Singleton.SendMsg(new Msg_Json_CS_Req(msgType, msg, 0));
        }

        private static void SendGSJsonMsg(EM_JsonReqMsgType msgType, Json_Req_Base msg) {
            HallModule.Singleton.SendMsg(new Msg_Json_GS_Req(msgType, msg, 0));
        }

        /// <summary>
        /// 分享
        /// </summary>
        public static void SendShareConfirm(string thirdId, ushort ruleId) {
            var req = new Json_Req_ShareConfirm(thirdId, ruleId);
            SendCSJsonMsg(EM_JsonReqMsgType.Share, req);
        }

        /// <summary>
        /// 反馈
        /// </summary>
        public static void SendFeedback(EM_FeedbackSubject subject, string content, string version, long phone) {
            var req = new Json_Req_GameFeedback(subject, content, version, phone);
            SendCSJsonMsg(EM_JsonReqMsgType.Feedback, req);
        }

        /// <summary>
        /// 绑定微信号
        /// </summary>
        public static void SendReqBindWechat(string tempCode, string openId, string accessToken, string refreshToken, int flag) {
            var req = new Json_Req_BindWechat(tempCode, openId, accessToken, refreshToken, flag);
            SendCSJsonMsg(EM_JsonReqMsgType.BindWechat, req);
        }

        /// <summary>
        /// 分享绑定
        /// </summary>
        public static void SendReqWechatBindCode() {
            var req = new Json_Req_WechatBindCode();
            SendCSJsonMsg(EM_JsonReqMsgType.WechatBindCode, req);
        }

        /// <summary>
        /// 领取邮件奖励
        /// </summary>
        public static void SendGetMailRewardReq(int mailId) {
            var req = new Json_Req_GetMailReward(mailId);
            SendCSJsonMsg(EM_JsonReqMsgType.GetMailRewardReq, req);
        }

        /// <summary>
        /// 请求邮件列表
        /// </summary>
        public static void SendGetMailListReq() {
            var req = new Json_Req_NullJsonStr();
            SendCSJsonMsg(EM_JsonReqMsgType.GetMailListReq, req);
        }

        /// <summary>
        /// 请求签到列表
        /// </summary>
        public static void SendSignReq() {
            var req = new Json_Req_Sign();
            SendCSJsonMsg(EM_JsonReqMsgType.GetSignListReq, req);
        }

        /// <summary>
        /// 发送签到请求
        /// </summary>
        /// <param name="awardId"></param>
        public static void SendSignInReq(int awardId) {
            var req = new Json_Req_SignIn(awardId);
            SendCSJsonMsg(EM_JsonReqMsgType.SignInReq, (Json_Req_Base)req);
        }
        /// <summary>
        /// 请求vip权限列表
        /// </summary>
        public static void SendVipListReq() {
            var req = new Json_Req_Vip();
            SendCSJsonMsg(EM_JsonReqMsgType.GetVipListReq, req);
        }

        /// <summary>
        /// 请求头像
        /// </summary>
        public static void SendAvatarFrameListReq() {
            var req = new Json_Req_NullJsonStr();
            SendCSJsonMsg(EM_JsonReqMsgType.GetAvatarFrameReq, req);
        }
        /// <summary>
        /// 请求领取救济金
        /// </summary>
        public static void SendSuccourReq() {
            var req = new Json_Req_NullJsonStr();
            SendCSJsonMsg(EM_JsonReqMsgType.GetSuccourReq, req);
        }

        /// <summary>
        /// 请求改名
        /// </summary>
        /// <param name="name"></param>
        public static void ReNameReq(string name) {
            var req = new Json_Req_ReName(name);
            SendCSJsonMsg(EM_JsonReqMsgType.SendReNameReq, req);
        }

        /// <summary>
        /// 请求实名制
        /// </summary>
        /// <param name="name"></param>
        /// <param name="idcard"></param>
        /// <param name="clientIp"></param>
        public static void RealNameReq(string name, string idcard, string clientIp) {
            var req = new Json_Req_RealName(name, idcard, clientIp);
            SendCSJsonMsg(EM_JsonReqMsgType.RealNameReq, req);
        }

        /// <summary>
        /// 请求可否改名
        /// </summary>
        public static void CanModifyNameReq() {
            var req = new Json_Req_NullJsonStr();
            SendCSJsonMsg(EM_JsonReqMsgType.CanModifyNameReq, req);
        }

        /// <summary>
        /// 请求领取红包
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        public static void ReqGetRedPacketReward(int id, EM_RedPacketType type) {
            var req = new Json_Req_GetRedPacketReward(id, type);
            SendCSJsonMsg(EM_JsonReqMsgType.GetRedPacketRewardReq, req);
        }

        /// <summary>
        /// 请求兑换列表
        /// </summary>
        public static void SendGetExchangeItemList() {
            var req = new Json_Req_NullJsonStr();
            SendCSJsonMsg(EM_JsonReqMsgType.GetCouponExchangeListReq, req);
        }

        /// <summary>
        /// 请求物品兑换库存
        /// </summary>
        /// <param name="rid"></param>
        public static void SendGetExchangeItemStock(EM_ExchangeType type, int rid) {
            var req = new Json_Req_GetExchangeProductStock(rid);
            SendCSJsonMsg(EM_JsonReqMsgType.GetExchangeItemStockReq, req);
        }

        /// <summary>
        /// 请求兑换记录
        /// </summary>
        public static void SendGetExchangeRecord() {
            var req = new Json_Req_NullJsonStr();
            SendCSJsonMsg(EM_JsonReqMsgType.GetExchangeRecordReq, req);
        }

        /// <summary>
        /// 兑换实物
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="realName"></param>
        /// <param name="phone"></param>
        /// <param name="address"></param>
        public static void SendExchangeRealReards(int pid, string realName, string phone, string address) {
            var opertor = CommonUtils.GetMobileOperator(phone);
            var req = new Json_Req_ExchangeProduct(pid, phone, realName, address, opertor);
            SendCSJsonMsg(EM_JsonReqMsgType.CouponExchangeProductReq, req);
        }

        /// <summary>
        /// 兑换金币
        /// </summary>
        /// <param name="pid"></param>
        public static void SendExchangeGold(int pid) {
            var req = new Json_Req_ExchangeProduct(pid, "", "", "", EM_MobileOperator.Unknow);
            SendCSJsonMsg(EM_JsonReqMsgType.CouponExchangeProductReq, req);
        }


        /// <summary>
        /// 兑换手机费
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="phone"></param>
        public static void SendExchangePhoneFee(int pid, string phone) {
            var opertor = CommonUtils.GetMobileOperator(phone);
            var req = new Json_Req_ExchangeProduct(pid, phone, "", "", opertor);
            SendCSJsonMsg(EM_JsonReqMsgType.CouponExchangeProductReq, req);
        }

        /// <summary>
        /// 发送版本信息
        /// </summary>
        /// <param name="deviceModel"></param>
        /// <param name="deviceSys"></param>
        public static void SendVersionInfoReq(string deviceModel, string deviceSys, string deviceBrand) {
            var req = new Json_Req_VersionInfo(deviceModel, deviceSys, deviceBrand);
            SendCSJsonMsg(EM_JsonReqMsgType.SendVersionInfoReq, req);
        }




        /// <summary>
        /// 发送大厅排行榜请求
        /// </summary>
        /// <param name="subPageType">排行榜子模块</param>
        /// <param name="subType">子模块下分类</param>
        public static void ReqGetRankingListData(EM_HallRankType moduleType, int subType) {
            BaseSingleton<HallRankManager>.Instance.InitDicData(moduleType, subType);
            if (moduleType == EM_HallRankType.Richer && subType == 1) {
                if (BaseSingleton<HallRankManager>.Instance.RankData[moduleType][subType] != null && BaseSingleton<HallRankManager>.Instance.RankData[moduleType][subType].Count > 0) {
                    return;
                }
            }

            var req = new Json_Req_RankingList(moduleType, subType);
            SendCSJsonMsg(EM_JsonReqMsgType.RankingList, req);
        }

        #endregion

        #endregion

        #endregion
    }
}
