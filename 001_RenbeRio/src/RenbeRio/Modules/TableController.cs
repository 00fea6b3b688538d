/*
 * Drives the table-list screen for seat finding, queueing and table entry. It turns UI tasks into
 * server requests and turns server replies into view notifications. DoTask receives UI requests
 * and sends find-seat, queue or enter-table messages through CommModule, then arms one shared
 * timeout. The listeners registered in the constructor answer those requests: success or failure
 * replies cancel the timeout and notify the view, and table-state broadcasts trigger a view
 * refresh. During heartbeat-missed recovery, OnLoginResult and OnEnterRoomResp re-enter the
 * previous room or fall back to the hall.
 */
namespace RenbeRio.Modules
{
    using RenbeRio.Helper;
    using Eldeto.Common;
    using System;
    using System.Collections;

    public class TableController : HeartBeatMissedController
    {
        private bool mTableViewInit;
        /// <summary>
        /// Tells OnFindSeatEx what a successful find-seat reply means. When true (set by quick
        /// start), the reply is followed by an automatic seat entry, so only a short entry timeout
        /// is armed. When false (quick find), the reply is stored in FindSeatInfo as a suggestion
        /// for the view.
        /// </summary>
        private bool mIsFindingSeatAndStart;
        /// <summary>
        /// One handle shared by every timeout in this class. Each new wait kills it first, so at
        /// most one timeout is pending. Any reply that settles the request kills it, which keeps a
        /// late TIMEOUT notification from firing after success or failure.
        /// </summary>
        private uint mTimtOutTimer;
        /// <summary>
        /// The constructor is private, so this instance is the only one. It registers every
        /// listener once, when the class is first used.
        /// </summary>
        public static readonly TableController Singleton = new TableController();

        private TableController()
        {
            base.AddListener<WPServer_Hall_LockRoom>(NetMsgType.WRM_HALL_LOCK_ROOM, new Callback<WPServer_Hall_LockRoom>(this.OnHallLockRoom));
            base.AddListener<WP_WPServe_UserComeInRoomEX>(NetMsgType.WPM_ID_HALL_USERCOMEINROOM_EX, new Callback<WP_WPServe_UserComeInRoomEX>(this.OnHallUserComeInRoomEx));
            base.AddListener<WPServer_ComeInRoomFail>(NetMsgType.WPM_ID_HALL_COMEINROOM_FAIL, new Callback<WPServer_ComeInRoomFail>(this.OnHallUserComeInFail));
            base.AddListener<WPServer_ComeInRoomFail21>(NetMsgType.WPM_ID_HALL_COMEINROOM_FAIL21, new Callback<WPServer_ComeInRoomFail21>(this.OnHallUserComeInFail21));
            base.AddListener<string>(NetMsgType.JSON_GET_GS_USER_INFOEX_LIST_RESP, new Callback<string>(this.OnUserExListResp));
            base.AddListener<WP_WPServe_UserComeInRoom>(NetMsgType.WPM_ID_HALL_USERCOMEINROOM, new Callback<WP_WPServe_UserComeInRoom>(this.OnGetUserComeInRoom));
            base.AddListener<WP_WPServe_UserComeInRoomPsw>(NetMsgType.WPM_ID_HALL_USERCOMEINROOM_PSW, new Callback<WP_WPServe_UserComeInRoomPsw>(this.OnGetUserComeInRoomPsw));
            base.AddListener<WP_WPServer_UserLeftRoom>(NetMsgType.WPM_ID_HALL_USERLEFTROOM, new Callback<WP_WPServer_UserLeftRoom>(this.OnUserLeftRoom));
            base.AddListener<WPServer_YouLeftRoom_Score>(NetMsgType.WPM_ID_HALL_YOULEFTROOM_SCORE, new Callback<WPServer_YouLeftRoom_Score>(this.OnYouLeftRoomScore));
            base.AddListener<WPServer_YouLeftRoom>(NetMsgType.WPM_ID_HALL_YOULEFTROOM, new Callback<WPServer_YouLeftRoom>(this.OnYouLeftRoom));
            // This is a second listener for the come-in failure message. Its handler also hides
            // the waiting dialog that quick start shows.
            base.AddListener<WPServer_ComeInRoomFail>(NetMsgType.WPM_ID_HALL_COMEINROOM_FAIL, new Callback<WPServer_ComeInRoomFail>(this.OnComeInRoomFail));
            base.AddListener<WPServer_HALL_GameBegin>(NetMsgType.WPM_ID_HALL_GAMEBEGIN, new Callback<WPServer_HALL_GameBegin>(this.OnGameBegin));
            base.AddListener<WPServer_HALL_GameEnd>(NetMsgType.WPM_ID_HALL_GAMEEND, new Callback<WPServer_HALL_GameEnd>(this.OnGameEnd));
            base.AddListener<WP_WPServe_WatchUserComeInRoom>(NetMsgType.WPM_ID_HALL_WATCHUSERCOMINROOM, new Callback<WP_WPServe_WatchUserComeInRoom>(this.OnWatchUserComeInRoomPsw));
            base.AddListener<WPServer_HALL_UserReady>(NetMsgType.WPM_ID_HALL_USERREADY, new Callback<WPServer_HALL_UserReady>(this.OnHallUserReady));
            base.AddListener<WP_WPServerFindSeatRes>(NetMsgType.WPM_ID_HALL_FINDSEAT_RES, new Callback<WP_WPServerFindSeatRes>(this.OnFindSeatEx));
            base.AddListener<WPServer_HallQueue_ConfirmReq>(NetMsgType.WPM_ID_HALL_QUEUE_CONFIRM_REQ, new Callback<WPServer_HallQueue_ConfirmReq>(this.OnHallQueueConfirmReq));
            base.AddListener<WP_Bank_Server_Cut>(NetMsgType.WPM_ID_SERVER_CUT, new Callback<WP_Bank_Server_Cut>(this.OnBankServerCut));
        }

        public override bool DoTask(TaskType taskType, object obj = null)
        {
            switch (taskType)
            {
                case TaskType.INIT:
                    TableModel.Singleton.RefreshAllTableDatas();
                    base.Notify<TableModel>(NotifyType.INIT_TABLES_VIEW, TableModel.Singleton);
                    return true;

                case TaskType.TABLE_ENTER_TABLE_SECTION:
                {
                    // Unboxing needs the exact boxed type, so the caller must pass a boxed int
                    // here, or the cast throws InvalidCastException.
                    int tableSection = (int) obj;
                    return this.DoTaskEnterTableSection(tableSection);
                }
                case TaskType.TABLE_ENTER_TABLE:
                {
                    // Each key must hold exactly the unboxed type: a short for TableId, an int for
                    // ChairId and a bool for Watcher. A missing key or another numeric type makes
                    // the unboxing cast throw. Password may be null, which DoTaskEnterTable treats
                    // like an empty password.
                    Hashtable hashtable = (Hashtable) obj;
                    short table = (short) hashtable["TableId"];
                    int chair = (int) hashtable["ChairId"];
                    string password = (string) hashtable["Password"];
                    bool watcher = (bool) hashtable["Watcher"];
                    return this.DoTaskEnterTable(table, chair, watcher, password);
                }
                case TaskType.TABLE_QUEUE:
                    return this.SendHallQueueJoin();

                case TaskType.TABLE_SET_PASSWORD:
                    // The config request always goes out with a minimum score of 0 and an IP limit
                    // of 0; only the password comes from the caller.
                    return this.DoTaskSetEnterTableConfig(0, 0, (string) obj);

                case TaskType.TABLE_QUCIK_FIND_SEAT:
                {
                    // When the server allows queueing, the queue join replaces seat finding
                    // entirely and nothing else below runs.
                    bool flag = this.SendHallQueueJoin();
                    if (flag)
                    {
                        return true;
                    }
                    if (TableModel.Singleton.FindSeatInfo.Found)
                    {
                        // A remembered seat from an earlier find is sent back as a hint. The casts
                        // keep only the low byte, so table 300 would be sent as 44.
                        byte byRoomID = (byte) TableModel.Singleton.FindSeatInfo.Table;
                        byte byRoomStation = (byte) TableModel.Singleton.FindSeatInfo.Chair;
                        CommModule.SendFindSeat(byRoomID, byRoomStation, false);
                    }
                    else
                    {
                        CommModule.SendFindSeat(0, 0, false);
                    }
                    // Clearing the flag makes OnFindSeatEx store the reply as a suggestion instead
                    // of treating it as a start-game reply.
                    this.mIsFindingSeatAndStart = false;
                    HelperTimer.Kill(this.mTimtOutTimer);
                    this.mTimtOutTimer = HelperTimer.Wait(10f, (TimerHandle) (() =>
                    {
                        base.Notify(NotifyType.TABLE_FIND_SEAT_TIMEOUT);
                        HelperTimer.Kill(this.mTimtOutTimer);
                    }), "null");
                    // The remembered seat is consumed by this request. The next quick find starts
                    // from 0,0 unless a new reply arrives first.
                    TableModel.Singleton.FindSeatInfo.Found = false;
                    TableModel.Singleton.FindSeatInfo.ShowAvatar = false;
                    break;
                }
                case TaskType.TABLE_QUCIK_SATRT:
                {
                    bool flag2 = this.SendHallQueueJoin();
                    if (flag2)
                    {
                        return true;
                    }
                    // A seat is usable only if it was found and both table and chair are above
                    // zero. Otherwise the server is asked to pick a seat and start, with a waiting
                    // dialog and a timeout.
                    if (!TableModel.Singleton.FindSeatInfo.Found || (TableModel.Singleton.FindSeatInfo.Table <= 0) || (TableModel.Singleton.FindSeatInfo.Chair <= 0))
                    {
                        DialogMgr.ShowWaiting(true);
                        CommModule.SendFindSeatAndStart(0, 0, false);
                        // Set after sending, so the find-seat reply is handled as part of starting
                        // rather than as a suggestion.
                        this.mIsFindingSeatAndStart = true;
                        HelperTimer.Kill(this.mTimtOutTimer);
                        this.mTimtOutTimer = HelperTimer.Wait(10f, (TimerHandle) (() =>
                        {
                            base.Notify(NotifyType.TABLE_FIND_SEAT_TIMEOUT);
                            HelperTimer.Kill(this.mTimtOutTimer);
                        }), "null");
                        return true;
                    }
                    int table = TableModel.Singleton.FindSeatInfo.Table;
                    int chair = TableModel.Singleton.FindSeatInfo.Chair;
                    TableModel.Singleton.FindSeatInfo.Found = false;
                    TableModel.Singleton.FindSeatInfo.ShowAvatar = false;
                    table_data tableData = Eldeto.Common.HallLogic.m_tableDataManager.GetTableData((ushort) table);
                    // A table that is already playing is joined as a watcher. A table with no data
                    // is joined as a player.
                    bool watcher = (tableData != null) && tableData.IsPlaying();
                    return this.DoTaskEnterTable(table, chair, watcher, string.Empty);
                }
                case TaskType.UPDATE_TABLE_VIEW_TITLE:
                    base.Notify<int>(NotifyType.UPDATE_TABLE_VIEW_TITLE, (int) obj);
                    break;
            }
            return true;
        }

        /// <summary>
        /// An empty or null password selects the plain come-in requests, and any other password
        /// selects the password variants. Every path then clears the remembered seat and arms the
        /// entry timeout. The password variants narrow table to ushort and chair to byte, so chair
        /// 300 would arrive as 44. The timeout is killed by the self come-in reply, a come-in
        /// failure, OnEnterRoomResp, a self bank close or a heartbeat reset. Otherwise it logs a
        /// tracking event and notifies ENTER_TABLE_TIMEOUT.
        /// </summary>
        private bool DoTaskEnterTable(int table, int chair, bool watcher, string password = "")
        {
            if (string.IsNullOrEmpty(password))
            {
                if (watcher)
                {
                    CommModule.Singleton.WatcherComeinRoom(table, chair);
                }
                else
                {
                    CommModule.Singleton.ComeinRoom(table, chair);
                }
            }
            else
            {
                // The password is sent as UTF-8 bytes.
                byte[] buffer = Utils.Utf8StringToUtf8Bytes(password);
                if (watcher)
                {
                    CommModule.Singleton.WatcherComeinRoomPsw((ushort) table, (byte) chair, buffer);
                }
                else
                {
                    CommModule.Singleton.ComeinRoomPsw((ushort) table, (byte) chair, buffer);
                }
            }
            TableModel.Singleton.FindSeatInfo.Found = false;
            TableModel.Singleton.FindSeatInfo.ShowAvatar = false;
            HelperTimer.Kill(this.mTimtOutTimer);
            this.mTimtOutTimer = HelperTimer.Wait(10f, (TimerHandle) (() =>
            {
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE, BuryingID.EM_EventId.ENTERROOM_enter_table_time_out, BuryingID.EM_ViewId.TABLE, "DoTaskEnterTable 10秒超时器");
                base.Notify(NotifyType.ENTER_TABLE_TIMEOUT);
                HelperTimer.Kill(this.mTimtOutTimer);
            }), "null");
            return true;
        }

        /// <summary>
        /// Sends the table entry settings: minimum score, IP limit and a password converted to
        /// UTF-8 bytes. An empty password is still sent, as an empty byte array.
        /// </summary>
        private bool DoTaskSetEnterTableConfig(int iMinScore, byte byLimitIP, string password = "")
        {
            byte[] org_psw = Utils.Utf8StringToUtf8Bytes(password);
            CommModule.Singleton.SetEnterTableConfig(iMinScore, byLimitIP, org_psw);
            return true;
        }

        /// <summary>
        /// Accepts the section without any request, so TABLE_ENTER_TABLE_SECTION always reports
        /// success.
        /// </summary>
        private bool DoTaskEnterTableSection(int tableSection)
        {
            return true;
        }

        /// <summary>
        /// Only the self bank close cut type cancels the pending timeout. Other cut types leave it
        /// running.
        /// </summary>
        private void OnBankServerCut(WP_Bank_Server_Cut msg)
        {
            if (msg.CutType == WP_Bank_Server_Cut.OP.SELF_BANK_CLOSE)
            {
                HelperTimer.Kill(this.mTimtOutTimer);
            }
        }

        private void OnComeInRoomFail(WPServer_ComeInRoomFail msg)
        {
            DialogMgr.HideWaiting();
            base.Notify<string>(NotifyType.ENTER_ROOM_FAIL, msg.StateInfo);
        }

        /// <summary>
        /// A reply with a zero table or chair is a failure whatever the mode. A valid reply is
        /// stored and announced when the search came from quick find. When it came from quick
        /// start, a shorter follow-up timeout covers the server seating the player.
        /// </summary>
        private void OnFindSeatEx(WP_WPServerFindSeatRes msg)
        {
            DebugLog.Log("mIsFindingSeatAndStart ={0},table ={1},chair ={2} ", new object[] { this.mIsFindingSeatAndStart, msg.byRoomID, msg.byRoomStation });
            HelperTimer.Kill(this.mTimtOutTimer);
            // The timer is killed first on every path, so the 5f wait below replaces the
            // quick-start timeout instead of running beside it.
            if ((msg.byRoomID <= 0) || (msg.byRoomStation <= 0))
            {
                TableModel.Singleton.FindSeatInfo.Found = false;
                TableModel.Singleton.FindSeatInfo.ShowAvatar = false;
                base.Notify(NotifyType.TABLE_FIND_SEAT_FAIL);
            }
            else if (!this.mIsFindingSeatAndStart)
            {
                TableModel.Singleton.FindSeatInfo.Found = true;
                TableModel.Singleton.FindSeatInfo.Table = msg.byRoomID;
                TableModel.Singleton.FindSeatInfo.Chair = msg.byRoomStation;
                // The view receives the seat as ints under the keys "table" and "chair".
                Hashtable content = HelperHashTable.Hash(new object[] { "table", (int) msg.byRoomID, "chair", (int) msg.byRoomStation });
                base.Notify<Hashtable>(NotifyType.TABLE_FIND_SEAT_SUCCESS, content);
            }
            else
            {
                // No notification is sent here. Success is left to the self come-in or enter-room
                // reply, which kills this timer.
                this.mTimtOutTimer = HelperTimer.Wait(5f, (TimerHandle) (() =>
                {
                    CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE, BuryingID.EM_EventId.ENTERROOM_enter_table_time_out, BuryingID.EM_ViewId.TABLE, "WP_WPServerFindSeatRes 5秒超时器");
                    HelperTimer.Kill(this.mTimtOutTimer);
                    base.Notify(NotifyType.ENTER_TABLE_TIMEOUT);
                }), "null");
            }
        }

        private void OnGameBegin(WPServer_HALL_GameBegin msg)
        {
            this.RefreshLocalData(false);
        }

        private void OnGameEnd(WPServer_HALL_GameEnd msg)
        {
            this.RefreshLocalData(false);
        }

        private void OnGetUserComeInRoom(WP_WPServe_UserComeInRoom msg)
        {
            this.RefreshLocalData(false);
        }

        private void OnGetUserComeInRoomPsw(WP_WPServe_UserComeInRoomPsw msg)
        {
            this.RefreshLocalData(false);
        }

        private void OnHallLockRoom(WPServer_Hall_LockRoom msg)
        {
            this.RefreshLocalData(false);
        }

        /// <summary>
        /// A queue confirmation request shortens the wait: any earlier timeout is replaced by a 3f
        /// one, which ends in ENTER_TABLE_TIMEOUT unless an entry reply kills it first.
        /// </summary>
        private void OnHallQueueConfirmReq(WPServer_HallQueue_ConfirmReq msg)
        {
            HelperTimer.Kill(this.mTimtOutTimer);
            this.mTimtOutTimer = HelperTimer.Wait(3f, (TimerHandle) (() =>
            {
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE, BuryingID.EM_EventId.ENTERROOM_enter_table_time_out, BuryingID.EM_ViewId.TABLE, "WPServer_HallQueue_ConfirmReq 3秒超时器");
                base.Notify(NotifyType.ENTER_TABLE_TIMEOUT);
                HelperTimer.Kill(this.mTimtOutTimer);
            }), "null");
        }

        private void OnHallQueueJoinResp(WPServer_HallQueueJoinResult msg)
        {
        }

        private void OnHallUserComeInFail(WPServer_ComeInRoomFail msg)
        {
            HelperTimer.Kill(this.mTimtOutTimer);
            base.Notify<string>(NotifyType.ENTER_ROOM_FAIL, msg.StateInfo);
        }

        private void OnHallUserComeInFail21(WPServer_ComeInRoomFail21 msg)
        {
            HelperTimer.Kill(this.mTimtOutTimer);
            base.Notify<string>(NotifyType.ENTER_ROOM_FAIL, msg.StateInfo);
        }

        /// <summary>
        /// Come-in broadcasts for other users are ignored here. Only the player's own arrival ends
        /// the entry timeout and reports success.
        /// </summary>
        private void OnHallUserComeInRoomEx(WP_WPServe_UserComeInRoomEX msg)
        {
            if (msg._userID == PermanentModel.SelfInfo.UserID)
            {
                HelperTimer.Kill(this.mTimtOutTimer);
                base.Notify(NotifyType.ENTER_ROOM_SUCCESS);
            }
        }

        private void OnHallUserData22(WPServer_Hall_UserData22 msg)
        {
            this.RefreshLocalData(false);
        }

        private void OnHallUserReady(WPServer_HALL_UserReady msg)
        {
            this.RefreshLocalData(false);
        }

        /// <summary>
        /// When the user data belongs to the player, the logo is copied into the shared hall user
        /// data before the user-info notification, so the view reads the new logo.
        /// </summary>
        private void OnUserData(WPServer_UserData_Resp msg)
        {
            if (msg.UserData.dwUserId == PermanentModel.SelfInfo.UserID)
            {
                DebugLog.LogErr("xxx>>>{0}, {1}", new object[] { PermanentModel.SelfInfo.LogoID, msg });
                Eldeto.Common.HallLogic.UserDataEx.userData.iLogo = msg.UserData.iLogo;
                this.TaskUpdateUserInfo();
            }
        }

        private void OnUserExListResp(string list)
        {
            this.RefreshLocalData(false);
        }

        private void OnUserLeftRoom(WP_WPServer_UserLeftRoom msg)
        {
            this.RefreshLocalData(false);
        }

        private void OnWatchUserComeInRoomPsw(WP_WPServe_WatchUserComeInRoom msg)
        {
            this.RefreshLocalData(false);
        }

        private void OnYouLeftRoom(WPServer_YouLeftRoom msg)
        {
            this.RefreshLocalData(false);
        }

        private void OnYouLeftRoomScore(WPServer_YouLeftRoom_Score msg)
        {
            this.RefreshLocalData(false);
        }

        /// <summary>
        /// The timeout is cancelled before branching. Each branch calls the base handler and logs a
        /// tracking event, in a different order for reconnects and normal entries. A normal success
        /// loads the selected sub-game. A failure clears the selected table, then either returns to
        /// the hall (reconnect) or reports the reason to the view.
        /// </summary>
        protected override void OnEnterRoomResp(WPServer_EnterRoomResp msg)
        {
            DebugLog.Log("TABLECONTROLLER  WPServer_EnterRoomResp");
            HelperTimer.Kill(this.mTimtOutTimer);
            if (msg.Success)
            {
                if (this.mIsHandlingHeartMissedMsg)
                {
                    CommonManager.EventBuryingPoint<byte>(BuryingID.EM_ModuleId.RECONNECT, BuryingID.EM_ViewId.TABLE, BuryingID.EM_EventId.RECONNECT_login_game_success, BuryingID.EM_ViewId.TABLE, "扩展参数：房间id", msg.roomID);
                    base.OnEnterRoomResp(msg);
                    // Reconnected into room id 0, meaning no table to resume, so the view is asked
                    // to redraw with false.
                    if (msg.roomID <= 0)
                    {
                        base.Notify<bool>(NotifyType.REDRAW_VIEW, false);
                    }
                }
                else
                {
                    base.OnEnterRoomResp(msg);
                    CommonManager.EventBuryingPoint<byte>(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE, BuryingID.EM_EventId.ENTERROOM_enter_table_success, BuryingID.EM_ViewId.TABLE, "扩展参数：房间id", msg.roomID);
                    try
                    {
                        BaseSubGame curSelectSubGame = JYHallModel.Singleton.CurSelectSubGame;
                        // Asset-bundle games start through the Lua entry with their game name, and
                        // others load their scene by scene name. Both use the package name.
                        if (curSelectSubGame.GameInfo.IsAssetBundle)
                        {
                            CommonManager.EnterLuaGame(curSelectSubGame.GameName, curSelectSubGame.PkgName);
                        }
                        else
                        {
                            CommonManager.EnterGame(curSelectSubGame.GameSceneName, curSelectSubGame.PkgName);
                        }
                    }
                    catch (Exception exception)
                    {
                        DebugLog.LogException("TABLECONTROLLER ENTER GAME EXP:", exception, new object[0]);
                    }
                }
            }
            else
            {
                TableModel.Singleton.CurSelectTableId = 0;
                if (this.mIsHandlingHeartMissedMsg)
                {
                    CommonManager.EventBuryingPoint<string>(BuryingID.EM_ModuleId.RECONNECT, BuryingID.EM_ViewId.TABLE, BuryingID.EM_EventId.RECONNECT_login_game_fail, BuryingID.EM_ViewId.TABLE, "扩展参数：断线重连拉回对局失败原因", msg.RetInfo);
                    base.OnEnterRoomResp(msg);
                    this.ReturnToHall();
                }
                else
                {
                    base.OnEnterRoomResp(msg);
                    CommonManager.EventBuryingPoint<string>(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE, BuryingID.EM_EventId.ENTERROOM_enter_table_fail, BuryingID.EM_ViewId.TABLE, "扩展参数：进入座位失败原因", msg.RetInfo);
                    // Being seated in another game server is reported with that server's id, so
                    // the view can offer to go there. Other errors pass the server's text.
                    if (msg.FlagError == EM_ERR_ENTER_ROOM.EEER_PLAYING_IN_OTHER_ROOM)
                    {
                        base.Notify<int>(NotifyType.HALL_IN_OTHER_ROOM, msg.iSvrID_InOtherGS);
                    }
                    else
                    {
                        base.Notify<string>(NotifyType.ENTER_ROOM_FAIL, msg.RetInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on a background re-login during heartbeat-missed recovery. Ordinary logins are
        /// left to other handlers. A failed re-login goes back to login. A success tries to
        /// re-enter the room and returns to the hall when the room is unknown, cannot be jumped to,
        /// or does not answer before the 10f timeout.
        /// </summary>
        protected override void OnLoginResult(SCMLoginResult msg)
        {
            if (!PermanentModel.IsLogining && this.mIsHandlingHeartMissedMsg)
            {
                DebugLog.Log("TABLECONTROLLER SCMLoginResult");
                if (msg.Success)
                {
                    int serverID = (int) msg.UserData.serverID;
                    // A server id of 0 in the login data falls back to the room server selected
                    // before the disconnect.
                    if (serverID == 0)
                    {
                        serverID = TableModel.Singleton.CurSelectRoomServerId;
                    }
                    ServerRoom roomById = BaseSingleton<RoomManager>.Instance.GetRoomById(serverID);
                    if (roomById == null)
                    {
                        this.ReturnToHall();
                    }
                    else if (!CommonManager.CanJumpRoom(serverID))
                    {
                        this.ReturnToHall();
                    }
                    else
                    {
                        HelperTimer.Kill(this.mTimtOutTimer);
                        this.mTimtOutTimer = HelperTimer.Wait(10f, (TimerHandle) (() =>
                        {
                            CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.RECONNECT, BuryingID.EM_ViewId.TABLE, BuryingID.EM_EventId.RECONNECT_login_game_fail, BuryingID.EM_ViewId.TABLE, "10秒超时器");
                            HelperTimer.Kill(this.mTimtOutTimer);
                            this.ReturnToHall();
                        }), "null");
                        GameNode gameInfoByServerId = BaseSingleton<RoomManager>.Instance.GetGameInfoByServerId(serverID);
                        // Without game info for the server, the enter request is sent with game id
                        // 0.
                        int gameID = (gameInfoByServerId != null) ? gameInfoByServerId.gameID : 0;
                        CommModule.EnterRoom((ushort) serverID, (ushort) gameID);
                    }
                }
                else
                {
                    this.ReturnToLogin();
                }
            }
        }

        /// <summary>
        /// Returns true only when the request was sent. Callers treat true as "handled" and skip
        /// seat finding. The argument is always 1.
        /// </summary>
        private bool SendHallQueueJoin()
        {
            if (HallLogic.m_tableDataManager.m_GameServerInfo.CanQuene())
            {
                CommModule.Singleton.SendHallQueneJoin(1);
                return true;
            }
            return false;
        }

        /// <summary>
        /// With false, the view gets the model as it stands; only true rebuilds table data first.
        /// Every call in this class passes false.
        /// </summary>
        private void RefreshLocalData(bool refresh = false)
        {
            if (refresh)
            {
                TableModel.Singleton.RefreshAllTableDatas();
            }
            base.Notify<TableModel>(NotifyType.REFRESH_TABLES_VIEW, TableModel.Singleton);
        }

        /// <summary>
        /// Clears the reconnect flag and the timeout before loading the hall. Later login or
        /// enter-room replies then no longer take the recovery paths, and no timeout fires into the
        /// new scene.
        /// </summary>
        private void ReturnToHall()
        {
            RenbeRio.Singleton<UIViewManager>.Instance.HideUI<NetTipView>("Panel_NetTip", false);
            HelperTimer.Kill(this.mTimtOutTimer);
            base.mIsHandlingHeartMissedMsg = false;
            base.StopMessenger();
            HelperScene.LoadScenes("Hall");
        }

        /// <summary>
        /// Drops any remembered seat, pending timeout and waiting dialog before the base reset. A
        /// reconnect therefore starts with no request pending.
        /// </summary>
        protected override void ResetWhenHeartMissed()
        {
            TableModel.Singleton.FindSeatInfo.Found = false;
            TableModel.Singleton.FindSeatInfo.ShowAvatar = false;
            HelperTimer.Kill(this.mTimtOutTimer);
            DialogMgr.HideWaiting();
            base.ResetWhenHeartMissed();
        }

        private void TaskUpdateUserInfo()
        {
            base.Notify(NotifyType.HALL_UPDATE_USERINFO);
        }

        public override void InitView()
        {
        }
    }
}
