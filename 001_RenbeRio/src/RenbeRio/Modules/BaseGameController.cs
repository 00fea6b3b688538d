/*
 * Drives a game scene's server traffic and disconnect recovery. StartGame opens the message gate,
 * OnGameMsg routes room, enter-room and login replies, and listeners added by
 * RegisterGameMsgHandler catch heartbeat loss, reconnect timeouts, third-party account changes and
 * errors seen while paused. A lost heartbeat shows a retry dialog when there is no network;
 * otherwise it stops the connection and tries a quick re-login, whose result can re-enter the
 * current room, and the enter-room reply ends the recovery.
 * GameModel.Singleton.IsHandlingHeartMissedMsg and mIsNoNetTipPanelShowing are the shared flags
 * these paths check and reset, and each recovery failure ends in ReturnToLogin or
 * ForceExitGameScene. Subclasses react through the empty virtual hooks.
 */
using System;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using RenbeRio.Manager;
using Eldeto.Common;
using UnityEngine;

namespace RenbeRio.Modules
{
    /// <summary>
    ///  游戏中通讯和数据交互
    /// </summary>
    public class BaseGameController : MonoBehaviour
    {
        /// <summary>
        /// 是否正在换桌
        /// </summary>
        public bool IsChangingTable;

        /// <summary>
        /// Handle of the 10-second wait armed after a successful re-login. It is killed when the
        /// enter-room reply arrives, when a new heartbeat loss starts, and in OnDestroy, so an
        /// older wait cannot force an exit later.
        /// </summary>
        private uint mTimtOutTimer;

        /// <summary>
        /// Handle of the wait that clears DoLeftRoom after ExitGameTable. It is killed before each
        /// new wait is armed, so only one is pending at a time.
        /// </summary>
        private uint mLeftRoomTimeOutTimer;

        /// <summary>
        /// Seconds that DoLeftRoom stays set after ExitGameTable, and a subclass may change it.
        /// With the default of 5, a left-room message that arrives 6 seconds after the request is
        /// treated as not asked for by the player.
        /// </summary>
        protected float mLeftRoomTimeOut = 5f;

        public BaseGameController()
        {
        }

        /// <summary>
        /// Mirrors the last ListenMessage call: it is true after StartGame and false after
        /// ForceExitGameScene or ReturnToLogin.
        /// </summary>
        public bool Active
        {
            get;
            private set;
        }
       
        /// <summary>
        /// Read by OnHallYouLeftRoom. If this returns true, a BeDismissed left-room message makes
        /// the scene exit instead of being ignored.
        /// </summary>
        protected virtual bool NeedsReturnToHallWhenReceivesLeftRoom()
        {
            return false;
        }

        /// <summary>
        /// Uses the runtime type name, so log lines carry the subclass name.
        /// </summary>
        protected string TAG
        {
            get
            {
                return this.GetType().Name;
            }
        }

        /// <summary>
        /// Context-menu entries for trying the UI and the disconnect paths by hand in the Unity
        /// editor.
        /// </summary>
        [ContextMenu("TestUserIsPlaying")]
        void TestUserIsPlaying()
        {
            Debug.Log("Am I is Playing: " + HallLogic.m_hallUserDataManager.GetUser(PermanentModel.CurrentUserId_uint).IsPlaying());
        }
        
        [ContextMenu("TestNetTip")]
        void TestNetTip()
        {
            var view = Singleton<UIViewManager>.Instance.ShowUI<NetTipView>("Panel_NetTip");
            view.SetInfo("网络不佳，正在重新连接（{0：code}）");
        }

        [ContextMenu("TestHeratMissied")]
        void TestHeratMissied()
        {
            // The connection is stopped first, so the simulated heartbeat loss starts from the
            // same state as a real one.
            CommModule.Singleton.Stop();
            HeartBeatMissed();
        }

        [ContextMenu("TestHintMsg_Hour")]
        void TestHour()
        {
            ToastMgr.Show("很抱歉，您累计游戏时间已满3小时，为了您的身心健康，请您下线休息。感谢您的理解和支持。", 0.2f);
        }

        /// <summary>
        /// 是否是游戏断裂并且没有删除场景，需要重新登陆的情况
        /// </summary>
        private bool mIsCutUserReturnWithoutDetroyScene;

        /// <summary>
        /// 是否在此界面做过游戏服掉线重新连接
        /// </summary>
        private bool mIsGameServerCut;

        void Awake()
        {
            // Starting false means an enter-room reply that arrives before any heartbeat loss is
            // handled as a normal entry, not as a reconnect.
            mIsCutUserReturnWithoutDetroyScene = false;
        }

        /// <summary>
        ///  通讯解除绑定，NGUI相关资源
        /// </summary>
        void OnDestroy()
        {
            Debugger.Log("BaseGameController OnDestroy");
            // Kills the pending re-login wait and removes every listener, so no callback reaches
            // this destroyed component. Only then are all UI views destroyed.
            HelperTimer.Kill(mTimtOutTimer);
            RemoveGameMsgHandler();
            Singleton<UIViewManager>.Instance.DestroyAll();
        }

        /// <summary>
        /// 解绑游戏相关事件
        /// </summary>
        protected void RemoveGameMsgHandler()
        {
            DebugLog.Log("BaseGameController RemoveGameMsgHandler");
            // Each removal matches one registration in RegisterGameMsgHandler. The two lists must
            // be kept in step, or a handler would outlive the controller.
            BaseNetMsgHandler.RemoveListener<SCMDisconnectOrHeartMissed>(NetMsgType.SCM_HEARTBEAT_MISSED, OnHeartBeatMissed);
            BaseNetMsgHandler.RemoveGameMsgHandler(OnGameMsg);

            BaseController.DelNotifyHandler<NotifyType>(NotifyType.LOGIN_TIMEOUT, OnLoginTimeOut);
            BaseController.DelNotifyHandler<NotifyType>(NotifyType.THIRD_ACCOUNT_CHANGED, OnThirdAccountChanged);

            BaseController.DelNotifyHandler<NotifyType>(NotifyType.ON_APPLICATION_PAUSE_FALSE, OnApplicationPauseError);
        }

        /// <summary>
        /// 绑定游戏相关事件
        /// </summary>
        protected void RegisterGameMsgHandler()
        {
            DebugLog.Log("BaseGameController RegisterGameMsgHandler");
            // Nothing in this class calls this method. Until a subclass calls it, heartbeat loss,
            // login timeouts, account changes and the game message stream never reach this
            // controller.
            BaseNetMsgHandler.AddListener<SCMDisconnectOrHeartMissed>(NetMsgType.SCM_HEARTBEAT_MISSED, OnHeartBeatMissed);
            BaseNetMsgHandler.AddGameMsgHandler(OnGameMsg);

            BaseController.AddNotifyHandler<NotifyType>(NotifyType.LOGIN_TIMEOUT, OnLoginTimeOut);
            BaseController.AddNotifyHandler<NotifyType>(NotifyType.THIRD_ACCOUNT_CHANGED, OnThirdAccountChanged);

            BaseController.AddNotifyHandler<NotifyType>(NotifyType.ON_APPLICATION_PAUSE_FALSE, OnApplicationPauseError);
        }

        private void OnApplicationPauseError(NotifyType type)
        {
            DebugLog.Log("BaseGameController|OnApplicationPause| 游戏内处理之前收到的断网消息");
            // Replays an error that was noticed while the app was paused. GotNetError is cleared
            // only after recovery has been started.
            OnGotErrorWhenPaused();
            PermanentView.Singleton.GotNetError = false;
            DebugLog.Log("BaseGameController|OnApplicationPause| 游戏内处理之前收到的断网消息  OVER");
        }

        /// <summary>
        ///  子类需要继承这个方法，在相应的地方清除缓存
        /// </summary>
        protected virtual void ClearCache()
        {

        }


        /// <summary>
        /// 是否是主动离开房间
        /// </summary>
        protected bool DoLeftRoom
        {
            get;
            private set;
        }

        #region Method
        /// <summary>
        /// 开始游戏，从login界面转换到game界面
        /// </summary>
        public virtual void StartGame()
        {
            // Clears the leave, table-change and recovery flags from any earlier session, then
            // stores the hall-selected game id and the server id before the gate opens. The order
            // matters because OnLoginResult compares against GameModel.ServerId.
            DebugLog.Log("StartGame!!!!");

            AudioManager.Instance.StopLobbyMusic();
            DoLeftRoom = false;
            IsChangingTable = false;
            PermanentModel.HasBeenToGame = true;

            GameModel.Singleton.IsHandlingHeartMissedMsg = false;
            GameModel.Singleton.InitRoomData(JYHallModel.Singleton.SelectGameId, PermanentModel.GameServerId);

            // Sets Active and NetMsgDispatcher.Active to true, which lets queued network messages
            // reach OnGameMsg.
            ListenMessage(true, true);
        }

        /// <summary>
        /// 游戏相关的消息监听
        /// </summary>
        /// <param name="item"> </param>
        public virtual void OnGameMsg(MsgItem item)
        {
			// Routes on main id, then sub id, and casts item.msg to the type that handler expects.
			// Any pair not listed is ignored. A payload of another type would throw
			// InvalidCastException. For example, main 4 with sub 144 goes to OnBankServerCut.
			switch (item.idMain)
			{
				// 房间相关消息
				case 4:
					switch (item.idSub)
					{
						case 63:
                        {
                            // A left-room message that arrives during a table change is expected.
                            // It only ends the change, and the scene stays. Exactly one such
                            // message is absorbed per change.
                            bool isChangingTable = IsChangingTable;
                            if (isChangingTable)
                            {
                                IsChangingTable = false;
                            }
                            else
                            {
                                OnHallYouLeftRoom(item);
                            }
						    break;
                        }

						case 50:
							OnHintMsgEx((WP_WPServer_Hint_Msg_Ex)item.msg);
							break;

						case 144:
							OnBankServerCut ((WP_Bank_Server_Cut)item.msg);
							break;

					}
					break;

				// 登录相关消息
				case 3:
				    switch (item.idSub)
				    {
				        case 97:
                            OnEnterRoomResp((WPServer_EnterRoomResp)item.msg);
				            break;
				    }
					break;

				// 登录相关消息
				case 1:
					switch (item.idSub)
					{
						case 2:
							OnLoginResult((SCMLoginResult)item.msg);
							break;
					}
					break;
			}
        }

        private void OnGotErrorWhenPaused()
        {
            // Makes the same decision as OnHeartBeatMissed, without the IsError check. While
            // recovery is running and the no-network dialog is up, it does nothing. While recovery
            // is running without that dialog, it hides the reconnect tip and restarts recovery. If
            // recovery is not running, it starts it.
            if (GameModel.Singleton.IsHandlingHeartMissedMsg)
            {
                if (mIsNoNetTipPanelShowing)
                {
                    return;
                }
                Singleton<UIViewManager>.Instance.HideUI<NetTipView>("Panel_NetTip");
                HeartBeatMissed();

            }
            else
            {
                HeartBeatMissed();
            }
        }


        /// <summary>
        /// 断线的操作
        /// </summary>
        /// <param name="msg"></param>
        private void OnHeartBeatMissed(SCMDisconnectOrHeartMissed msg)
        {
			// Only notices marked as errors start recovery.
			if (!msg.IsError)
				return;

            // If the no-network dialog is already waiting on the player, a second loss is dropped.
            // If a re-login attempt is already under way, its tip is hidden and a new attempt
            // starts.
            if (GameModel.Singleton.IsHandlingHeartMissedMsg)
            {
                if (mIsNoNetTipPanelShowing)
                {
                    return;
                }

                Singleton<UIViewManager>.Instance.HideUI<NetTipView>("Panel_NetTip");
                HeartBeatMissed();
            }
            else
            {
                HeartBeatMissed();
            }
        }

        protected bool HasNet
        {
            get { return GameModel.Singleton.HasNet; }
        }
        /// <summary>
        /// 心跳包丢失
        /// </summary>
        protected virtual void ShowNoNetWorkPanel(string content, string okBtnDes, Action okAction, Action cancleAction)
        {
            // The confirm button runs okAction only while the network is reachable, so tapping it
            // with no network does nothing. The cancel action is passed through unchanged.
            DialogMgr.ShowConfirmViewTwoBtn(content, ok: () =>
            {
                if (HasNet)
                    if (okAction != null)
                        okAction();

            },
              cancle: cancleAction,
              rightBtnDes: okBtnDes);
        }

        private void HeartBeatMissed()
        {
            // Stops an earlier re-login timeout from firing during this new attempt.
            HelperTimer.Kill(mTimtOutTimer);

            // Marks the next enter-room reply as a reconnect, which OnEnterRoomResp checks.
            mIsCutUserReturnWithoutDetroyScene = true;
            GameModel.Singleton.IsHandlingHeartMissedMsg = true;
            DebugLog.Log("HeartBeatMissed  BaseGameController ");
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                string content = HelperConfig.Get("network_no_tip");
                string btnDes = HelperConfig.Get("btn_connnect");
                mIsNoNetTipPanelShowing = true;
                // The retry button calls HeartBeatMissed again once the network is back. That call
                // takes the branch below, because reachability is no longer NotReachable.
                ShowNoNetWorkPanel(content, btnDes, () =>
                {
                    if (HasNet)
                    {
                        mIsNoNetTipPanelShowing = false;
                        DialogMgr.HideConfirmPanel();
                        HeartBeatMissed();
                    }
                },
                () =>
                {
                    // Cancel gives up: it clears the recovery flag, shows the disconnect toast and
                    // goes to the login scene.
                    GameModel.Singleton.IsHandlingHeartMissedMsg = false;
                    ShowDisconnectTip();
                    ClearCacheAndReturnToLogin();
                });

            }
            else
            {
                // The current connection is stopped before the quick re-login is requested.
                CommModule.Singleton.Stop();
                var login = TLogin.Singleton;

                if (login.IsCurWechatLogin)
                {
                    var loginType = login.ThirdLoginInfos.loginType3rd;
                    switch (loginType)
                    {
                        case EM_LoginType3rd.ByWeChat:
                            // A WeChat re-login cannot go ahead without the app installed, or when
                            // a temporary code is needed. In either case recovery is abandoned and
                            // the player goes to the login scene.
                            if (!HelperPlatform.HasWeChatInstalled() || LoginModel.Singleton.NeedWeChatLoginTempCode())
                            {
                                GameModel.Singleton.IsHandlingHeartMissedMsg = false;
                                ShowDisconnectTip();
                                ClearCacheAndReturnToLogin();
                                return;
                            }
                            break;
                    }

                }

                // If DoTask returns false, recovery gives up at once. If it returns true, the
                // reconnect panel is shown, and recovery then waits for OnLoginResult or
                // OnLoginTimeOut.
                var result = LoginController.Singleton.DoTask(TaskType.LOGIN_JUSTNOW, login);
                if (!result)
                {
                    GameModel.Singleton.IsHandlingHeartMissedMsg = false;
                    ShowDisconnectTip();
                    ClearCacheAndReturnToLogin();
                    return;
                }
                else
                {
                    ShowConnectPanel();
                }
            }
        }

        /// <summary>
        /// 重连超时
        /// </summary>
        /// <param name="type"></param>
        private void OnLoginTimeOut(NotifyType type)
        {
            // While the no-network dialog is up, the timeout is ignored, because the player's
            // retry or cancel decides what happens.
            if (mIsNoNetTipPanelShowing)
            {
                return;
            }
            GameModel.Singleton.IsHandlingHeartMissedMsg = false;
            ShowDisconnectTip();
            ClearCacheAndReturnToLogin();
        }



        private void OnThirdAccountChanged(NotifyType type)
        {
            // Resets the return-to-login reason to None, then hands the configured text, formatted
            // with the SDK name, to the OnNeedRelogin hook.
            LoginModel.Singleton.ReturnToLoginType = EM_ReturnToLoginType.None;
            var platform = UtilPartUrl.SDKName;
            var content =  HelperConfig.Get("third_login_change", platform);
            OnNeedRelogin(content);
        }

        private void OnLoginResult(SCMLoginResult msg)
        {
            DebugLog.Log("GAME {0}", msg);

            // A login result that arrives while PermanentModel.IsLogining is set is not handled
            // here.
            if (PermanentModel.IsLogining)
                return;

            if (msg.Success)
            {
                //打点 重连登录大厅成功
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.RECONNECT, BuryingID.EM_ViewId.INGAME,
                    BuryingID.EM_EventId.RECONNECT_login_lobby_success, BuryingID.EM_ViewId.INGAME, string.Empty);
                //用户目前所在游戏房间ID，默认要为0
                if (msg.UserData.serverID == 0)
                {
                    // A serverID of 0 means the server reports the user in no room, so there is
                    // nothing to return to and the scene exits.
                    GameModel.Singleton.IsHandlingHeartMissedMsg = false;
                    ShowDisconnectTip();
                    ForceExitGameScene(true);
                    return;
                }

                // Re-entry only happens when the server reports the same room this scene was
                // started with, and RoomManager knows that room. For example, if the scene is in
                // room 12 and the server reports 12, EnterRoom(12, gameId) is sent. If the server
                // reports 15, the scene exits.
                var serverId = (int)msg.UserData.serverID;

                //以目前正在进行的房间为主
                if (serverId == GameModel.Singleton.ServerId)
                {
                    if (BaseSingleton<RoomManager>.Instance.GetRoomById(serverId) != null)
                    {
                        var gameInfo = BaseSingleton<RoomManager>.Instance.GetGameInfoByServerId(serverId);

                        HelperTimer.Kill(mTimtOutTimer);
                        // If no enter-room reply kills this wait within 10 seconds, recovery is
                        // abandoned and the scene exits. The exception is when the no-network
                        // dialog is up.
                        mTimtOutTimer = HelperTimer.Wait(10, () =>
                        {
                            if (mIsNoNetTipPanelShowing)
                            {
                                return;
                            }
                            HelperTimer.Kill(mTimtOutTimer);
                            GameModel.Singleton.IsHandlingHeartMissedMsg = false;
                            ShowDisconnectTip();
                            ForceExitGameScene(true);
                        });
                    
						// Falls back to game id 0 when RoomManager has no game info for the
						// server.
						int gameId = gameInfo == null ? 0 : gameInfo.gameID;
                        CommModule.EnterRoom((ushort)serverId, (ushort) gameId);
                    }
                    else
                    {
                        GameModel.Singleton.IsHandlingHeartMissedMsg = false;
                        ShowDisconnectTip();
                        ForceExitGameScene(true);
                    }

                }
                else
                {
                    //打点 重连登录大厅失败
                    CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.RECONNECT, BuryingID.EM_ViewId.INGAME,
                        BuryingID.EM_EventId.RECONNECT_login_lobby_fail, BuryingID.EM_ViewId.INGAME,
                        "扩展参数：断线重连登录大厅失败原因", msg.FailInfo);

                    GameModel.Singleton.IsHandlingHeartMissedMsg = false;
                    ShowDisconnectTip();
                    ForceExitGameScene(true);
                }

            }
            else
            {
                GameModel.Singleton.IsHandlingHeartMissedMsg = false;
                ShowDisconnectTip();
                ClearCacheAndReturnToLogin();
            }
        }


        /// <summary>
        ///  玩家登录/重登入修正渔游戏场景的反应
        /// </summary>
        private void OnEnterRoomResp(WPServer_EnterRoomResp msg)
        {
            HelperTimer.Kill(mTimtOutTimer);
			DebugLog.Log("GAME {0}", msg);

			// Not a reconnect. The recovery flag is cleared and the method returns; no reconnect
			// UI or tracking is done.
			if (!mIsCutUserReturnWithoutDetroyScene)
			{
			    GameModel.Singleton.IsHandlingHeartMissedMsg = false;
				mIsCutUserReturnWithoutDetroyScene = false;
                return;
                
			}
            GameModel.Singleton.IsHandlingHeartMissedMsg = false;
			// Hides the waiting dialog and the reconnect tip, and turns NGUI clicks back on,
			// because ShowConnectPanel turned them off.
			DialogMgr.HideWaiting();

			var view = Singleton<UIViewManager>.Instance.HideUI<NetTipView> ("Panel_NetTip");
			Singleton<HelperClick>.Instance.NGUICanClick = true;

			if (!msg.Success)
			{
                //打点 重连登录游戏失败
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.RECONNECT, BuryingID.EM_ViewId.INGAME,
                    BuryingID.EM_EventId.RECONNECT_login_game_fail, BuryingID.EM_ViewId.INGAME,
                    "扩展参数：断线重连拉回对局失败原因", msg.RetInfo);
                GameModel.Singleton.IsHandlingHeartMissedMsg = false;
                ShowDisconnectTip();
				ForceExitGameScene(true);
			}
			else
			{
				// A successful reply with a roomID of 0 or less means the player has no room to
				// return to, so it is handled like a failure.
				if (msg.roomID <= 0)
				{
				    //打点 重连登录游戏成功但是服务器没有房间id
                    CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.RECONNECT, BuryingID.EM_ViewId.INGAME,
                    BuryingID.EM_EventId.RECONNECT_login_game_success_but_not_in_room, BuryingID.EM_ViewId.INGAME, string.Empty);
                    GameModel.Singleton.IsHandlingHeartMissedMsg = false;
                    ShowDisconnectTip();
					ForceExitGameScene(true);

				}
				else
				{
				    //打点 重连登录游戏成功
                    CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.RECONNECT, BuryingID.EM_ViewId.INGAME,
					BuryingID.EM_EventId.RECONNECT_login_game_success, BuryingID.EM_ViewId.INGAME,
					"扩展参数：断线重连拉回的房间id", msg.roomID);
                }
			}
		}

        /// <summary>
        /// 银行服务器连接断开
        /// </summary>
        /// <param name="msg"></param>
        private void OnBankServerCut(WP_Bank_Server_Cut msg)
        {
            // Once the return-to-login reason is LoginDuplicated or GetUserDataError, a later
            // bank-server cut is ignored and that reason is kept.
            if (LoginModel.Singleton.ReturnToLoginType == EM_ReturnToLoginType.LoginDuplicated ||
                    LoginModel.Singleton.ReturnToLoginType == EM_ReturnToLoginType.GetUserDataError)
            {
                return;
            }

            switch (msg.CutType)
            {
                case WP_Bank_Server_Cut.OP.VioluenceUserAccounts:

                    if (PermanentView.Singleton.IsGamingTimeTopped)
                    {
                        //如果是防沉迷导致的被T，则要延时两秒处理，因为有游戏层弹窗，游戏自己的弹窗有可能出现在通用弹窗下面，被挡住
                        HelperTimer.Wait(2, () =>
                        {
                            // The flag and the reason are set inside the wait, so they change only
                            // when the delayed exit actually runs.
                            PermanentView.Singleton.IsGamingTimeTopped = false;
                            LoginModel.Singleton.ReturnToLoginType = EM_ReturnToLoginType.Other;
                            OnMainServerCut();
                        });
                    }
                    else
                    {
                        LoginModel.Singleton.ReturnToLoginType = EM_ReturnToLoginType.Other;
                        OnMainServerCut();
                    }

                    break;

                case WP_Bank_Server_Cut.OP.EM_CUT_GAMESERVER:

                    var tipContent = HelperConfig.Get("game_server_cut_tip");

                    // The reason is Maintenance only if OnHintMsgEx saw WillGameServeCut earlier.
                    // It is passed to the hook as showTipPanel.
                    var isMaintenance = PermanentModel.GameServerCutReason == EM_GameServerCutReason.Maintenance;

                    // 游戏服务器宕机或维护，服务器会在这之前主动发送踢人消息，这里判断是否已经显示文字界面，如果是，就不关闭
                    var view = Singleton<UIViewManager>.Instance.Get<NetTipView>("Panel_NetTip");
                    if (view != null && view.IsShowing())
                    {
                        view.Show(false);
                    }

                    // Makes the next DisconnetGameServerAndReturnToHall skip SendCutGameServer.
                    mIsGameServerCut = true;
                    OnGameServerCut(isMaintenance, tipContent);

                    break;
            }
        }

        /// <summary>
        /// 游戏服务连接断开
        /// </summary>
        public virtual void OnGameServerCut(bool showTipPanel, string content)
        {

        }

        /// <summary>
        /// 主服务断开
        /// </summary>
        public virtual void OnMainServerCut()
        {

        }



        /// <summary>
        /// 服务器主动推送, 有特殊提示的消息
        /// </summary>
        private void OnHintMsgEx(WP_WPServer_Hint_Msg_Ex msg)
        {
            // 游戏服务器主动关闭
            if (msg.WillGameServeCut)
            {
                // Only records the reason. OnBankServerCut reads it when the game-server cut
                // arrives.
                PermanentModel.GameServerCutReason = EM_GameServerCutReason.Maintenance;
            }

            // 被挤出房间
            else if ((msg.flag & 2048) > 0)
            {
                // The branches are tested in a fixed order, and the first match wins. A flag of
                // 3072 has both the 2048 and 1024 bits set, so it is handled as
                // KickedOutFromTableByGM.
                BeKickedOut(EM_KickedOutType.KickedOutFromTableByGM, msg.HintString);
            }

            // 管理员挤出
            else if ((msg.flag & 1024) > 0)
            {
                BeKickedOut(EM_KickedOutType.KickedOutFromRoomByGM, msg.HintString);
            }

            // 玩家互踢
            else if ((msg.flag & 4096) > 0)
            {
                BeKickedOut(EM_KickedOutType.KickedOutFromTableByPlayer, msg.HintString);
            }

            else if (msg.WasReloginHintMsg)
            {
                LoginModel.Singleton.ReturnToLoginType = EM_ReturnToLoginType.LoginDuplicated;
                OnNeedRelogin(msg.HintString);
            }

            else if (msg.StrId == EM_HTEX_STRID.WillBlockAccount)
            {
                // 选择8处理(真正封号)，其他选择都先不处理
            }

            else
            {
                DebugLog.Log("游戏自己弹窗提示: IsViewCustom:{0},StyleId:{1}", msg.IsViewCustom, msg.StyleId);

                OnHintMsgExPopView(msg);
            }
        }

        /// <summary>
        /// 子类从写此方法，让游戏自己来弹提示框
        /// </summary>
        /// <param name="msg"></param>
		public virtual void OnHintMsgExPopView(WP_WPServer_Hint_Msg_Ex msg)
        {
             
        }

        /// <summary>
        /// 子类调用此方法，发送确认信息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="yes"></param>
		public void HintMsgExConfirm(WP_WPServer_Hint_Msg_Ex msg, bool yes)
        {
            DebugLog.Log("游戏自己弹窗提示点击了确定按钮 SendHintMsgExConfirm: IsViewCustom:{0},StyleId:{1},yes:{2}", msg.IsViewCustom, msg.StyleId, yes);
            // Echoes the hint's flag, string id, style id and both parameters back, with 1 for yes
            // and 0 for no.
            CommModule.SendHintMsgExConfirm(msg.flag, msg.strid, msg.styleid, msg.param1, msg.param2, yes ? 1 : 0, 0, 0, 0, "");
        }


        /// <summary>
        /// 大厅重登的反应
        /// </summary>
        public virtual void OnNeedRelogin(string content)
        {
            
        }


        /// <summary>
        ///  弹提示窗口，提示玩家断线
        /// </summary>
		private void ShowDisconnectTip()
		{
            // The stack trace in the log shows which recovery path gave up. The method then hides
            // the waiting dialog and the reconnect tip and turns clicks back on before the toast.
            Debugger.Log("ShowDisconnectTip, {0}", new System.Diagnostics.StackTrace());
			DialogMgr.HideWaiting();

			var view = Singleton<UIViewManager>.Instance.HideUI<NetTipView> ("Panel_NetTip");
			Singleton<HelperClick>.Instance.NGUICanClick = true;

			ToastMgr.Show("网络断开，重新连接", 0.2f);
		}

		/// <summary>
		/// 弹出断线提示
		/// </summary>
		private void ShowConnectPanel()
		{
			var view = Singleton<UIViewManager>.Instance.ShowUI<NetTipView>("Panel_NetTip");
			// Clicks stay blocked until ShowDisconnectTip, OnEnterRoomResp or
			// ClearCacheAndReturnToLogin turns them back on.
			Singleton<HelperClick>.Instance.NGUICanClick = false;
            var content = HelperConfig.Get("network_reconnect_time_tip");

			// Both callbacks run the same give-up sequence: stop the connection, clear the
			// recovery flag, show the toast and return to login.
			view.SetInfo(content,
			() =>
			{
			    CommModule.Singleton.Stop();
                GameModel.Singleton.IsHandlingHeartMissedMsg = false;
                ShowDisconnectTip();
			    ClearCacheAndReturnToLogin();                        
			},
			() =>
			{
			    CommModule.Singleton.Stop();
                GameModel.Singleton.IsHandlingHeartMissedMsg = false;
                ShowDisconnectTip();
				ClearCacheAndReturnToLogin();
			});

            
		}

        /// <summary>
		///  重新登录之前清理掉一些缓存
		/// </summary>
		private void ClearCacheAndReturnToLogin()
		{
            // Clears the no-network flag so that a later heartbeat loss is not suppressed.
            // ClearCache runs before ReturnToLogin, so a subclass drops its data before the scene
            // reload.
            mIsNoNetTipPanelShowing = false;
			Singleton<HelperClick>.Instance.NGUICanClick = true;

			ClearCache();
			ReturnToLogin();
		}

		/// <summary>
		/// Set when the no-network dialog is shown, and cleared by its retry once the network is
		/// back, or by ClearCacheAndReturnToLogin. While it is set, OnHeartBeatMissed (during
		/// recovery), OnGotErrorWhenPaused, OnLoginTimeOut and the re-login wait do nothing.
		/// </summary>
		private bool mIsNoNetTipPanelShowing;

		/// <summary>
		/// 强制退出这个游戏界面, 参数表示是否要断开游戏服务
		/// </summary>
		public virtual void ForceExitGameScene(bool disconnectGameServer)
		{
            DebugLog.Log("ForceExitGameScene, disconnectGameServer = {0},{1}", disconnectGameServer, new System.Diagnostics.StackTrace());
            // Closes the message gate first, so no game message reaches the handlers while the
            // scene exits.
            ListenMessage(false, true);

            AudioManager.Instance.StopMusic();
            AudioManager.Instance.PlayLobbyMusic();
            // 断游戏服务
            if (disconnectGameServer)
			{
				DisconnetGameServerAndReturnToHall(true);
			}
			else 
			{
				// 比赛 QQ斗地主自己播动画
				if(HallLogic.m_tableDataManager.m_GameServerInfo.CanQuene() && HallLogic.m_tableDataManager.m_GameServerInfo.IsShowMatchBackGround())
				{
					DisconnetGameServerAndReturnToHall(true);
				}
				else
				{
					{
						// 直接回
						if(HallLogic.CurrentRoom == null)
						{
                            DebugLog.LogErr("HallLogic.CurrentRoom is null ! : roomId = {0}", HallLogic.CurrentRoomId);
							DisconnetGameServerAndReturnToHall(true);
						}
						else
						{
							switch (HallLogic.CurrentRoom.RoomView)
							{
								case EM_ROOM_VIEW.HUNDRED:
								case EM_ROOM_VIEW.THOUSAND:
									HallController.Singleton.GameToTable();
									break;
								case EM_ROOM_VIEW.MATCH:
									DisconnetGameServerAndReturnToHall(false);
									break;
							}
						}

					}
				}
			}

		}

		/// <summary>
		/// 从这个界面返回登陆界面
		/// </summary>
		public virtual void ReturnToLogin()
		{
			// Order of steps: close the gate, switch the music, send the game-server cut, reset
			// GameModel, stop the connection, and only then load the Loading scene.
			ListenMessage(false, true);

            AudioManager.Instance.StopMusic();
            AudioManager.Instance.PlayLobbyMusic();

			CommModule.Singleton.SendCutGameServer();

			GameModel.Singleton.Reset();
			CommModule.Singleton.Stop();

            HelperScene.LoadScenes("Loading");
		}

		private void DisconnetGameServerAndReturnToHall(bool disconnectGameServer)
		{
            // Drops queued messages, so nothing from the game just left is dispatched after
            // returning to the hall. The flag is reset on each call, so it covers a single exit.
            NetMsgDispatcher.ClearMsgQueue();
		    // 只有服务器没有主动关闭的情况下才断线
			if (!mIsGameServerCut && disconnectGameServer)
			{
				CommModule.Singleton.SendCutGameServer();
			}
			mIsGameServerCut = false;

			GameModel.Singleton.Reset();

			HallController.Singleton.GameToHall();
		}

		/// <summary>
		/// 收到离开房间的消息
		/// </summary>
		private void OnHallYouLeftRoom(MsgItem item)
		{
            // If the player asked to leave (DoLeftRoom), the scene exits at once. Otherwise
            // TooLong and FinishedMaxCycle are ignored, BeDismissed is ignored unless the hook
            // returns true, and any other reason exits. An exception inside the try is logged, and
            // the exit still happens.
            DebugLog.Log("BaseGameController|OnHallYouLeftRoom DoLeftRoom = {0},msg.LeftReson = {1}", DoLeftRoom, ((WPServer_YouLeftRoom)item.msg).LeftReson);
			if (!DoLeftRoom) // 不是主动离开消息还要看原因，否则直接走
			{
				try
				{
					var msg = ((WPServer_YouLeftRoom)item.msg);

					// 给你结算了，你在房间里玩了时间太久了（2.5H）
					if (msg.LeftReson == EM_YOU_LEFT_ROOM.TooLong)
					{
						return;
					}

					// 超过最大回合数，比赛最常见
					if (msg.LeftReson == EM_YOU_LEFT_ROOM.FinishedMaxCycle)
					{
						return;
					}

					// 比赛中返回171强制退出界面让比赛房间回大厅，其他房间豆子不够会返回171弹出不够的对话框
					if (msg.LeftReson == EM_YOU_LEFT_ROOM.BeDismissed && !NeedsReturnToHallWhenReceivesLeftRoom())
					{
						return;
					}
				}
				catch (Exception e)
				{
					DebugLog.LogException("OnHallYouLeftRoom get IsSubscriber Fail ", e);
                }

            }
            DebugLog.Log("BaseGameController|OnHallYouLeftRoom ForceExitGameScene(false)");
            // Cleared here so the flag covers only one leave.
            DoLeftRoom = false;
            // 切换到大厅界面
            ForceExitGameScene(false);
        }

		/// <summary>
		/// 主动离开房间
		/// </summary>
		public virtual void ExitGameTable()
		{
            DebugLog.Log(TAG + "  ExitGameTable----------------------------" + new System.Diagnostics.StackTrace());
			// The flag is set before the leave request is sent, so the server's left-room reply is
			// recognised as asked for. The wait then clears it after mLeftRoomTimeOut seconds.
			DoLeftRoom = true;
			CommModule.Singleton.SendRoomLeft();

		    HelperTimer.Kill(mLeftRoomTimeOutTimer);
		    mLeftRoomTimeOutTimer = HelperTimer.Wait(mLeftRoomTimeOut, () =>
		    {
		        DoLeftRoom = false;
		    });
		}

        #endregion


		/// <summary>
		/// 被弹出，组需要重写这个方法
		/// </summary>
        public virtual void BeKickedOut(EM_KickedOutType type, string msg)
		{

		}


        protected void SendMsgUnknown(object obj)
        {
            CommModule.SendMsgUnknown(obj);
        }

        protected void SendGameMsg(object obj)
        {
            // On builds other than Outer_Online, a MsgItem carrying a byte[] is logged before
            // sending. For example, idMain 4, idSub 1 with bytes {7, 9} logs "4--1, data=[ 7 9 ]".
            // The send itself is the same on every build.
            if (VersionManager.VersionSetter.VersionType != EM_VersionType.Outer_Online)
            {
                MsgItem itemTemp = obj as MsgItem;
                if (itemTemp != null)
                {
                    MsgItem item = itemTemp;
                    byte[] shootdata = item.msg as byte[];
                    if (shootdata != null)
                    {
                        byte[] d = shootdata;
                        System.Text.StringBuilder sb = new System.Text.StringBuilder(item.idMain + "--" + item.idSub + ", data=[ ");
                        for (int i = 0; i < d.Length; i++)
                        {
                            sb.Append(d[i]).Append(" ");
                        }
                        sb.Append("]");
                        DebugLog.Log(sb.ToString());
                    }
                }
            }
            CommModule.SendMsgUnknown(obj);
        }

        protected void SendMsg(object obj)
        {
            CommModule.SendMsg(obj);
        }

        private void ListenMessage(bool listen, bool includeNetMsgHandler)
        {
            // Active is always updated. NetMsgDispatcher.Active changes only when
            // includeNetMsgHandler is true, and every call in this class passes true.
            Active = listen;

            if (!includeNetMsgHandler)
                return;

            NetMsgDispatcher.Active = listen;
        }
    }

}
