/*
 * Handles pushed version-update notices and the lobby's recovery after a lost connection.
 * VersionController parses a JSON notice and drops it unless this build's sort id and platform
 * match. It then either flags a full version check in VersionModel or asks VersionManager to
 * re-check one config set. VersionModel keeps that flag and also raises it once per day by
 * comparing a persisted last-check time with a configured daily start hour.
 * HeartBeatMissedController reacts to network errors, app pause and resume, login results, room
 * entry and login timeouts. It then either reconnects in place, re-enters the server room, or
 * sends the player back to the Loading scene.
 */
using System;
using System.Linq;
using RenbeRio.Config;
using RenbeRio.Helper;
using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using RenbeRio;
using RenbeRio.Event;
using RenbeRio.Manager;
using Eldeto.Common;

namespace RenbeRio.Modules
{
    internal class VersionController : ModuleController
    {
        public static readonly VersionController Singleton = new VersionController();

        private VersionController()
        {
        }

        public void OnVersionUpdate(String config)
        {
            DebugLog.Log(config);
            //判断修改类型，然后走不同逻辑
            VersionUpdateConfig t = null;
            try
            {
                t = JsonConvert.DeserializeObject<VersionUpdateConfig>(config);
            }
            catch (Exception e)
            {
                //保底用
                t = new VersionUpdateConfig();
                // If parsing throws, a fallback notice is used that targets two fixed sort ids on
                // all platforms, so processing continues instead of stopping.
                t.sortIds = new ushort[2] { 9001, 9002 };
                t.platform = 0;
                t.versionType = 0;

                DebugLog.LogException("VersionUpdateConfig DeserializeObject Fail", e);
            }

            // A notice only applies when this build's UtilPartUrl.SortId is in its list; otherwise
            // it is ignored.
            if (!t.sortIds.Contains(UtilPartUrl.SortId))
            {
                return;
            }

            // Platform 0 targets every platform; any other value must equal the byte of the
            // current runtime platform type.
            if (t.platform != 0 &&
                t.platform != (byte)HelperFile.GetRuntimePlatformType())
            {
                return;
            }

            // GameLobby only raises the flag for a later full check, while each config type starts
            // one targeted config check at once. Version types not listed here are ignored.
            switch (t.VersionUpdateType)
            {
                case EM_VersionUpdateType.GameLobby:
                    VersionModel.Singleton.NeedCheckVersion = true;
                    break;
                case EM_VersionUpdateType.ABGameConfig:
                    Singleton<VersionManager>.Instance.StartSingleConfigCheck(ConfigCheckOrder.GameLists);
                    break;
                case EM_VersionUpdateType.DebugConfig:
                    Singleton<VersionManager>.Instance.StartSingleConfigCheck(ConfigCheckOrder.DebugConfig);
                    break;
                case EM_VersionUpdateType.ActivityConfig:
                    Singleton<VersionManager>.Instance.StartSingleConfigCheck(ConfigCheckOrder.ActivityConfig);
                    break;
                case EM_VersionUpdateType.CouponTaskConfig: //红包紧急热更
                    Singleton<VersionManager>.Instance.StartSingleConfigCheck(ConfigCheckOrder.CouponTaskConfig);
                    break;
            }
        }

        public class VersionUpdateConfig
        {
            public ushort[] sortIds;

            public byte platform; //目标平台 0为不区分全部

            public byte versionType;

            /// <summary>
            /// Casts the raw byte from JSON straight onto the enum, so the numbering of
            /// EM_VersionUpdateType must match what the sender writes.
            /// </summary>
            public EM_VersionUpdateType VersionUpdateType
            {
                get { return (EM_VersionUpdateType)versionType; }
            }
        }
    }


    internal class VersionModel : BaseModel
    {
        public static readonly VersionModel Singleton = new VersionModel();

        private const string KEY_LAST_CHECKED_TIME = "Key_LastCheckedTime";

        /// <summary>
        /// Backing flag for NeedCheckVersion; once true it stays true until the setter writes
        /// false.
        /// </summary>
        private bool mNeedCheckVersion = false;
        public bool Init = false;

        public VersionModel()
        {
        }

        public bool NeedCheckVersion_BeforeLoginMustCheck { get; set; }

        public bool NeedCheckVersion
        {
            get
            {
                // Raises the flag when the last recorded check is earlier than today's start hour.
                // Example: with a start hour of 5 and a last check yesterday at 23:00, a read at
                // any time today gives true, while a check recorded today at 06:00 does not. The
                // getter never lowers the flag.
                if (!mNeedCheckVersion &&
                    LastCheckedTime < DayStartTime)
                {
                    mNeedCheckVersion = true;
                }

                DebugLog.Log("get NeedCheckVersion = {0},{1}", mNeedCheckVersion,
                    new System.Diagnostics.StackTrace());
                return mNeedCheckVersion;
            }
            set
            {
                DebugLog.Log("set NeedCheckVersion = {0},{1}", value, new System.Diagnostics.StackTrace());
                mNeedCheckVersion = value;
            }
        }

        private DateTime DayStartTime
        {
            get
            {
                // The hour is read from NumberConfig on every call and passed as-is to the
                // DateTime constructor, which throws unless it is between 0 and 23.
                int startTime = HelperConfig.Load("NumberConfig").GetInt("version_update_day_start_time");
                return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, startTime, 0, 0);
            }
        }

        public DateTime LastCheckedTime
        {
            get
            {
                // Stored as ticks in ObscuredPrefs. When nothing is stored, the default of 10000
                // ticks falls in year 1, earlier than any DayStartTime, so a first run reports
                // that a check is needed.
                long ticks = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetLong(KEY_LAST_CHECKED_TIME, 10000);
                return new DateTime(ticks);
            }
            set
            {
                DebugLog.Log("set LastCheckedTime = {0},{1}", value, new System.Diagnostics.StackTrace());
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetLong(KEY_LAST_CHECKED_TIME, value.Ticks);
            }
        }
    }


    public class HeartBeatMissedController : ModuleController
    {
        /// <summary>
        /// Set when recovery starts; a lobby login result, the enter-room response, the room-entry
        /// timer or ReturnToLogin clears it. While it is set, further errors hide the reconnect
        /// panel and rerun HeartBeatMissed.
        /// </summary>
        protected bool mIsHandlingHeartMissedMsg = false;
        /// <summary>
        /// True while the no-network dialog is up; errors and login timeouts are ignored until its
        /// OK succeeds with a network or ReturnToLogin runs.
        /// </summary>
        protected bool mIsNoNetTipPanelShowing = false;

        private bool mPaused;
        /// <summary>
        /// Handle of the room-entry wait timer; it is killed before each new wait, on room entry
        /// and on each new heartbeat loss.
        /// </summary>
        private uint mTimtOutTimer;

        public HeartBeatMissedController()
        {
            AddListener<SCMLoginResult>(NetMsgType.SCM_LOGIN_RESULT, OnLoginResult);
            AddListener<WPServer_EnterRoomResp>(NetMsgType.WPM2_ID_ENTER_ROOM_RESP, OnEnterRoomResp);
            AddNotifyHandler<NotifyType>(NotifyType.LOGIN_TIMEOUT, OnLoginTimeOut);
        }

        public override void OnNetError()
        {
            DebugLog.Log(
                "HEARTBEATMISSEDCONTROLLER  OnNetError,mPaused ={0},PermanentModel.BackgroundTimeOut = {1},mIsHandlingHeartMissedMsg = {2}",
                mPaused, PermanentModel.BackgroundTimeOut, mIsHandlingHeartMissedMsg);
            //正处于后台，缓存消息，当进入前台后再处理
            if (mPaused)
            {
                return;
            }

            // A second error during recovery restarts it, unless the no-network dialog is already
            // waiting for the player.
            if (mIsHandlingHeartMissedMsg)
            {
                if (mIsNoNetTipPanelShowing)
                {
                    return;
                }

                Singleton<UIViewManager>.Instance.HideUI<NetTipView>("Panel_NetTip");
                HeartBeatMissed();
                return;
            }

            mIsHandlingHeartMissedMsg = true;
            HeartBeatMissed();
        }

        public override void InitView()
        {
            Notify(NotifyType.INIT_VIEW);
        }

        protected virtual void OnEnterRoomResp(WPServer_EnterRoomResp msg)
        {
            mIsHandlingHeartMissedMsg = false;

            Singleton<UIViewManager>.Instance.HideUI<NetTipView>("Panel_NetTip");

            HelperTimer.Kill(mTimtOutTimer);
        }

        protected virtual void ResetWhenHeartMissed()
        {
        }

        public void OnApplicationPause(bool pauseStatus)
        {
            mPaused = pauseStatus;
            DebugLog.Log("{0}|OnApplicationPause| {1}", TAG, pauseStatus);

            //处理在返回之前收到的OnNetError通知
            if (!pauseStatus && PermanentView.Singleton.GotNetError)
            {
                DebugLog.Log("{0}|OnApplicationPause| 大厅处理之前收到的断网消息", TAG);
                // The stored flag is cleared only after handling, so an error recorded during the
                // pause is processed once on resume.
                OnGotErrorWhenPaused();
                PermanentView.Singleton.GotNetError = false;
                DebugLog.Log("{0}|OnApplicationPause| 大厅处理之前收到的断网消息  OVER", TAG);
            }
        }

        /// <summary>
        /// Same checks as OnNetError, except that a fresh start reaches HeartBeatMissed without
        /// setting the handling flag first; HeartBeatMissed sets it itself.
        /// </summary>
        private void OnGotErrorWhenPaused()
        {
            if (mPaused)
            {
                return;
            }

            if (mIsHandlingHeartMissedMsg)
            {
                if (mIsNoNetTipPanelShowing)
                {
                    return;
                }

                Singleton<UIViewManager>.Instance.HideUI<NetTipView>("Panel_NetTip");
                HeartBeatMissed();
                return;
            }

            HeartBeatMissed();
        }

        /// <summary>
        /// Core recovery step: it marks recovery as active, cancels any room-entry wait, lets
        /// subclasses reset through ResetWhenHeartMissed and closes an open web view by simulating
        /// Escape. Without internet it shows the no-network dialog, whose OK retries this method
        /// once a network is present and whose cancel returns to login. With internet it stops the
        /// connection and tries an immediate relogin.
        /// </summary>
        private void HeartBeatMissed()
        {
            mIsHandlingHeartMissedMsg = true;
            HelperTimer.Kill(mTimtOutTimer);

            ResetWhenHeartMissed();
            DebugLog.LogErr("HeartBeatMissedController, HelperWebView.IsShow = {0} ", HelperWebView.IsShow);
            if (HelperWebView.IsShow)
            {
                HelperKeyEvent.Handle(KeyCode.Escape);
            }

            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                string content = HelperConfig.Get("network_no_tip");
                string okBtnDes = HelperConfig.Get("btn_connnect");

                ShowNoNetWorkPanel(content, okBtnDes, () =>
                {
                    if (GameModel.Singleton.HasNet)
                    {
                        DialogMgr.HideConfirmPanel();

                        HeartBeatMissed();
                    }
                }, ReturnToLogin);
            }
            else
            {
                CommModule.Singleton.Stop();

                TLogin login = TLogin.Singleton;
                if (login.IsCurWechatLogin)
                {
                    switch (login.ThirdLoginInfos.loginType3rd)
                    {
                        case EM_LoginType3rd.ByWeChat:

                            // For WeChat logins a silent relogin is only tried if WeChat is
                            // installed and no new temporary code is needed; otherwise the player
                            // goes back to the login flow.
                            if (!HelperPlatform.HasWeChatInstalled() || LoginModel.Singleton.NeedWeChatLoginTempCode())
                            {
                                ReturnToLogin();

                                return;
                            }
                            break;
                    }
                }

                // False from the LOGIN_JUSTNOW task ends in ReturnToLogin; true shows the
                // reconnect panel and leaves the outcome to OnLoginResult.
                bool reconnect = LoginController.Singleton.DoTask(TaskType.LOGIN_JUSTNOW, login);

                if (reconnect == false)
                {
                    ReturnToLogin();
                    return;
                }

                ShowConnectPanel();
            }
        }

        protected void ShowNoNetWorkPanel(string content, string okBtnDes, Action okAction, Action cancleAction)
        {
            // OK presses while GameModel reports no network leave this flag set and skip okAction.
            mIsNoNetTipPanelShowing = true;

            DialogMgr.ShowConfirmViewTwoBtn(content, () =>
            {
                if (GameModel.Singleton.HasNet)
                {
                    mIsNoNetTipPanelShowing = false;
                    if (okAction != null)
                    {
                        okAction();
                    }
                }
            }, cancleAction, "", "", okBtnDes, false);
        }

        protected void ShowConnectPanel()
        {
            NetTipView netTipView = Singleton<UIViewManager>.Instance.ShowUI<NetTipView>("Panel_NetTip");
            var content = HelperConfig.Get("network_reconnect_time_tip");
            // Both panel callbacks give up and return to login.
            netTipView.SetInfo(content, ReturnToLogin, ReturnToLogin);
        }

        /// <summary>
        /// Clears both recovery flags, stops the connection, resets game state and loads the
        /// Loading scene, where OnLoginResult ignores any further results.
        /// </summary>
        protected void ReturnToLogin()
        {
            mIsNoNetTipPanelShowing = false;
            CommModule.Singleton.Stop();
            mIsHandlingHeartMissedMsg = false;
            ShowDisconnectTip();
            Singleton<AudioManager>.Instance.StopMusic();
            Singleton<AudioManager>.Instance.PlayLobbyMusic();
            GameModel.Singleton.Reset();

            HelperScene.LoadScenes("Loading");
        }

        protected void ShowDisconnectTip()
        {
            Debugger.Log("ShowDisconnectTip, {0}", new System.Diagnostics.StackTrace());

            DialogMgr.HideWaiting();
            Singleton<UIViewManager>.Instance.HideUI<NetTipView>("Panel_NetTip");

            ToastMgr.Show("网络断开，重新连接");
        }

        /// <summary>
        /// A login timeout only matters during recovery while the no-network dialog is not shown;
        /// in that case it ends in ReturnToLogin.
        /// </summary>
        private void OnLoginTimeOut(NotifyType type)
        {
            if (!mIsHandlingHeartMissedMsg)
            {
                return;
            }

            if (mIsNoNetTipPanelShowing)
            {
                return;
            }

            ReturnToLogin();
        }

        protected virtual void OnLoginResult(SCMLoginResult msg)
        {
            DebugLog.Log("HeartBeatMissedController  {0}", msg);
            DebugLog.UnityLog("HeartBeatMissedController  {0}", msg);

            // Results that arrive in the Loading scene or during a normal login belong to the
            // regular login flow and are ignored here.
            if (HelperScene.GetCurrentSceneName() == "Loading")
            {
                return;
            }

            if (PermanentModel.IsLogining)
            {
                return;
            }

            if (msg.Success)
            {
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.RECONNECT, BuryingID.EM_ViewId.HALL,
                    BuryingID.EM_EventId.RECONNECT_login_lobby_success, BuryingID.EM_ViewId.HALL);

                // serverID 0 or an unknown room means the player was in the lobby, so recovery
                // ends and the view is redrawn.
                if (msg.UserData.serverID == 0)
                {
                    mIsHandlingHeartMissedMsg = false;
                    Notify(NotifyType.REDRAW_VIEW);
                    return;
                }
                else
                {
                    if (BaseSingleton<RoomManager>.Instance.GetRoomById((int)msg.UserData.serverID) == null)
                    {
                        mIsHandlingHeartMissedMsg = false;
                        Notify(NotifyType.REDRAW_VIEW);
                        return;
                    }

                    // When the room cannot be joined, the view is redrawn but the handling flag is
                    // left as it is.
                    if (!CommonManager.CanJumpRoom((int)msg.UserData.serverID))
                    {
                        Notify(NotifyType.REDRAW_VIEW);
                        return;
                    }

                    HelperTimer.Kill(mTimtOutTimer);
                    // Starts a wait with argument 10; if no enter-room response kills it first,
                    // recovery ends and the view is redrawn.
                    mTimtOutTimer = HelperTimer.Wait(10, () =>
                    {
                        HelperTimer.Kill(mTimtOutTimer);
                        mIsHandlingHeartMissedMsg = false;
                        Notify(NotifyType.REDRAW_VIEW);
                    }, "null");

                    // gameId falls back to 0 when no game info matches the server.
                    int gameId = BaseSingleton<RoomManager>.Instance.GetGameInfoByServerId((int)msg.UserData.serverID)?.gameID ?? 0;
                    CommModule.EnterRoom((ushort)msg.UserData.serverID,(ushort)gameId);
                }
            }
            else
            {
                CommonManager.EventBuryingPoint<string>(BuryingID.EM_ModuleId.RECONNECT, BuryingID.EM_ViewId.HALL,
                    BuryingID.EM_EventId.RECONNECT_login_lobby_fail, BuryingID.EM_ViewId.HALL, "扩展参数：断线重连登录大厅失败原因", msg.FailInfo);

                // A failed relogin is reported with its FailInfo and ends in ReturnToLogin.
                ReturnToLogin();

            }
        }
    }

    public class ModuleController : BaseController
    {
        public ModuleController()
        {
        }

        /// <summary>
        /// Base implementation accepts every task by returning true without doing anything;
        /// subclasses may override it.
        /// </summary>
        public override bool DoTask(TaskType taskType, object obj = null)
        {
            return true;
        }
    }

    public class ZalnoDex : BaseView
    {
        public ZalnoDex(string name) : base(name)
        {
        }
    }
}
