namespace Eldeto.Common
{
    using UnityEngine;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Net.Sockets;
    using System.Threading;
    using System.Diagnostics;
    using System.Runtime.Remoting.Messaging;
    using Debug = Eldeto.Common.Debugger; 
    using System.Linq;
    
    //用户认证账户信息校验结果
    public enum EM_VerifyResult : uint
    {
        /// <summary>
        /// 允许创建账户
        /// </summary>
        Result_ok,
        /// <summary>
        /// 账户已存在
        /// </summary>
        AccountAlreadyExist,
        /// <summary>
        /// 非法字符
        /// </summary>
        Forbidden,
        /// <summary>
        /// 数据库查询失败
        /// </summary>
        DBreadFail,
        /// <summary>
        /// 数据解释请求超时
        /// </summary>
        TimeOut,
        /// <summary>
        /// 账户名称不合法
        /// </summary>
        InvalidAccount,
        unknow_error
    };

#if false // duplicates of EM_EnterRoomMethod/EM_EnterRoomType (messages.cs) and EM_LoginWithCodeType (Eldeto_Common.cs)
    public enum EM_EnterRoomMethod : byte
    {
        /// <summary>
        /// 按照服务端传入的服务器ID进房间
        /// </summary>
        EnterRoom,

        /// <summary>
        /// 快速进入一个服务器
        /// </summary>
        QuickEnterASever,
        /// <summary>
        /// 快速进入一个可用的服务器
        /// </summary>
        QuickEnterAPlayableServer,
        /// <summary>
        /// 快速进入一个相对比较空闲的服务器
        /// </summary>
        QuickEnterARelativelySpareServer

    }
    public enum EM_EnterRoomType : byte
    {
        /// <summary>
        /// 金币场
        /// </summary>
        GoldRoom,

        /// <summary>
        /// 私人房
        /// </summary>
        PrivateRoom,

        /// <summary>
        /// 十三水房
        /// </summary>
        ThirdeenRoom,

        /// <summary>
        /// 所有类型的房间，用于获取房间人数
        /// </summary>
        AllKindRoom,

        /// <summary>
        /// 比赛房间
        /// </summary>
        MatchRoom,

        /// <summary>
        /// 等级场
        /// </summary>
        LevelRoom,
    }

    public enum EM_LoginWithCodeType : byte
    {
        /// <summary>
        /// 通过绑定手机验证码登陆
        /// </summary>
        MobileCode,

        /// <summary>
        /// 通过密保验证码登陆
        /// </summary>
        ProtectionCode,
    }
#endif


    /// <summary>
    /// 基础模块：注册，登陆，进房
    /// </summary>
    public class BaseModule : RootModule
    {
        //==消息命令号==
        private const int ID_REGISTER = 1000;
        private const int ID_REGISTER_FAST = 1200;
        private const int ID_REGISTER_TG = 1300;
        private const int ID_REGISTER_PHONE = 1400;
        private const int ID_REGISTER_QUICK = 1500;
        private const int ID_REGISTER_MACHINE = 1600;
        private const int ID_REGISTER_VERIFY = 1700;
        private const int ID_LOGIN = 2000;
        private const int ID_GET_MOBILE_CODE = 2100;
        private const int ID_LOGIN3RD = 3000;
        private const int ID_MODIFY = 4000;
        private const int ID_ENTER_ROOM = 5000;
        private const int ID_CHANGE_TABLE = 6000;
        private const int ID_LORSANIX_CHECKCODE = 7000;
        private const int ID_LORSANIX_PSW = 8000;
        private const int ID_CHANGE_TABLE_EX = 9000;

        //==成员变量==
        private uint _UserId = 0;
        protected uint UserId { get { return _UserId; } set { _UserId = value; } }  //用户ID

        protected volatile uint m_GameSvrId = 0;
        protected volatile uint m_GameSvrId_OK = 0;

        /// <summary>
        /// This reads m_GameSvrId_OK, which tryEnterRoom2015 and tryConnectRoomSimple clear at the
        /// start of each attempt.
        /// </summary>
        [ObsoleteAttribute("请换用HallLogic.CurrentRoomId或HallLogic.CurrentRoom.server_id.")]
        internal uint GameSvrId { get { return m_GameSvrId_OK; } }

        public string Password { get { return m_password; } set { m_password = value; } }

        public ushort GameId { get { return Pub.GAME_ID; } }

        protected string m_bindcode = "";
        protected string m_newPsw = "";
        protected string m_newName = "";
        protected string m_newNickName = "";

        public string m_newNickName_Vip = "";
        protected string m_username = "";
        protected string m_password = "";
        protected string m_password_md5 = "";

        /// <summary>
        /// This is the default message version. DoTaskLogin overwrites it on each call.
        /// </summary>
        protected uint m_i_client_ver = 1603220u;

        static SCMGameList m_gameList = SCMGameList.Singleton;

        /// <summary>
        /// This is shared across instances and guards the one-time callback registration in the
        /// constructor.
        /// </summary>
        static bool m_CmdCbsHasSet = false;
        SCMLoginResult mLoginResult = new SCMLoginResult(false);
        SCMRegisterResult mRegisterResult;

        // 注册结果
        SCMFastRegResult fastRegResult;

        private Thread m_threadEnterRoom;
        private ManualResetEvent m_evtConnGsDone = new ManualResetEvent(false);
        private ManualResetEvent m_evtStopEnterRoomThread = new ManualResetEvent(false);
        private EM_FIELD_TYPE m_fieldType = EM_FIELD_TYPE.COUNT;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseModule()
            : base()
        {
            // The callbacks are static and are set only once per process. Only the first
            // BaseModule built with this constructor receives onCmdReady and onTaskDone for every
            // task.
            if (!m_CmdCbsHasSet)
            {
                MsgCmdManager.Singleton.SetCallBacks(this.onCmdReady, this.onTaskDone);
                m_CmdCbsHasSet = true;
            }
        }

        /// <summary>
        /// This overload does not register task callbacks with MsgCmdManager.
        /// </summary>
        public BaseModule(CbOnError onError
                        , CbOnSendOk onSendOk = null
                        , CbOnConnect onConnect = null
                        , CbOnDisconnect onDisconnect = null)
            : base(onError, onSendOk, onConnect, onDisconnect)
        {
        }

        private WPServer_Bind_Mobile_Resp m_GetMobileCodeWithoutLoginRes = new WPServer_Bind_Mobile_Resp();
        private WPServer_Modify_Info_Res m_modifyInfoRes = new WPServer_Modify_Info_Res();
        private WPServer_GetCheckCode_Res m_CheckCodeRes = new WPServer_GetCheckCode_Res();
        private WPServer_GetNewPassword_Res m_NewPasswordRes = new WPServer_GetNewPassword_Res();

        #region 回调函数区域

        /// <summary>
        /// 修改信息返回
        /// </summary>
        public bool OnModifyInfo(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            Debug.LogTime(">>>OnModifyInfo: {0} [{1}]", m_modifyInfoRes.Success, ary.Count);

            if (ary == null || ary.Count <= 0) { return false; }

            m_modifyInfoRes = (WPServer_Modify_Info_Res)ary[0];

            Debug.Log(">>>OnModifyInfo: {0}", m_modifyInfoRes);

            if (m_modifyInfoRes.Success)
            {
                if (m_modifyInfoRes.IsStepPassword && !string.IsNullOrEmpty(this.m_newPsw))
                {
                    Debug.LogTime(">>>OnModifyInfo: {0}, password changed", m_modifyInfoRes.Success);

                    m_password = m_newPsw;
                    m_password_md5 = "";
                }

                if (m_modifyInfoRes.IsStepNickname && !string.IsNullOrEmpty(this.m_newNickName))
                {
                    Debug.LogTime(">>>OnModifyInfo: {0}, old={1}, new={2}", m_modifyInfoRes.Success, m_username, m_newName);

                    HallLogic.ChangedNickName = true;
                    HallLogic.m_selfinfo.Nickname = m_newNickName;
                }
            }
            else
            {
                Debug.LogTime("Stop this task now.");
                MsgCmdManager.Singleton.StopTask();
                return false;
            }

            return m_modifyInfoRes.Success;
        }

        /// <summary>
        /// 推广快速注册响应
        /// </summary>
        public bool OnFastRegRet(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            if (ary == null || ary.Count <= 0) { return false; }
            WRServer_Register_TGIDFast_Res res = (WRServer_Register_TGIDFast_Res)ary[0];

            VarFastReg vfr = (VarFastReg)MsgCmdManager.Singleton.Var;
            vfr.LoginName = res.LoginName;
            vfr.NickName = res.NickName;
            vfr.FailInfo = res.FailInfo;
            vfr.Sex = res.Sex;
            return res.Success;
        }

        /// <summary>
        /// 快速无向导注册响应
        /// </summary>
        private bool OnRegisterQuicklyRet(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            Debug.LogTimeErr("OnRegisterQuicklyRet: {0}, {1}, {2}", success, ids, ary.Count);

            if (ary == null || ary.Count <= 0) { return false; }
            WRServer_RegisterQuickly_Res res = (WRServer_RegisterQuickly_Res)ary[0];

            VarRegisterQuickly vfr = (VarRegisterQuickly)MsgCmdManager.Singleton.Var;
            vfr.FailInfo = res.FailInfo;

            Debug.LogTimeErr("OnRegisterQuicklyRet: {0}", res.FailInfo);
            return res.Success;
        }

        private bool OnRegisterWithMachineNumber(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            // ary: 查出的各种回应

            Debug.LogTime("OnRegisterWithMachineNumber: {0}, {1}, {2}", success, ids, ary.Count);

            if (ary == null || ary.Count <= 0)
            {
                MsgCmdManager.Singleton.StopTask();
                mRegisterResult.ErrorFlag = EM_ERROR_FLAG.ERR_OTHER;
                return false;
            }

            WRServer_Reg_Resp res = (WRServer_Reg_Resp)ary[0];
            Debug.LogTime("OnRegisterWithMachineNumber: result={0}", res);

            VarRegisterWithMachineNumber vfr = (VarRegisterWithMachineNumber)MsgCmdManager.Singleton.Var;
            vfr.LoginName = res.LoginName;
            vfr.NickName = res.NickName;
            vfr.FailInfo = res.FailInfo;
            vfr.PswMD5 = res.PswMD5;
            vfr.UserId = res.userId;

            // The uid is stored even when Success is false.
            HallLogic.UserDataEx.userData.dwUserId = res.userId; //将UID赋给UserDataEx.userData.dwUserId保存
            if (!res.Success)
            {
                Debug.LogTimeErr("OnRegisterWithMachineNumber: {0}", res.FailInfo);
                MsgCmdManager.Singleton.StopTask();
            }

            return res.Success;
        }

        #region WRServer_NewGameReg_Resp
        private bool OnRegisterNewGame(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            // ary: 查出的各种回应

            Debug.LogTime("OnRegisterNewGame: {0}, {1}, {2}", success, ids, ary.Count);

            if (ary == null || ary.Count <= 0)
            {
                MsgCmdManager.Singleton.StopTask();
                mRegisterResult.ErrorFlag = EM_ERROR_FLAG.ERR_OTHER;
                return false;
            }

            WRServer_NewGameReg_Resp res = (WRServer_NewGameReg_Resp)ary[0];
            Debug.LogTime("OnRegisterNewGame: result={0}", res);

            VarRegisterNewGame vfr = (VarRegisterNewGame)MsgCmdManager.Singleton.Var;
            vfr.LoginName = res.LoginName;
            vfr.NickName = res.NickName;
            vfr.FailInfo = res.FailInfo;
            vfr.UserId = res.reqUser;

            if (!res.Success)
            {
                Debug.LogTimeErr("OnRegisterWithMachineNumber: {0}", res.FailInfo);
                MsgCmdManager.Singleton.StopTask();
            }

            return res.Success;
        }
        #endregion

        public bool OnFindSeatEx(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            if (ary == null || ary.Count <= 0) { return false; }

            WP_WPServerFindSeatRes res = (WP_WPServerFindSeatRes)ary[0];
            // The server's station number is stored zero-based. For example, byRoomStation 3
            // becomes curr_station 2, and station 0 would wrap to 255 in the byte.
            HallLogic.curr_station = (byte)(res.byRoomStation - 1);

            VarChangeTable vc = (VarChangeTable)MsgCmdManager.Singleton.Var;
            vc.idTable = res.byRoomID;
            vc.idChair = res.byRoomStation;
            // These are copied to the statics because onCmdReady fills the later
            // WP_WPServer_ComeInRoom step from m_idTable and m_idChair, not from Var.
            m_idTable = res.byRoomID;
            m_idChair = res.byRoomStation;

            return true;
        }

        public bool OnRegRet(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            if (ary == null || ary.Count <= 0) { return false; }
            return true;
        }

        /// <summary>
        /// 请求代理回应
        /// </summary>
        public bool OnRequestProxyRet(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            if (ary == null || ary.Count <= 0) { return false; }

            // These defaults stay in place if success is false. A true success with a positive
            // Success flag overwrites only the proxy address.
            mLoginResult.FailInfo = "网络异常!";
            mLoginResult.ErrorFlag = EM_ERROR_FLAG.ERR_TIMEOUT;
            
            if (success)
            {
                WCServer_Client_Request_Proxy_Ret res = (WCServer_Client_Request_Proxy_Ret)ary[0];
                
                if (!res.Success)
                {
                    mLoginResult.FailInfo = "网络异常! (代理服务器连接失败)";
                    mLoginResult.ErrorCode = 20001u;
                    Debug.LogTimeErr(mLoginResult.FailInfo);
                    mLoginResult.ErrorFlag = EM_ERROR_FLAG.ERR_RET_FAIL;
                    MsgCmdManager.Singleton.StopTask();
                    return false;
                }

                string proxyIp = Utils.IpString(res.localIP);
                int proxyPort = res.localPort;
                Debug.LogTime("<=== PROXY {0}:{1} ===>", proxyIp, proxyPort);

                // A fixed proxy address is never overwritten by the server's answer. Var still
                // receives the returned address.
                if (!Pub.PROXY_IP_PORT_FIXED)
                {
                    Pub.PROXY_SERVER_IP = proxyIp;
                    Pub.PROXY_SERVER_IP_DW = res.localIP;
                    Pub.PROXY_SERVER_PORT = proxyPort;
                }

                VarLogin vLogin = MsgCmdManager.Singleton.Var as VarLogin;
                if (vLogin != null)
                {
                    vLogin.ip = res.localIP;
                    vLogin.port = res.localPort;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 连接平台回应
        /// </summary>
        public bool OnConnectMsRet(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            if (ary == null || ary.Count <= 0) { return false; }

            // The same defaults as in OnRequestProxyRet. The method returns success unchanged when
            // there is no Success flag to read.
            mLoginResult.FailInfo = "网络异常!";
            mLoginResult.ErrorFlag = EM_ERROR_FLAG.ERR_TIMEOUT;
            
            if (success)
            {
                WPServer_ProxyReg_Ret res = (WPServer_ProxyReg_Ret)ary[0];
                
                if (!res.Success)
                {
                    mLoginResult.FailInfo = "网络异常! (MS服务器连接失败)";
                    mLoginResult.ErrorCode = 20003u;
                    mLoginResult.ErrorFlag = EM_ERROR_FLAG.ERR_RET_FAIL;
                    Debug.LogTimeErr(mLoginResult.FailInfo);
                    MsgCmdManager.Singleton.StopTask();
                    return false;
                }
            }
            return success;
        }

        /// <summary>
        /// 登陆回应
        /// </summary>
        public bool OnLoginRet(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            // The flag is set to ERR_TIMEOUT on entry. A reply with iRes 0 counts as success and
            // the loop continues. Any other iRes stops the whole task with ERR_RET_FAIL.
            mLoginResult.ErrorFlag = EM_ERROR_FLAG.ERR_TIMEOUT;
            foreach (object se2a in ary)
            {
                if (se2a is WPServer_Login_Ret)
                {
                    WPServer_Login_Ret res2 = (WPServer_Login_Ret)se2a;
                    HallLogic.OnLine = res2.Success;
                    // This is recorded before iRes is checked, so it is set even when login fails.
                    HallLogic.HasBindThird = res2.HasAccountBindThird();
                    if (res2.iRes == 0)
                    {
                        continue;
                    }
                    MsgCmdManager.Singleton.StopTask();
                    mLoginResult.ErrorFlag = EM_ERROR_FLAG.ERR_RET_FAIL;
                    Debug.LogTimeErr("WPServer_Login_Ret fail:  MsgCmdManager.Singleton.StopTask();");
                    return false;
                }
                if (se2a is WPServer_Login_UserData)
                {
                    WPServer_Login_UserData res3 = (WPServer_Login_UserData)se2a;
                    // The user id is kept for the later SendUserDataReq(0) fallback and for
                    // OnTaskModify.
                    this.UserId = res3._userID;
                }
                else if (se2a is CmdError)
                {
                    CmdError res4 = (CmdError)se2a;
                }
            }
            return success;
        }

        //用于请求验证码
        public bool OnGetMobileCodeWithoutLoginRet(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            mLoginResult.ErrorFlag = EM_ERROR_FLAG.ERR_TIMEOUT;
            foreach (object se2a in ary)
            {
                if (se2a is WPServer_Login_Ret)
                {
                    WPServer_Login_Ret res2 = (WPServer_Login_Ret)se2a;
                    HallLogic.OnLine = res2.Success;
                    if (res2.iRes == 0)
                    {
                        continue;
                    }
                    MsgCmdManager.Singleton.StopTask();
                    mLoginResult.ErrorFlag = EM_ERROR_FLAG.ERR_RET_FAIL;
                    return false;
                }
                if (se2a is WPServer_Login_UserData)
                {
                    WPServer_Login_UserData res3 = (WPServer_Login_UserData)se2a;
                    UserId = res3._userID;
                }
                else if (se2a is CmdError)
                {
                    CmdError res4 = (CmdError)se2a;
                }
            }
            return success;
        }

        /// <summary>
        /// 简单连接游戏服务器回应
        /// </summary>
        public bool OnConnectGsSimpleRet(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            // Only the first reply is inspected. This throws if ary is null or empty.
            if (ary[0] is WPServer_CONNECT_GS_Simple_Ret)
            {
                WPServer_CONNECT_GS_Simple_Ret res = (WPServer_CONNECT_GS_Simple_Ret)ary[0];
                VarEnterRoom vcd = (VarEnterRoom)MsgCmdManager.Singleton.Var;
                // A failed simple connect marks bConnectNext. The room loop in
                // DoTaskConnectRoomSimple then tries the next server. UI notification is turned
                // off so that no failure popup appears on every try.
                vcd.bConnectNext = !res.Success;
                MsgCmdManager.Singleton.Var = vcd;
                // This releases the thread that waits in tryConnectRoomSimple.
                m_evtConnGsDone.Set();
                if (!res.Success)
                {
                    MsgCmdManager.Singleton.NotifyUiTaskResult = false;
                    MsgCmdManager.Singleton.StopTask();
                }
                return res.Success;
            }
            return success;
        }

        /// <summary>
        /// 大厅登陆回应
        /// </summary>
        public bool OnHallLoginRet(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            Debug.Log("OnHallLoginRet: success={0}, ids={1}, var={2}", success, ids, MsgCmdManager.Singleton.Var);
            VarEnterRoom vcd = (VarEnterRoom)MsgCmdManager.Singleton.Var;
            foreach (object each in ary)
            {
                if (each is WPServer_HallLogin_Ret)
                {
                    WPServer_HallLogin_Ret res = (WPServer_HallLogin_Ret)each;
                    if (!res.Success)
                    {
                        // A failed hall login clears the pending server id.
                        m_GameSvrId = 0;
                        MsgCmdManager.Singleton.StopTask();
                    }
                    // On a reconnect of this kind, success is reported to the UI directly and the
                    // task is ended quietly.
                    if (res.Success && vcd.isCutUserReturnII)
                    {
                        HandleUiMessages(1, 252, new SCMTaskResult(true, 163, "II型断线重入", "0", null));
                        Debug.LogTime("<--------------------------->");
                        MsgCmdManager.Singleton.NotifyUiTaskResult = false;
                        MsgCmdManager.Singleton.StopTask();
                        Debug.LogTime("<===========================>");
                    }
                    return res.Success;
                }
                if (each is WPServer_Hall_UserData22)
                {
                    WPServer_Hall_UserData22_Node node = ((WPServer_Hall_UserData22)each).Items[0];
                }
            }
            return success;
        }

        /// <summary>
        /// 用户进入房间回应
        /// </summary>
        public bool OnUserComeInRoomEx(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            foreach (object each in ary)
            {
                // The match is done on the runtime type name, so renaming these message classes
                // changes this behaviour.
                switch (each.GetType().Name)
                {
                    case "WP_WPServe_UserComeInRoomEX":
                        return success;
                    case "WPServer_ComeInRoomFail21":
                    case "WPServer_ComeInRoomFail":
                        return false;
                }
            }
            return success;
        }
        #endregion 回调函数区域

        /// <summary>
        /// 发起登陆（旧）
        /// </summary>
        public void DoTaskLogin(LoginInfo loginInfo)
        {
            string sAccount = "";
            switch (loginInfo.LoginAccountType)
            {
                case EM_LoginAccountType.Name:
                    this.m_username = loginInfo.UserName;
                    sAccount = loginInfo.UserName;
                    break;
                case EM_LoginAccountType.Id:
                    this.m_username = loginInfo.UserId.ToString();
                    sAccount = loginInfo.UserId.ToString();
                    break;
            }
            // If the password is marked as encrypted, m_password holds the MD5 form.
            // CreateEnterRoomReq sends whichever of m_password_md5 or m_password is set.
            this.m_password = loginInfo.PswEncrypted ? loginInfo.PasswordMd5 : loginInfo.Password;
            this.m_bindcode = loginInfo.LoginCode;
            this.m_i_client_ver = loginInfo.ClientMsgVersion;
            this.mLoginResult.FailInfo = "";

            Debug.LogTime("DoTaskLogin: {0}, \n{1}", this.m_username, new StackTrace());

            ///////////////////////开始发送消息//////////////////////////
            MsgCmdItem[] items = new MsgCmdItem[7];
            Debug.LogTime("000---DoTaskLogin(): {0}, {1}, {2}:{3}", Pub.PROXY_IP_PORT_FIXED, Pub.NetProviderChanged, Pub.PROXY_SERVER_IP, Pub.PROXY_SERVER_PORT);
            // The proxy lookup is skipped when the proxy address is fixed, or when a proxy from an
            // earlier login is still valid and the network provider has not changed. Steps 0 and 1
            // then become no-op placeholders, so the item count and ids stay the same.
            if (Pub.PROXY_IP_PORT_FIXED || (!Pub.NetProviderChanged && !string.IsNullOrEmpty(Pub.PROXY_SERVER_IP) && Pub.PROXY_SERVER_PORT > 0))
            {
                SySocket.NeedUseIpList = false;
                items[0] = new MsgCmdItem(ID_LOGIN, new CmdNull(null), null, 60000, MsgCmdItem.CmdType.MSG, false);
                items[1] = new MsgCmdItem(2010, new CmdNull(null), null, 60000, MsgCmdItem.CmdType.MSG, false);
                items[2] = new MsgCmdItem(2020, new CmdConnect(Pub.PROXY_SERVER_IP, Pub.PROXY_SERVER_PORT), null, 30000, MsgCmdItem.CmdType.CMD_CONNECT, false);
            }
            else
            {
                string centerIp;
                int centerPort;
                Pub.GetCurrentIpPort(out centerIp, out centerPort);
                Debug.LogTime("0---{0}:{1}", centerIp, centerPort);
                items[0] = new MsgCmdItem(ID_LOGIN, new CmdConnect(centerIp, centerPort), null, 30000, MsgCmdItem.CmdType.CMD_CONNECT, false);
                Debug.LogTime("1---USE_NET_PROVIDER WCServer_Client_Request_Proxy_Ex:{0}/{1}", Pub.NetType, Pub.ProviderType);
                items[1] = new MsgCmdItem(2010, new WCServer_Client_Request_Proxy_Ex((uint)GameId, Pub.NetType, Pub.ProviderType, 0, 0, 0), OnRequestProxyRet, 60000, MsgCmdItem.CmdType.MSG, false);
                Debug.LogTime("2---CmdConnect");
                // Port 0 with the last flag true is a placeholder. onCmdReady replaces host and
                // port with the proxy that OnRequestProxyRet just stored.
                items[2] = new MsgCmdItem(2020, new CmdConnect(0, 0), null, 30000, MsgCmdItem.CmdType.CMD_CONNECT, true);
            }

            Debug.LogTime("3---WPServer_CONNECT_MS: Pub.SortId = {0}", Pub.CHANNEL_ID);
            items[3] = new MsgCmdItem(2030, new WPServer_CONNECT_MS(Pub.CHANNEL_ID, 2), OnConnectMsRet, 60000, MsgCmdItem.CmdType.MSG, false);
            Debug.LogTime("4---WPServer_ClientVer: Pub.ChannelName = {0},ClientVersionUint = {1}", Pub.ChannelName, Pub.ClientVersionUint);
            items[4] = new MsgCmdItem(2040, new WPServer_ClientVer(Pub.ChannelName, Pub.ClientVersionUint, 0), null, 60000, MsgCmdItem.CmdType.MSG, false);
            Debug.LogTime("5---pswEncrypted = {0}", loginInfo.PswEncrypted);
            if (loginInfo.PswEncrypted)
            {
                m_password_md5 = loginInfo.PasswordMd5;
                // The MD5 request is built with the account chosen above.
                items[5] = new MsgCmdItem(2050, new WPServer_Login_MD5(sAccount, loginInfo.PasswordMd5, false, loginInfo.LoginCode,
                    loginInfo.LoginWithCodeType == EM_LoginWithCodeType.MobileCode),
                    OnLoginRet, 60000, MsgCmdItem.CmdType.MSG, false);
            }
            else
            {
                m_password_md5 = "";
                items[5] = new MsgCmdItem(2051, new WPServer_Login(loginInfo), OnLoginRet, 60000, MsgCmdItem.CmdType.MSG, false);
            }
            Debug.LogTime("6---CmdNull");
            // This is a receive-only step that waits for the message id pair (4, 7) after the
            // login request. OnLoginRet handles it too.
            items[6] = new MsgCmdItem(2060, new CmdNull(new Pub.TMsgIds[]
            { 
                new Pub.TMsgIds(4, 7, false, 0)
            }), OnLoginRet, 60000, MsgCmdItem.CmdType.MSG, false);

            // Per-session caches are cleared before the new login runs, so that lists from the
            // previous account cannot mix into this one.
            m_gameList.Clear();

            // 清空中间变量
            HallLogic.score_limit_list.Clear();
            RoomManager.Instance.MatchServerlist.Clear();
            RoomManager.Instance.ClearLevelSvrLst();
            HallLogic.ClearUserData();
            JsonMsgUnPacker.Instance.Clear();
            // The old connection is closed before the task opens its own first connect step.
            this.m_packer.Disconnect();
            MsgAckQueue.Singleton.Clear();

            VarLogin vl = new VarLogin();  // 保存该变量，供应答完成后使用
            vl.Account = sAccount;
            vl.UsePswMd5 = loginInfo.PswEncrypted;
            vl.PswMd5 = loginInfo.PasswordMd5;
            vl.Password = loginInfo.Password;
            // This copy of the login input is kept in the result for the UI. RunTask gets a fresh
            // VarLogin that onTaskDone dispatches on by type name.
            this.mLoginResult.TaskVarLogin = vl;
            // ErrorFlag starts at ERR_CONNECT. Callbacks move it to ERR_TIMEOUT or ERR_RET_FAIL as
            // steps progress, and OnTaskLoginRet uses it to pick the error text.
            this.mLoginResult.ErrorFlag = EM_ERROR_FLAG.ERR_CONNECT;

            Debug.Log(loginInfo.ToString());
            MsgCmdManager.Singleton.RunTask(items, new VarLogin(), true);
        }

        /// <summary>
        /// 发起登陆（旧）
        /// </summary>
        public void DoTaskLogin(string name, string psw, bool isVisitor = false, string bindcode = "", bool pswEncrypted = false, uint clientVer = 201603220u, bool loginWithMobile = false)
        {
            this.m_username = name;
            this.m_password = psw;
            this.m_bindcode = bindcode;
            this.m_i_client_ver = clientVer;
            this.mLoginResult.FailInfo = "";

            Debug.LogTime("DoTaskLogin: {0}, \n{1}", name, new StackTrace());

            ///////////////////////开始发送消息//////////////////////////
            MsgCmdItem[] items = new MsgCmdItem[7];
            if (Pub.PROXY_IP_PORT_FIXED || (!Pub.NetProviderChanged && !string.IsNullOrEmpty(Pub.PROXY_SERVER_IP) && Pub.PROXY_SERVER_PORT > 0))
            {
                SySocket.NeedUseIpList = false;
                Debug.LogTime("012---DoTaskLogin(): {0}, {1}, {2}, {3}", Pub.PROXY_IP_PORT_FIXED, Pub.NetProviderChanged, Pub.PROXY_SERVER_IP, Pub.PROXY_SERVER_PORT);
                items[0] = new MsgCmdItem(ID_LOGIN, new CmdNull(null), null, 60000, MsgCmdItem.CmdType.MSG, false);
                items[1] = new MsgCmdItem(2010, new CmdNull(null), null, 60000, MsgCmdItem.CmdType.MSG, false);
                items[2] = new MsgCmdItem(2020, new CmdConnect(Pub.PROXY_SERVER_IP, Pub.PROXY_SERVER_PORT), null, 30000, MsgCmdItem.CmdType.CMD_CONNECT, false);
            }
            else
            {
                string centerIp;
                int centerPort;
                Pub.GetCurrentIpPort(out centerIp, out centerPort);
                Debug.LogTime("0---{0}:{1}", centerIp, centerPort);
                items[0] = new MsgCmdItem(ID_LOGIN, new CmdConnect(centerIp, centerPort), null, 30000, MsgCmdItem.CmdType.CMD_CONNECT, false);
                Debug.LogTime("1---USE_NET_PROVIDER WCServer_Client_Request_Proxy_Ex:{0}/{1}", Pub.NetType, Pub.ProviderType);
                items[1] = new MsgCmdItem(2010, new WCServer_Client_Request_Proxy_Ex((uint)GameId, Pub.NetType, Pub.ProviderType, 0, 0, 0), OnRequestProxyRet, 60000, MsgCmdItem.CmdType.MSG, false);
                Debug.LogTime("2---CmdConnect");
                items[2] = new MsgCmdItem(2020, new CmdConnect(0, 0), null, 30000, MsgCmdItem.CmdType.CMD_CONNECT, true);
            }

            Debug.LogTime("3---WPServer_CONNECT_MS: Pub.SortId = {0}", Pub.CHANNEL_ID);
            items[3] = new MsgCmdItem(2030, new WPServer_CONNECT_MS(Pub.CHANNEL_ID, 2), OnConnectMsRet, 60000, MsgCmdItem.CmdType.MSG, false);
            Debug.LogTime("4---WPServer_CONNECT_MS: Pub.SortId = {0}", Pub.CHANNEL_ID);
            items[4] = new MsgCmdItem(2040, new WPServer_ClientVer(Pub.ChannelName, Pub.ClientVersionUint, 0), null, 60000, MsgCmdItem.CmdType.MSG, false);
            Debug.LogTime("5---pswEncrypted = {0}", pswEncrypted);
            if (pswEncrypted)
            {
                m_password_md5 = psw;
                items[5] = new MsgCmdItem(2050, new WPServer_Login_MD5(name, psw, false, bindcode, loginWithMobile), OnLoginRet, 60000, MsgCmdItem.CmdType.MSG, false);
            }
            else
            {
                m_password_md5 = "";
                items[5] = new MsgCmdItem(2051, new WPServer_Login(name, psw, false, bindcode, loginWithMobile), OnLoginRet, 60000, MsgCmdItem.CmdType.MSG, false);
            }
            items[6] = new MsgCmdItem(2060, new CmdNull(new Pub.TMsgIds[] { 
                new Pub.TMsgIds(4, 7, false, 0)
            }), OnLoginRet, 60000, MsgCmdItem.CmdType.MSG, false);

            m_gameList.Clear();

            // 清空中间变量
            HallLogic.score_limit_list.Clear();
            RoomManager.Instance.MatchServerlist.Clear();
            RoomManager.Instance.ClearLevelSvrLst();
            HallLogic.ClearUserData();
            JsonMsgUnPacker.Instance.Clear();
            this.m_packer.Disconnect();
            MsgAckQueue.Singleton.Clear();

            VarLogin vl = new VarLogin();  // 保存该变量，供应答完成后使用
            vl.Account = name;
            vl.UsePswMd5 = pswEncrypted;
            // Only one of PswMd5 and Password is filled, depending on pswEncrypted. The other is
            // left empty.
            vl.PswMd5 = pswEncrypted ? psw : "";
            vl.Password = !pswEncrypted ? psw : "";
            this.mLoginResult.TaskVarLogin = vl;
            this.mLoginResult.ErrorFlag = EM_ERROR_FLAG.ERR_CONNECT;
            
            MsgCmdManager.Singleton.RunTask(items, new VarLogin(), true);
        }

        #region 第三方账户登陆
        /// <summary>
        /// 使用第三方账户信息登陆
        /// </summary>
        /// <param name="loginInfo">第三方账户登陆信息</param>
        /// <param name="commonInput">一般字符串输入</param>
        /// <param name="specialInput">其他特征输入</param>
        /// <param name="proxyInput">代理登陆代理类型</param>
        public void DoTaskLogin_3rdParty(ThirdLoginInfo loginInfo, string commonInput = "", string specialInput = "", string proxyInput = "")
        {
            SySocket.NeedUseIpList = true;
            this.m_username = loginInfo.UserName;
            this.m_password = loginInfo.Password;

            MsgCmdItem[] items = new MsgCmdItem[] { 
                new MsgCmdItem(ID_LOGIN3RD, new CmdConnect(Pub.CENTER_SERVER_HOST, Pub.CENTER_SERVER_PORT), null, 30000, MsgCmdItem.CmdType.CMD_CONNECT, false),
                new MsgCmdItem(2010, new WCServer_Client_Request_Proxy_Ex((uint)GameId, Pub.NetType, Pub.ProviderType, 0, 0, 0), OnRequestProxyRet, 60000, MsgCmdItem.CmdType.MSG, false),
                new MsgCmdItem(3020, new CmdConnect(0,0), null, 30000, MsgCmdItem.CmdType.CMD_CONNECT, true),
                new MsgCmdItem(3030, new WPServer_CONNECT_MS(Pub.CHANNEL_ID, 2), null, 30000, MsgCmdItem.CmdType.MSG, false),
                new MsgCmdItem(2040, new WPServer_ClientVer(Pub.ChannelName, Pub.ClientVersionUint, 0), null, 60000, MsgCmdItem.CmdType.MSG, false),
                new MsgCmdItem(3050, new WPServer_Login_3rdParty(loginInfo, commonInput, specialInput, proxyInput), OnLoginRet, 30000, MsgCmdItem.CmdType.MSG, false),
                new MsgCmdItem(3060, new CmdNull(new Pub.TMsgIds[] { new Pub.TMsgIds(4, 7, false, 0), new Pub.TMsgIds(4, 11, false, 0) }), OnLoginRet, 60000, MsgCmdItem.CmdType.MSG, false),
            };
            m_gameList.Clear();

            // 清空中间变量
            HallLogic.score_limit_list.Clear();
            RoomManager.Instance.MatchServerlist.Clear();
            RoomManager.Instance.ClearLevelSvrLst();
            HallLogic.ClearUserData();
            JsonMsgUnPacker.Instance.Clear();
            this.m_packer.Disconnect();
            MsgAckQueue.Singleton.Clear();

            // Var is set before RunTask so that callbacks running early see a VarLogin_3rdParty.
            MsgCmdManager.Singleton.Var = new VarLogin_3rdParty();
            MsgCmdManager.Singleton.RunTask(items, new VarLogin_3rdParty(), true);
            Debug.LogTime("DoTaskLogin_3rdParty :  {0}", loginInfo);
        }

        public void DoTaskLogin_3rdParty(ushort loginType3rd, string name, string psw, ushort gameId, bool isVisitor = false, string bindcode = "", string machineNumber = "", string commonInput = "", string specialInput = "", string proxyInput = "")
        {
            // The ushort is narrowed to byte before the enum cast, so only the low 8 bits select
            // the login type.
            DoTaskLogin_3rdParty((EM_LoginType3rd)(byte)loginType3rd, name, psw, gameId, isVisitor, bindcode, machineNumber, commonInput, specialInput, proxyInput);
        }

        /// <summary>
        /// 使用第三方账户登陆
        /// </summary>
        /// <param name="loginType3rd">第三方账户类型</param>
        /// <param name="name">对于QQ、微信等需要用户输入的帐号来说是用户上述输入的账户名；对于机器账户绑定帐号来说是机器号</param>
        /// <param name="psw">用户上述输入的密码</param>
        /// <param name="gameId">所玩的游戏ID</param>
        /// <param name="isVisitor">?</param>
        /// <param name="bindcode">绑定码</param>
        /// <param name="machineNumber">机器号</param>
        /// <param name="commonInput">一般字符串输入，用于伪装特的时候的机器号</param>
        /// <param name="specialInput">其他特征输入，主要为QQ伪装登陆时传输IMEI号码</param>
        /// <param name="proxyInput">代理登陆代理类型，并且跟commonInput一起传输代理派发，如果是机器登陆类传IMEI或者MAC地址</param>
        public void DoTaskLogin_3rdParty(EM_LoginType3rd loginType3rd, string name, string psw, ushort gameId, bool isVisitor = false, string bindcode = "", string machineNumber = "", string commonInput = "", string specialInput = "", string proxyInput = "")
        {
            // The IP list is enabled for this login. onCmdReady turns it off again once a VarLogin
            // task connects to the proxy.
            SySocket.NeedUseIpList = true; //本身在RunTask中已经在WPServer_CONNECT_MS中，发送到addai服务器作探针，但探针报登录成功的信息没有上报，不知是否是由于快速发来的三个命令一起执行导致的？所以这儿提前发送探针
            this.m_username = name;
            this.m_password = psw;

            MsgCmdItem[] items = new MsgCmdItem[] { 
				new MsgCmdItem(ID_LOGIN3RD, new CmdConnect(Pub.CENTER_SERVER_HOST, Pub.CENTER_SERVER_PORT), null, 30000, MsgCmdItem.CmdType.CMD_CONNECT, false),
				new MsgCmdItem(2010, new WCServer_Client_Request_Proxy_Ex((uint)GameId, Pub.NetType, Pub.ProviderType, 0, 0, 0), OnRequestProxyRet, 60000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(3020, new CmdConnect(0,0), null, 30000, MsgCmdItem.CmdType.CMD_CONNECT, true),
				new MsgCmdItem(3030, new WPServer_CONNECT_MS(Pub.CHANNEL_ID, 2), null, 30000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(2040, new WPServer_ClientVer(Pub.ChannelName, Pub.ClientVersionUint), null, 60000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(3050, new WPServer_Login_3rdParty(loginType3rd, name, psw, false, bindcode, machineNumber, commonInput, specialInput, proxyInput), OnLoginRet, 30000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(3060, new CmdNull(new Pub.TMsgIds[] { new Pub.TMsgIds(4, 7, false, 0), new Pub.TMsgIds(4, 11, false, 0), new Pub.TMsgIds(4, 12, false, 0), new Pub.TMsgIds(4, 13, false, 0) }), OnLoginRet, 60000, MsgCmdItem.CmdType.MSG, false),
			};
            m_gameList.Clear();

            // 清空中间变量
            HallLogic.score_limit_list.Clear();
            RoomManager.Instance.MatchServerlist.Clear();
            RoomManager.Instance.ClearLevelSvrLst();
            HallLogic.ClearUserData();
            JsonMsgUnPacker.Instance.Clear();
            this.m_packer.Disconnect();
            MsgAckQueue.Singleton.Clear();

            // Unlike the overload above, this runs with a plain VarLogin, so onTaskDone handles it
            // on the VarLogin branch, not the 3rd-party one.
            MsgCmdManager.Singleton.RunTask(items, new VarLogin(), true);
        }

        /// <summary>
        /// 使用第三方账户登陆
        /// </summary>
        /// <param name="loginType3rd">第三方账户类型</param>
        /// <param name="name">对于QQ、微信等需要用户输入的帐号来说是用户上述输入的账户名；对于机器账户绑定帐号来说是机器号</param>
        /// <param name="psw">用户上述输入的密码</param>
        /// <param name="isVisitor">?</param>
        /// <param name="bindcode">绑定码</param>
        /// <param name="machineNumber">机器号</param>
        /// <param name="commonInput">一般字符串输入，用于伪装特的时候的机器号</param>
        /// <param name="specialInput">其他特征输入，主要为QQ伪装登陆时传输IMEI号码</param>
        /// <param name="proxyInput">代理登陆代理类型，并且跟commonInput一起传输代理派发，如果是机器登陆类传IMEI或者MAC地址</param>
        /// <param name="clientVer">客户端协议版本，用来判断是否需要更新；</param>
        public void DoTaskLogin_3rdParty_201412(EM_LoginType3rd loginType3rd, string name, string psw, bool isVisitor = false, string bindcode = "", string machineNumber = "", string commonInput = "", string specialInput = "", string proxyInput = "", uint clientVer = 201603220u)
        {
            SySocket.NeedUseIpList = true; //本身在RunTask中已经在WPServer_CONNECT_MS中，发送到addai服务器作探针，但探针报登录成功的信息没有上报，不知是否是由于快速发来的三个命令一起执行导致的？所以这儿提前发送探针
            this.m_username = name;
            this.m_password = psw;

            MsgCmdItem[] items = new MsgCmdItem[] { 
				new MsgCmdItem(ID_LOGIN3RD, new CmdConnect(Pub.CENTER_SERVER_HOST, Pub.CENTER_SERVER_PORT), null, 30000, MsgCmdItem.CmdType.CMD_CONNECT, false),
				new MsgCmdItem(2010, new WCServer_Client_Request_Proxy_Ex((uint)GameId, Pub.NetType, Pub.ProviderType, 0, 0, 0), OnRequestProxyRet, 60000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(3020, new CmdConnect(0,0), null, 30000, MsgCmdItem.CmdType.CMD_CONNECT, true),
				new MsgCmdItem(3030, new WPServer_CONNECT_MS(Pub.CHANNEL_ID, 2), null, 30000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(2040, new WPServer_ClientVer(Pub.ChannelName, Pub.ClientVersionUint), null, 60000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(3050, new WPServer_Reg_3rdParty(loginType3rd, name, psw, false, bindcode, machineNumber, commonInput, specialInput, proxyInput, false), OnLoginRet, 30000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(3060, new CmdNull(new Pub.TMsgIds[] { new Pub.TMsgIds(4, 7, false, 0), new Pub.TMsgIds(4, 11, false, 0), new Pub.TMsgIds(4, 12, false, 0), new Pub.TMsgIds(4, 13, false, 0) }), OnLoginRet, 60000, MsgCmdItem.CmdType.MSG, false),
			};
            // This path does not disconnect m_packer before the new connect, unlike the other
            // login overloads.
            m_gameList.Clear();

            // 清空中间变量
            HallLogic.score_limit_list.Clear();
            RoomManager.Instance.MatchServerlist.Clear();
            RoomManager.Instance.ClearLevelSvrLst();
            HallLogic.ClearUserData();
            JsonMsgUnPacker.Instance.Clear();
            MsgAckQueue.Singleton.Clear();

            MsgCmdManager.Singleton.Var = new VarLogin_3rdParty();
            MsgCmdManager.Singleton.RunTask(items, new VarLogin_3rdParty(), true);
        }
        #endregion

        public void DoTaskModifyInfo(uint uid, byte sex, string loginname, string nickname, string password, string oldpassword)
        {
            Debug.Log("ModifyInfo: {0},{1},{2},{3}", uid, sex, loginname, nickname);

            MsgCmdItem[] items = new MsgCmdItem[] { 
                new MsgCmdItem(ID_MODIFY, new WPServer_Modify_Info(uid, sex, loginname, nickname, password, oldpassword), OnModifyInfo, 60000, MsgCmdItem.CmdType.MSG, false),
			};

            m_newPsw = password;
            m_newName = loginname;
            m_newNickName = nickname;

            MsgCmdManager.Singleton.RunTask(items, new VarModifyInfo(), true);
        }

        public void DoTaskModifyInfo201412(uint uid, byte sex, string loginname, string nickname, string password, string oldpassword)
        {
            Debug.LogTime("ModifyInfo: {0},{1},{2},{3}", uid, sex, loginname, nickname);

            MsgCmdItem[] items = new MsgCmdItem[] { 
            new MsgCmdItem(ID_MODIFY, new WPServer_Modify_Info_Req(uid, sex, loginname, nickname, password, oldpassword), OnModifyInfo, 60000, MsgCmdItem.CmdType.MSG, false),
			};

            m_newPsw = password;
            m_newName = loginname;
            m_newNickName = nickname;

            MsgCmdManager.Singleton.RunTask(items, new VarModifyInfo(), true);
        }

        public void DoTaskFastRegisterTuiGuang(string psw, string tgId)
        {
            SySocket.NeedUseIpList = true;
            MsgCmdItem[] items = new MsgCmdItem[] { 
				new MsgCmdItem(ID_REGISTER_TG,	new CmdConnect(Pub.REGISTER_SERVER_IP, Pub.REGISTER_SERVER_PORT), null, 0, MsgCmdItem.CmdType.CMD_CONNECT, false),
				new MsgCmdItem(1310, new WRServer_Register_TGIDFast(psw, tgId), OnFastRegRet, 60000, MsgCmdItem.CmdType.MSG, false),
			};

            // The password is kept in Var because the fast-register reply carries only names.
            VarFastReg vfr = new VarFastReg("", "", "", "", false);
            vfr.Password = psw;

            MsgCmdManager.Singleton.RunTask(items, vfr, true);
        }

        /// <summary>
        /// 未登录时获取绑定手机验证码
        /// </summary>
        /// <param name="mobileNum">手机号</param>
        /// <param name="userId">用户ID</param>
        /// <param name="gameId">游戏ID</param>
        public void DoTaskGetBindMobileCodeWithoutLogin(string mobileNum, uint userId, uint gameId)
        {
            MsgCmdItem[] items = new MsgCmdItem[] { 
				new MsgCmdItem(ID_GET_MOBILE_CODE,	new CmdConnect(Pub.CENTER_SERVER_HOST, Pub.CENTER_SERVER_PORT), null, 10000, MsgCmdItem.CmdType.CMD_CONNECT, false),
				new MsgCmdItem(2110, new WCServer_Client_Request_Proxy_Ex(gameId, Pub.NetType, Pub.ProviderType, 0, 0, 0), OnRequestProxyRet, 60000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(2120, new CmdConnect(0,0), null, 10000, MsgCmdItem.CmdType.CMD_CONNECT, true),
				new MsgCmdItem(2130, new WPServer_CONNECT_MS(Pub.CHANNEL_ID, 2), OnConnectMsRet, 60000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(2140, new WPServer_Bind_Mobile_Req(80, userId, mobileNum, "", ""), null, 60000, MsgCmdItem.CmdType.MSG, false),
			};

            VarGetPhoneCodeWithoutLogin vl = new VarGetPhoneCodeWithoutLogin();  // 保存该变量，供应答完成后使用
            vl.MobileNum = mobileNum;
            vl.UserId = userId;

            this.m_packer.Disconnect();
            MsgAckQueue.Singleton.Clear();
            // The false flag differs from most tasks here. Failure is reported by
            // OnTaskGetMobileCodeWithoutLoginRet only.
            MsgCmdManager.Singleton.RunTask(items, vl, false);
        }

        public void DoTaskRegisterQuickly(string tgid, string loginName, string nickName, string password, bool sex = false, string idNumber = "", string realName = "")
        {
            SySocket.NeedUseIpList = true;
            MsgCmdItem[] items = new MsgCmdItem[] { 
				new MsgCmdItem(ID_REGISTER_QUICK,	new CmdConnect(Pub.REGISTER_SERVER_IP, Pub.REGISTER_SERVER_PORT), null, 0, MsgCmdItem.CmdType.CMD_CONNECT, false),
				new MsgCmdItem(1510, new WRServer_Register_Quickly(tgid, loginName, nickName, password, sex, idNumber, realName), OnRegisterQuicklyRet, 60000, MsgCmdItem.CmdType.MSG, false),
			};

            VarRegisterQuickly vfr = new VarRegisterQuickly(0u, "", "", "", "", "", false, false);
            vfr.Password = password;
            vfr.LoginName = loginName;
            vfr.NickName = nickName;

            MsgCmdManager.Singleton.RunTask(items, vfr, true);
        }

        /// <summary>
        /// 快速注册并绑定机器号
        /// </summary>
        /// <param name="gameVersion"></param>
        /// <param name="tgid"></param>
        /// <param name="password"></param>
        /// <param name="nickName"></param>
        /// <param name="machineNumber"></param>
        public void DoTaskRegisterQuickly_MachineNum(string gameVersion, string tgid, string password, string nickName, string machineNumber)
        {
            // This registers with an empty login name and auto-register on, so the device-bound
            // lookup runs first.
            DoTaskRegisterWithMachineNumber(gameVersion, false, tgid, "", nickName, password, machineNumber, 0, "", 338, "", false, "", "", true);
        }

        #region WRServer_Verification_Account_Req
        public void DoTaskVerifyAccount(string loginName, int userData0 = 0, int userData1 = 0, int userData2 = 0, int userData3 = 0, string extentInfo = "")
        {
            SySocket.NeedUseIpList = true;
            MsgCmdItem[] items = new MsgCmdItem[] { 
				new MsgCmdItem(ID_REGISTER_VERIFY,	new CmdConnect(Pub.REGISTER_SERVER_IP, Pub.REGISTER_SERVER_PORT), null, 0, MsgCmdItem.CmdType.CMD_CONNECT, false),
				new MsgCmdItem(1710, new WRServer_Verification_Account_Req(loginName, userData0, userData1, userData2, userData3, extentInfo), 
                    null, 60000, MsgCmdItem.CmdType.MSG, false),
			};

            // A plain object as Var matches no named branch in onTaskDone, so the result reaches
            // the UI as type 160.
            object o = new object();
            MsgCmdManager.Singleton.RunTask(items, o, true);
        }
        #endregion WRServer_Verification_Account_Req

        #region 机器注册
        public void DoTaskRegisterWithMachineNumber(string gameVersion, bool pswIsModified, string tgid, string loginName, string nickName, string password, string machineNumber, byte logoIndex = 0, string email = "", int sortId = 338, string key = "", bool sex = false, string idNumber = "", string realName = "", bool isAutoRegister = false)
        {
            MsgCmdItem[] items;
            // With auto-register on, the bound-account lookup runs first. OnGetRegInfoResp may end
            // the task there, before registration.
            if (isAutoRegister)
            {
                // 自动绑定机器号，需要先获取是否有绑定机器 (WRServer_Reg_Req.isAutoRegister=true! ![机器登录方式]必须先绑后登)
                items = new MsgCmdItem[] { 
				new MsgCmdItem(ID_REGISTER_MACHINE,	new CmdConnect(Pub.REGISTER_SERVER_IP, Pub.REGISTER_SERVER_PORT), null, 0, MsgCmdItem.CmdType.CMD_CONNECT, false),
                new MsgCmdItem(1610, new WRServer_GetRegInfo_Req(Pub.DEVICE_NUMBER,Pub.GAME_ID), OnGetRegInfoResp, 60000, MsgCmdItem.CmdType.MSG, false),
                new MsgCmdItem(1620, new WRServer_Reg_Req(isAutoRegister, pswIsModified, tgid, loginName, nickName, password, logoIndex, sex, sortId, machineNumber, email, key, Pub.GAME_ID, gameVersion), OnRegisterWithMachineNumber, 60000, MsgCmdItem.CmdType.MSG, false),
			};
            }
            else
            {
                // 手工绑定机器号，跳过WRServer_GetRegInfo_Req
                items = new MsgCmdItem[] { 
				    new MsgCmdItem(ID_REGISTER_MACHINE,	new CmdConnect(Pub.REGISTER_SERVER_IP, Pub.REGISTER_SERVER_PORT), null, 0, MsgCmdItem.CmdType.CMD_CONNECT, false),
                    new MsgCmdItem(1620, new WRServer_Reg_Req(isAutoRegister, pswIsModified, tgid, loginName, nickName, password, logoIndex, sex, sortId, machineNumber, email, key, Pub.GAME_ID, gameVersion), OnRegisterWithMachineNumber, 60000, MsgCmdItem.CmdType.MSG, false),
			};
            }

            VarRegisterWithMachineNumber vfr = new VarRegisterWithMachineNumber();
            vfr.Password = password;
            vfr.LoginName = loginName;
            vfr.NickName = nickName;
            vfr.UserId = 0;
            // mRegisterResult is a struct field. The ErrorFlag assignments here and in the
            // callbacks change this instance directly.
            mRegisterResult.ErrorFlag = EM_ERROR_FLAG.ERR_CONNECT;

            MsgCmdManager.Singleton.RunTask(items, vfr, true);
        }

        //新机器注册第一步，自定义网游新注册
        private bool OnGetRegInfoResp(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            // ary: 查出的各种回应

            Debug.LogTimeErr("OnGetRegInfoResp: {0}, {1}, {2}", success, ids, ary.Count);

            if (ary == null || ary.Count <= 0) { return false; }
            WRServer_GetRegInfo_Resp res = (WRServer_GetRegInfo_Resp)ary[0];

            // A non-zero userId means the device is already bound to an account. The account data
            // is copied into Var and the task is interrupted, so the WRServer_Reg_Req step after
            // it is skipped.
            if (res.userId != 0)
            {
                VarRegisterWithMachineNumber vfr = (VarRegisterWithMachineNumber)MsgCmdManager.Singleton.Var;
                vfr.LoginName = res.LoginName;
                vfr.NickName = res.NickName;
                vfr.Password = "";
                vfr.PswMD5 = res.PswMD5;
                vfr.FailInfo = "OK";
                vfr.PswChanged = res.ChangedPassword;

                HallLogic.ChangedAccount = res.ChangedAccount;
                HallLogic.ChangedNickName = res.ChangedNickName;
                HallLogic.ChangedPassword = res.ChangedPassword;
                HallLogic.ChangedSex = res.ChangedSex;

                HallLogic.IsBoundMachineNumber = res.IsBoundMachineNum;
                
                HallLogic.MobileNumber = res.MobileNumber;
                // The bind state is 1 if the server returned any mobile number and 0 if it
                // returned none.
                HallLogic.UserDataEx.userData.iMobileBindState = string.IsNullOrEmpty(res.MobileNumber) ? 0 : 1;

                Debug.LogTimeErr("vfr={0}, resp={1}", vfr, res);

                MsgCmdManager.Singleton.InterruptTask();
            }
            // This always returns true, so a device without a bound account continues to the
            // registration step.
            mRegisterResult.ErrorFlag = EM_ERROR_FLAG.ERR_TIMEOUT;
            return true;
        }
        #endregion 机器注册

        #region 电话号码注册及通行证找回
        public void DoTaskPhoneRegGetCheckCode(ushort sortId, string mobile)
        {
            MsgCmdItem[] items = new MsgCmdItem[] { 
				new MsgCmdItem(ID_REGISTER_PHONE,	new CmdConnect(Pub.REGISTER_SERVER_IP, Pub.REGISTER_SERVER_PORT), null, 0, MsgCmdItem.CmdType.CMD_CONNECT, false),
				new MsgCmdItem(1401, new WRServer_GetCheckCode_Common(sortId, mobile), null, 60000, MsgCmdItem.CmdType.MSG, false),
			};

            VarPhoneReg0 vfr = new VarPhoneReg0();
            MsgCmdManager.Singleton.RunTask(items, vfr, false);
        }

        public void DoTaskPhoneRegister(ushort sortId, string tgid, string mobile, string checkCode)
        {
            MsgCmdItem[] items;
            // The connect step is added only when the shared packer is not connected. Otherwise
            // the request goes over the existing link.
            if (false == SyComPacker.Singleton.Connected)
            {
                items = new MsgCmdItem[] { 
				new MsgCmdItem(1410,	new CmdConnect(Pub.REGISTER_SERVER_IP, Pub.REGISTER_SERVER_PORT), null, 0, MsgCmdItem.CmdType.CMD_CONNECT, false),
				new MsgCmdItem(1411, new WRServer_GetNewPassWord_Common(sortId, tgid, mobile, checkCode), null, 60000, MsgCmdItem.CmdType.MSG, false),
			};
            }
            else
            {
                items = new MsgCmdItem[] { 
				new MsgCmdItem(1411, new WRServer_GetNewPassWord_Common(sortId, tgid, mobile, checkCode), null, 60000, MsgCmdItem.CmdType.MSG, false),
			};
            }
            VarPhoneReg1 vfr = new VarPhoneReg1();
            MsgCmdManager.Singleton.RunTask(items, vfr, false);
        }

        public void DoTaskPhoneRegPasswordStatus(int userId, int userData)
        {
            Debug.LogTime("==>> DoTaskPhoneRegPasswordStatus({0}, {1})", userId, userData);

            MsgCmdItem[] items = new MsgCmdItem[] { 
				new MsgCmdItem(1420, new WPServer_PSWChange_Req(userId, userData), null, 60000, MsgCmdItem.CmdType.MSG, false),
			};

            VarPhoneReg2 vfr = new VarPhoneReg2();
            MsgCmdManager.Singleton.RunTask(items, vfr, false);
        }

        /// <summary>
        /// This method does nothing, and no task is started for this request.
        /// </summary>
        public void DoTaskPhoneRegChangePassword(uint userId, string name, string pswNew, string pswOld, uint gameId)
        {
        }
        #endregion 电话号码注册及通行证找回

        #region 进房间
        public void StopTaskEnterRoom()
        {
            if (m_threadEnterRoom != null)
            {
                Debugger.LogTime("xSTER---0");
                // Setting the connect-done event as well wakes a thread that is blocked in its 50
                // ms wait loop. It then reads the stop event and returns.
                m_evtConnGsDone.Set();
                Debugger.LogTime("xSTER---1");
                this.m_evtStopEnterRoomThread.Set();
                Debugger.LogTime("xSTER---2");
                Debug.LogTime("EnterRoomThread[{0}] Abort. CurrentThread[{1}],ThreadState={2}", m_threadEnterRoom.ManagedThreadId, Thread.CurrentThread.ManagedThreadId, m_threadEnterRoom.ThreadState);
            }


            // The field is cleared but the thread is not joined. The old thread may still be
            // running briefly when a new one is created.
            m_threadEnterRoom = null;
        }

        public void DoTaskEnterRoom(ServerRoom theRoom, EM_EnterRoomMethod method, int type, ushort gameId)
        {
            HallLogic.MsgSelfEnterRoomResp = null;

            // The room is copied so that the background thread works on its own snapshot. Later
            // changes to the caller's object do not affect the request.
            ServerRoom room = (null == theRoom) ? null : ServerRoom.CreateFrom(theRoom);

            Debug.Log("NEW DoTaskEnterRoom ({0}, {1}, {2})", type, gameId, room);

            // This is filled from the login user-data reply. SendUserDataReq falls back to it when
            // called with 0.
            MsgCmdManager.Singleton.NotifyUiTaskResult = false;

            // Any running enter-room thread is signalled to stop first. Together with the null
            // check below, this means at most one enter-room thread is tracked in
            // m_threadEnterRoom.
            StopTaskEnterRoom();

            Debugger.LogTimeErr("################# NEW   0");
            // This gives the old thread a moment to see the stop event before the new thread
            // resets it.
            Thread.Sleep(10);

            if (m_threadEnterRoom == null)
            {
                Debugger.LogTimeErr("################# NEW  1");
                m_threadEnterRoom = new Thread(() =>
                {
                    Debugger.LogTimeErr("################# NEW  2");

                    WPServer_EnterRoomReq req = CreateEnterRoomReq(method, type, gameId, room);

                    Debugger.LogTimeErr("################# NEW  3");
                    bool done = TryEnterRoom(req);
                    if (done) { return; }

                    Debugger.LogTimeErr("################# NEW  8");
                    if (MsgCmdManager.Singleton.NotifyUiTaskResult)
                    {
                        HandleUiMessages(1, 252, new SCMTaskResult(false, 163, "进房间失败！", "0", null));
                    }

                    Debug.LogTime("EnterRoomThread[{0}] Exit. CurrentThread[{1}]", (Thread.CurrentThread.ManagedThreadId), (Thread.CurrentThread.ManagedThreadId));
                });
                // The stop event must be reset before Start. Otherwise the new thread would see
                // the signal left by StopTaskEnterRoom and quit at once.
                this.m_evtStopEnterRoomThread.Reset();
                m_threadEnterRoom.Start();
                Debug.LogTime("EnterRoomThread[{0}] Start. CurrentThread[{1}]", m_threadEnterRoom.ManagedThreadId, Thread.CurrentThread.ManagedThreadId);
            }
        }

        /// <summary>
        /// These are static, so all BaseModule instances share the last found table and chair.
        /// onCmdReady copies them into the come-in-room message of a change-table task.
        /// </summary>
        private static volatile ushort m_idTable;
        /// <summary>
        /// This holds the chair value as the server sent it. HallLogic.curr_station stores the same
        /// value minus one.
        /// </summary>
        private static byte m_idChair;
        /// <summary>
        /// 尝试进房间 by NEW DLL
        /// 
        /// 将会Blocking！
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        internal bool TryEnterRoom(WPServer_EnterRoomReq req)
        {
            HallLogic.table_users.Clear();

            Debug.LogTimeErr("################# NEW  9");

            // Without a hall connection, the UI is told about a disconnect and the caller gets
            // false, which means it may try the next room.
            if (!SyComPacker.Singleton.Connected)
            {
                m_msgHandlerUI(1, 255, new SCMDisconnectOrHeartMissed(true, 0, SCMDisconnectOrHeartMissed.FailReason.Disconnect));
                HallLogic.HeartBeatMissedReason = EM_HeartBeatMissedReason.SocketDisconnect_Error;
                Debug.LogTime("HeartBeatMissedReason:{0},  tryEnterRoom", HallLogic.HeartBeatMissedReason);
                return false;
            }

            HallLogic.CurEnteringRoomGameId = req.sGameId;
            // The value is narrowed to ushort, so server ids above 65535 wrap.
            HallLogic.TempEnteringRoomServerId = (ushort)req.serverID;  // Only will be used when start game after reconnect. ...

            MsgCmdItem[] items = new MsgCmdItem[] {
				new MsgCmdItem(ID_ENTER_ROOM, req, OnEnterRoomResp, 60000, MsgCmdItem.CmdType.MSG, false),
			};

            m_evtConnGsDone.Reset();

            VarEnterRoom vcd = new VarEnterRoom();
            vcd.bConnectNext = false;
            MsgCmdManager.Singleton.RunTask(items, vcd, true);

            // This gives the task runner a head start before polling. m_evtConnGsDone was reset
            // just above, so a Set from the previous attempt cannot end this wait early.
            Thread.Sleep(300);

            // The loop polls the connect-done event every 50 ms. It checks the stop event on each
            // pass, so StopTaskEnterRoom can end this thread without waiting for the 60 s message
            // timeout. A return of true here means "stop trying"; it does not mean the room was
            // entered.
            while (!m_evtConnGsDone.WaitOne(50))
            {
                if (m_evtStopEnterRoomThread.WaitOne(0))
                {
                    Debugger.LogTimeErr("################# NEW   9_1");
                    return true;
                }
            }

            Debugger.LogTimeErr("################# NEW   10");
            if (m_evtStopEnterRoomThread.WaitOne(0))
            {
                Debugger.LogTimeErr("################# NEW   10_1, CurrentThread[{0}],ThreadState={1}",
                    Thread.CurrentThread.ManagedThreadId, Thread.CurrentThread.ThreadState);
                return true;
            }

            // Var is read again because the response callback may have replaced the object that
            // was passed to RunTask.
            vcd = (VarEnterRoom)(MsgCmdManager.Singleton.Var);

            Debug.LogTime("NEW   MsgCmdManager.Singleton.TaskDone = {0}, vcd.bConnectNext = {1}", MsgCmdManager.Singleton.TaskDone, vcd.bConnectNext);
            // The loop spins until the task runner marks the task done, so that vcd.bConnectNext
            // is read from the final Var. It has no sleep and runs on the enter-room thread, never
            // on the caller's thread.
            while (!MsgCmdManager.Singleton.TaskDone) { Debug.Log("NEW   !MsgCmdManager.Singleton.TaskDone"); }

            // If bConnectNext is false, the server answered and no further server should be tried,
            // so the caller stops looping. If it is true, the current task is stopped and false
            // tells the caller to try the next room.
            if (!vcd.bConnectNext) { return true; }
            MsgCmdManager.Singleton.StopTask();

            Debugger.LogTimeErr("NEW   ################# 11");

            return false;

        }

        private WPServer_EnterRoomReq CreateEnterRoomReq(EM_EnterRoomMethod method, int type, ushort gameId, ServerRoom room)
        {
            WPServer_EnterRoomReq req = new WPServer_EnterRoomReq();

            req.userID = HallLogic.m_selfinfo.dwUserID;
            req.userID_dynamic = HallLogic.m_selfinfo.dwDynamicUserID;
            req.Name = m_username;
            req.userLogo = HallLogic.m_selfinfo.byUserLogo;
            req.SerialNumberJY = HallLogic.m_selfinfo.bySerialNumberJY;
            req.wSort = HallLogic.m_selfinfo.wSort;
            req.dwRight = HallLogic.m_selfinfo.byType;
            // Exactly one of Password and PasswordMd5 is set. The MD5 wins whenever login or a
            // modify stored one.
            if (string.IsNullOrEmpty(this.m_password_md5))
            {
                req.Password = this.m_password;
            }
            else
            {
                req.PasswordMd5 = this.m_password_md5;
            }
            req.m_wHallGameID = Pub.GAME_ID;
            req.sGameId = gameId;
            req.bRoomType = (byte)type;

            // The room's address is used only for the direct EnterRoom method. Quick-enter methods
            // send server 0, IP 0 and port 0 and let the server choose.
            if (room != null &&
                (method == EM_EnterRoomMethod.EnterRoom)
                )
            {
                req.serverID = (uint)room.server_id;
                req.m_dwIP = room.dwIP;
                req.m_dwPort = room.dwPort;
                m_GameSvrId = (uint)room.server_id;

                req.EnterRoomMethod = EM_EnterRoomMethod.EnterRoom;
            }
            else
            {
                req.serverID = 0;
                req.m_dwIP = 0;
                req.m_dwPort = 0;
                m_GameSvrId = 0;

                req.EnterRoomMethod = method;
            }

            return req;
        }

        public void DoTaskEnterRoom2015(EM_NNRuleID rule, EM_FIELD_TYPE ft, ServerRoom theRoom = null)
        {
            HallLogic.MsgSelfEnterRoomResp = null;

            ServerRoom room = (null == theRoom) ? null : ServerRoom.CreateFrom(theRoom);

            Debug.Log("DoTaskEnterRoom2015 ({0}, {1}, {2})", rule, ft, room);

            // Field types of 4 or more are rejected, as is a request with no rule, no field type
            // and no room. AllNormalRooms is indexed by rule and field type below.
            if (((int)ft >= 4) ||
                ((EM_NNRuleID.NONE == rule) &&
                (EM_FIELD_TYPE.NONE == ft) &&
                (null == theRoom)))
            {
                Debugger.LogTimeErr("房间类型不存在! [{0}]", ft);
                return;
            }
            if (m_fieldType != ft) { m_fieldType = ft; }

            MsgCmdManager.Singleton.NotifyUiTaskResult = false;

            StopTaskEnterRoom();

            Debugger.LogTimeErr("################# 0");
            Thread.Sleep(10);

            if (m_threadEnterRoom == null)
            {
                Debugger.LogTimeErr("################# 1");
                m_threadEnterRoom = new Thread(() =>
                {
                    WPServer_EnterRoomReq req = new WPServer_EnterRoomReq();
                    Debugger.LogTimeErr("################# 2");
                    req.userID = HallLogic.m_selfinfo.dwUserID;
                    req.userID_dynamic = HallLogic.m_selfinfo.dwDynamicUserID;
                    req.Name = m_username;
                    req.userLogo = HallLogic.m_selfinfo.byUserLogo;
                    req.SerialNumberJY = HallLogic.m_selfinfo.bySerialNumberJY;
                    req.wSort = HallLogic.m_selfinfo.wSort;
                    req.dwRight = HallLogic.m_selfinfo.byType;
                    if (string.IsNullOrEmpty(this.m_password_md5))
                    {
                        req.Password = this.m_password;
                    }
                    else
                    {
                        req.PasswordMd5 = this.m_password_md5;
                    }
                    req.m_wHallGameID = Pub.GAME_ID;
                    req.EnterRoomType = EM_EnterRoomType.GoldRoom;
                    req.EnterRoomMethod = EM_EnterRoomMethod.EnterRoom;

                    Debugger.LogTimeErr("################# 3");

                    if (room != null)
                    {
                        Debugger.LogTimeErr("################# 4");
                        if (tryEnterRoom2015(room, req))
                        {
                            return;
                        }
                    }
                    else
                    {
                        Debugger.LogTimeErr("################# 5");
                        // The count minus one is -1 for an empty list, which means the room is not
                        // open yet.
                        int lastIndex = RoomManager.Instance.AllNormalRooms[(int)rule][(int)ft].Count - 1;
                        if (lastIndex < 0)
                        {
                            Debugger.LogTime("xxx !!! ROOM[{0},{1}] NOT FOUND, TRY_END <0>. !!!", rule, ft);
                            HandleUiMessages(1, 252, new SCMTaskResult(false, 163, "对不起，该房间尚未开放！", "0", null));
                            MsgCmdManager.Singleton.NotifyUiTaskResult = false;
                        }
                        else
                        {
                            Debugger.LogTimeErr("################# 6");
                            int cnt = 0;
                            foreach (ServerRoom item in RoomManager.Instance.AllNormalRooms[(int)rule][(int)ft])
                            {
                                Debug.Log("--- {0}", item);

                                // Rooms with 400 users or fewer are tried in list order. The loop
                                // stops at the first one that ends the attempt, or when a stop is
                                // signalled during the 50 ms wait between tries.
                                if (item.users <= 400)
                                {
                                    cnt++;
                                    if (tryEnterRoom2015(item, req))
                                    {
                                        break;
                                    }

                                    if (m_evtStopEnterRoomThread.WaitOne(50))
                                    {
                                        break;
                                    }
                                }
                            }

                            Debugger.LogTimeErr("################# 7");
                            // If every room has more than 400 users, the last room in the list is
                            // tried once anyway.
                            if (cnt == 0)
                            {
                                Debugger.LogTime("xxx !!! ROOM[{0},{1}] NOT FOUND, TRY_END <1>. !!!", rule, ft);
                                if (lastIndex >= 0)
                                {
                                    tryEnterRoom2015((ServerRoom)RoomManager.Instance.AllNormalRooms[(int)rule][(int)ft][lastIndex], req);
                                }
                            }
                        }
                    }

                    Debugger.LogTimeErr("################# 8");
                    if (MsgCmdManager.Singleton.NotifyUiTaskResult)
                    {
                        HandleUiMessages(1, 252, new SCMTaskResult(false, 163, "进房间失败！", "0", null));
                    }

                    Debug.LogTime("EnterRoomThread[{0}] Exit. CurrentThread[{1}]", (Thread.CurrentThread.ManagedThreadId), (Thread.CurrentThread.ManagedThreadId));
                });
                this.m_evtStopEnterRoomThread.Reset();
                m_threadEnterRoom.Start();
                Debug.LogTime("EnterRoomThread[{0}] Start. CurrentThread[{1}]", m_threadEnterRoom.ManagedThreadId, Thread.CurrentThread.ManagedThreadId);
            }
        }

        public void DoTaskConnectRoomSimple(EM_NNRuleID rule, EM_FIELD_TYPE ft, ServerRoom theRoom = null){
            HallLogic.MsgSelfEnterRoomResp = null;
            
                      ServerRoom room = (null == theRoom) ? null : ServerRoom.CreateFrom(theRoom);
            
                      Debug.Log("DoTaskConnectRoomSimple ({0}, {1}, {2})", rule, ft, room);
            
                      if (((int)ft >= 4) ||
                          ((EM_NNRuleID.NONE == rule) &&
                          (EM_FIELD_TYPE.NONE == ft) &&
                          (null == theRoom)))
                      {
                          Debugger.LogTimeErr("房间类型不存在! [{0}]", ft);
                          return;
                      }
                      if (m_fieldType != ft) { m_fieldType = ft; }
            
                      MsgCmdManager.Singleton.NotifyUiTaskResult = false;
            
                      StopTaskEnterRoom();
            
                      Debugger.LogTimeErr("################# 0");
                      Thread.Sleep(10);
            
                      if (m_threadEnterRoom == null)
                      {
                          Debugger.LogTimeErr("################# 1");
                          m_threadEnterRoom = new Thread(() =>
                          {
                              // The request is built from theRoom, and when room is set
                              // tryConnectRoomSimple overwrites its IP, port and game id anyway.
                              WPServer_CONNECT_GS_SIMPLE req = (theRoom != null)
                                  ? new WPServer_CONNECT_GS_SIMPLE(theRoom.dwIP, theRoom.dwPort, theRoom.GameID)
                                  : new WPServer_CONNECT_GS_SIMPLE(0, 0, 0);
            
                              Debugger.LogTimeErr("################# 2");
                              Debugger.LogTimeErr("################# 3");
            
                              if (room != null)
                              {
                                  Debugger.LogTimeErr("################# 4");
                                  tryConnectRoomSimple(room, req);
                              }
                              else
                              {
                                  Debugger.LogTimeErr("################# 5");
                                  int lastIndex = RoomManager.Instance.AllNormalRooms[(int)rule][(int)ft].Count - 1;
                                  if (lastIndex < 0)
                                  {
                                      Debugger.LogTime("xxx !!! ROOM[{0},{1}] NOT FOUND, TRY_END <0>. !!!", rule, ft);
                                      HandleUiMessages(1, 252, new SCMTaskResult(false, 163, "对不起，该房间尚未开放！", "0", null));
                                      MsgCmdManager.Singleton.NotifyUiTaskResult = false;
                                  }
                                  else
                                  {
                                      Debugger.LogTimeErr("################# 6");
                                      int cnt = 0;
                                      foreach (ServerRoom item in RoomManager.Instance.AllNormalRooms[(int)rule][(int)ft])
                                      {
                                          Debug.Log("--- {0}", item);
            
                                          if (item.users <= 400)
                                          {
                                              cnt++;
                                              if (tryConnectRoomSimple(item, req))
                                              {
                                                  break;
                                              }
            
                                              if (m_evtStopEnterRoomThread.WaitOne(50))
                                              {
                                                  break;
                                              }
                                          }
                                      }
            
                                      Debugger.LogTimeErr("################# 7");
                                      if (cnt == 0)
                                      {
                                          Debugger.LogTime("xxx !!! ROOM[{0},{1}] NOT FOUND, TRY_END <1>. !!!", rule, ft);
                                          if (lastIndex >= 0)
                                          {
                                              tryConnectRoomSimple((ServerRoom)RoomManager.Instance.AllNormalRooms[(int)rule][(int)ft][lastIndex], req);
                                          }
                                      }
                                  }
                              }
            
                              Debugger.LogTimeErr("################# 8");
                              if (MsgCmdManager.Singleton.NotifyUiTaskResult)
                              {
                                  HandleUiMessages(1, 252, new SCMTaskResult(false, 163, "进房间失败！", "0", null));
                              }
            
                              Debug.LogTime("EnterRoomThread[{0}] Exit. CurrentThread[{1}]", (Thread.CurrentThread.ManagedThreadId), (Thread.CurrentThread.ManagedThreadId));
                          });
                          this.m_evtStopEnterRoomThread.Reset();
                          m_threadEnterRoom.Start();
                          Debug.LogTime("EnterRoomThread[{0}] Start. CurrentThread[{1}]", m_threadEnterRoom.ManagedThreadId, Thread.CurrentThread.ManagedThreadId);
                      }
        }

        internal bool tryEnterRoom2015(ServerRoom item, WPServer_EnterRoomReq req)
        {
            HallLogic.table_users.Clear();
            if (item != null)
            {
                req.serverID = (uint)item.server_id;
                req.m_dwIP = item.dwIP;
                req.m_dwPort = item.dwPort;
                m_GameSvrId = (uint)item.server_id;

                req.EnterRoomMethod = EM_EnterRoomMethod.EnterRoom;
            }
            else
            {
                req.serverID = 0;
                req.m_dwIP = 0;
                req.m_dwPort = 0;
                m_GameSvrId = 0;
            }
            // m_GameSvrId_OK is cleared before each attempt. The obsolete GameSvrId property
            // reports 0 until a full success sets it again elsewhere.
            m_GameSvrId_OK = 0;  // !!! overall 成功才赋值为准确值

            Debugger.LogTimeErr("################# 9");

            if (!SyComPacker.Singleton.Connected)
            {
                m_msgHandlerUI(1, 255, new SCMDisconnectOrHeartMissed(true, 0, SCMDisconnectOrHeartMissed.FailReason.Disconnect));
                HallLogic.HeartBeatMissedReason = EM_HeartBeatMissedReason.SocketDisconnect_Error;
                Debug.LogTime("HeartBeatMissedReason:{0},  tryEnterRoom2015", HallLogic.HeartBeatMissedReason);
                return false;
            }

            Debug.LogTime("tryEnterRoom serverID = {0}", req.serverID);

            MsgCmdItem[] items = new MsgCmdItem[] {
				new MsgCmdItem(ID_ENTER_ROOM, req, OnEnterRoomResp, 60000, MsgCmdItem.CmdType.MSG, false),
			};

            m_evtConnGsDone.Reset();
            VarEnterRoom vcd = new VarEnterRoom();
            vcd.bConnectNext = false;
            MsgCmdManager.Singleton.RunTask(items, vcd, true);

            Thread.Sleep(300);

            // The same wait protocol as TryEnterRoom: poll every 50 ms and leave with true as soon
            // as the stop event is set.
            while (!m_evtConnGsDone.WaitOne(50))
            {
                if (m_evtStopEnterRoomThread.WaitOne(0))
                {
                    Debugger.LogTimeErr("################# 9_1");
                    return true;
                }
            }

            Debugger.LogTimeErr("################# 10");
            if (m_evtStopEnterRoomThread.WaitOne(0))
            {
                Debugger.LogTimeErr("################# 10_1, CurrentThread[{0}],ThreadState={1}",
                    Thread.CurrentThread.ManagedThreadId, Thread.CurrentThread.ThreadState);
                return true;
            }

            vcd = (VarEnterRoom)(MsgCmdManager.Singleton.Var);

            Debug.LogTime("MsgCmdManager.Singleton.TaskDone = {0}, vcd.bConnectNext = {1}", MsgCmdManager.Singleton.TaskDone, vcd.bConnectNext);
            while (!MsgCmdManager.Singleton.TaskDone) { Debug.Log("!MsgCmdManager.Singleton.TaskDone"); }

            if (!vcd.bConnectNext) { return true; }
            MsgCmdManager.Singleton.StopTask();

            Debugger.LogTimeErr("################# 11");

            return false;

        }

         internal bool tryConnectRoomSimple(ServerRoom item, WPServer_CONNECT_GS_SIMPLE msgConnectRoomReq)
                 {
                     Debug.LogTime("tryConnectRoomSimple : {0}", item);
            
                     // With no room there is nothing to try, and true ends the caller's search.
                     if (item == null)
                     {
                         Debug.LogTime("tryConnectRoomSimple : NO ROOM FOUND!");
                         return true;
                     }

                     HallLogic.table_users.Clear();

                     //whole connecting message
                     msgConnectRoomReq.m_wGameID = item.GameID;
                     msgConnectRoomReq.m_dwIP = item.dwIP;
                     msgConnectRoomReq.m_dwPort = item.dwPort;
                     m_GameSvrId = (uint)item.server_id;

                     // This clears the confirmed server id for the attempt, the same as in
                     // tryEnterRoom2015.
                     m_GameSvrId_OK = 0;  // !!! overall 成功才赋值为准确值
            
                     Debugger.LogTimeErr("################# 9");
            
                     if (!SyComPacker.Singleton.Connected)
                     {
                         m_msgHandlerUI(1, 255, new SCMDisconnectOrHeartMissed(true, 0, SCMDisconnectOrHeartMissed.FailReason.Disconnect));
                         HallLogic.HeartBeatMissedReason = EM_HeartBeatMissedReason.SocketDisconnect_Error;
                         Debug.LogTime("HeartBeatMissedReason :{0},  tryConnectRoomSimple", HallLogic.HeartBeatMissedReason);
                         return false;
                     }
                     Debug.LogTime("tryConnectRoom gameID = {0}", msgConnectRoomReq.m_wGameID);
            
                     MsgCmdItem[] items = new MsgCmdItem[] {
				new MsgCmdItem(ID_ENTER_ROOM, msgConnectRoomReq, OnConnectGsSimpleRet, 60000, MsgCmdItem.CmdType.MSG, false),
			};
            
                     m_evtConnGsDone.Reset();
                     VarEnterRoom vcd = new VarEnterRoom();
                     vcd.bConnectNext = false;
                     MsgCmdManager.Singleton.RunTask(items, vcd, true);
            
                     Thread.Sleep(300);
            
                     // The stop event is polled here as in the other enter paths. After the
                     // connect-done event, this path does not check the stop event a second time.
                     while (!m_evtConnGsDone.WaitOne(50))
                     {
                         if (m_evtStopEnterRoomThread.WaitOne(0))
                         {
                             return true;
                         }
                     }
            
                     Debugger.LogTimeErr("################# 10");
                     vcd = (VarEnterRoom)(MsgCmdManager.Singleton.Var);
            
                     // This spins without logging until the task runner reports done, so that
                     // bConnectNext comes from the finished task.
                     do {  } while (!MsgCmdManager.Singleton.TaskDone);
            
                     if (!vcd.bConnectNext) { return true; }
                     MsgCmdManager.Singleton.StopTask();

                     Debugger.LogTimeErr("################# 11");
            
                     return false;
            
                 }
        
        public int SelectBoxSn(EM_NNRuleID rule)
        {
            // The first private box with 400 users or fewer is chosen. If all are fuller, a random
            // one is chosen. The method returns 0 when the rule has no boxes.
            int cnt = RoomManager.Instance.AllPrivateRooms[(int)rule].Count;
            if (cnt <= 0)
            {
                Debugger.LogTimeErr("No Box of the Rule({0})", rule);
                return 0;
            }

            foreach (ServerRoom item in RoomManager.Instance.AllPrivateRooms[(int)rule])
            {
                Debug.Log("--- {0}", item);
                if (item.users <= 400) { return item.boxSn; }
            }

            int boxIndex = new System.Random().Next(cnt);
            return (RoomManager.Instance.AllPrivateRooms[(int)rule][boxIndex] as ServerRoom).boxSn;
        }

        public bool OnEnterRoomResp(bool success, Pub.TMsgIds ids, ArrayList ary)
        {
            Debug.LogTime(">>==--> OnEnterRoomResp @task, ary == null ? {0}({1})", (ary == null), ((ary != null) ? ary.Count : -1));
            Debug.Log("-- OnEnterRoomResp : success={0}, ids={1}, var={2}", success, ids, MsgCmdManager.Singleton.Var);

            // An empty reply passes the task's success flag through unchanged.
            if (ary == null || ary.Count <= 0) { return success; }
            VarEnterRoom vfr = (VarEnterRoom)MsgCmdManager.Singleton.Var;
            WPServer_EnterRoomResp res = (WPServer_EnterRoomResp)ary[0];

            Debug.LogTime("-- EnterRoomEnd: {0} [NORMAL]", res.Success);
            // Any reply ends the enter-room thread, whether it reports success or failure.
            StopTaskEnterRoom();

            return res.Success;
        }

        #endregion 进房间

        #region 换桌
        public void DoTaskChangeTable(ushort gameServerId, byte lastTable = 0, byte lastChair = 0)
        {
            // The order matters: find a seat, leave the current table, then come in. The third
            // item is filled in by onCmdReady with the seat from OnFindSeatEx.
            MsgCmdItem[] items = new MsgCmdItem[] {
                new MsgCmdItem(ID_CHANGE_TABLE, new WP_WPServerFindSeatEx(WP_WPServerFindSeatEx.OP.EM_FS_CHANGE_SEAT, lastTable, lastChair), OnFindSeatEx, 10000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(6010, new WPServer_RoomLeft(0), null, 60000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(6020, new WP_WPServer_ComeInRoom(), null, 10000, MsgCmdItem.CmdType.MSG, true),
			};

            VarChangeTable vc = new VarChangeTable();
            MsgCmdManager.Singleton.RunTask(items, vc, true);
        }

        public void DoTaskQucikFindSeat(byte lastTable = 0, byte lastChair =0, bool isNewFindSeatMsg = false)
        {
            HallLogic.MsgSelfEnterRoomResp = null;

            MsgCmdItem[] items = new MsgCmdItem[1];
            if (isNewFindSeatMsg)
            {
                items[0] = new MsgCmdItem(ID_CHANGE_TABLE_EX, 
                    new WP_WPServerFindAndHoldingSeat(EM_FIND_SEAT.CHENGE, lastTable, lastChair, 0),
                    OnFindSeatEx, 30000, MsgCmdItem.CmdType.MSG, false); 
            }
            else
            {
                // Request 1 is the plain find-seat request. The "and start" variants send 3.
                byte request = (byte)1;

                items[0] = new MsgCmdItem(ID_CHANGE_TABLE_EX, new WP_WPServerFindSeatEx(request, lastTable, lastChair), OnFindSeatEx, 30000, MsgCmdItem.CmdType.MSG, false);
            }


            VarChangeTable vc = new VarChangeTable();
            vc.idTable_last = lastTable;
            vc.idChair_last = lastChair;
            MsgCmdManager.Singleton.RunTask(items, vc, true);
        }

        public void DoTaskQuickFindSeatAndStart(byte lastTable = 0, byte lastChair = 0, bool isNewFindSeatMsg = false)
        {
            HallLogic.MsgSelfEnterRoomResp = null;

            MsgCmdItem[] items = new MsgCmdItem[2];
            if (isNewFindSeatMsg)
            {
                items[0] = new MsgCmdItem(ID_CHANGE_TABLE_EX, 
                    new WP_WPServerFindAndHoldingSeat(EM_FIND_SEAT.CHENGE, lastTable, lastChair, 0), 
                    OnFindSeatEx, 30000, MsgCmdItem.CmdType.MSG, false); 
            }
            else
            {
                byte request = (byte)3;
                
                items[0] = new MsgCmdItem(ID_CHANGE_TABLE_EX, new WP_WPServerFindSeatEx(request, lastTable, lastChair), OnFindSeatEx, 30000, MsgCmdItem.CmdType.MSG, false);
            }


            // This waits for the (4, 94) message after the find-seat request.
            items[1] = new MsgCmdItem(9010,	new CmdNull(new Pub.TMsgIds[] {
									new Pub.TMsgIds(4, 94, false, 0)
											}), null, 60000, MsgCmdItem.CmdType.MSG, false);

            VarChangeTable vc = new VarChangeTable();
            vc.idTable_last = lastTable;
            vc.idChair_last = lastChair;
            MsgCmdManager.Singleton.RunTask(items, vc, true);
        }

        public void SendFindSeat(byte lastTable = 0, byte lastChair = 0, bool isNewFindSeatMsg = false)
        {
            HallLogic.MsgSelfEnterRoomResp = null;

            if (isNewFindSeatMsg)
            {
                WP_WPServerFindAndHoldingSeat msg = new WP_WPServerFindAndHoldingSeat(EM_FIND_SEAT.CHENGE, lastTable, lastChair, 0);
                SendMsg(msg, 100);
            }
            else
            {
                byte request = 1;
                WP_WPServerFindSeatEx msg = new WP_WPServerFindSeatEx(request, lastTable, lastChair);
                SendMsg(msg, 100);
            }
        }

        public void SendFindSeatAndStart(byte lastTable = 0, byte lastChair = 0, bool isNewFindSeatMsg = false)
        {
            HallLogic.MsgSelfEnterRoomResp = null;

            if (isNewFindSeatMsg)
            {
                WP_WPServerFindAndHoldingSeat msg = new WP_WPServerFindAndHoldingSeat(EM_FIND_SEAT.CHENGE, lastTable, lastChair, 0);
                SendMsg(msg, 100);
            }
            else
            {
                byte request = 3;
                WP_WPServerFindSeatEx msg = new WP_WPServerFindSeatEx(request, lastTable, lastChair);
                SendMsg(msg, 100);
            }
        }

        public void DoTaskChangeTableEx(byte lastTable = 0, byte lastChair = 0, bool isNewFindSeatMsg = false)
        {
            HallLogic.MsgSelfEnterRoomResp = null;

            MsgCmdItem[] items = new MsgCmdItem[2];
            if (isNewFindSeatMsg)
            {
                items[0] = new MsgCmdItem(ID_CHANGE_TABLE_EX, new WP_WPServerFindAndHoldingSeat(EM_FIND_SEAT.CHENGE, lastTable, lastChair, 0), OnFindSeatEx, 30000, MsgCmdItem.CmdType.MSG, false); 
            }
            else
            {
                items[0] = new MsgCmdItem(ID_CHANGE_TABLE_EX, new WP_WPServerFindSeatEx(WP_WPServerFindSeatEx.OP.EM_FS_CHANGE_SEAT, lastTable, lastChair), OnFindSeatEx, 30000, MsgCmdItem.CmdType.MSG, false);
            }

            items[1] = new MsgCmdItem(9010,	new CmdNull(new Pub.TMsgIds[] {
									new Pub.TMsgIds(4, 94, false, 0)
											}), null, 60000, MsgCmdItem.CmdType.MSG, false);

            VarChangeTable vc = new VarChangeTable();
            vc.idTable_last = lastTable;
            vc.idChair_last = lastChair;
            MsgCmdManager.Singleton.RunTask(items, vc, true);
        }
        #endregion 换桌

        #region onTaskDone
        public object onCmdReady(Pub.TMsgIds ids, object obj)
        {
            if (obj is CmdConnect)
            {
                this.mLoginResult.ErrorFlag = EM_ERROR_FLAG.ERR_CONNECT;
                CmdConnect cc = (CmdConnect)obj;
                // For these task kinds, a connect step is redirected to the proxy address learned
                // from OnRequestProxyRet or fixed in Pub. This is how the CmdConnect(0, 0)
                // placeholders get a real target.
                if ((MsgCmdManager.Singleton.Var is VarLogin) || (MsgCmdManager.Singleton.Var is VarPhoneReg3) || (MsgCmdManager.Singleton.Var is VarLORSANIXGetCheckCode) || (MsgCmdManager.Singleton.Var is VarLORSANIXGetNewPassword) || (MsgCmdManager.Singleton.Var is VarGetPhoneCodeWithoutLogin))
                {
                    VarLogin vLogin = MsgCmdManager.Singleton.Var as VarLogin;
                    cc.host = Pub.PROXY_SERVER_IP;
                    cc.port = Pub.PROXY_SERVER_PORT;
                    Debug.LogTime("<--= PROXY {0}:{1} =-->", cc.host, cc.port);
                    SySocket.NeedUseIpList = false;
                }
            }
            else if (obj is WPServer_Login)
            {
                // This cast assumes Var is a VarFastReg whenever a WPServer_Login is sent. It
                // throws InvalidCastException under any other task variable.
                VarFastReg vfr = (VarFastReg)MsgCmdManager.Singleton.Var;
                WPServer_Login Login = (WPServer_Login)obj;
                Login.Name = vfr.LoginName;
            }
            else if (obj is WP_WPServer_ComeInRoom)
            {
                WP_WPServer_ComeInRoom wcir = (WP_WPServer_ComeInRoom)obj;
                VarChangeTable vct = (VarChangeTable)MsgCmdManager.Singleton.Var;

                // The table and chair come from the preceding find-seat reply, which is why the
                // find-seat step must run before this item in DoTaskChangeTable.
                wcir.roomID = m_idTable;
                wcir.roomStation = m_idChair;

                obj = wcir;
            }

            return obj;
        }

        public void OnTaskGetMobileCodeWithoutLoginRet(bool success, Queue<MsgCmdItem> taskResult) {
            if (!success) {
                m_GetMobileCodeWithoutLoginRes = new WPServer_Bind_Mobile_Resp("网络异常!", false);
                HandleUiMessages(4, 17, m_GetMobileCodeWithoutLoginRes);
            }
        }

        public void OnTaskLORSANIXGetCheckCodeRet(bool success, Queue<MsgCmdItem> taskResult) {
            if (!success) {
                m_CheckCodeRes = new WPServer_GetCheckCode_Res("网络异常!", false);
                HandleUiMessages(4, 116, m_CheckCodeRes);
            }
        }
        public void OnTaskLORSANIXGetNewPasswordRet(bool success, Queue<MsgCmdItem> taskResult) {
            if (!success) {
                m_NewPasswordRes = new WPServer_GetNewPassword_Res("网络异常!", false);
                HandleUiMessages(4, 118, m_NewPasswordRes);
            }
        }

        public void OnTaskLoginRet(bool success, Queue<MsgCmdItem> taskResult)
        {
            if (success)
            {
                //提前将状态改为成功状态
                this.mLoginResult.ErrorFlag = EM_ERROR_FLAG.SUCCESS;
            }

            // Leaving a result step unanswered can still produce success. FailInfo gets a default
            // text so that the check at the end always has a first character.
            this.mLoginResult.Success = success;
            this.mLoginResult.FailInfo = String.IsNullOrEmpty(this.mLoginResult.FailInfo) ? "网络通讯异常！" : this.mLoginResult.FailInfo;

            while (taskResult.Count>0)
            {
                MsgCmdItem item = taskResult.Dequeue();
                if (item.cmdType == MsgCmdItem.CmdType.CMD_CONNECT)
                {
                    // The first failed connect step sets a fixed text and stops the scan of later
                    // steps. This assumes every connect step has at least one received entry.
                    if (item.msgRecvAry[0] is CmdError)
                    {
                        this.mLoginResult.Timeout = ((CmdError)item.msgRecvAry[0]).MilliSeconds;
                        this.mLoginResult.FailInfo = "网络异常! [1168]";
                        break;
                    }
                }
                else if (item.msgRecvAry != null)
                {
                    for (int i = 0; i < item.msgRecvAry.Count; ++i)
                    {
                        if (item.msgRecvAry[i] is WPServer_ServerListRet)
                        {
                            WPServer_ServerListRet res = (WPServer_ServerListRet)item.msgRecvAry[i];
                        }
                        else if (item.msgRecvAry[i] is WPServer_Login_Ret)
                        {
                            WPServer_Login_Ret res = (WPServer_Login_Ret)item.msgRecvAry[i];
                            this.mLoginResult.LoginRet = res;
                            if (!res.Success)
                            {
                                Debug.Log("item.msgRecvAry[{0}], mLoginResult.ErrorInfo:{1}", i, this.mLoginResult.ErrorInfo);
                            }
                        }
                        else if (item.msgRecvAry[i] is WPServer_Login_UserData)
                        {
                            WPServer_Login_UserData res = (WPServer_Login_UserData)item.msgRecvAry[i];
                            this.mLoginResult.UserData = res;
                        }
                        else if (item.msgRecvAry[i] is CmdError)
                        {
                            CmdError res = (CmdError)item.msgRecvAry[i];

                            string cnNetExpMsg = ("与服务器通信超时！");
                            if (this.mLoginResult.ErrorFlag == EM_ERROR_FLAG.ERR_CONNECT)
                            {
                                cnNetExpMsg = ("网络错误！");
                            }
                            // The code is "2", the step index as two digits, then the error code.
                            // For example, index 5 with error code 3 gives "[2053]".
                            this.mLoginResult.FailInfo = string.Format(cnNetExpMsg + "[2{0:d2}{1}]", i, res.ErrorCode);
                            Debug.LogTime(cnNetExpMsg + "[2{0:d2}{1}]{2}", i, res.ErrorCode,item.msg);
                        }
                    }
                }
            }
            Debug.LogTime(success ? "Login Success." : "Login Failure !");
            if (string.IsNullOrEmpty(this.mLoginResult.FailInfo))
            {
                this.mLoginResult.FailInfo = "网络通信超时!";
            }
            Debug.LogTime("login task done: {0}", this.mLoginResult);

            // A fail text whose first character is code point 239, 187 or 191 is shown to the user
            // as a fixed network-error text instead. FailInfo is never empty at this point,
            // because the lines above fill it.
            if (this.mLoginResult.FailInfo[0] == Char.ConvertFromUtf32(239)[0] || this.mLoginResult.FailInfo[0] == Char.ConvertFromUtf32(187)[0] || this.mLoginResult.FailInfo[0] == Char.ConvertFromUtf32(191)[0])
            {
                mLoginResult.FailInfo = "网络错误！";
            }

            HandleUiMessages(1, 2, this.mLoginResult);

        }

        public void OnTaskEnterRoom(bool success, Queue<MsgCmdItem> taskResult)
        {
            byte type = 163;

            // Only the first step is read. Enter-room tasks queue one item, and the code assumes
            // it has at least one received entry.
            MsgCmdItem item = taskResult.Dequeue();

            string info = (success) ? "游戏服务器连接成功" : "游戏服务器连接失败！";

            Debug.LogTime("temp>>> OnTaskEnterRoom: info={0}, {1}", info, item);

            if (item.msgRecvAry[0] is WPServer_EnterRoomResp)
            {
                WPServer_EnterRoomResp res = (WPServer_EnterRoomResp)item.msgRecvAry[0];
                info = res.RetInfo;
            }

            // item has already been dereferenced above, so the null branch never applies here.
            string errorCode = (null == item) ? "" : GetErrorCode(item, taskResult.Count);

            //返回值回补
            HandleUiMessages(1, 252, new SCMTaskResult(success, type, info, errorCode, item.msgRecvAry[0]));
        }

        public void OnTaskFastRegister(bool success, Queue<MsgCmdItem> taskResult)
        {
            Debug.Log("FastRegister ------------ {0}, {1}", success, MsgCmdManager.Singleton.Var);

            fastRegResult.Success = success;

            VarFastReg vfr = (VarFastReg)MsgCmdManager.Singleton.Var;

            // The default failure text is replaced by the server text once the registration
            // reply is found among the task's steps.
            vfr.FailInfo = string.Format("快速注册失败!" + Environment.NewLine + "（连接服务器出错或通信超时）");
            MsgCmdItem item = taskResult.Dequeue();
            while (taskResult.Count > 0 && !(item.msgRecvAry != null && item.msgRecvAry.Count > 0 && item.msgRecvAry[0] is WRServer_Register_TGIDFast_Res)) { item = taskResult.Dequeue(); }
            if (item.msgRecvAry != null && item.msgRecvAry.Count > 0 && item.msgRecvAry[0] is WRServer_Register_TGIDFast_Res)
            {
                WRServer_Register_TGIDFast_Res res = (WRServer_Register_TGIDFast_Res)item.msgRecvAry[0];
                vfr.LoginName = res.LoginName;
                vfr.NickName = res.NickName;
                vfr.FailInfo = res.FailInfo;
                vfr.Sex = res.Sex;
            }

            // A clone is handed to the UI so that later tasks reusing Var do not change it.
            fastRegResult.ResData = VarFastReg.Clone(vfr);

            HandleUiMessages(1, 4, fastRegResult);
        }

        public void OnTaskModify(bool success, Queue<MsgCmdItem> taskResult)
        {
            Debug.Log("OnTaskModify: {0}", success);
            //自动更新修改后密码
            if (true == success)
            {
                // Only non-empty new values are applied. After a password change the MD5 is
                // cleared, so room entry sends the plain password.
                if (m_newPsw != "")
                {

                    m_password = m_newPsw;
                    m_password_md5 = "";
                }
                if (m_newName != "")
                {

                    m_username = m_newName;
                }
                if (m_newNickName != "")
                {
                    HallLogic.m_selfinfo.Nickname = m_newNickName;
                }

                //重登
                SendUserDataReq(UserId);
                return;
            }
            else
            {

                m_modifyInfoRes.Success = false;
            }

        }

        /// <summary>
        /// 注册获得信息
        /// </summary>
        /// <param name="success"></param>
        /// <param name="taskResult"></param>
        public void OnTaskRegister(bool success, Queue<MsgCmdItem> taskResult)
        { 
            Debug.LogTimeErr("------------------ Register {0}", success);

            mRegisterResult.Success = success;

            // All three registration kinds are cast to VarRegisterQuickly. This works only if
            // their Var types derive from it.
            VarRegisterQuickly vfr = (VarRegisterQuickly)MsgCmdManager.Singleton.Var;

            vfr.FailInfo = string.Format("注册失败!" + Environment.NewLine + "（连接服务器出错或通信超时）");
            MsgCmdItem item = taskResult.Dequeue();
            while (taskResult.Count > 0 && !(item.msgRecvAry != null && item.msgRecvAry.Count > 0 && (item.msgRecvAry[0] is WRServer_RegisterQuickly_Res || item.msgRecvAry[0] is WRServer_Reg_Resp))) { item = taskResult.Dequeue(); }
            if (item.msgRecvAry != null && item.msgRecvAry.Count > 0)
            {
                if (item.msgRecvAry[0] is WRServer_RegisterQuickly_Res)
                {
                    WRServer_RegisterQuickly_Res res = (WRServer_RegisterQuickly_Res)item.msgRecvAry[0];
                    mRegisterResult.Success = res.Success;
                    vfr.FailInfo = res.FailInfo;
                }
                else if (item.msgRecvAry[0] is WRServer_Reg_Resp)
                {
                    WRServer_Reg_Resp res = (WRServer_Reg_Resp)item.msgRecvAry[0];
                    mRegisterResult.Success = res.Success;
                    if (res.Success)
                    {
                        HallLogic.IsBoundMachineNumber = res.IsBoundMachineNumber;
                    }
                    vfr.FailInfo = res.FailInfo;
                }
                else if (item.msgRecvAry[0] is WRServer_NewGameReg_Resp)
                {
                    WRServer_NewGameReg_Resp res = (WRServer_NewGameReg_Resp)item.msgRecvAry[0];
                    mRegisterResult.Success = res.Success;
                    vfr.FailInfo = res.FailInfo;
                }
            }

            mRegisterResult.ResData = VarRegisterQuickly.Clone(vfr);

            Debug.Log("=== {0}", mRegisterResult);
            HandleUiMessages(1, 3, mRegisterResult);
        }

        internal string GetErrorCode(MsgCmdItem item, int cmdDoneCnt)
        {
            int ID = item.ID;
            int ret = item.msgRecvAry.Count;
            // An item with no replies gets a synthetic timeout error. Otherwise the last reply is
            // reported.
            object obj = (ret <= 0) ?
                new CmdError(EM_CMD_ERR_CODE.TIMEOUT, "<TIMEOUT>" + ((null == item.msg) ? "UNKNOWN" : item.msg.GetType().ToString()), 0) :
                item.msgRecvAry[ret - 1];
            if (obj is CmdError) { Debug.LogTimeErr("new CmdError: 若不存在（msgRecvAry.Count <= 0），则自动创建一个CmdError对象"); Debug.LogTimeErr((obj as CmdError).ToString()); }
            // The format is the item id padded to 4 digits, the count of remaining steps in 2
            // digits, the reply count in 2 digits, then the error or type and the socket error.
            // For example, id 5000 with 0 and 1 gives "50000001-…".
            string errorID = string.Format("{0:d4}{1:d2}{2:d2}-{3}{4}", ID, cmdDoneCnt, ret, (obj is CmdError) ? (((CmdError)obj).ErrorCode.ToString()) : (obj.GetType().ToString()), SySocket.ConnError).Trim();
            Debug.LogTimeErr(errorID);
            return errorID;
        }

        public void onTaskDone(bool success, Queue<MsgCmdItem> taskResult)
        {
            // The lock serialises task results on this instance. Dispatch is on the Var type name,
            // so a new task kind needs a branch here.
            lock (this)
            {
                if (null == taskResult) { return; }
                string task_class = MsgCmdManager.Singleton.Var.GetType().Name;

                Debug.Log("MsgCmdManager.Singleton.Var type=> {0}", task_class);
                Debug.LogTime("Task Done: {0} ( {1} )" + Environment.NewLine, success ? "OK." : ("ERROR!"), task_class);

                MsgCmdItem item = null;
                if (!success)
                {
                    int error_cnt = 0;
                    foreach (MsgCmdItem each in taskResult)
                    {
                        Debug.Log("taskResult --> {0} {1}", error_cnt++, each);
                    }
                    // On failure, the last queued step is used for the error code. If none exists,
                    // a placeholder is used.
                    item = (taskResult.Count > 0) ? taskResult.ToArray()[taskResult.Count - 1] : new MsgCmdItem(1, null, null, 60000, MsgCmdItem.CmdType.MSG);
                }

                object obj = null;
                if (task_class == "VarLogin")
                {
                    OnTaskLoginRet(success, taskResult);
                }
                else if (task_class == "VarGetPhoneCodeWithoutLogin")
                {
                    OnTaskGetMobileCodeWithoutLoginRet(success, taskResult);
                }
                else if (task_class == "VarLORSANIXGetCheckCode")
                {
                    OnTaskLORSANIXGetCheckCodeRet(success, taskResult); //获取验证码
                }
                else if (task_class == "VarLORSANIXGetNewPassword")
                {
                    OnTaskLORSANIXGetNewPasswordRet(success, taskResult);//修改密码
                }
                else if (task_class == "VarFastReg")
                {
                    OnTaskFastRegister(success, taskResult);
                }
                else if (task_class == "VarRegisterQuickly" ||
                         task_class == "VarRegisterWithMachineNumber"||
                        task_class == "VarRegisterNewGame")
                {
                    Debug.Log("=== {0}", MsgCmdManager.Singleton.Var);
                    OnTaskRegister(success, taskResult);
                }
                else if (task_class == "VarModifyInfo")
                {
                    OnTaskModify(success, taskResult);
                }
                else if (task_class == "VarEnterRoom")
                {
                    OnTaskEnterRoom(success, taskResult);
                }
                else
                {
                    byte type = 160;
                    string content = success ? "成功" : ("失败" + task_class);
                    string errorCode = (null == item) ? "" : GetErrorCode(item, taskResult.Count);

                    if (task_class == "VarChangeTable")
                    {
                        type = 162;
                        content = success ? "换桌成功。" : "换桌失败！";
                        // The change-table results replace the computed error code with fixed
                        // strings.
                        errorCode = success ? "ok" : "timeout";
                    }
                    else if (task_class == "VarPhoneReg0")
                    {
                        type = 164;
                    }
                    else if (task_class == "VarPhoneReg1")
                    {
                        type = 165;
                    }
                    else if (task_class == "VarPhoneReg2")
                    {
                        type = 166;
                    }
                    else if (task_class == "VarPhoneReg3")
                    {
                        type = 167;
                    }
                    else if (task_class == "VarLogin_3rdParty")
                    {
                        type = 169;
                        // A 3rd-party login goes through the login handler first, then also
                        // reports a generic 169 result.
                        OnTaskLoginRet(success, taskResult);
                    }

                    HandleUiMessages(1, 252, new SCMTaskResult(success, type, content, errorCode, null));
                }
            }
        }
        #endregion onTaskDone

        public void FindSeatEx(byte request, byte lastRoomId = 0, byte lastRoomStationId = 0)
        {
            // 注意消息的顺序与查找、占住座位的状态图
            WP_WPServerFindSeatEx msg = new WP_WPServerFindSeatEx(request, lastRoomId, lastRoomStationId);
            SendMsg(msg, 100);
        }

        #region LORSANIX
        public void DoTaskAHYDCheckCode(string mobile, ushort gameId)
        {
            MsgCmdItem[] items = new MsgCmdItem[] {
                new MsgCmdItem(ID_LORSANIX_CHECKCODE, new CmdConnect(Pub.CENTER_SERVER_HOST, Pub.CENTER_SERVER_PORT), null, 10000, MsgCmdItem.CmdType.CMD_CONNECT, false),
                new MsgCmdItem(7010, new WCServer_Client_Request_Proxy(gameId), OnRequestProxyRet, 60000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(7020, new CmdConnect(0, 0), null, 10000, MsgCmdItem.CmdType.CMD_CONNECT, true),
                new MsgCmdItem(7030, new WPServer_GetCheckCode(mobile), null, 60000, MsgCmdItem.CmdType.MSG, false), 
            };

            this.m_packer.Disconnect();
            MsgAckQueue.Singleton.Clear();
            MsgCmdManager.Singleton.RunTask(items, new VarLORSANIXGetCheckCode(), false);
        }

        public void DoTaskAHYDGetNewPassword(string mobile, string checkCode, ushort gameId)
        {
            MsgCmdItem[] items = new MsgCmdItem[] {
                new MsgCmdItem(ID_LORSANIX_PSW, new CmdConnect(Pub.CENTER_SERVER_HOST, Pub.CENTER_SERVER_PORT), null, 10000, MsgCmdItem.CmdType.CMD_CONNECT, false),
                new MsgCmdItem(8010, new WCServer_Client_Request_Proxy(gameId), OnRequestProxyRet, 60000, MsgCmdItem.CmdType.MSG, false),
				new MsgCmdItem(8020, new CmdConnect(0, 0), null, 10000, MsgCmdItem.CmdType.CMD_CONNECT, true),
                new MsgCmdItem(8030, new WPServer_GetNewPassword(mobile, checkCode, 424), null, 60000, MsgCmdItem.CmdType.MSG, false),
            };

            this.m_packer.Disconnect();
            MsgAckQueue.Singleton.Clear();

            MsgCmdManager.Singleton.RunTask(items, new VarLORSANIXGetNewPassword(), true);
        }
        #endregion LORSANIX

        public bool SendUserChat(string strDat)
        {
            return SendMsg(new WPServer_HALL_UserChat(HallLogic.m_selfinfo.dwUserID, strDat, 0x00, 0, 0), 100);
        }

        //消息发送
        public void SendClickWealthBox(ushort gameID, ushort roomID, uint serverID, uint userID)
        {
            SendMsg(new WPServer_ClickWealthBox(gameID, roomID, serverID, userID), 100);
        }

        //获取玩家道具
        public void SendUserPropReq(int tmp)
        {
            SendMsg(new WPServer_UserItemReq(tmp), 100);
        }

        //-----------------发 WPServer_UseItem 消息，使用道具！---------------------
        public void SendUseItemReq(int tmp)
        {
            SendMsg(new WPServer_UseItemReq(tmp, 0, 0), 100);
        }

        public void SendUsePropItemReq(ENUM_PROPS_ID propId, int param1 = 0, int param2 = 0)
        {
            SendMsg(new WPServer_UseItemReq(propId, param1, param2), 100);
        }

        public void SendUserDataReq(uint userId, int iRes = 0)
        {
            if (userId == 0)
            {
                userId = this.UserId;
            }
            SendMsg(new WPServer_UserData_Req(userId, iRes), 100);
        }

        public void SendGetCommonInfo(uint userId, ushort gameId, int usrData0 = 0, int usrData1 = 0)
        {
            // usrData0 and usrData1 are ignored, and 0 is always sent.
            SendMsg(new WPServer_Get_CommonInfo(userId, gameId, 0, 0), 100);
        }

        public void SendGameCustomerInfo(uint userId, ushort gameId, int usrData0 = 0, int usrData1 = 0)
        {
            SendMsg(new WPServer_Get_GameCustomerInfo(userId, gameId, usrData0, usrData1), 100);
        }

        public void ChangeLogo(int index)
        {
            SendMsg(new WPServer_ChangeLogo(index, EM_ChangeLogoType.LOGO), 100);
        }

        public void ChangeLogoFrame(PropTypeId frameId)
        {
            SendMsg(new WPServer_ChangeLogo((int)frameId, EM_ChangeLogoType.LOGO_FRAME), 100);
        }

        public void SendGetHonour(uint userId, ushort gameId, int usrData0 = 0, int usrData1 = 0)
        {
            SendMsg(new WP_WPServer_GetExtraInfo(gameId, userId, usrData0, usrData1), 100);
        }

        public void ReqUidBindMac(uint userID)
        {
            SendMsg(new WPServer_Mac_Bind_Uid_Req(userID, Pub.GAME_ID, Pub.DEVICE_NUMBER), 100);
        }

        public void GetLoginInfo(string machineNumber = "")
        {
            // An empty machine number falls back to the device number.
            SendMsg(new WPServer_GetLoginInfo_Req(string.IsNullOrEmpty(machineNumber) ? Pub.DEVICE_NUMBER : machineNumber, Pub.GAME_ID), 100);
        }

        /// <summary>
        /// 发送登录后每日领奖消息
        /// </summary>
        /// <param name="userId">登录ID</param>
        /// <param name="version">协议版本号</param>
        /// <param name="op">领奖或查询</param>
        public void SendReqSignupDaily(int userId, int version, EM_OP_SIGNIN_REQ op)
        {
            SendMsg(new WPServer2_Dally_Req(userId, Pub.GAME_ID, version, op), 100);
        }

        /// <summary>
        /// 累计签到领取
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="version">协议版本号</param>
        /// <param name="op">领奖或查询</param>
        public void SendReqSignupSum(int userId, int version, EM_OP_SIGNIN_REQ op, int index)
        {
            SendMsg(new WPServer2_Sum_Req(userId, Pub.GAME_ID, version, op, index), 100);
        }

        /// <summary>
        /// 发送完美信息奖励由业务层发送
        /// </summary>
        public void SendGetPerfectAwardInfo()
        {
            WPServer_PerfectAwardInfo_Req req = new WPServer_PerfectAwardInfo_Req(0);
            SendMsg(req, 100);
        }

        /// <summary>
        /// 发送条件赛比赛列表请求
        /// </summary>
        /// <param name="TGID">推广ID</param>
        public void SendGetMatchServerList(string TGID)
        {
            WPServer_MatchServerList_Req req = new WPServer_MatchServerList_Req(TGID);
            SendMsg(req, 100);
        }

        public bool SendBindMobileReq(byte byOP, string strMobile, string strOldMobile, string strVerifyCode)
        {

            if (HallLogic.OnLine)
            {
                return SendMsg(new WPServer_Bind_Mobile_Req(byOP, HallLogic.m_selfinfo.dwUserID, strMobile, strOldMobile, strVerifyCode), 100);
            }
            // When offline, this reconnects to the register server and sends the register-server
            // bind variant, which has no old mobile or code.
            HallModule.Singleton.Reconnect(Pub.REGISTER_SERVER_IP, Pub.REGISTER_SERVER_PORT);
            return SendMsg(new WRServer_Bind_Mobile_Req(HallLogic.m_selfinfo.dwUserID, strMobile, Pub.DEVICE_NUMBER, "", ""), 100);
        }

        public bool ReqBindMobileCheckCode(bool bIsLogin, string strMobile, uint userId = 0, string loginName = "")
        {
            if (userId == 0)
            {
                userId = HallLogic.m_selfinfo.dwUserID;
            }

            // The opcode is 0x10 when logged in and 0x02 when not, always OR'd with 0x80. For
            // example, logged in gives 0x90.
            return SendMsg(new WPServer_Bind_Mobile_Req((byte)((bIsLogin ? 0x10 : 0x02) | 0x80), userId, strMobile, "", ""), 100);
        }

        public bool SendBindMacReq(byte bIsBind, string strMac, string strPsw, bool passwordEncode)
        {
            WPServer_Bind_Mac_Req msg = new WPServer_Bind_Mac_Req();
            msg.bIsBind = bIsBind;
            msg.dwUserId = HallLogic.m_selfinfo.dwUserID;
            msg.szMachineNumber = Utils.Utf8StringToUtf8Bytes(strMac);
            msg.CopyToszPwd(strPsw, passwordEncode);
            return SendMsg(msg, 100);
        }

        public bool SendBindMacGetCode(byte byRequest)
        {
            WPServer_Bind_Mac_GetCode msg = new WPServer_Bind_Mac_GetCode();
            msg.byRequest = byRequest;
            return SendMsg(msg, 100);
        }

        public void ReqServerTime(int request = 1)
        {
            SendMsg(new WP_WPServer_ServerTime(request), 100);
        }

        #region 机器注册
        public void DoTaskRegister_NewGame(string tgId, string version, string loginName, string nickName, string password, string machineNumber, byte logo, uint flag = 0, uint sortId = 338u, bool sex = false, string eMailAddr = "", string key = "", string strEx0 = "", string strEx1 = "", int userData0 = 0, int userData1 = 0, int userData2 = 0, int userData3 = 0, int userData4 = 0, int userData5 = 0)
        {
            MsgCmdItem[] items = new MsgCmdItem[] { 
				new MsgCmdItem(ID_REGISTER_QUICK,	new CmdConnect(Pub.REGISTER_SERVER_IP, Pub.REGISTER_SERVER_PORT), null, 0, MsgCmdItem.CmdType.CMD_CONNECT, false),
				new MsgCmdItem(1510, new WRServer_NewGameReg_Req(Pub.GAME_ID, tgId, version, loginName, nickName, password, machineNumber, logo, sex, flag, sortId, eMailAddr, key, "", "", 0, 0, 0, 0, 0, 0), OnRegisterNewGame, 60000, MsgCmdItem.CmdType.MSG, false),
			};

            VarRegisterNewGame vfr = new VarRegisterNewGame();
            vfr.Password = password;
            vfr.LoginName = loginName;
            vfr.NickName = nickName;

            MsgCmdManager.Singleton.RunTask(items, vfr, true);
        }
        #endregion 机器注册
    }
}
