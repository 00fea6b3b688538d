/*
 * Keeps a single persistent scene object that reacts to app-wide events: network and server
 * disconnects, server hint messages, app pause and quit, room entry results, VIP and mail pushes,
 * and red-point caches. Awake registers one handler per notification type and publishes the
 * instance through Singleton. The handlers route the player to login, hall, shop or dialogs
 * depending on the current scene. Shared state decides later handling: mPaused and mGotNetError
 * carry a disconnect across a background period, IsGamingTimeTopped delays the main-server return
 * to login, and LoginModel's ReturnToLoginType makes later disconnect handlers stand down. The
 * mail and activity red points are computed by comparing server lists with ids cached in
 * PlayerPrefs and pruning cached ids that no longer exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using UnityEngine;

using DG.Tweening;

using Newtonsoft.Json;

using Eldeto.Common;

using RenbeRio.Manager;
using RenbeRio.Service;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
	/// <summary>
	/// 永久性控制器
	/// </summary>
	[RequireComponent(typeof(DontDestoryMe))]
	public class PermanentView : MonoBaseView
	{
		/// <summary>
		/// Name of the GameObject that AddToScene looks up and creates, so a second instance is
		/// only added when no object with this name exists.
		/// </summary>
		private const string PERMANENTVIEW = "PermanentModule";

		#region Singletone
		/// <summary>
		/// Assigned in Awake, so Singleton returns null until the component has been added and
		/// awakened.
		/// </summary>
		private static PermanentView _Singleton = null;
		#endregion

        /// <summary>
        /// Set by an anti-addiction hint in OnHintMsgEx and cleared inside the delayed callback in
        /// OnMainServerCut, which waits 2 seconds before returning to login while it is set.
        /// </summary>
        public bool IsGamingTimeTopped = false;

		#region 应用程序暂停
		/// <summary>
		/// Mirrors the last pauseStatus passed to OnApplicationPause; OnNetworkError only records
		/// an error while this is true.
		/// </summary>
		private bool mPaused = false;
		/// <summary>
		/// Holds a disconnect seen while the app was in the background so that OnApplicationPause
		/// can act on it when the app resumes.
		/// </summary>
		private bool mGotNetError = false;
		#endregion
		
		#region UI Control
		private GameObject mObjDialog = null;
		#endregion

        /// <summary>
        /// Timer id that the AccessHttp coroutine kills once its download finishes.
        /// </summary>
        private uint TimerIdAccessHttp;

		/// <summary>
		/// Returns the instance set in Awake, not one created on demand.
		/// </summary>
		public static PermanentView Singleton
		{
			get 
			{ 
				return _Singleton; 
			}
		}
		
		/// <summary>
		/// Creates the holder object and attaches this component only when no object with that name
		/// exists yet; RequireComponent makes Unity add DontDestoryMe at the same time.
		/// </summary>
		public static void AddToScene() 
		{
			GameObject obj = GameObject.Find( PERMANENTVIEW );
			if ( null == obj ) 
			{
				GameObject findObj = new GameObject( PERMANENTVIEW );
				findObj.AddComponent<PermanentView>();
			}
		}
		
		#region 接收服务器消息|Process Net Response
		/// <summary>
		/// Outside the Loading scene a network error is only stored while the app is paused, for
		/// OnApplicationPause to handle on resume; if the app is running nothing happens here.
		/// Inside Loading, all UI is hidden and the login panel is shown.
		/// </summary>
		protected void OnNetworkError( NotifyType nt ) 
		{
			DebugLog.Log( "{0}|OnNetworkError", TAG );

			if (HelperScene.GetCurrentSceneName () != "Loading")
			{
                if (this.mPaused)
                {
					this.mGotNetError = true;
					DebugLog.Log( "{0}|收到断网消息，但是不在运行中，存起来", TAG );
				}
			}
			else
			{//在Loading场景里收到断网信息，则直接切换到登录模块
				
				RenbeRio.Singleton<UIViewManager>.Instance.HideAllUI();
				RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<JYLoginView>("Panel_Login", false);
			}
		}

        protected void OnGSLoginMsg(WPServer_GSLoginMsg msg)
        {
        }

		/// <summary>
		/// Plain hints only show their text as a toast.
		/// </summary>
		protected void OnHintMsg( WP_WPServer_Hint_Msg msg ) 
		{
			ToastMgr.Show( msg.HintString );
		}

		/// <summary>
		/// Handles extended hints by checking the message flags in a fixed priority order, so a
		/// message with several flags set is handled by the first matching branch only. The waiting
		/// indicator is hidden before any branch runs, including the early returns.
		/// </summary>
		protected void OnHintMsgEx( WP_WPServer_Hint_Msg_Ex msg ) 
		{
			DialogMgr.HideWaiting();

			bool willgameservecut = msg.WillGameServeCut;
			// Hints that announce a game server cut are dropped here; the disconnect itself
			// arrives through OnServerCut.
			if ( willgameservecut == true )
			{
				return;
			}

            bool isPreventAddicHint = msg.IsPreventAddicHint; //防成瘾消息的不处理，只提示
            // Anti-addiction hints set IsGamingTimeTopped but do not return, so the rest of the
            // checks still decide what the player sees.
            if (isPreventAddicHint)
            {
                IsGamingTimeTopped = true;
            }
			//是否被踢出
			bool paskickedfromroom = msg.WasKickedFromRoom;
			// Kicked from a room: any open web view is closed first, then a one-button dialog
			// sends the player from game to hall when confirmed.
			if ( paskickedfromroom == true ) 
			{
                //关闭页面的充值券
                if (HelperWebView.IsShow)
                {
                    HelperWebView.Close();
                }

				DialogMgr.ShowConfirmViewOneBtn(
                    msg.HintString,
					delegate{ 
                        PermanentController.Singleton.Notify(NotifyType.FROM_GAME_TO_HALL);
                    } );

				return ;
			}

			//异地登陆
			bool pawasreloginhintmsg = msg.WasReloginHintMsg;
            // Login elsewhere is ignored in a game scene; otherwise ReturnToLoginType is set to
            // LoginDuplicated before returning to login, which makes OnGameServerCut and
            // OnMainServerCut stop early on the disconnect that follows.
            if (pawasreloginhintmsg)
            {
                if (HelperScene.CurrentIsGameScene())
                {
                    return;
                }
                if (HelperWebView.IsShow)
                {
                    HelperWebView.Close();
                }
                LoginModel.Singleton.ReturnToLoginType = EM_ReturnToLoginType.LoginDuplicated;
                this.ReturnToLogin(msg.HintString, 0.2f, true);
			}
            else if (msg.IsJudgeMoneyHint)
            {
                this.HintMsgJusgeMoneyHint(msg);
            }
			//账户在别处登录
			else if ( msg.IsLoginReplace == true && !HelperScene.CurrentIsGameScene() ) 
			{
				// Queued as a popup instead of shown directly; reached only outside a game scene.
				RenbeRio.Singleton<PopUpViewManager>.Instance.AddView( new DuplicateAccountPopView(true) );
			}
            //被锁在房间
            else if (msg.IsLockInRoom)
            {
                // Outside a game scene the player is taken back to the locked room's server;
                // inside one only the text is shown.
                if (!HelperScene.CurrentIsGameScene())
                {
                    CommonManager.BackToLockRoom(msg.LockRoomServerId);
                }
                else
                {
                    ToastMgr.Show(msg.HintString);
                }
            }
            else if (msg.IsViewCustom)
            {
                // Two styles show a toast first; with HTEXS_OTHERVIEWTIP the toast stays for
                // param1 seconds. No style leaves the method here, so the checks below still run
                // for every style.
                switch (msg.StyleId)
                {
                    case EM_HTEX_STYLEID.HTEXS_OTHERTIP://单个文字提示
                        #region 单个文字提示
                        ToastMgr.Show(msg.HintString);
                        break;
                        #endregion

                    case EM_HTEX_STYLEID.HTEXS_OTHERVIEWTIP://自定义时长文字提示
                        #region 自定义时长文字提示
                        {
                            string strMsg = msg.HintString;
                            float showTime = msg.param1;
                            ToastMgr.Show(strMsg, 0.2f, 20f, showTime);
                        }
                        break;
                    default:
                        break;
                        #endregion
                }

                //以下为断线的不需要强开的提示
                if (HelperScene.CurrentIsGameScene()
                    || msg.StyleId == EM_HTEX_STYLEID.HTEXS_DISCONNECT
                    )
                {
                    return;
                }
                //余额不足，去充值
                if (msg.StrId == EM_HTEX_STRID.HTEX_JUDGEMONEY)
                {
                    // An insufficient-money hint only gets a confirm dialog in the hall or room
                    // scene; the game scene and disconnect style have already returned above.
                    if (!HelperScene.CurrentIsHallScene()
                        && !HelperScene.CurrentIsRoomScene())
                    {
                        return;
                    }
                }
                // Every other case reaches the dialog, including the toast styles handled by the
                // switch above, which then also get the two-button dialog.
                ShowHintMsgExConfirmView(msg);

            }
            else
            {
                ToastMgr.Show(msg.HintString);
            }
		}

        /// <summary>
        /// Money hints are ignored in table, game and room scenes. For HTEX_JUDGEMONEY, param1
        /// equal to 1 means a balance shortfall and passes DeltaMoney to the recharge suggestion;
        /// any other value shows the suggestion with amount 0 and the extra flag set.
        /// </summary>
        private void HintMsgJusgeMoneyHint(WP_WPServer_Hint_Msg_Ex msg)
        {
            if (HelperScene.CurrentIsTableScene())
            {
                return;
            }
            if (HelperScene.CurrentIsGameScene())
            {
                return;
            }
            if (HelperScene.CurrentIsRoomScene())
            {
                return;
            }
            switch (msg.StrId)
            {
                case EM_HTEX_STRID.HTEX_JUDGEMONEY://余额不足，去充值/盈分不足

                    if (msg.param1 == 1)//余额不足
                    {
                        CommonManager.ShowRecommendRecharge(null, msg.DeltaMoney);
                    }
                    else//提示类型为“余额不足去充值”时非余额不足（而是缺少盈分）去充值，提示不显示没盈分
                    {
                        CommonManager.ShowRecommendRecharge(null,0,true);
                    }
                    break;
                case EM_HTEX_STRID.HTEX_ACCOUNT_NOT_ENOUGH://余额不足
                case EM_HTEX_STRID.HTEX_YINGFEN_NOT_ENOUGH://盈分不足
                case EM_HTEX_STRID.HTEX_QUICK_GET_YF_BANDED://快速领取盈分，金额超过绑定手机限制
                    ToastMgr.Show(msg.HintString);
                    break;
                default:
                    break;
            }
        }

		
		/// <summary>
		/// Chooses button labels from StyleId, defaulting to the "否"/"是" pair. param1 is reused as
		/// the dialog's display time.
		/// </summary>
		private void ShowHintMsgExConfirmView( WP_WPServer_Hint_Msg_Ex msg ) 
		{
            string strCancel = "否";
            string strOk = "是";
            float showTime = msg.param1;
			//Different case processing
			switch ( msg.StyleId )
			{
			// The single-button style shows only the text with auto-close and returns, so no
			// confirmation is sent back to the server for it.
			case EM_HTEX_STYLEID.HTEXS_OTHERVIEWBTNBOTH_SINGLESTR:
                {
                    DialogMgr.ShowConfirmViewOneBtn(
                    msg.HintString,
                    null,
                    canResponse: true,
                    okAutoClose: true,
                    showTime: showTime);
                }
                return;
			// Only the label text changes for this style; it still falls through to the two-button
			// dialog below.
			case EM_HTEX_STYLEID.HTEXS_OTHERVIEWBTNBOTH_CANCELSTR:
				strCancel = "取消";
				strOk = "确定";
				break;
			case EM_HTEX_STYLEID.HTEXS_OTHERVIEWBTNBOTH:
			default:
				break;
			}



			// Both buttons report back through SendHintMsgExConfirm with the same message fields;
			// the sixth argument is 1 for the confirm button and 0 for the other.
			DialogMgr.ShowConfirmViewTwoBtn(
                msg.HintString,

                delegate
                {
                    EM_HTEX_STRID id = msg.StrId;
                    switch (id)
                    {
                        case EM_HTEX_STRID.HTEX_JUDGEMONEY://游戏内取消携带金币时弹出提示
                            {
                                // Confirming an insufficient-money hint opens the recharge shop,
                                // unless the shop is already showing.
                                JYShopView jyshopView = RenbeRio.Singleton<UIViewManager>.Instance.GetOrCreate<JYShopView>("Panel_VipRecharge");
                                if (!jyshopView.IsShowing())
                                {
                                    BaseView view = null;
                                    // The hall or room view is looked up by scene; when it is
                                    // visible, all UI is hidden and that view is pushed before the
                                    // shop is shown on top of it.
                                    if (HelperScene.CurrentIsRoomScene())
                                    {
                                        view = RenbeRio.Singleton<UIViewManager>.Instance.Get<RoomListView>("Panel_Rooms");
                                    }
                                    if (HelperScene.CurrentIsHallScene())
                                    {
                                        view = RenbeRio.Singleton<UIViewManager>.Instance.Get<JYHallView>("Panel_Hall");
                                    }
                                    if (view != null)
                                    {
                                        if (view.IsShowing())
                                        {
                                            RenbeRio.Singleton<UIViewManager>.Instance.HideAllUI();
                                            RenbeRio.Singleton<UIViewManager>.Instance.Push(view);
                                        }
                                    }

                                    jyshopView.ShopType = EM_ShopType.Recharge;
                                    jyshopView.Show(true);
                                }
                            }
                            break;
                    }

                    //渠道点击需要回发消息告诉服务器收到，重复发无副作用
                    Eldeto.Common.CommModule.SendHintMsgExConfirm(msg.flag, msg.strid, msg.styleid, msg.param1, msg.param2, 1, 0, 0, 0);
                },
                //次要消息
                () => 
                {
                    //渠道点击需要回发消息告诉服务器收到，重复发无副作用
                    Eldeto.Common.CommModule.SendHintMsgExConfirm(msg.flag, msg.strid, msg.styleid, msg.param1, msg.param2, 0, 0, 0, 0);
                },
                string.Empty,
                strCancel,
                strOk,
                true,
                true,
                TextAnchor.MiddleCenter,
                showTime
			);
		}

        /// <summary>
        /// Dispatches by cut type; cut types other than the main and game server are ignored.
        /// </summary>
        protected void OnServerCut(WP_Bank_Server_Cut msg)
        {
            CommModule.LogTime("{0}.OnServerCut = {1}", this, msg);
            switch (msg.CutType)
            {
                //大厅服务器断线
                case WP_Bank_Server_Cut.OP.EM_CUT_MAINSERVER:
                    OnMainServerCut();
                    break;
                //游戏服务器断线
                case WP_Bank_Server_Cut.OP.EM_CUT_GAMESERVER:
                    OnGameServerCut();
                    break;
            }
        }

        /// <summary>
        /// Only the "Table" scene reacts directly. A maintenance cut shows the configured tip and
        /// waits for confirmation before GameToHall; any other reason goes to the hall at once
        /// unless a duplicated login or user data error already decided the return path.
        /// </summary>
        private void OnGameServerCut()
        {
            DialogMgr.HideWaiting();
            if (HelperScene.GetCurrentSceneName() == "Table")
            {

                string strMsg = HelperConfig.Get("game_server_cut_tip");
                bool isMaintenance = PermanentModel.GameServerCutReason == EM_GameServerCutReason.Maintenance;

                if (isMaintenance)
                {
                    DialogMgr.ShowConfirmViewOneBtn(strMsg,
                        () =>
                        {
                            HallController.Singleton.GameToHall();
                        },
                        canResponse: true);
                }
                else
                {
                    if (LoginModel.Singleton.ReturnToLoginType == EM_ReturnToLoginType.LoginDuplicated
                        || LoginModel.Singleton.ReturnToLoginType == EM_ReturnToLoginType.GetUserDataError
                        )
                    {
                        return;
                    }
                    HallController.Singleton.GameToHall();
                }
            }
            else if (!HelperScene.CurrentIsGameScene())
            {
                // Outside both the table and the game scenes the stored reason is reset to Other,
                // so a maintenance reason is not kept for a later cut.
                PermanentModel.GameServerCutReason = EM_GameServerCutReason.Other;
            }
        }

        /// <summary>
        /// A main server cut returns to login with a toast, never while a game scene is active and
        /// never when ReturnToLoginType already records a duplicated login or user data error.
        /// </summary>
        private void OnMainServerCut()
        {
            if (HelperScene.CurrentIsGameScene())
            {
                return;
            }
            if (LoginModel.Singleton.ReturnToLoginType == EM_ReturnToLoginType.LoginDuplicated
                || LoginModel.Singleton.ReturnToLoginType == EM_ReturnToLoginType.GetUserDataError
                )
            {
                return;
            }

            // After an anti-addiction hint the return waits 2 seconds, and the callback clears the
            // flag so the next cut is handled at once.
            if (this.IsGamingTimeTopped)
            {
                HelperTimer.Wait(
                    2f,
                    delegate
                    {
                        this.IsGamingTimeTopped = false;
                        LoginModel.Singleton.ReturnToLoginType = EM_ReturnToLoginType.Other;
                        this.ReturnToLogin(HelperConfig.Get("HintInfo_BankServerCut_MainServer"), 0.2f, false);
                    },
                    "null"
				);
            }
            else
            {
                LoginModel.Singleton.ReturnToLoginType = EM_ReturnToLoginType.Other;
                this.ReturnToLogin(HelperConfig.Get("HintInfo_BankServerCut_MainServer"), 0.2f, false);
            }
        }

        /// <summary>
        /// Does nothing while a game scene is active. With showLoginDialg or
        /// PermanentModel.StopLoadingByKey set, the player must confirm a dialog that stops the
        /// game before leaving; otherwise a 2-second toast is shown and the return starts
        /// immediately. pos is passed through as ToastMgr.Show's second argument.
        /// </summary>
        private void ReturnToLogin(string strMsg, float pos = 0.2f, bool showLoginDialg = false)
        {
            DebugLog.Log("{0}| ReturnToLogin({1})", TAG, strMsg);

            if (HelperScene.CurrentIsGameScene())
            {
                return;
            }
            if (showLoginDialg || PermanentModel.StopLoadingByKey)
            {
                DialogMgr.ShowConfirmViewOneBtn(strMsg,
                    () =>
                    {
                        InitModel.GameConfigInstance.OnStopGame();

                        DialogMgr.HideWaiting();

                        this.ReturnToLoginOfLoadingScene();
                    });
            }
            else
            {
                ToastMgr.Show(strMsg, pos, 20f, 2f);
                this.ReturnToLoginOfLoadingScene();
            }
        }
        
        /// <summary>
        /// Switches from the current music to the lobby music, then either loads the Loading scene
        /// or, when already in it, restarts its controller.
        /// </summary>
        private void ReturnToLoginOfLoadingScene()
        {
            RenbeRio.Singleton<RenbeRio.Manager.AudioManager>.Instance.StopMusic(); //返回主页时关闭背景音乐 
            RenbeRio.Singleton<RenbeRio.Manager.AudioManager>.Instance.PlayLobbyMusic(); //播放大厅的背景音
            if (HelperScene.GetCurrentSceneName() != "Loading")
            {
                HelperScene.LoadScenes("Loading");
            }
            else
            {//如果是再loading场景则直接启动自动登录
                // Reusing the live loading controller hides a visible auto-login panel first and
                // calls Start again; without a controller the Loading scene is reloaded.
                if (HelperScene.LoadingSceneControl != null)
                {
                    JYAutoLoginView autoLoginView = RenbeRio.Singleton<UIViewManager>.Instance.Get<JYAutoLoginView>("Panel_AutoLogin");
                    if(autoLoginView != null && autoLoginView.IsShowing())
                        autoLoginView.Show(false);
                    HelperScene.LoadingSceneControl.Start();
                }
                else
                {
                    HelperScene.LoadScenes("Loading");
                }
            }
        }

		private void ShowConnectError() 
		{
			DebugLog.LogErr( "Connect Error!" );
		}
		#endregion

        #region Persistent on application pause/resume
        /// <summary>
        /// On pause the model dictionary is written and the pause time recorded; on resume the
        /// dictionary is read back and the time spent in the background compared with
        /// BackgroundTimeLimit. Only on resume does it decide whether a disconnect has to be
        /// handled.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            // Reset on every call, so BackgroundTimeOut is only true after a resume whose
            // background time reached the limit.
            PermanentModel.BackgroundTimeOut = false;
            if (pauseStatus)
            {
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.OTHER, BuryingID.EM_ViewId.NONE, BuryingID.EM_EventId.APPLICATION_PAUSE_TRUE, BuryingID.EM_ViewId.NONE);

                //缓存数据
                PermanentModel.WriteDict();

                //记录暂停时间
                PermanentModel.LastPauseTime = DateTime.Now;
                PermanentModel.BackgroundTimeOut = false;
                DebugLog.Log("PermanentView|OnApplicationPause| true, {0} ", PermanentModel.LastPauseTime);
            }
            else
            {
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.OTHER, BuryingID.EM_ViewId.NONE, BuryingID.EM_EventId.APPLICATION_PAUSE_FALSE, BuryingID.EM_ViewId.NONE);
                PermanentModel.ReadDict();

                DebugLog.Log("PermanentView|OnApplicationPause| fasle, {0},{1}", DateTime.Now, PermanentModel.LastPauseTime);
                // Example: paused at 10:00:00 and resumed at 10:05:00 gives 300 seconds; with a
                // limit of 180 the timeout flag is set, with a limit of 300 it is set too because
                // the test is greater or equal.
                double backgroundtime = (DateTime.Now - PermanentModel.LastPauseTime).TotalSeconds;
                if (backgroundtime >= PermanentModel.BackgroundTimeLimit)
                {
                    PermanentModel.BackgroundTimeOut = true;
                    DebugLog.Log("PermanentView|OnApplicationPause| 从后台({0}s)到前台超过限制时间（{1}s）", backgroundtime, PermanentModel.BackgroundTimeLimit);
                }
            }
            DebugLog.Log("PermanentView|OnApplicationPause| pauseStatus = {0}, mGotNetError = {1}", pauseStatus, this.mGotNetError);
            // mPaused is updated only after the timeout check, so a network error arriving during
            // the pause branch above is still stored by OnNetworkError.
            this.mPaused = pauseStatus;
            if (!this.mPaused)
            {
                if (!this.mGotNetError)
                {
                    // When no disconnect notice arrived while in the background, one is inferred
                    // from a missed heartbeat, a socket disconnect error, or the background
                    // timeout.
                    this.mGotNetError = 
                        HallLogic.HeartBeatMissedReason == EM_HeartBeatMissedReason.BeatMissed_Once
                        || HallLogic.HeartBeatMissedReason == EM_HeartBeatMissedReason.SocketDisconnect_Error
                        || PermanentModel.BackgroundTimeOut;
                    if (this.mGotNetError)
                    {
                        DebugLog.Log("PermanentView|OnApplicationPause| 没有收到断网通知，但底层显示断网了/后台超时了，重新赋值");
                    }
                }

                if ( this.mGotNetError ) 
                {
                    // Queued network messages are discarded before the controller is told, so
                    // stale messages are not processed after the disconnect is handled.
                    NetMsgDispatcher.ClearMsgQueue();

                    PermanentController.Singleton.NotifyOnApplicationPause(mGotNetError);
                }
            }
            // The pause state is forwarded to the JYScene component on an object named "Scene"
            // when one exists, on both pause and resume.
            GameObject go = GameObject.Find("Scene");
            if (go != null)
            {
                JYScene s = go.GetComponent<JYScene>();
                if (s != null)
                    s.ApplicationPause(mPaused);
            }
        }

        private void OnDestroy()
        {
            DebugLog.Log("PermanentView OnDestroy");
        }



        /// <summary>
        /// The sub-game cache is updated before the model dictionary is written out.
        /// </summary>
        private void OnApplicationQuit()
        {
            DebugLog.Log("PermanentView OnApplicationQuit"+new System.Diagnostics.StackTrace());
            RenbeRio.Singleton<SubGameManager>.Instance.UpdateCache();

            //缓存数据
            PermanentModel.WriteDict();
        }

        public bool ApplicationPaused
        {
            get { return this.mPaused; }
        }

        /// <summary>
        /// The setter lets other code clear the stored error after it has been handled.
        /// </summary>
        public bool GotNetError
        {
            get { return this.mGotNetError; }
            set { this.mGotNetError = value; }
        }
        #endregion

		/// <summary>
		/// Scratch lists for DelInvalidKey; each call clears all three before refilling them.
		/// </summary>
		private List<string> readedList = new List<string>();
		private List<string> deleteList = new List<string>();
		private List<MailDataManager.MailNoticeItem> noticeReadList = new List<MailDataManager.MailNoticeItem>();

        #region 应用程序启动时执行 - Initialize models and controllers when app starts
        /// <summary>
        /// Reads the saved model before anything else, then sets the singleton and registers every
        /// notification handler.
        /// </summary>
        private void Awake()
        {
            PermanentModel.ReadDict();

            _Singleton = this;

			AddNotifyHandler(NotifyType.NETWORK_ERROR, new NotifyHandler<NotifyType>(OnNetworkError));

            this.AddNotifyHandler<WPServer_GSLoginMsg>(NotifyType.GSLOGIN_MSG, this.OnGSLoginMsg);
			this.AddNotifyHandler<WP_WPServer_Hint_Msg_Ex>( NotifyType.HINT_MSG_EX, this.OnHintMsgEx 	);
            this.AddNotifyHandler<WP_WPServer_Hint_Msg>(NotifyType.HINT_MSG, this.OnHintMsg);
            this.AddNotifyHandler<WP_Bank_Server_Cut>(NotifyType.SERVER_CUT, this.OnServerCut);
            AddNotifyHandler(NotifyType.OnUserData22Return, OnUserData22);

            this.AddNotifyHandler<TLoginResult>(NotifyType.LOGIN_RESULT, OnLoginResult);
            this.AddNotifyHandler<TReLoginInfo>(NotifyType.RELOGIN_WITH_ACCOUNT_DIALOG, OnReLoginWithAccountDialog);
            this.AddNotifyHandler<TSafeBoxResult>(NotifyType.SAFEBOX_AUTO_SAVE_MONEY, OnAutoSaveMoneyResult);
            this.AddNotifyHandler<EM_SAFEBOX_RSTPSW_RESULT>(NotifyType.SAFEBOX_RESET_PSW, OnResetPwdResult);
            this.AddNotifyHandler<HttpModel>( NotifyType.ACCESS_HTTP, this.OnAccessHttp 		);

			this.AddNotifyHandler<string>( 	NotifyType.ENTER_ROOM_TIMEOUT, 			this.OnEnterRoomTimeout );
			AddNotifyHandler(							NotifyType.ENTER_TABLE_TIMEOUT, 		OnEnterTableTimeout 	);
			AddNotifyHandler(							NotifyType.ENTER_ROOM_SUCCESS, 			OnEnterRoomSuccess 		);
			this.AddNotifyHandler<string>( 	NotifyType.ENTER_ROOM_FAIL,				OnEnterRoomFail			);

			this.AddNotifyHandler<int>( NotifyType.HALL_IN_OTHER_ROOM, OnInOtherRoom );

            this.AddNotifyHandler<WebResult>(NotifyType.ACTIVITY_WEB_FAIL, OnGetActivityTabInfoFromWeb);
            this.AddNotifyHandler<WebResult>(NotifyType.ACTIVITY_WEB_RESULT, OnGetActivityTabInfoFromWeb);

            AddNotifyHandler(NotifyType.REFRESH_ACTIVITY_REDPOINT_CACHE, RefreshActivityRedPointPlayerPrefs);
            AddNotifyHandler(NotifyType.REFRESH_NEWS_REDPOINT_CACHE, RefreshNewsRedPointPlayerPrefs);
            AddNotifyHandler(NotifyType.REFRESH_MAIL_READPOINT_CACHE, RefreshMailRedPointPlayerPrefs);

            AddNotifyHandler<NotifyType>(NotifyType.THIRD_ACCOUNT_CHANGED, this.OnThirdAccountChanged);

            AddNotifyHandler<NotifyType>(NotifyType.DEL_INVALID_MAIL, this.OnDelInvalidMail);
            AddNotifyHandler<Json_Get_PushMessageResp>(NotifyType.GET_PUSH_MESSAGE, this.OnGetPushMessage);
            AddNotifyHandler<Json_VipResp>(NotifyType.GET_VIP_DATA, this.OnGetVipResp);

            AddNotifyHandler<Json_RedPacketListResp>(NotifyType.REDPACKET_LIST_RESP, this.OnRedPacketListResp);

            AddNotifyHandler<Json_AvatarFrameResp>(NotifyType.GET_AVATAR_FRAME_LIST, this.OnGetAvatarFrameResp);
            // 设置控制层
            Controller = PermanentController.Singleton;
        }
        #endregion

        /// <summary>
        /// Only a successful login hides the waiting indicator; a failed one leaves it to other
        /// handlers.
        /// </summary>
        private void OnLoginResult(TLoginResult loginResult)
        {
            if (loginResult.Success)
            {
                DialogMgr.HideWaiting();
            }
        }

        /// <summary>
        /// Uses the configured text for the current SDK and always asks the player to confirm
        /// before returning to login.
        /// </summary>
        private void OnThirdAccountChanged(NotifyType type)
        {
            string thirdLoginChangeKey = HelperConfig.Get("third_login_change", UtilPartUrl.SDKName);
            ReturnToLogin(thirdLoginChangeKey, showLoginDialg: true);
        }
        
        //收到电视掉线消息
        private void OnUserData22(NotifyType type)
        {
            HelperLog.I(TAG, string.Format("OnUserData22 Cut State:{0},Current Scene:{1}", PermanentModel.IsCutReturn, HelperScene.GetCurrentSceneName()));
            // A reply to the cut is sent and the Hall scene loaded only while in the Launch or
            // Loading scene; in any other scene the message is only logged.
            if (HelperScene.GetCurrentSceneName() == "Launch" || HelperScene.GetCurrentSceneName() == "Loading")
            {
                //给电视发送断线回复指令
                CommModule.Singleton.SendCutGameServer();
                HelperScene.LoadScenes("Hall");
            }
        }

        /// <summary>
        /// The VIP update view is shown only when a push message set IsVipUpdate; clearing the flag
        /// afterwards keeps it from showing again on the next VIP response.
        /// </summary>
        private void OnGetVipResp(Json_VipResp msg)
        {
            if (CommonManager.IsVipUpdate)
            {
                CommonManager.MsgBuryingPoint(BuryingID.EM_ModuleId.INGAME, BuryingID.EM_ViewId.VIPUPDATE, BuryingID.EM_MsgId.PUSHMSG_vip_uplevel);

                RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<JYVipUpdateView>("Panel_VipUpdate", false);
                CommonManager.IsVipUpdate = false;
            }
        }

        /// <summary>
        /// Queues a popup for the red packet the manager reports as available.
        /// </summary>
        private void OnRedPacketListResp(Json_RedPacketListResp msg)
        {
            var item = BaseSingleton<RedPacketManager>.Instance.GetAvailablePacketItem();
            RenbeRio.Singleton<PopUpViewManager>.Instance.AddView(new RedPacketPopView(item,true));
        }

        /// <summary>
        /// Same one-time VIP view as OnGetVipResp, for the case where the push carried a new prop
        /// and the frame list was requested instead.
        /// </summary>
        private void OnGetAvatarFrameResp(Json_AvatarFrameResp msg)
        {
            if (CommonManager.IsVipUpdate)
            {
                CommonManager.MsgBuryingPoint(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.VIPUPDATE, BuryingID.EM_MsgId.PUSHMSG_vip_uplevel);

                RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<JYVipUpdateView>("Panel_VipUpdate", false);
                CommonManager.IsVipUpdate = false;
            }
        }

        /// <summary>
        /// For a VIP upgrade the view is shown from whichever response arrives next: the avatar
        /// frame list when there is a new prop, the VIP list when it is not loaded yet, or right
        /// away when it is.
        /// </summary>
        private void OnGetPushMessage(Json_Get_PushMessageResp msg)
        {
            if(msg.IsVipUp)
            {
                CommonManager.IsVipUpdate = true;
                if(msg.HasNewProp)
                {
                    CommModule.SendAvatarFrameListReq();
                }
                else
                {
                    if(BaseSingleton<VipDataManager>.Instance.vipItems == null)
                    {
                        CommModule.SendVipListReq();
                    }
                    else
                    {
                        CommonManager.MsgBuryingPoint(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.VIPUPDATE, BuryingID.EM_MsgId.PUSHMSG_vip_uplevel, msgContent: "收到vip升级消息，没有新道具");
                        RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<JYVipUpdateView>("Panel_VipUpdate", false);
                        CommonManager.IsVipUpdate = false;
                    }
                }
            }
            else if(msg.HasNewProp)
            {
                // A new prop without an upgrade clears IsVipUpdate first, so the frame list
                // response that follows does not open the VIP view.
                CommonManager.MsgBuryingPoint(BuryingID.EM_ModuleId.INGAME, BuryingID.EM_ViewId.VIPUPDATE, BuryingID.EM_MsgId.PUSHMSG_new_prop);
                CommonManager.IsVipUpdate = false;
                CommModule.SendAvatarFrameListReq();
            }

            // New mail is checked independently of the VIP branches above.
            if(msg.HasNewMail)
            {
                CommonManager.MsgBuryingPoint(BuryingID.EM_ModuleId.INGAME, BuryingID.EM_ViewId.VIPUPDATE, BuryingID.EM_MsgId.PUSHMSG_new_mail);
                CommModule.SendGetMailListReq(); //发送获取邮件消息
            }
        }

        #region    透传
        //收到WNS
        public void OnRecvWns(string value)
        {
            // Only logs the received value, at error level.
            DebugLog.LogErr("OnRecvWns: {0}", value);
        }
        #endregion

        #region 重新登录
        /// <summary>
        /// 重新登录
        /// </summary>
        /// <param name="info"></param>
        public void OnReLoginWithAccountDialog(TReLoginInfo info)
        {
            // Text and dialog flag are read from TReLoginInfo's static members; the info argument
            // itself is not read.
            string strMsg = TReLoginInfo.StrInfo;
            bool showLoginDialg = TReLoginInfo.ShowDialog;
            this.ReturnToLogin(strMsg, showLoginDialg: showLoginDialg);
        }
        #endregion

        #region 自动保存金币到保险箱的消息返回
        /// <summary>
        /// 自动保存金币到保险箱的消息返回
        /// </summary>
        /// <param name="result"></param>
        private void OnAutoSaveMoneyResult(TSafeBoxResult result)
        {
            // Only a successful auto-save is shown, with the amount from deltaMoney.
            if (result.res == EM_SAFEBOX_MONEYOP_RESP.BANK_SAVEMONEY_SUCCESS)
            {
                ToastMgr.Show("携带金币过多，自动存入" + result.deltaMoney + "金币到保险箱");
            }
        }
        #endregion


        #region 保险箱密码重置结果
        /// <summary>
        /// 保险箱密码重置结果
        /// </summary>
        private void OnResetPwdResult(EM_SAFEBOX_RSTPSW_RESULT result)
        {
            // Each known reset result shows its own toast; any other value shows nothing.
            switch (result)
            {
                case EM_SAFEBOX_RSTPSW_RESULT.SUCCESS://保险箱密码重置成功
                    ToastMgr.Show("保险箱密码重置成功，新密码已发送短信至绑定手机");
                    break;
                case EM_SAFEBOX_RSTPSW_RESULT.FAIL://保险箱密码重置失败
                    ToastMgr.Show("保险箱密码重置失败，请稍后再试");
                    break;
                case EM_SAFEBOX_RSTPSW_RESULT.FAIL_MSG://发送短信失败
                    ToastMgr.Show("发送短信失败，请稍后再试");
                    break;
            }
        }
        #endregion

        #region Access Http
        private void OnAccessHttp(HttpModel hm)
        {
        }

        /// <summary>
        /// Downloads hm.Url, reads an operator id out of the JSON reply, stores the Wi-Fi provider
        /// for it and then starts a LOGIN_JUSTNOW task.
        /// </summary>
        private IEnumerator AccessHttp(HttpModel hm)
        {
            DateTime dt = DateTime.Now;
            EM_PROVIDER_TYPE provide_type = EM_PROVIDER_TYPE.CMCT;
            CommModule.LogTime("-==- AccessHttp: Begin");
            // Start a download of the given URL
            WWW www = new WWW(hm.Url);

            // Wait for download to complete
            yield return www;
            HelperTimer.Kill(TimerIdAccessHttp);
            string elapsed = string.Format("{0}", (DateTime.Now - dt).Duration().Milliseconds);
            CommModule.LogTime("-==- AccessHttp: elapsed {0}ms", elapsed);
            CommModule.LogTime("-==- AccessHttp: text={0}", www.text);
            // Empty replies and replies starting with '<' skip the lookup, leaving the provider
            // unset, but login still starts below.
            if (!string.IsNullOrEmpty(www.text) && www.text[0] != '<')
            {
                object data = JsonConvert.DeserializeObject<object>(www.text);
                CommModule.LogTime("-==- AccessHttp: GotIt: \"{0}\", \n{1}, {2}", www.text, hm.IspName, data);
                // IspName is a '/'-separated path into nested objects, each level treated as an
                // IDictionary. Example: "a/b" on {"a":{"b":3}} ends with data 3.
                string[] keys = hm.IspName.Split('/');
                for (int i = 0; i < keys.Length; i++)
                {
                    IDictionary d = (IDictionary)data;
                    CommModule.LogTime("-==- AccessHttp: key[{0}]={1}", i, keys[i]);
                    CommModule.LogTime("-==- AccessHttp: jsonData({0}), [{1}]={2}", data, i, keys[i]);
                    // A missing key stops the walk, so data stays at the last level found.
                    if (d[keys[i]] == null)
                    {
                        CommModule.LogTime("-==- AccessHttp: THE KEY \"{0}\" NOT FOUND!", keys[i]);
                        break;
                    }
                    data = d[keys[i]];
                    CommModule.LogTime("-==- AccessHttp: data={0}", data);
                }
                string sIsp = data.ToString();
                int idIsp;
                // A value that does not parse as an integer becomes provider id 0.
                if (!Int32.TryParse(sIsp, out idIsp)) idIsp = 0;
                CommModule.LogTime("-==- AccessHttp: idIsp={0}, {1}", sIsp, idIsp);
                provide_type = Pub.SetWifiProvider(idIsp, hm.WifiIds);
            }
            // Runs whether or not the reply held usable data, so login follows every download.
            CommModule.ClearTask();
            CommModule.LogTime("-==- AccessHttp: End");
            //WIFI获得运营商ID后，自动用新接口登录
            
            LoginController.Singleton.DoTask(TaskType.LOGIN_JUSTNOW, TSingleton<TLogin>.Singleton);
        }
        #endregion
        #region 进入房间超时
        /// <summary>
        /// 进入房间超时
        /// </summary>
        private void OnEnterRoomTimeout(string info)
        {
            // The toast appears only while the waiting indicator is still shown, so a timeout
            // after the wait has closed passes silently.
            if (DialogMgr.IsWaitingShowing())
            {
                DialogMgr.HideWaiting();
                ToastMgr.Show(info);
            }
        }
        #endregion

        #region 进入牌桌超时
        /// <summary>
        /// 进入牌桌超时
        /// </summary>
        private void OnEnterTableTimeout(NotifyType nt)
        {
            // Unlike the room timeout, this always hides the waiting indicator and shows the
            // toast.
            DialogMgr.HideWaiting();
            ToastMgr.Show("进入游戏超时");
        }
        #endregion

        #region 成功进入房间
        /// <summary>
        /// 成功进入房间
        /// </summary>
        private void OnEnterRoomSuccess(NotifyType nt)
        {
        }
        #endregion

        #region 在六人场和二/三人场中，上次退出是在二/三人场，退回大厅
        /// <summary>
        /// 六人场不能进三人场
        /// </summary>
        private void OnInOtherRoom(int serid) 
		{
                // In quick start the room is re-entered at once; otherwise the player must confirm
                // first. Both paths look up the game id by server id, using 0 when no room
                // matches, and pass both as ushort.
                if (JYHallModel.IsQuickStart)
                {
                    GameNode node = BaseSingleton<RoomManager>.Instance.GetGameInfoByServerId(serid); //通过房间Id获取房间信息
                    int gameId = node == null ? 0 : node.gameID;
                    CommModule.EnterRoom((ushort)serid, (ushort)gameId);
                }
                else
                {
                    string strTemp = HelperConfig.Get("back_room_tip");
                    // Cancelling only hides the waiting indicator.
                    DialogMgr.ShowConfirmViewTwoBtn(
                    strTemp,
                        delegate()
                        {
                            GameNode node = BaseSingleton<RoomManager>.Instance.GetGameInfoByServerId(serid); //通过房间Id获取房间信息
                            int gameId = node == null ? 0 : node.gameID;
                            CommModule.EnterRoom((ushort)serid, (ushort)gameId);
                        },
                        DialogMgr.HideWaiting
                        );
                }
		}
        #endregion

        #region 进入Room失败信息
        /// <summary>
        /// 进入Room失败信息
        /// </summary>
        private void OnEnterRoomFail(string info)
        {
            DialogMgr.HideWaiting();
            // The waiting indicator is always hidden; an empty or null reason shows no toast.
            if (string.IsNullOrEmpty(info) == true)
            {
                return;
            }

            ToastMgr.Show(info);
        }
        #endregion

        #region 从web获取活动tab信息
        /// <summary>
        /// 从web获取活动tab信息
        /// </summary>
        private void OnGetActivityTabInfoFromWeb(WebResult result)
        {
            // Both the failure and the result notification refresh both red points, so cached ids
            // are pruned even when the web call fails.
            RefreshActivityRedPointPlayerPrefs(NotifyType.REFRESH_ACTIVITY_REDPOINT_CACHE);
            RefreshNewsRedPointPlayerPrefs(NotifyType.REFRESH_NEWS_REDPOINT_CACHE);
        }
        #endregion

        #region 刷新活动和新闻的小红点本地数据
        /// <summary>
        /// 刷新活动页面红点提示
        /// </summary>
        private void RefreshActivityRedPointPlayerPrefs(NotifyType TYPE)
        {
            // With no web activity data the red point is forced off and the main view recomputed,
            // skipping the cache comparison.
            if(!ActivityModel.Singleton.HasWebActivityData)
            {
                ActivityController.Singleton.Notify(NotifyType.REFRESH_MAINTAB_ACTIVITY_REDPOINT, false);
                ActivityModel.Singleton.ActivityMainTabRedPointNeedShow = false;
                RefreshMainViewActivityRedpoint();
                return;
            }
            // The returned flag is kept on the model so RefreshMainViewActivityRedpoint can
            // combine it with the news flag.
            bool IsNeedRedpoint = RefreshRedPointPlayerPrefs(
                Contants.KEY_ACTIVITY_REDPOINT,
                ActivityModel.Singleton.ActivityTabIds,
                NotifyType.REFRESH_MAINTAB_ACTIVITY_REDPOINT);
            ActivityModel.Singleton.ActivityMainTabRedPointNeedShow = IsNeedRedpoint;
            RefreshMainViewActivityRedpoint();
        }

        /// <summary>
        /// 刷新新闻页面红点提示
        /// </summary>
        private void RefreshNewsRedPointPlayerPrefs(NotifyType TYPE)
        {
            if (!ActivityModel.Singleton.HasNewsData)
            {
                ActivityController.Singleton.Notify(NotifyType.REFRESH_MAINTAB_NEWS_REDPOINT, false);
                ActivityModel.Singleton.NewsMainTabRedPointNeedShow = false;
                RefreshMainViewActivityRedpoint();
                return;
            }
            bool IsNeedRedpoint = RefreshRedPointPlayerPrefs(
                Contants.KEY_NEWS_REDPOINT,
                ActivityModel.Singleton.NewsTabIds,
                NotifyType.REFRESH_MAINTAB_NEWS_REDPOINT);
            ActivityModel.Singleton.NewsMainTabRedPointNeedShow = IsNeedRedpoint;
            RefreshMainViewActivityRedpoint();
        }

        /// <summary>
        /// Removes cached ids that are no longer in the server list, saves the cache only if
        /// something was removed, and reports a red point when any server id is missing from the
        /// cache. Example: cache [a, b] and server [b, c] saves [b] and returns true because c is
        /// new.
        /// </summary>
        private bool RefreshRedPointPlayerPrefs(string cacheKey, List<string> webArray, NotifyType notify)
        {
            List<string> localArray = HelperFile.GetStringListFromPlayerPrefs(cacheKey);
            bool IsSaveOperation = false;
            // Walks backwards so RemoveAt does not shift entries that have not been checked yet.
            for (int i = localArray.Count - 1; i >= 0; i--)
            {
                if (!webArray.Contains(localArray[i]))
                {
                    localArray.RemoveAt(i);
                    IsSaveOperation = true;
                }
            }
            if (IsSaveOperation)
            {
                HelperFile.SaveStringArrayToPlayerPrefs(cacheKey, localArray.ToArray());
            }

            bool IsNeedRedpoint = false;
            // Stops at the first server id that is not cached; an empty server list gives false.
            for (int i = webArray.Count - 1; i >= 0; i--)
            {
                if (!localArray.Contains(webArray[i]))
                {
                    IsNeedRedpoint = true;
                    break;
                }
            }
            ActivityController.Singleton.Notify(notify, IsNeedRedpoint);
            return IsNeedRedpoint;
        }

        /// <summary>
        /// The main view shows a red point when either the activity or the news tab needs one.
        /// </summary>
        private void RefreshMainViewActivityRedpoint()
        {
            ActivityController.Singleton.Notify(NotifyType.REFRESH_MAINVIEW_ACTIVITY_REDPOINT, ActivityModel.Singleton.ActivityMainTabRedPointNeedShow ||
                ActivityModel.Singleton.NewsMainTabRedPointNeedShow); 
        }
        #endregion

        #region 当mail列表为空的时候删除保存的无效的删除key
        /// <summary>
        /// DelInvalidKey reads MailItems without a null check, so this relies on the mail list
        /// being loaded.
        /// </summary>
        private void OnDelInvalidMail(NotifyType TYPE)
        {
            DelInvalidKey();
        }
        private void RefreshMailRedPointPlayerPrefs(NotifyType TYPE)
        {
            RefreshHallMailRedPoint();
        }

        #region  刷新大厅邮件的小红点
        /// <summary>
        /// 刷新大厅邮件的小红点
        /// </summary>
        private void RefreshHallMailRedPoint()
        {
            // A missing or empty mail list always clears the red point.
            if (BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems != null && BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems.Count > 0)
            {
                JYMailController.Singleton.Notify(NotifyType.REFRESH_RED_POINT, IsShowRedState());
            }
            else
            {
                JYMailController.Singleton.Notify(NotifyType.REFRESH_RED_POINT, false);
            }
        }

        #endregion

        /// <summary>
        /// Returns true at the first mail whose read key is not cached, marking that item unread;
        /// items before it are marked read and items after it are left unchanged. An empty list
        /// returns false.
        /// </summary>
        private bool IsShowRedState()
        {
            if (BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems != null && BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems.Count > 0)
            {
                for (int i = 0; i < BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems.Count; i++)
                {
                    string key = string.Empty;
                    if (BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems[i] is MailDataManager.MailAttachItem)
                    {
                        // Read keys join the user id, "_", the mail id and a suffix that differs
                        // between attachment mail and notices.
                        key = Eldeto.Common.HallLogic.m_selfinfo.dwUserID + "_" + BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems[i].Id + Contants.KEY_EMAIL;
                    }
                    else
                    {
                        key = Eldeto.Common.HallLogic.m_selfinfo.dwUserID + "_" + BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems[i].Id + Contants.KEY_NOTICE;
                    }
                    if (!HelperFile.IsContainsValueFromPlayerPrefs(Contants.KEY_MAIL, key))
                    {
                        BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems[i].isRead = false;
                        return true;
                    }
                    else
                    {
                        BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems[i].isRead = true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes cached read keys and delete keys that point to mails no longer in MailItems,
        /// then drops notices that have a delete key from MailItems.
        /// </summary>
        private void DelInvalidKey()
        {
            readedList.Clear();
            noticeReadList.Clear();
            deleteList.Clear();
            // The cached array is read again on each pass; removal waits until after the scan so
            // the indices stay valid.
            for (int i = 0; i < HelperFile.GetStringArrayFromPlayerPrefs(Contants.KEY_MAIL).Length; i++)
            {
                if (IsInvalidKey(HelperFile.GetStringArrayFromPlayerPrefs(Contants.KEY_MAIL)[i]))
                {
                    readedList.Add(HelperFile.GetStringArrayFromPlayerPrefs(Contants.KEY_MAIL)[i]);
                }

            }
            // noticeReadList is filled by IsInvalidKey during the scan above, so this order must
            // be kept before the final loop uses it.
            for (int i = 0; i < readedList.Count; i++)
            {
                HelperFile.RemoveStringFromPlayerPrefs(Contants.KEY_MAIL, readedList[i]);
            }

            // Delete keys are checked against the current mail ids in the same way.
            for (int i = 0; i < HelperFile.GetStringArrayFromPlayerPrefs(Contants.KEY_DELETE).Length; i++)
            {
                if (IsInvalidDeleteKey(HelperFile.GetStringArrayFromPlayerPrefs(Contants.KEY_DELETE)[i]))
                {
                    deleteList.Add(HelperFile.GetStringArrayFromPlayerPrefs(Contants.KEY_DELETE)[i]);
                }
            }
            for (int i = 0; i < deleteList.Count; i++)
            {
                HelperFile.RemoveStringFromPlayerPrefs(Contants.KEY_DELETE, deleteList[i]);
            }
            // Notices collected during the read-key scan are taken out of MailItems only now.
            for (int i = 0; i < noticeReadList.Count; i++)
            {
                if (BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems.Contains(noticeReadList[i]))
                {
                    BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems.Remove(noticeReadList[i]);
                }
            }
        }

            //judge whether the delete key is valid or not
        private bool IsInvalidDeleteKey(string id)
        {
            // Empty keys count as valid so they are never removed. The rest is the key with the
            // user id and one separator character cut off, and must be a plain integer because
            // int.Parse is used.
            if (string.IsNullOrEmpty(id))
            {
                return false;
            }
            // Example: user id 1234 and key "1234_56" leaves "56", which matches a mail with id
            // 56.
            string temp = id.Substring(Eldeto.Common.HallLogic.m_selfinfo.dwUserID.ToString().Length + 1);
            for (int i = 0; i < BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems.Count; i++)
            {
                if (int.Parse(temp) == BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems[i].Id)
                {
                    return false;
                }
            }
            return true;
        }

        //judge whether the key is valid or not
        private bool IsInvalidKey(string id)
        {
            // A key is invalid only when no mail has its id. A matching notice that also has a
            // delete key is recorded in noticeReadList as a side effect, so the caller sees it
            // after the scan.
            if (string.IsNullOrEmpty(id))
            {
                return false;
            }
            int temp = GetId(id);
            for (int i = 0; i < BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems.Count; i++)
            {
                if (temp == BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems[i].Id)
                {
                    if (BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems[i] is MailDataManager.MailNoticeItem)
                    {
                        MailDataManager.MailNoticeItem MailNoticeItem = BaseSingleton<Eldeto.Common.MailDataManager>.Instance.MailItems[i] as MailDataManager.MailNoticeItem;
                        string tempKey = Eldeto.Common.HallLogic.m_selfinfo.dwUserID.ToString() + "_" + MailNoticeItem.Id;
                        if (HelperFile.IsContainsValueFromPlayerPrefs(Contants.KEY_DELETE, tempKey))
                        {
                            noticeReadList.Add(MailNoticeItem);
                        }

                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Cuts the user id and separator off, then ends the number at the first 'm' when the rest
        /// contains "mail", otherwise at the first 'n'.
        /// </summary>
        private int GetId(string id)
        {

            string temp = id.Substring(Eldeto.Common.HallLogic.m_selfinfo.dwUserID.ToString().Length + 1);
            // Example: key "1234_56mail" with user id 1234 leaves "56mail"; the first 'm' is at
            // index 2, so the id is 56.
            if (temp.Contains("mail"))
            {
                int toIndex = temp.IndexOf("m");
                temp = temp.Substring(0, toIndex);
            }
            else
            {
                int toIndex = temp.IndexOf("n");
                temp = temp.Substring(0, toIndex);
            }
            return int.Parse(temp);

        }
        #endregion
	}
}
