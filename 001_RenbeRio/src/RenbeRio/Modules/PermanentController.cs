/*
 * Singleton that, when constructed, registers keyed read/write callbacks with Pub and subscribes
 * handlers to hall and game-server network messages. Most handlers pass the message, or just a
 * signal, on as a NotifyType notification. A few act on shared state in PermanentModel, TableModel
 * and RoomManager. Reconnection state lives in PermanentModel: a cut-user-return message stores
 * CutUserReturn and may launch the selected sub-game, while the user's own room entry and every
 * enter-room response reset ServerId_CutReturn to 0. Enter-room service failures whose text passes
 * IsReLoginInfo raise a relogin dialog notification.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using LuaInterface;
using Eldeto.Common;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace RenbeRio.Modules
{
    public class PermanentController : ModuleController
    {
        /// <summary>
        /// Private, so the static Singleton field holds the only instance, and all listeners are
        /// wired exactly once, when that field is created.
        /// </summary>
        private PermanentController()
        {
            DebugLog.Log("PermanentController AddListener");            
            RegPubCBDic();
            //监听网络消息
            AddListener<WP_WPServer_Hint_Msg_Ex>(NetMsgType.WPM_ID_HALL_HINT_MSG_EX, OnHintMsgEx);//大厅输出消息1
            AddListener<WP_WPServer_Hint_Msg>(NetMsgType.WPM_ID_HALL_HINT_MSG, OnHintMsg);        //大厅输出消息2

            AddListener<WP_Bank_Server_Cut>(NetMsgType.WPM_ID_SERVER_CUT, OnServerCut);//大厅请求用户离开

            AddListener<WP_WPServe_UserComeInRoomEX>(NetMsgType.WPM_ID_HALL_USERCOMEINROOM_EX, OnUserComeInEx);
            AddListener<WP_WPServe_CutUser_Return>(NetMsgType.WPM_ID_HALL_CUTUSER_RETURN, OnCutUserReturn); //断线重连
            AddListener<WPServer_Hall_UserData22>(NetMsgType.WPM_ID_HALL_USERDATA22, OnHallUserData22);
            AddListener<SCMTaskResult>(NetMsgType.SCM_TASK_RESULT, OnSCMTaskResult); //网络连接中心结果回调
            AddListener<WPServer_EnterRoomResp>(NetMsgType.WPM2_ID_ENTER_ROOM_RESP, OnEnterRoomResp);
            AddListener<WPServer_BroadcastExtra_Msg>(NetMsgType.WPM_ID_BROADCASTEXTRA_MESSAGE, OnBroadcastExtra);
            AddListener<WPServer_GamePeripheral_Info_Resp>(NetMsgType.WPM2_ID_GAME_PERIPHERALINFO_RESP, OnPeripheralInfoResp);
            AddListener<_MS_MSG_Cash_Resp>(NetMsgType.WPM2_ID_MSG_CASH_RESP, OnMsgCashResp);
            AddListener<_MS_MSG_GoldIngots_Resp>(NetMsgType.WPM2_ID_USER_GOLDINGOTS_RESP, OnMsgGoldIngotResp);
            AddListener<WPServer_GSLoginMsg>(NetMsgType.WPM_ID_HALL_GSLOGINMSG, OnGSLoginMsg);
            AddListener<WPServer2_Update_Wealth>(NetMsgType.WPM2_ID_UPDATE_WEALTH, OnUpdateWealth);
            AddListener<Prop_RewardProp_Result13>(NetMsgType.UPDATE_REWARD_PROP, OnUpdateProp);
            AddListener<WPServer_GSUser_Resp>(NetMsgType.WPM_ID_GS_USERS_RESP, OnGetGSUser);
            AddListener<Json_Get_PushMessageResp>(NetMsgType.JSON_GET_PUSH_MESSAGE_RESP, OnGetPushMessResp);
            AddListener<Json_VipResp>(NetMsgType.JSON_GET_VIP_LIST_RESP, OnVipResp);
            AddListener<string>(NetMsgType.JSON_MSG_RANDOM_MATCH_ROOMS_EX_RESP, OnRandomMatchRoomsExResp);
        }
        void OnPeripheralInfoResp(WPServer_GamePeripheral_Info_Resp msg)
        {
        }

        public void OnVipResp(Json_VipResp msg)
        {
            this.Notify<Json_VipResp>(NotifyType.GET_VIP_DATA, msg);
        }

        void OnRandomMatchRoomsExResp(string msg)
        {
            // Only an Outer_Sanbox build whose non-null DebugInfo sets LoadRoomJson acts on this
            // message, replacing random-match room data with the bundled MultiRoom config.
            // Otherwise the message is ignored.
            if (VersionManager.VersionSetter.VersionType == EM_VersionType.Outer_Sanbox && PermanentModel.DebugInfo!=null && PermanentModel.DebugInfo.LoadRoomJson)
            {
                TextAsset textAsset = Singleton<ResourceManager>.Instance.LoadConfig("MultiRoom");
                if (textAsset != null && !string.IsNullOrEmpty(textAsset.text))
                {
                    DebugLog.Log("MultiRoom.json is loaded");
                    // The text is parsed as an int-keyed map of Json_RMRoomList and handed to
                    // RoomManager whole. A missing or empty asset leaves room data untouched.
                    var dic = HelperJson.ToObject<Dictionary<int, Json_RMRoomList>>(textAsset.text);
                    BaseSingleton<RoomManager>.Instance.InitDicRandomMatchRoomInfos(dic);
                }
            }
        }

        void OnGetPushMessResp(Json_Get_PushMessageResp msg)
        {
            this.Notify<Json_Get_PushMessageResp>(NotifyType.GET_PUSH_MESSAGE, msg);
        }

        void OnMsgCashResp(_MS_MSG_Cash_Resp msg)
        {
            this.Notify<_MS_MSG_Cash_Resp>(NotifyType.UPDATE_CASH, msg);
        }
        void OnMsgGoldIngotResp(_MS_MSG_GoldIngots_Resp msg)
        {
            this.Notify<_MS_MSG_GoldIngots_Resp>(NotifyType.UPDATE_GOLDINGOT, msg);
        }

        void OnUserComeInEx(WP_WPServe_UserComeInRoomEX msg)
        {
            // Only the local user's own arrival clears ServerId_CutReturn. Arrivals of other users
            // change nothing.
            if (msg._userID == PermanentModel.SelfInfo.UserID)
            {
                PermanentModel.ServerId_CutReturn = 0;
            }
        }

        void OnGSLoginMsg(WPServer_GSLoginMsg msg)
        {
            this.Notify<WPServer_GSLoginMsg>(NotifyType.GSLOGIN_MSG, msg);
        }

        void OnUpdateWealth(WPServer2_Update_Wealth msg)
        {
            Notify(NotifyType.UPDATE_WEALTH);
        }
        void OnUpdateProp(Prop_RewardProp_Result13 msg)
        {
            // Wealth is refreshed only when byResult equals 1 and the prop is the check-in card.
            // Every other reward result is ignored.
            if (msg.byResult == 1 && msg.wPropId == (int)EM_Send_Type_Id.TYPE_PROP_ID_CHECKIN_CARD)
            {
                Notify(NotifyType.UPDATE_WEALTH);
            }
        }

        void OnGetGSUser(WPServer_GSUser_Resp msg)
        {
            Notify(NotifyType.REFRESH_SERVERROOM_USERS);
        }

        void OnHintMsgEx(WP_WPServer_Hint_Msg_Ex msg)
        {
            // A message with any of bits 1024, 2048 or 4096 set in flag is dropped without
            // notification. For example, flag 3072 (1024|2048) is dropped, while flag 512 is
            // forwarded.
            if ((msg.flag & 2048) > 0
                || (msg.flag & 4096) > 0
                || (msg.flag & 1024) > 0
                || (msg.flag & 4096) > 0)
                return;

            Notify(NotifyType.HINT_MSG_EX, msg);
        }

        void OnHintMsg(WP_WPServer_Hint_Msg msg)
        {
            Notify(NotifyType.HINT_MSG, msg);
        }

        void OnServerCut(WP_Bank_Server_Cut msg)
        {
            Notify(NotifyType.SERVER_CUT, msg);
        }

        // 把退前台的事触发出来
        public void NotifyOnApplicationPause(bool getError)
        {
            Notify(NotifyType.ON_APPLICATION_PAUSE_FALSE);
        }

        public override void OnNetError()
        {
            Notify(NotifyType.NETWORK_ERROR);
        }

        //跳回房间
        void OnCutUserReturn(WP_WPServe_CutUser_Return msg)
        {
            // Both roomID and roomStation must be positive to count as a return target. Otherwise
            // CutUserReturn is set to null so no stale target remains.
            if (msg.roomID > 0 && msg.roomStation > 0)
            {
                PermanentModel.CutUserReturn = msg;
                // Inside a game scene only the stored message changes. From elsewhere, the
                // selected sub-game is entered, through the Lua path for asset-bundle games or by
                // scene name otherwise. With no selected sub-game nothing launches.
                if (!HelperScene.CurrentIsGameScene())
                {
                    var gameData = JYHallModel.Singleton.CurSelectSubGame;
                    if (gameData != null)
                    {
                        if (gameData.GameInfo.IsAssetBundle)
                            CommonManager.EnterLuaGame(gameData.GameName, gameData.PkgName);
                        else
                            CommonManager.EnterGame(gameData.GameSceneName, gameData.PkgName);//如果不在游戏中,断线重连拉回游戏,返回断线重连
                    }
                }
            }
            else
            {
                PermanentModel.CutUserReturn = null;
            }
        }

        void OnHallUserData22(WPServer_Hall_UserData22 msg)
        {
            // An empty list returns before Items[0] is read, avoiding an out-of-range access.
            if (msg.Items.Count < 1)
                return;
            WPServer_Hall_UserData22_Node data = msg.Items[0];
        }

        void OnEnterRoomResp(WPServer_EnterRoomResp msg)
        {
            DebugLog.Log("PermannentController, OnEnterRoomResp");
            // Only OK records judgeMoney for the current server. The listed room errors take no
            // action, and ServiceFailure inspects RetInfo.
            switch (msg.FlagError)
            {
                case EM_ERR_ENTER_ROOM.ERR_ENTER_ROOM_OK:
                    TableModel.Singleton.CurSelectServerJudgeMoney = msg.judgeMoney;
                    break;
                case EM_ERR_ENTER_ROOM.ERR_ENTER_ROOM_ROOM_MAX_USER_ERROR:   //房间人数已满
                case EM_ERR_ENTER_ROOM.FullPlay:                             //玩家已满
                case EM_ERR_ENTER_ROOM.ERR_ENTER_ROOM_OUT_OF_RANGE:          // 违背房间规定(房间要求)
                case EM_ERR_ENTER_ROOM.ERR_MINIG_CARD_ERROR:
                case EM_ERR_ENTER_ROOM.ERR_ENTER_ROOM_STATION_EXIST:         // 座位存在
                case EM_ERR_ENTER_ROOM.ERR_ENTER_ROOM_USERGAMENUM_ERROR:
                    break;
                case EM_ERR_ENTER_ROOM.ServiceFailure:                       //服务器切换
                    // TReLoginInfo fields are set before notifying, so listeners reading the
                    // singleton see this text with ShowDialog true.
                    if (PermanentController.IsReLoginInfo(msg.RetInfo))
                    {
                        TReLoginInfo.StrInfo = msg.RetInfo;
                        TReLoginInfo.ShowDialog = true;
                        this.Notify(NotifyType.RELOGIN_WITH_ACCOUNT_DIALOG, TReLoginInfo.Singleton);
                    }
                    break;
            }
            // Runs after every case, including codes not listed, so any enter-room response resets
            // the reconnect server id.
            PermanentModel.ServerId_CutReturn = 0;
        }

        void OnBroadcastExtra(WPServer_BroadcastExtra_Msg msg)
        {
        }
        void OnSCMTaskResult(SCMTaskResult taskResult)
        {
            CommModule.LogTime("msg= {0}", taskResult);
            // Successful tasks need nothing. Among failures only the link task raises a
            // notification; other task types are just logged above.
            if (taskResult.Success == true)
            {
                return;
            }

            switch (taskResult.TaskType)
            {
                case (int)EM_SCM_TASK.SCM_TASK_LINK:
                    {
                        Notify(NotifyType.TASK_CONNECT_ERROR);//网络连接中心失败
                    }
                    break;
                case (int)EM_SCM_TASK.SCM_TASK_SWITCHSERVER_HALL_TO_GAME://房间内的连接
                    break;
            }
        }
        /// <summary>
        /// 是否是“系统正在升级”之类的信息
        /// </summary>
        public static bool IsReLoginInfo(string info)
        {
            // True when info contains any of three fixed substrings. info must be non-null, since
            // Contains is called on it.
            return info.Contains("大厅") || info.Contains("中心数据库") || info.Contains("用户信息失败");
        }

        /// <summary>
        /// Created once. Its construction is what registers every listener above.
        /// </summary>
        public static readonly PermanentController Singleton = new PermanentController();

        private void RegPubCBDic()
        {
            Pub.RegReadWriteValueWithKey(PermanentModel.CbReadValueWithKey, PermanentModel.CbWriteValueWithKey);
        }

    }
}
