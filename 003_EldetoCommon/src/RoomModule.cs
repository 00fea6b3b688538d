/*
 * Keeps the client's view of game tables and seats in step with the server. HandleMessages takes
 * decoded messages and, for main id 4, routes each sub-id to a handler. Each handler casts the
 * object to its message struct and updates static state on HallLogic: the own user's info,
 * per-user records from m_hallUserDataManager, table_data objects from m_tableDataManager, and the
 * current table, chair and station. The Send methods build request structs and pass them to the
 * shared SyComPacker, returning its result. Stations are stored zero-based, one less than the
 * roomStation carried in messages.
 */
using System;

namespace Eldeto.Common
{
    public class RoomModule : BaseModule
    {
        /// <summary>
        /// The only instance. The constructor is private, so every caller shares this module and
        /// its base money.
        /// </summary>
        public static readonly RoomModule Singleton = new RoomModule();

        /// <summary>
        /// Base money for the room. It stays 0 until a sub-id 127 message arrives, and is read and
        /// written through BaseMoney.
        /// </summary>
        private int m_iBaseMoney;

        /// <summary>
        /// Every Send method below hands its struct to this shared packer and returns what SendMsg
        /// returns.
        /// </summary>
        private SyComPacker packer = SyComPacker.Singleton;

        private RoomModule()
        {
            m_iBaseMoney = 0;
        }

        /// <summary>
        /// Returns true for main id 2, for any main id other than 4, and for sub-ids of 4 not
        /// listed below. For listed sub-ids it returns false after the handler runs, including 67
        /// and 86, which run no handler. So ids 4/52 go to OnMsgUserComeInRoom and yield false,
        /// while 4/99 yields true with no state touched.
        /// </summary>
        protected override bool HandleMessages(ref byte idMain, ref byte idSub, ref object obj)
        {
            bool handled = false;
            if (idMain == 2)
            {
                handled = true;
                return handled;
            }

            if (idMain == 4)
            {
                switch (idSub)
                {
                    case 67:
                    case 86:
                    {
                    }
                        break;
                    case 92:
                        OnMsgFindSeatRes(obj);
                        break;
                    case 72:
                        OnMsgSelfComeInRoom(obj);
                        break;
                    case 52:
                        OnMsgUserComeInRoom(obj);
                        break;
                    case 45:
                        OnMsgUserComeInRoomPsw(obj);
                        break;
                    case 94:
                        OnMsgUserComeInRoomEx(obj);
                        break;
                    case 61:
                        OnMsgComeInRoomFail(obj);
                        break;
                    case 53:
                        OnMsgWatchUserComeInRoom(obj);
                        break;
                    case 83:
                        OnMsgHallUserReady(obj);
                        break;
                    case 84:
                        OnMsgHallGameBegin(obj);
                        break;
                    case 85:
                        OnMsgHallGameEnd(obj);
                        break;
                    case 93:
                        OnMsgRespTableUser(obj);
                        break;
                    case 54:
                        OnMsgUserLeftRoom(obj);
                        break;
                    case 51:
                        OnMsgHallCutuserReturn(obj);
                        break;
                    case 64:
                        OnMsgYouLeftRoomScore(obj);
                        break;
                    case 80:
                        OnUpdateScoreMoney(obj);
                        break;
                    case 63:
                        OnMsgYouLeftRoom(obj);
                        break;
                    case 127:
                        OnMsgBaseMoney(obj);
                        break;
                    default:
                        handled = true;
                        break;
                }
            }
            else
            {
                handled = true;
            }

            return handled;
        }

        /// <summary>
        /// Refreshes money, score and game counters after a result. For the own user, eMoney is
        /// also copied into exactly one currency field chosen by the server type: match games set
        /// MatchCoin, jetton games set Jetton, and all others set Gold.
        /// </summary>
        private void OnUpdateScoreMoney(object obj)
        {
            WP_WPServerUpdateScoreMoney data = (WP_WPServerUpdateScoreMoney)obj;

            if (data._userID == HallLogic.m_selfinfo.dwUserID)
            {
                // 自己的金币和得分修正
                HallLogic.m_selfinfo.iMoney = data.eMoney;
                HallLogic.m_selfinfo.iScores = data.iScore;

                if (HallLogic.m_tableDataManager.m_GameServerInfo.IsMatchGame())
                {
                    HallLogic.m_selfinfo.MatchCoin = data.eMoney;
                }
                else if (HallLogic.m_tableDataManager.m_GameServerInfo.IsJettonGame())
                {
                    HallLogic.m_selfinfo.Jetton = data.eMoney;
                }
                else
                {
                    HallLogic.m_selfinfo.Gold = data.eMoney;
                }
            }

            HallLogic.UserData user = HallLogic.m_hallUserDataManager.GetUser(data._userID);
            if (user != null)
            {
                user.eMoney = data.eMoney;
                user.lScores = data.iScore;
                // sResult 2 is the only value not counted as a played game. 0 counts only toward
                // lTotal, 1 adds a win, and -1 and -2 add a loss.
                if (data.sResult != 2)
                    user.lTotal++;
                switch (data.sResult)
                {
                    case 0:
                        return;
                    case 1:
                        user.lWin++;
                        return;
                    case -1:
                        user.lLose++;
                        return;
                    case -2:
                        user.lLose++;
                        // This check keeps the division below from dividing by zero.
                        if (user.lTotal == 0)
                            return;
                        // Adds an integer share of 100 spread over the total. With lTotal at 4
                        // after the increment above this adds 25; with 3 it adds 33.
                        user.bRunAway += (byte)(100 / user.lTotal);
                        return;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Restores the seat after reconnecting: roomStation 3 gives chair 3 and station 2.
        /// IsCutUserReturn stays true until one of the you-left-room handlers clears it.
        /// </summary>
        private void OnMsgHallCutuserReturn(object obj)
        {
            WP_WPServe_CutUser_Return data = (WP_WPServe_CutUser_Return)obj;

            HallLogic.curr_table = (byte)data.roomID;
            HallLogic.curr_chair = data.roomStation;
            HallLogic.curr_station = (byte)(data.roomStation - 1);
            HallLogic.IsCutUserReturn = true;
        }

        private void OnMsgFindSeatRes(object obj)
        {
            WP_WPServerFindSeatRes res = (WP_WPServerFindSeatRes)obj;
            // A zero table or chair in the reply leaves the current table, chair and station as
            // they were.
            if (res.byRoomID != 0 && res.byRoomStation != 0)
            {
                HallLogic.curr_table = res.byRoomID;
                HallLogic.curr_chair = res.byRoomStation;
                HallLogic.curr_station = (byte)(res.byRoomStation - 1);
            }
        }

        /// <summary>
        /// Records the seat on the user and adds them to the table, passing the server's minimum
        /// user count to table_data. The own-user station update further down runs even when the
        /// user record or table is unknown.
        /// </summary>
        private void OnMsgUserComeInRoom(object obj)
        {
            WP_WPServe_UserComeInRoom comeIn = (WP_WPServe_UserComeInRoom)obj;

            HallLogic.UserData user = HallLogic.m_hallUserDataManager.GetUser(comeIn._userID);
            if (user != null)
            {
                user.tableID = comeIn.roomID;
                user.chairID = comeIn.roomStation;
                table_data table =  HallLogic.m_tableDataManager.GetTableData(user.tableID);
                if (table != null)
                {
                    table.UserComeIn(user._userID, HallLogic.m_tableDataManager.m_GameServerInfo.tbInfo.iMinUsers);
                }
            }

            if (comeIn._userID == HallLogic.m_selfinfo.dwUserID)
            {
                HallLogic.curr_station = (byte)(comeIn.roomStation - 1);
            }
        }

        /// <summary>
        /// Same steps as OnMsgUserComeInRoom, then calls LockRoom on the table.
        /// </summary>
        private void OnMsgUserComeInRoomPsw(object obj)
        {
            WP_WPServe_UserComeInRoomPsw comeIn = (WP_WPServe_UserComeInRoomPsw)obj;

            HallLogic.UserData user = HallLogic.m_hallUserDataManager.GetUser(comeIn._userID);
            if (user != null)
            {
                user.tableID = comeIn.roomID;
                user.chairID = comeIn.roomStation;
                table_data table = HallLogic.m_tableDataManager.GetTableData(user.tableID);
                if (table != null)
                {
                    table.UserComeIn(user._userID, HallLogic.m_tableDataManager.m_GameServerInfo.tbInfo.iMinUsers);
                    table.LockRoom();
                }
            }

            if (comeIn._userID == HallLogic.m_selfinfo.dwUserID)
            {
                HallLogic.curr_station = (byte)(comeIn.roomStation - 1);
            }
        }

        /// <summary>
        /// Only the own user's entry is acted on. The whole message is kept in
        /// HallLogic.MsgSelfComeInRoomEX alongside the station.
        /// </summary>
        private void OnMsgUserComeInRoomEx(object obj)
        {
            WP_WPServe_UserComeInRoomEX comeInEx = (WP_WPServe_UserComeInRoomEX)obj;
            if (comeInEx.userID == HallLogic.m_selfinfo.dwUserID)
            {
                HallLogic.curr_station = (byte)(comeInEx.roomStation - 1);
                HallLogic.MsgSelfComeInRoomEX = comeInEx;
            }
        }

        private void OnMsgSelfComeInRoom(object obj)
        {
            WP_WPServe_SelfComeInRoom selfComeIn = (WP_WPServe_SelfComeInRoom)obj;
            // Messages carrying any other user id are ignored.
            if (selfComeIn.userID == HallLogic.m_selfinfo.dwUserID)
            {
                HallLogic.curr_station = (byte)(selfComeIn.roomStation - 1);
            }
        }

        private void OnMsgWatchUserComeInRoom(object obj)
        {
            WP_WPServe_WatchUserComeInRoom watcher = (WP_WPServe_WatchUserComeInRoom)obj;

            HallLogic.UserData user = HallLogic.m_hallUserDataManager.GetUser(watcher._userID);
            if (user != null)
            {
                // Adds 0x40 to bState before the seat fields are overwritten and WatcherComeIn
                // registers the user with the table.
                user.bState += 0x40;
                user.tableID = watcher.roomID;
                user.chairID = watcher.roomStation;
                table_data table = HallLogic.m_tableDataManager.GetTableData(user.tableID);
                if (table != null)
                {
                    if (HallLogic.m_tableDataManager.m_GameServerInfo.IsSubscribeSeatGame())
                    {
                        // 数据裸赛，观察者默认是预约者
                        // 另外，数据裸赛观察者只有清场才会有，一般情况是为空
                        HallLogic.UserData data = table.GetGameUserData(watcher.roomStation);
                        if (data == null)
                        {
                            user.Subscribe();  // 设置预约位置
                        }
                    }

                    table.WatcherComeIn(user._userID);
                }
            }

            if (watcher._userID == HallLogic.m_selfinfo.dwUserID)
            {
                HallLogic.curr_station = (byte)(watcher.roomStation - 1);
            }
        }

        private void OnMsgUserLeftRoom(object obj)
        {
            WP_WPServer_UserLeftRoom userLeft = (WP_WPServer_UserLeftRoom)obj;

            // The table comes from the tableID stored on the user record, not from the message.
            HallLogic.UserData user = HallLogic.m_hallUserDataManager.GetUser(userLeft._userID);
            if (user != null)
            {
                table_data table = HallLogic.m_tableDataManager.GetTableData(user.tableID);
                if (table != null)
                {
                    table.UserLeft(user._userID, false);
                }
            }

            if (userLeft._userID == HallLogic.m_selfinfo.dwUserID)
            {
                // Only the own departure resets the local station, to 0.
                HallLogic.curr_station = 0;
            }
        }

        private void OnMsgRoomMaster(object obj)
        {
            WPServer_RoomMaster data = (WPServer_RoomMaster)obj;
            
            return ;
        }

        /// <summary>
        /// Clears the reconnect flag and the cached table user list, then removes the own user from
        /// their table with true passed to UserLeft. A stored tableID of 0 skips the table step,
        /// and the station is reset to 0 in every case.
        /// </summary>
        private void OnMsgYouLeftRoomScore(object obj)
        {
            WPServer_YouLeftRoom_Score data = (WPServer_YouLeftRoom_Score)obj;

            HallLogic.IsCutUserReturn = false;
            HallLogic.table_users.Clear();

            HallLogic.UserData user = HallLogic.m_hallUserDataManager.GetUser(HallLogic.m_selfinfo.dwUserID);
            if (user != null && user.tableID != 0)
            {
                table_data table = HallLogic.m_tableDataManager.GetTableData(user.tableID);
                if (table != null)
                {
                    table.UserLeft(user._userID, true);
                }
            }

            HallLogic.curr_station = 0;
        }

        /// <summary>
        /// Differs from OnMsgYouLeftRoomScore: there is no tableID check, false is passed to
        /// UserLeft, and curr_station is left unchanged.
        /// </summary>
        private void OnMsgYouLeftRoom(object obj)
        {
            WPServer_YouLeftRoom data = (WPServer_YouLeftRoom)obj;

            HallLogic.IsCutUserReturn = false;
            HallLogic.table_users.Clear();

            HallLogic.UserData user = HallLogic.m_hallUserDataManager.GetUser(HallLogic.m_selfinfo.dwUserID);
            if (user != null)
            {
                table_data table = HallLogic.m_tableDataManager.GetTableData(user.tableID);
                if (table != null)
                {
                    table.UserLeft(user._userID, false);
                }
            }

            Debugger.LogTime("YouLeftRoom, table_users.Clear");
        }

        /// <summary>
        /// Marks the user ready on their stored table. If the user is missing, the tableID is 0 or
        /// the table is not found, it logs the case and changes nothing.
        /// </summary>
        private void OnMsgHallUserReady(object obj)
        {
            WPServer_HALL_UserReady userReady = (WPServer_HALL_UserReady)obj;
            HallLogic.UserData user = HallLogic.m_hallUserDataManager.GetUser(userReady.userID);
            if (user == null)
            {
                // 预约玩家
                Debugger.LogTimeErr("userdata is null: userId = {0}", userReady.userID);
                return;
            }

            if (user.tableID != 0)
            {
                table_data table = HallLogic.m_tableDataManager.GetTableData(user.tableID);
                if (table != null)
                {
                    table.UserReady(user._userID, HallLogic.m_tableDataManager.m_GameServerInfo.tbInfo.iMinUsers);
                }
                else
                {
                    Debugger.LogTimeErr("table_data is null: userId = {0},tableId = {1}", userReady.userID, user.tableID);
                }
            }
            else
            {
                Debugger.LogTimeErr("tableId is 0: userId = {0}", userReady.userID);
            }
        }

        /// <summary>
        /// Game begin and end look the table up by the message's roomID rather than by any user's
        /// tableID. An unknown table is ignored.
        /// </summary>
        private void OnMsgHallGameBegin(object obj)
        {
            WPServer_HALL_GameBegin gameBegin = (WPServer_HALL_GameBegin)obj;
            table_data table = HallLogic.m_tableDataManager.GetTableData(gameBegin.roomID);
            if (table != null)
            {
                table.GameBegin();
            }
        }

        private void OnMsgHallGameEnd(object obj)
        {
            WPServer_HALL_GameEnd gameEnd = (WPServer_HALL_GameEnd)obj;
            table_data table = HallLogic.m_tableDataManager.GetTableData(gameEnd.roomID);
            if (table != null)
            {
                table.GameEnd();
            }
        }
        

        private void OnMsgUserCut(object obj)
        {
            WPServer_UserCut cutuser = (WPServer_UserCut)obj;
        }

        private void OnMsgServerCut(object obj)
        {
            WP_Bank_Server_Cut serverCut = (WP_Bank_Server_Cut)obj;
        }

        private void OnMsgComeInRoomFail(object obj)
        {
            WPServer_ComeInRoomFail comeInFail = (WPServer_ComeInRoomFail)obj;
            Debugger.Log("come in room failed");
        }

        /// <summary>
        /// Replaces the cached table user list wholesale with the reply's Items.
        /// </summary>
        private void OnMsgRespTableUser(object obj)
        {
            WP_MSG_ID_TableUser_EX data = (WP_MSG_ID_TableUser_EX)obj;
            HallLogic.table_users.Clear();
            HallLogic.table_users.AddRange(data.Items);
        }

        private void OnMsgBaseMoney(object obj)
        {
            WPServer_Room_BaseMoney data = (WPServer_Room_BaseMoney)obj;
            // Stores the value for later reads through BaseMoney.
            this.BaseMoney = data.iBaseMoney;
            Debugger.Log("OnMsgBaseMoney");
        }

        public bool SendRoomLeft(byte byRequest)
        {
            WPServer_RoomLeft left = new WPServer_RoomLeft(byRequest);
            // byRequest is given to the constructor and also assigned to the field.
            left.byRequest = byRequest;
            return packer.SendMsg(left);
        }

        // 进入游戏桌
        public bool SendComeinRoom(ushort room, byte station)
        {
            // Sets the local station before sending, so station 2 gives 1 even before any reply
            // arrives. A later come-in reply for the own user sets it again.
            HallLogic.curr_station = (byte)(station - 1);
            
            WP_WPServer_ComeInRoom comein = new WP_WPServer_ComeInRoom();
            comein.roomID = room;
            comein.roomStation = station;

            return packer.SendMsg(comein);
        }
        public bool SendComeinRoomPsw(ushort room, byte station, byte[] psw)
        {
            // Same early station update as SendComeinRoom; the password bytes go straight into the
            // struct.
            HallLogic.curr_station = (byte)(station - 1);

            WP_WPServer_ComeInRoom_PSW comein = new WP_WPServer_ComeInRoom_PSW(room, station, psw); 
            return packer.SendMsg(comein);
        }

        // 旁观
        public bool SendWatcherComeinRoom(ushort room, byte station)
        {
            // Unlike taking a seat, watching leaves curr_station alone until the watch reply
            // arrives.
            WP_WPServer_WatchComeInRoom watcher = new WP_WPServer_WatchComeInRoom();
            watcher.roomID = room;
            watcher.roomStation = station;

            return packer.SendMsg(watcher);
        }
        public bool SendWatcherComeinRoomPsw(ushort room, byte station, byte[] psw)
        {
            WP_WPServer_WatchComeInRoom_PSW watcher = new WP_WPServer_WatchComeInRoom_PSW(room, station, psw);
            return packer.SendMsg(watcher); 
        }

        public bool SendLuckyCoinAutoBuy(byte bAutoBuy)
        {
            GS_LuckyCoin_Set_AutoBuy_Req buy = new GS_LuckyCoin_Set_AutoBuy_Req(bAutoBuy);
            return packer.SendMsg(buy);
        }
        public bool SendLuckyCoinOrderReq(short sReserved)
        {
            GS_LuckyCoin_Order_Req buy = new GS_LuckyCoin_Order_Req(sReserved);
            return packer.SendMsg(buy);
        }

        // 发送玩家自己已准备好
        public bool SendIAmReady(byte byRequest)
        {
            WPServer_Room_IamReady ready = new WPServer_Room_IamReady();
            ready.byRequest = byRequest;

            return packer.SendMsg(ready);
        }

        public bool SetEnterTableConfig(int iMinScore, byte byIPLimit, byte[] psw)
        {
            // Sends the table entry settings (minimum score, IP limit byte and password) packed
            // into one WPServer_Config29.
            WPServer_Config29 config = new WPServer_Config29(iMinScore, byIPLimit, psw);
            return packer.SendMsg(config);
        }

        public bool SendReqCutGameServ(byte byRequest)
        {
            WP_WPServe_User_CutGameServer msg = new WP_WPServe_User_CutGameServer();
            msg.byRequest = byRequest;
            return packer.SendMsg(msg);
        }


        public bool SendFindSeatReq(byte byRequest)
        {
            WP_WPServerFindSeat req = new WP_WPServerFindSeat(byRequest);

            return packer.SendMsg(req);
        }

        public int BaseMoney
        {
            get { return m_iBaseMoney; }
            // Plain accessor; OnMsgBaseMoney writes through this setter.
            set { m_iBaseMoney = value; }
        }

        public bool SendKickUser(uint userID)
        {
            WPServer_Hall_KickUser msg = new WPServer_Hall_KickUser();
            msg.userID = userID;

            return packer.SendMsg(msg);
        }

        public bool SendAllowWatcher(byte bAllow)
        {
            GS_Hall_AllowWatcher msg = new GS_Hall_AllowWatcher();
            msg.bAllow = bAllow;

            return packer.SendMsg(msg);
        }
    }
}
