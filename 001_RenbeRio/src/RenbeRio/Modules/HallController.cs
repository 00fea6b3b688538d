/*
 * Hall-side controller that turns hall tasks into server requests and server messages into view
 * notifications, centred on the enter-room flow. An entry starts in DoTask, goes through
 * TaskEnterRoom, and is finished by one of the response handlers: enter-room response, queue-join
 * result, come-in success or failure, or task result. A single timer handle, mTimtOutTimer, is
 * reassigned at each step, and a conclusive response kills it. The flags mEnteringRoom and
 * mEnteringQueueRoom track an entry or queue join in progress. After a reconnect login,
 * OnLoginResult either re-enters the user's room or redraws the hall, while PlayGame, GameToHall
 * and GameToTable switch scenes.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using RenbeRio.Res;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Eldeto.Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    public class HallController : HeartBeatMissedController
    {
        /// <summary>
        /// Single instance created eagerly; the constructor is private, so listener registration
        /// happens once when this field initializes.
        /// </summary>
        public static readonly HallController Singleton = new HallController();

        /// <summary>
        /// 是否暂停消息
        /// </summary>
        private bool mPaused = false;
        /// <summary>
        /// Wrapper over m_EnteringQueueRoom; true once the server has accepted or already holds a
        /// queue join, which makes the next successful enter-room response launch the game instead
        /// of requesting a queue again.
        /// </summary>
        private bool mEnteringQueueRoom
        {
            get { return m_EnteringQueueRoom; }
            set { m_EnteringQueueRoom = value; }
        }
        bool m_EnteringQueueRoom = false;
        /// <summary>
        /// Set when an enter request is sent; cleared on success, failure and timeout in the
        /// enter-room and queue handlers.
        /// </summary>
        bool mEnteringRoom = false;

        /// <summary>
        /// Handle of the pending timeout; each new timeout is stored here, and Kill is called with
        /// it to cancel.
        /// </summary>
        uint mTimtOutTimer = 0u;

        /// <summary>
        /// Every listener is registered here, and since only Singleton calls this private
        /// constructor, each handler is registered once.
        /// </summary>
        private HallController()
        {
            //大厅进入房间
            AddListener<WP_WPServe_UserComeInRoomEX>(NetMsgType.WPM_ID_HALL_USERCOMEINROOM_EX, OnHallUserComeInRoomEx);
            AddListener<WPServer_ComeInRoomFail>(NetMsgType.WPM_ID_HALL_COMEINROOM_FAIL, OnHallUserComeInFail);
            AddListener<WPServer_ComeInRoomFail21>(NetMsgType.WPM_ID_HALL_COMEINROOM_FAIL21, OnHallUserComeInFail21);
            AddListener<SCMTaskResult>(NetMsgType.SCM_TASK_RESULT, OnTaskResult);
            AddListener<WPServer_Update_Tally>(NetMsgType.WPM2_ID_UPDATETALLY, OnUpdateTally);
            AddListener<WPServer2_Recover>(NetMsgType.WPM2_ID_RECOVER, OnRecoverTip);
            AddListener<WPServer_CommonInfo_Res>(NetMsgType.WPM_ID_USER_COMMONINFO_RES, OnCommonUserRes);
            AddListener<WPServer_UserData_Resp>(NetMsgType.WPM_ID_USERDATA_EX_RESP, OnUserData);
            AddListener<WPServer_GetLoginInfo_Resp>(NetMsgType.WPM2_ID_GET_LOGIN_INFO_RESP, OnLoginInfo);

            AddListener<WPServer_HallQueueJoinResult>(NetMsgType.WPM_ID_HALL_QUEUE_JOIN_RESP, OnHallQueueJoinResp);

            AddListener<WP_Bank_Server_Cut>(NetMsgType.WPM_ID_SERVER_CUT, OnBankServerCut);

            //获取救助金返回
            AddListener<Json_GetSuccourResp>(NetMsgType.JSON_GET_SUCCOUR_RESP, OnSuccourResp);
        }

        public override void InitView()
        {
            Notify(NotifyType.INIT_VIEW);
        }

        /// <summary>
        /// Returns true in all cases; failure surfaces later through the response handlers or the
        /// timeout notification.
        /// </summary>
        bool TaskEnterRoom(ushort serverId, ushort gameId, int type, EM_EnterRoomMethod method)
        {
            //规定一个游戏对应一个serverId
            if (serverId != 0 && gameId == 0)
            {
                // When only the server id is known, the game id is looked up from it, with 0 if
                // the server has no game node; for example serverId 5 with gameId 0 becomes the
                // gameID of server 5's node.
                GameNode gameNode = BaseSingleton<RoomManager>.Instance.GetGameInfoByServerId((int)serverId);
                gameId = (ushort)(gameNode == null ? 0 : gameNode.gameID);
            }

            // A non-zero server id targets that server directly; otherwise the request is made by
            // gameId, type and method.
            if (serverId != 0)
            {
                CommModule.EnterRoom(serverId, gameId);
            }
            else
            {
                CommModule.EnterRoomByGameId(gameId, type, method);
            }

            mEnteringRoom = true;

            // The previous timeout is killed before a new 10-second one starts, so repeated enter
            // attempts leave a single pending timer.
            HelperTimer.Kill(mTimtOutTimer);
            mTimtOutTimer = HelperTimer.Wait(10, () =>
            {
                // 埋点
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.HALL, BuryingID.EM_EventId.ENTERROOM_enter_room_time_out, BuryingID.EM_ViewId.HALL, "TaskEnterRoom 10秒超时器");

                // On timeout the view gets the configured message text and the entering flag is
                // cleared; the queue flag is left untouched here.
                Notify<string>(NotifyType.ENTER_ROOM_TIMEOUT, HelperConfig.Get("room_enter_timeout"));
                HelperTimer.Kill(mTimtOutTimer);

                mEnteringRoom = false;
            });
            return true;
        }

        private void TaskUpdateScore()
        {
            Notify(NotifyType.HALL_UPDATE_SCORE);
        }

        private void TaskUpdateUserInfo()
        {
            Notify(NotifyType.HALL_UPDATE_USERINFO);
        }

        private void TaskLogOut()
        {
            PermanentModel.IsLogining = false;
            CommModule.Singleton.Stop();
            PermanentModel.SelfInfo.ClearUserData();

            LoginModel.Singleton.ReturnToLoginType = RenbeRio.Helper.EM_ReturnToLoginType.LoginOut;

            Singleton<PopUpViewManager>.Instance.ClearQueue();
            HelperScene.LoadScenes("Loading");
        }

        /// <summary>
        /// obj is unboxed directly: HALL_ENTER_ROOM expects a boxed ushort server id and
        /// HALL_UPDATE_USER_CNT a boxed int game id; any other boxed type throws
        /// InvalidCastException.
        /// </summary>
        public override bool DoTask(TaskType taskType, object obj = null)
        {
            switch (taskType)
            {
                case TaskType.HALL_ENTER_ROOM:
                    {
                        // Enters by server id with type 1 and the plain EnterRoom method.
                        return TaskEnterRoom((ushort)obj, 0, 1, EM_EnterRoomMethod.EnterRoom);
                    }
                case TaskType.HALL_UPDATE_SCORE:
                    {
                        TaskUpdateScore();
                        break;
                    }
                case TaskType.HALL_UPDATE_USERINFO:
                    {
                        TaskUpdateUserInfo();
                        break;
                    }
                case TaskType.HALL_UPDATE_USER_CNT:
                    {
                        int gameId = (int)obj;
                        CommModule.GetGameServersUserCnt(gameId);
                    }
                    break;
                case TaskType.UPDATE_WEALTH:
                    {
                        Notify(NotifyType.UPDATE_WEALTH);
                        break;
                    }
                case TaskType.REFRESH_READ_POINT:
                    {
                        Notify(NotifyType.REFRESH_MAIL_READPOINT_CACHE);
                        break;
                    }
                case TaskType.LOGOUT:
                    {
                        TaskLogOut();
                        return true;
                    }
                case TaskType.SUCCOUR:
                    {
                        CommModule.SendSuccourReq();
                        return true;
                    }
                case TaskType.REFRESH_RED_POINT:
                    {
                        Notify(NotifyType.REFRESH_AVATARFRAME_RED_POINT);
                        break;
                    }
            }
            // Unlisted task types fall through and still report true.
            return true;
        }

        /// <summary>
        /// args must hold a ushort game id, an int type and an EM_EnterRoomMethod in that order;
        /// fewer elements throw IndexOutOfRangeException.
        /// </summary>
        public override bool DoTask(TaskType taskType, params object[] args)
        {
            switch (taskType)
            {
                case TaskType.HALL_ENTER_ROOM_BY_GAME_ID:
                    {
                        return TaskEnterRoom(0, (ushort)args[0], (int)args[1], (EM_EnterRoomMethod)args[2]);
                    }
            }
            return true;
        }

        void OnBankServerCut(WP_Bank_Server_Cut msg)
        {
            // Only the CUT_2 cut type cancels the pending enter timeout; other cut types leave it
            // running.
            if (msg.CutType == WP_Bank_Server_Cut.OP.CUT_2)
            {
                HelperTimer.Kill(mTimtOutTimer);
            }
        }

        protected override void OnEnterRoomResp(WPServer_EnterRoomResp msg)
        {
            DebugLog.Log("HALLCONTROLLER WPServer_EnterRoomResp");
            // The timeout is killed before the base handler runs, so any response stops the
            // pending timer, including on the early returns below.
            HelperTimer.Kill(mTimtOutTimer);
            base.OnEnterRoomResp(msg);

            //屏蔽下线回房间
            if (msg.bCutReturn == 1)
            {
                // A cut-return response only hides the waiting dialog and leaves both entering
                // flags as they are.
                DialogMgr.HideWaiting();
                return;
            }
            if (msg.Success)
            {
                // 埋点
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.HALL, BuryingID.EM_EventId.ENTERROOM_enter_room_success, BuryingID.EM_ViewId.HALL, "扩展参数：房间id", msg.roomID);

                BaseSubGame subGame = JYHallModel.Singleton.CurSelectSubGame;
                // Room and server ids are stored before branching, so the table or game launched
                // below reads this selection.
                TableModel.Singleton.CurSelectRoomId = msg.roomID;
                TableModel.Singleton.CurSelectRoomServerId = msg.ServerId;
                // Branching is on the current room's view type; a view type not listed here does
                // nothing further and leaves the entering flags set.
                switch (HallLogic.CurrentRoom.RoomView)
                {
                    case EM_ROOM_VIEW.JUST_ENTER_GAME://符合直接进去的
                    case EM_ROOM_VIEW.WITH_ALONE_UI_INDEXIDEN://符合直接进去的，不包含匹配游戏，包含靠边的游戏
                        {
                            if (!mEnteringQueueRoom)
                            {
                                // Rooms with a match background try a queue join first; when
                                // SendHallQueueJoin returns true the method returns with the flags
                                // still set and OnHallQueueJoinResp continues the flow.
                                if (HallLogic.m_tableDataManager.m_GameServerInfo.IsShowMatchBackGround())
                                {
                                    if (SendHallQueueJoin())//房间是匹配房,发送匹配房间进入状态
                                        return;
                                    else//不需要排队
                                    {
                                        Notify(NotifyType.ENTER_ROOM_SUCCESS);
                                        PlayGame(subGame);
                                        mEnteringRoom = false;
                                    }
                                }
                                else
                                {
                                    mEnteringRoom = false;
                                    Notify(NotifyType.ENTER_ROOM_SUCCESS);
                                    // Rooms without a match background go to the table instead of
                                    // launching the game.
                                    CommonManager.EnterRoom2Table();
                                }
                            }
                            else//统一的排队进去界面
                            {
                                // An enter-room response after a successful queue join launches
                                // the game without queuing again.
                                Notify(NotifyType.ENTER_ROOM_SUCCESS);
                                PlayGame(subGame);
                            }

                            // Cleared after each non-returning branch, so the next entry starts
                            // from a fresh state.
                            mEnteringQueueRoom = false;
                            mEnteringRoom = false;
                        }
                        break;
                    case EM_ROOM_VIEW.WITH_WATING_UI_INDEXIDEN://只包含等待游戏
                        {
                            // Waiting-only rooms always attempt a queue join on the first
                            // response.
                            if (!mEnteringQueueRoom)
                            {
                                if (SendHallQueueJoin())//房间是匹配房,发送匹配房间进入状态
                                    return;
                                else//不需要排队
                                {
                                    Notify(NotifyType.ENTER_ROOM_SUCCESS);
                                    PlayGame(subGame);
                                    mEnteringRoom = false;
                                }
                            }
                            else//统一的排队进去界面
                            {
                                Notify(NotifyType.ENTER_ROOM_SUCCESS);
                                PlayGame(subGame);
                                mEnteringQueueRoom = false;
                                mEnteringRoom = false;
                            }
                        }
                        break;
                }
            }
            else
            {
                // 埋点
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.HALL, BuryingID.EM_EventId.ENTERROOM_enter_room_fail, BuryingID.EM_ViewId.HALL, "扩展参数：进入游戏服失败原因", msg.RetInfo);

                // Being in another game server is reported with that server's id; every other
                // failure shows the server's message text.
                if ((EM_ERR_ENTER_ROOM)msg.FlagError == EM_ERR_ENTER_ROOM.ERR_USER_IN_OTHER_GAMESVR)
                    this.Notify<int>(NotifyType.HALL_IN_OTHER_ROOM, msg.iSvrID_InOtherGS);
                else
                    this.Notify<string>(NotifyType.ENTER_ROOM_FAIL, msg.RetInfo);

                mEnteringRoom = false;
            }
        }

        /// <summary>
        /// Returns false without side effects when queuing is not allowed; otherwise starts a
        /// 3-second timeout and sends the join request.
        /// </summary>
        bool SendHallQueueJoin()
        {
            //判断当前是否能请求排队
            if (HallLogic.m_tableDataManager.m_GameServerInfo.CanQuene())
            {
                // This timeout clears both entering flags, unlike the 10-second one in
                // TaskEnterRoom.
                mTimtOutTimer = HelperTimer.Wait(3, () =>
                {
                    // 埋点
                    CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.HALL, BuryingID.EM_EventId.ENTERROOM_enter_room_time_out, BuryingID.EM_ViewId.HALL, "SendHallQueueJoin 3秒超时器");

                    Notify<string>(NotifyType.ENTER_ROOM_TIMEOUT, HelperConfig.Get("room_enter_queue_timeout"));
                    HelperTimer.Kill(mTimtOutTimer);
                    mEnteringQueueRoom = false;
                    mEnteringRoom = false;
                });

                CommModule.Singleton.SendHallQueneJoin(1);//1代表进入房间 2代表取消排队 ，3代表排队状态查询 
                return true;
            }
            else return false;
        }

        void OnHallQueueJoinResp(WPServer_HallQueueJoinResult msg)
        {
            // A new successful join and an existing one both count as queued; any other result
            // clears the flag, though the timeout below is restarted either way.
            if (msg.Result == WPServer_HallQueueJoinResult.RES.eRes_SuccessIn || msg.Result == WPServer_HallQueueJoinResult.RES.eRes_AlreadyIn)
            {
                mEnteringQueueRoom = true;
            }
            else mEnteringQueueRoom = false;

            //微信绑定和匹配房不走断线重连进房间流程，所以再次设置超时
            HelperTimer.Kill(mTimtOutTimer);
            // A fresh 3-second timeout covers the wait for the server's next enter-room response.
            mTimtOutTimer = HelperTimer.Wait(3, () =>
            {
                // 埋点
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.HALL, BuryingID.EM_EventId.ENTERROOM_enter_room_time_out, BuryingID.EM_ViewId.HALL, "OnHallQueueJoinResp 3秒超时器");

                Notify<string>(NotifyType.ENTER_ROOM_TIMEOUT, HelperConfig.Get("room_enter_queue_timeout"));
                HelperTimer.Kill(mTimtOutTimer);
                mEnteringQueueRoom = false;
                mEnteringRoom = false;
            });
        }

        void OnHallUserComeInRoomEx(WP_WPServe_UserComeInRoomEX msg)
        {
            // Arrives for users coming in; only the local user's own entry stops the timeout and
            // reports success.
            if (msg._userID == PermanentModel.SelfInfo.UserID)
            {
                HelperTimer.Kill(mTimtOutTimer);
                Notify(NotifyType.ENTER_ROOM_SUCCESS);
            }
        }

        /// <summary>
        /// Both come-in failure handlers only kill the timeout and forward the server's text; the
        /// entering flags are left as they are.
        /// </summary>
        void OnHallUserComeInFail(WPServer_ComeInRoomFail msg)
        {
            HelperTimer.Kill(mTimtOutTimer);
            this.Notify<string>(NotifyType.ENTER_ROOM_FAIL, msg.StateInfo);
        }

        void OnHallUserComeInFail21(WPServer_ComeInRoomFail21 msg)
        {
            HelperTimer.Kill(mTimtOutTimer);
            this.Notify<string>(NotifyType.ENTER_ROOM_FAIL, msg.StateInfo);
        }

        void OnSuccourResp(Json_GetSuccourResp msg)
        {
            this.Notify<Json_GetSuccourResp>(NotifyType.SUCCOUR_RESP, msg);
        }

        void OnTaskResult(SCMTaskResult taskResult)
        {
            CommModule.LogTime("{0}.OnTaskResult = {1}", this, taskResult);
            //进入房间失败
            if ((TaskType)taskResult.TaskType == TaskType.HALL_ENTER_ROOM && !taskResult.Success)
            {
                // Only enter-room failures without attached object data are handled; those
                // carrying ObjData are ignored here.
                if (taskResult.ObjData == null)
                {
                    HelperTimer.Kill(mTimtOutTimer);
                    Notify<string>(NotifyType.ENTER_ROOM_FAIL, taskResult.Info);
                }
            }
        }

        void OnUpdateTally(WPServer_Update_Tally msg)
        {
            // Alipay tally updates also signal a completed charge; the score refresh below runs
            // for every tally update.
            if (msg.MainType == EM_MAIN_TYPE.MAIN_TYPE_ALIPAY)//充值的时候调用
            {
                Notify<WPServer_Update_Tally>(NotifyType.CHARGE_COMPLETION, msg);
            }
            TaskUpdateScore();
        }

        void OnCommonUserRes(WPServer_CommonInfo_Res msg)
        {
            TaskUpdateScore();
        }

        void OnUserData(WPServer_UserData_Resp msg)
        {
            if (msg.UserData.dwUserId == PermanentModel.SelfInfo.UserID)
            {
                DebugLog.LogErr("xxx>>>{0}, {1}", PermanentModel.SelfInfo.LogoID, msg);
                // Only the logo id is copied into the cached user data before the user-info views
                // refresh.
                HallLogic.UserDataEx.userData.iLogo = msg.UserData.iLogo;
                TaskUpdateUserInfo();
            }
        }

        void OnLoginInfo(WPServer_GetLoginInfo_Resp msg)
        {
            TaskUpdateUserInfo();
        }

        void OnRecoverTip(WPServer2_Recover msg)
        {
            if (msg.RecoverType == EM_OP_SIGNIN_REQ.REQ_MORE)
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                // surplus is the remaining day count, for example max 7 and now 3 gives 4; only
                // REQ_MORE recoveries notify.
                param["surplus"] = msg.iMaxDayNum - msg.iNowDayNum;
                param["addnum"] = msg.iDifNum;
                this.Notify<Dictionary<string, object>>(NotifyType.HALL_RECOVER, param);
            }
        }

        protected override void OnLoginResult(SCMLoginResult msg)
        {
            // While IsLogining is set the result is ignored; otherwise it is handled as a
            // reconnection.
            if (PermanentModel.IsLogining)
            {
                return;
            }

            DebugLog.Log("HALLCONTROLLER  SCMLoginResult");
            if (msg.Success) // 成功
            {
                // Server id 0, a server with no known room, or a room that cannot be jumped to
                // each end in a hall redraw instead of re-entering.
                if (msg.UserData.serverID == 0)
                {
                    ReDrawView();
                    return; // 已经不在房间了
                }
                else
                {
                    if (BaseSingleton<RoomManager>.Instance.GetRoomById((int)msg.UserData.serverID) == null)
                    {
                        ReDrawView();
                        return;
                    }

                    if (!CommonManager.CanJumpRoom((int)msg.UserData.serverID))
                    {
                        ReDrawView();
                        return;
                    }
                }

                // 房间内掉线重连(进入房间时掉线算在房间内掉线)
                HelperTimer.Kill(mTimtOutTimer);
                // Re-entry gets its own 10-second timeout that redraws the hall if no response
                // arrives.
                mTimtOutTimer = HelperTimer.Wait(10, () =>
                {
                    // 埋点
                    CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.RECONNECT, BuryingID.EM_ViewId.HALL, BuryingID.EM_EventId.RECONNECT_login_game_fail, BuryingID.EM_ViewId.HALL, "断线重连进房间 10秒超时器");

                    HelperTimer.Kill(mTimtOutTimer);
                    ReDrawView();
                });

                // Same server-to-game lookup as TaskEnterRoom, with 0 when the server has no game
                // node.
                GameNode gameNode = BaseSingleton<RoomManager>.Instance.GetGameInfoByServerId((int)msg.UserData.serverID);
                int gameId = gameNode == null ? 0 : gameNode.gameID;
                CommModule.EnterRoom((ushort)msg.UserData.serverID, (ushort)gameId);
            }
            else // 失败
            {
                // A failed login returns to the login screen only while a missed heartbeat is
                // being handled; otherwise nothing happens.
                if (mIsHandlingHeartMissedMsg)
                {
                    ReturnToLogin();
                }
            }
        }

        protected override void ResetWhenHeartMissed()
        {
            // Pending timeout and waiting dialog are cleared before the base reset runs.
            HelperTimer.Kill(mTimtOutTimer);
            DialogMgr.HideWaiting();
            base.ResetWhenHeartMissed();
        }

        private void ReDrawView()
        {
            HelperTimer.Kill(mTimtOutTimer);
            // Clearing this flag marks the missed-heartbeat handling as finished.
            mIsHandlingHeartMissedMsg = false;

            Singleton<UIViewManager>.Instance.HideUI<NetTipView>("Panel_NetTip", false);
            int gameId = JYHallModel.Singleton.SelectGameId;
            // The REDRAW_VIEW argument is true only when a game is selected and it has no normal
            // rooms; gameId 0, or a game with at least one room, gives false.
            if (gameId != 0)
            {
                List<ServerRoom> rooms = BaseSingleton<RoomManager>.Instance.GetNormalRoomsByGameId((ushort)gameId);
                if (rooms == null || rooms.Count <= 0)
                {
                    Notify(NotifyType.REDRAW_VIEW, true);
                }
                else
                {
                    Notify(NotifyType.REDRAW_VIEW, false);
                }
            }
            else
            {
                Notify(NotifyType.REDRAW_VIEW, false);
            }
        }

        //=================游戏控制======================================================
        public void PlayGame(BaseSubGame subGame)
        {
            // Does nothing when no sub game is selected or it has no game info.
            if (subGame == null || subGame.GameInfo == null)
            {
                return;
            }

            // Asset-bundle games launch through the Lua entry with the game name; others load
            // their scene by name.
            if (subGame.GameInfo.IsAssetBundle)
            {
                CommonManager.EnterLuaGame(subGame.GameName, subGame.PkgName);
            }
            else
            {
                CommonManager.EnterGame(subGame.GameSceneName, subGame.PkgName);
            }
        }

        public void GameToHall()
        {
            // Cut-return data is cleared and messaging stopped before any scene loads.
            PermanentModel.CutUserReturn = null;

            StopMessenger();

            BaseSubGame subGame = JYHallModel.Singleton.CurSelectSubGame;
            if (subGame == null)
            {
                HelperScene.LoadScenes("Hall");
            }
            else {
                // A view type other than RoomsShow or RoomsHide loads no scene.
                switch (subGame.SubgameView)
                {
                    case EM_SubgameView.RoomsShow:
                        {
                            HelperScene.LoadScenes("Room");
                        }
                        break;
                    case EM_SubgameView.RoomsHide:
                        {
                            HelperScene.LoadScenes("Hall");
                        }
                        break;
                }
            }
        }

        public void GameToTable()
        {
            // Messaging stops before the table scene loads, as in GameToHall.
            StopMessenger();
            HelperScene.LoadScenes("Table");
        }

        public void Reset()
        {
        }
    }
}
