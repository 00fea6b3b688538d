/*
 * Names the message ids defined in the Eldeto.Common tables with two enums: enMainMsg for a
 * packet's main id and enSubMsg for its sub id. Most members copy a table constant from Msg,
 * WpMsgs, WpMsgs2 or ProtocalCenter, so they change with those tables at the next build. Members
 * written as plain numbers stay as they are. A sub id names a message only together with its main
 * id. The section comments inside enSubMsg say which main member each block belongs to, and those
 * blocks are interleaved rather than grouped once.
 */
using Eldeto.Common;

namespace RenbeRio
{
    /// <summary>
    /// Message ids as the common layer hands them to the UI (MsgItem.idMain, MsgItem.idSub): the main
    /// ids of Msg and the sub ids its message tables (Dicts, Msg, WpMsgs, WpMsgs2) give each packet.
    /// </summary>
    public class Define
    {
        /// <summary>
        /// Every member has an explicit value, so reordering lines changes no number. Casting a
        /// received main id, as in (enMainMsg)idMain, always succeeds: a number with no member
        /// becomes an unnamed value that only a switch's default branch catches.
        /// </summary>
        public enum enMainMsg
        {
            /// <summary>
            /// Five of the seven main ids copy Msg constants; the other two are numbers fixed
            /// below.
            /// </summary>
            MS_MSG_BASE = Msg.CMain,
            MS_MSG_WC_COMMON = Msg.WCMain,
            /// <summary>
            /// The WPM2 blocks of enSubMsg pair with this member (Msg.WMain), and the WP blocks
            /// pair with MS_MSG_WP_COMMON (Msg.WPMain), despite the similar names.
            /// </summary>
            MS_MSG_WPM2_COMMON = Msg.WMain,
            MS_MSG_WP_COMMON = Msg.WPMain,
            MS_MSG_WPM_CONN = Msg.WRMain,
            /// <summary>
            /// If a Msg main constant ever equalled 8 or 18, two members here would share a value,
            /// and a switch naming both would fail to compile with a duplicate case.
            /// </summary>
            MS_PROP = 8,
            /// <summary>
            /// Its only sub member below is MS_MSG_PYTHON_MSG, 54.
            /// </summary>
            MS_MSG_PYTHON = 18,
        }

        /// <summary>
        /// Sub ids of every main id share this one enum, and C# lets two members hold the same
        /// number, which sub ids of different mains can do. Such a number alone can't tell them
        /// apart: ToString may return either name, and a switch listing both won't compile, so test
        /// idMain before the sub id. Each member has an explicit value; a member added without one
        /// would take the previous member's value plus one.
        /// </summary>
        public enum enSubMsg
        {
            // MS_MSG_BASE
            MS_MSG_SCM_FAST_REGISTER_RESULT = Msg.SCMFastRegResult,
            /// <summary>
            /// This member takes Msg's disconnect-or-heartbeat id, so whatever that one Msg id
            /// reports arrives under this name.
            /// </summary>
            MS_MSG_SCM_HEARTBEAT_MISSED = Msg.SCMDisconnectOrHeartMissed,
            MS_MSG_SCM_LOGIN_RESULT = Msg.SCMLoginResult,
            MS_MSG_SCM_REGISTER_RESULT = Msg.SCMRegResult,
            /// <summary>
            /// EM_SCM_TASK lists the task codes for this result's TaskType: 160 for linking and 163
            /// for switching from hall to game server.
            /// </summary>
            MS_MSG_SCM_TASK_RESULT = Msg.SCMTaskResult,

            // MS_MSG_WC_COMMON
            MS_MSG_WCM_ID_ISP_QUERE_CMD = Msg.WCServer_IspQueryCmd,

            // MS_MSG_WP_COMMON
            MS_MSG_WPM_ID_3RDPARTYDATA_COMMON = Msg.WPServer_3rdPartyData_Common,
            MS_MSG_WPM_ID_3RDPARTYDATA_PROXY = Msg.WPServer_3rdPartyData_Proxy,
            MS_MSG_WPM_ID_3RDPARTYDATA_SPECIAL = Msg.WPServer_3rdPartyData_Special,
            /// <summary>
            /// The WP_COMMON block mixes Msg and WpMsgs ids, so its numbers come from two tables;
            /// if one of each ever matched, both members would name one WP_COMMON message.
            /// </summary>
            MS_MSG_WPM_ID_ACTIVITY_RESP = WpMsgs.WP_MSG_ID_ACTIVITY_RESP,
            MS_MSG_WPM_ID_BIND_MOBILE_RESP = Msg.WPServer_Bind_Mobile_Resp,
            MS_MSG_WPM_ID_BROADCASTEX_MESSAGE = WpMsgs.WP_MSG_ID_BROADCASTEX_MESSAGE,
            MS_MSG_WPM_ID_BROADCAST_MESSAGE = Msg.WPServer_Broadcast_Msg,
            MS_MSG_WPM_ID_BROADCASTEXTRA_MESSAGE = Msg.WPServer_BroadcastExtra_Msg,
            MS_MSG_WPM_ID_CHANGEPSW_RES = Msg.WPServer_ChangePSW_Res,
            MS_MSG_WPM_ID_CHANGE_LOGO_RESP = Msg.WPServer_ChangeLogo_Resp,
            MS_MSG_WPM_ID_ENTER_FINAL_MATCH = WpMsgs.WP_MSG_ID_ENTER_FINAL_MATCH,
            /// <summary>
            /// The bonus pool pair take Msg's GS_ constants yet sit in the WP_COMMON block.
            /// </summary>
            MS_MSG_WPM_ID_HALL_SET_BONUS_POOL = Msg.GS_Set_Bonus_Pool,
            MS_MSG_WPM_ID_HALL_UPDATE_BONUS_POOL = Msg.GS_Update_Bonus_Pool,
            MS_MSG_WPM_ID_BIND_MAC_RESP = Msg.WPServer_Bind_Mac_Resp,
            MS_MSG_WPM_ID_BIND_MAX_GETCODE_RES = Msg.WPServer_Bind_Mac_GetCode_Res,
            /// <summary>
            /// This member and the next nine map the GS_LuckyCoin constants of Msg one to one.
            /// </summary>
            MS_MSG_WPM_ID_LUCKY_TABLEINDEX_LIST = Msg.GS_LuckyCoin_TableIndex_List,
            MS_MSG_WPM_ID_LUCKY_OPENTIME_LIST_RESP = Msg.GS_LuckyCoin_TimeRange_List,
            MS_MSG_WPM_ID_LUCKY_PRISE_LIST = Msg.GS_LuckyCoin_LuckyPrise_List,
            MS_MSG_WPM_ID_LUCKY_ORDER_RES = Msg.GS_LuckyCoin_Order_Res,
            MS_MSG_WPM_ID_LUCKY_BUY_RESP = Msg.GS_LuckyCoin_Buy_Resp,
            MS_MSG_WPM_ID_LUCKY_SET_AUTOBUY_RESP = Msg.GS_LuckyCoin_Set_AutoBuy_Resp,
            MS_MSG_WPM_ID_LUCKY_USER_STATUS = Msg.GS_LuckyCoin_User_Status,
            MS_MSG_WPM_ID_LUCKY_EXCHANGEPRISE_RES = Msg.GS_LuckyCoin_ExchangePrise_Res,
            MS_MSG_WPM_ID_LUCKYCOIN_CONFIG_2 = Msg.GS_LuckyCoin_Config_2,
            MS_MSG_WPM_ID_LUCKY_ISOPEN = Msg.GS_LuckyCoin_IsOpen,
            MS_MSG_WPM_ID_GAMEBEGIN_RESP = Msg.WPServer_GameBegin_Resp,
            MS_MSG_WPM_ID_GAMECUSTOMERINFO_RES = Msg.WPServer_GameCustomerInfo_Resp,
            MS_MSG_WPM_ID_GAMEFEE = Msg.WPServer_Room_GameFee,
            MS_MSG_WPM_ID_GETCHECKCODE_RES = Msg.WPServer_GetCheckCode_Res,
            MS_MSG_WPM_ID_GETNEWPASSWORD_RES = Msg.WPServer_GetNewPassword_Res,

            // MS_MSG_WPM2_COMMON
            MS_MSG_WPM_ID_GET_BINDINFO_RES_2 = WpMsgs2.WP_MSG_ID_GET_BINDINFO_RES_2,

            // MS_MSG_WP_COMMON
            MS_MSG_WPM_ID_GS_USERS_RESP = Msg.WPServer_GSUser_Resp,
            /// <summary>
            /// The plain and the 21 come-in-room failures are separate Msg ids, so a handler
            /// written for one does not receive the other.
            /// </summary>
            MS_MSG_WPM_ID_HALL_COMEINROOM_FAIL = Msg.WPServer_ComeInRoomFail,
            MS_MSG_WPM_ID_HALL_COMEINROOM_FAIL21 = Msg.WPServer_ComeInRoomFail21,
            MS_MSG_WPM_ID_HALL_PLAYINGROOM_LIST = Msg.WPServer_Hal_PlayingRoomList,
            MS_MSG_WPM_ID_HALL_CUTUSER_RETURN = Msg.WP_WPServe_CutUser_Return,
            MS_MSG_WPM_ID_HALL_FINDSEAT_RES = Msg.WP_WPServerFindSeatRes,
            MS_MSG_WPM_ID_HALL_GAMEBEGIN = Msg.WPServer_HALL_GameBegin,
            MS_MSG_WPM_ID_HALL_GAMEEND = Msg.WPServer_HALL_GameEnd,
            MS_MSG_WPM_ID_HALL_GSLOGINMSG = Msg.WPServer_GSLoginMsg,
            MS_MSG_WPM_ID_HALL_HINT_MSG = Msg.WP_WPServer_Hint_Msg,
            MS_MSG_WPM_ID_HALL_HINT_MSG_EX = Msg.WP_WPServer_Hint_Msg_Ex,
            MS_MSG_WPM_ID_HALL_LOGIN_RET = Msg.WPServer_HallLogin_Ret,
            MS_MSG_WPM_ID_HALL_PORPERTYEX = Msg.WPServer_Hall_PropertyEX,
            MS_MSG_WPM_ID_HALL_QUEUE_INFO = Msg.WPServer_HallQueueInfo,
            MS_MSG_WPM_ID_HALL_QUEUE_JOIN_RESP = Msg.WPServer_HallQueueJoinResult,
            MS_MSG_WPM_ID_HALL_SERVERINFO21 = Msg.WPServer_Hall_ServerInfo21,
            MS_MSG_WPM_ID_HALL_TABLEUSER_EX = Msg.WP_MSG_ID_TableUser_EX,
            MS_MSG_WPM_ID_HALL_UPDATEEMONEY = Msg.WP_WPServerUpdateScoreMoney,
            MS_MSG_WPM_ID_HALL_UPDATESPECIAL = WpMsgs.WP_MSG_ID_HALL_UPDATESPECIAL,
            MS_MSG_WPM_ID_HALL_WATCHERCOMEIN = Msg.WP_WPServe_WatchUserComeInRoom,
            MS_MSG_WPM_ID_HALL_USERCOMEINROOM_EX = Msg.WP_WPServe_UserComeInRoomEX,
            MS_MSG_WPM_ID_HALL_USERCOMEINROOM = Msg.WP_WPServe_UserComeInRoom,
            MS_MSG_WPM_ID_HALL_USERCOMEINROOM_PSW = Msg.WP_WPServe_UserComeInRoomPsw,
            MS_MSG_WPM_ID_HALL_USERDATA22 = Msg.WPServer_Hall_UserData22,
            MS_MSG_WPM_ID_HALL_USERLEFT = Msg.WP_WPServer_UserLeft,
            MS_MSG_WPM_ID_HALL_USERLEFTROOM = Msg.WP_WPServer_UserLeftRoom,
            MS_MSG_WPM_ID_HALL_USERLEFTROOM_EX = Msg.WP_WPServer_UserLeftRoomEx,
            MS_MSG_WPM_ID_HALL_USERREADY = Msg.WPServer_HALL_UserReady,
            MS_MSG_WPM_ID_HALL_USER_CUTGAMESERVER_RET = Msg.WP_WPServe_User_CutGameServer_Ret,
            MS_MSG_WPM_ID_HALL_YOULEFTROOM = Msg.WPServer_YouLeftRoom,
            MS_MSG_WPM_ID_HALL_YOULEFTROOM_SCORE = Msg.WPServer_YouLeftRoom_Score,
            MS_MSG_WPM_ID_HALL_YOURGAMEDATA22 = Msg.WPServer_YourGameData22,
            MS_MSG_WPM_ID_ITEMEFFECT_CONFIG_INFO = Msg.WPServer_ItemEffectConfigInfo,
            MS_MSG_WPM_ID_ITEM_ACTION_RESP = Msg.WPServer_ItemActionResp,
            MS_MSG_WPM_ID_ITEM_CONFIG_INFO = Msg.WPServer_ItemConfigInfo,
            MS_MSG_WPM_ID_ITEM_KICK_USER_RESP = Msg.WPServer_ItemKickUserResp,
            MS_MSG_WPM_ID_LOGIN_RET = Msg.WPServer_Login_Ret,
            MS_MSG_WPM_ID_MAIL_RESP = WpMsgs.WP_MSG_ID_MAIL_RESP,
            MS_MSG_WPM_ID_MATCH_RANK_LIST = WpMsgs.WP_MSG_ID_MATCH_RANK_LIST,

            // MS_MSG_WPM2_COMMON
            MS_MSG_WPM_ID_MOBILE_BIND_USERID = WpMsgs2.WP_MSG_ID_MOBILE_BIND_USERID,

            // MS_MSG_WP_COMMON
            MS_MSG_WPM_ID_MODIFY_INFO_RES = Msg.WPServer_Modify_Info_Res,
            /// <summary>
            /// WpMsgs supplies this notice id; the notice-ad id further down comes from WpMsgs2 and
            /// belongs to the WPM2 block, so the two never share a main id.
            /// </summary>
            MS_MSG_WPM_ID_NOTICE_RESP = WpMsgs.WP_MSG_ID_NOTICE_RESP,
            MS_MSG_WPM_ID_ONLINEFEE = Msg.WPServer_Room_OnlineFee,
            MS_MSG_WPM_ID_PERFECT_AWARDINFO_RESP = WpMsgs.WP_MSG_ID_PERFECT_AWARDINFO_RESP,
            MS_MSG_WPM_ID_PROXY_MESSAGE = Msg.WPServer_Message,
            MS_MSG_WPM_ID_PSWCHANGE_RESP = Msg.WPServer_PSWChange_Resp,
            MS_MSG_WPM_ID_RESP_EXTRAINFO = WpMsgs.WP_MSG_ID_RESP_EXTRAINFO,
            MS_MSG_WPM_ID_RESP_GAMEUSER_NUM = Msg.WPServer_Resp_GameUser_Num,
            MS_MSG_WPM_ID_RESP_LOGINPRISEINFO = Msg.WPServer_RespLoginPriseInfo,
            MS_MSG_WPM_ID_RESP_PICTURE = WpMsgs.WP_MSG_ID_RESP_PICTURE,
            MS_MSG_WPM_ID_RES_JETTONMONEY = Msg.WPServer_Res_JettonMoney,
            MS_MSG_WPM_ID_ROOM_USERCHAT = Msg.WPServer_HALL_UserChat,
            MS_MSG_WPM_ID_SAY_ICON = Msg.WPServer_SayIcon,
            MS_MSG_WPM_ID_SAY_ICON_RESP = Msg.WPServer_SayIconResp,
            MS_MSG_WPM_ID_SERVER_CUT = Msg.WP_Bank_Server_Cut,
            MS_MSG_WPM_ID_SERVER_TIME_RESP = Msg.WP_WPServer_ServerTimeResp,
            MS_MSG_WPM_ID_SHOP_BUY_RESP = WpMsgs.WP_MSG_ID_SHOP_BUY_RESP,
            MS_MSG_WPM_ID_SHOP_CONFIG_INFO = WpMsgs.WP_MSG_ID_SHOP_CONFIG_INFO,
            MS_MSG_WPM_ID_TASK_ANTETYPE_RESP = WpMsgs.WP_MSG_ID_TASK_ANTETYPE_RESP,
            MS_MSG_WPM_ID_TASK_INFOEX_RESP = WpMsgs.WP_MSG_ID_TASK_INFOEX_RESP,
            MS_MSG_WPM_ID_TASK_FETCHPRISE_RESP = WpMsgs.WP_MSG_ID_TASK_FETCHPRISE_RESP,
            MS_MSG_WPM_ID_TASK_NOTICE_STATE = WpMsgs.WP_MSG_ID_TASK_NOTICE_STATE,
            MS_MSG_WPM_ID_TASK_PRISEINFO_RESP = WpMsgs.WP_MSG_ID_TASK_PRISEINFO_RESP,
            MS_MSG_WPM_ID_TASK_REWARD_ICONURL = WpMsgs.WP_MSG_ID_TASK_REWARD_ICONURL,
            MS_MSG_WPM_ID_TASK_REWARD_RESP = WpMsgs.WP_MSG_ID_TASK_REWARD_RESP,
            MS_MSG_WPM_ID_TASK_REWARD_UPDATE = WpMsgs.WP_MSG_ID_TASK_REWARD_UPDATE,
            MS_MSG_WPM_ID_TASK_SINGLE_RESP = WpMsgs.WP_MSG_ID_TASK_SINGLE_RESP,
            MS_MSG_WPM_ID_TASK_USERINFO_RESP = WpMsgs.WP_MSG_ID_TASK_USERINFO_RESP,
            MS_MSG_WPM_ID_USERDATA_EX_RESP = Msg.WPServer_UserData_Resp,
            MS_MSG_WPM_ID_USER_COMMONINFO_RES = Msg.WPServer_CommonInfo_Res,
            MS_MSG_WPM_ID_USER_DASHIFENG_UPDATE = WpMsgs.WP_MSG_ID_USER_DASHIFENG_UPDATE,
            MS_MSG_WPM_ID_USER_EFFECT_LIST = Msg.WPServer_UserEffectList,
            MS_MSG_WPM_ID_USER_GOLDINGOTSBACK_STAT_RESP = WpMsgs.WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_RESP,
            MS_MSG_WPM_ID_USER_ITEM_RESP = Msg.WPServer_UserItemResp,
            MS_MSG_WPM_ID_USER_PICKUP_GOLDINGOTSBACK_RESP = WpMsgs.WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_RESP,
            MS_MSG_WPM_ID_USE_ITEM_RESP = Msg.WPServer_UseItemResp,
            MS_MSG_WPM_ID_VIP_CONFIG_CARD_INFO = WpMsgs.WP_MSG_ID_VIP_CONFIG_CARD_INFO,
            MS_MSG_WPM_ID_VIP_CONFIG_CLASSRIGHT_INFO = WpMsgs.WP_MSG_ID_VIP_CONFIG_CLASSRIGHT_INFO,
            MS_MSG_WPM_ID_VIP_CONFIG_RIGHT_INFO = WpMsgs.WP_MSG_ID_VIP_CONFIG_RIGHT_INFO,
            MS_MSG_WPM_ID_VIP_MODIFY_NICKNAME_RESP = WpMsgs.WP_MSG_ID_VIP_MODIFY_NICKNAME_RESP,
            MS_MSG_WPM_ID_WEALTHBOX_RESP = Msg.WPServer_WealthBoxResp,
            /// <summary>
            /// Despite its WRM prefix, this member sits in the WP_COMMON block with a WPServer id
            /// from Msg, not with the MS_MSG_WPM_CONN members.
            /// </summary>
            MS_MSG_WRM_HALL_LOCK_ROOM = Msg.WPServer_Hall_LockRoom,

            // MS_MSG_WPM2_COMMON
            MS_MSG_WPM2_ID_DALLY_RESP = 66,
            /// <summary>
            /// Like DALLY_RESP above, this block's plain numbers are fixed here rather than read
            /// from WpMsgs2. They don't follow that table and must stay distinct from the WpMsgs2
            /// and Msg ids used in the same block.
            /// </summary>
            MS_MSG_WPM2_ID_FAST_CHARGE_HINT = 52,
            MS_MSG_WPM2_ID_GAME_CHECK_COMMON_VERSION_RESP = 85,
            MS_MSG_WPM2_ID_GAME_PERIPHERALINFO_RESP = 83,
            MS_MSG_WPM2_ID_GET_LOGIN_INFO_RESP = WpMsgs2.WP_MSG_ID_GET_LOGIN_INFO_RESP,
            MS_MSG_WPM2_ID_MOBILE_RESET_PSW_RESP = Msg.WPServer_Mobile_Reset_Psw_Resp,
            /// <summary>
            /// Example of pairing: this WPM2 member is 40, while MS_MSG_WPM_ID_MODIFY_INFO_RES
            /// holds whatever Msg.WPServer_Modify_Info_Res holds under WP_COMMON, so a modify-info
            /// reply is told apart by idMain as well as idSub.
            /// </summary>
            MS_MSG_WPM2_ID_MODIFY_INFO_RESP = 40,
            MS_MSG_WPM2_ID_NEW_BIND_MOBILE_RESP = Msg.WPServer_New_Bind_Mobile_Resp,
            MS_MSG_WPM2_ID_RANK_GRADE_RESP = WpMsgs2.WP_MSG_ID_RANK_GRADE_RESP,
            MS_MSG_WPM2_ID_RANK_TREASURE_RESP = WpMsgs2.WP_MSG_ID_RANK_TREASURE_RESP,
            MS_MSG_WPM2_ID_RECOVER = 69,
            MS_MSG_WPM2_ID_RECOVER_ROOMPLAYER = 75,
            MS_MSG_WPM2_ID_ROOM_USERSTATES_CHANGE = WpMsgs2.WP_MSG_ID_ROOM_USERSTATES_CHANGE,
            MS_MSG_WPM2_ID_SHOP_BATCH_BUY_RESP = 62,
            MS_MSG_WPM2_ID_SUM_RESP = 68,
            MS_MSG_WPM2_ID_SUPPLEMENT_RESP = 70,
            MS_MSG_WPM2_ID_TASK_RANDOMDESC_RESP = 23,
            MS_MSG_WPM2_ID_TASK_RANDOM_RESULT = 24,
            MS_MSG_WPM2_ID_UPDATETALLY = WpMsgs2.WP_MSG_ID_UPDATETALLY,
            MS_MSG_WPM2_ID_WATCHER_SITDOWN_RESP = 51,
            MS_MSG_WPM2_ID_GAME_EFFECT_RESP = 87,
            MS_MSG_WPM2_ID_GET_GAME_EFFECT_CONFIG_RESP = 89,
            /// <summary>
            /// The WPM2 block draws on three sources: WpMsgs2, Msg (as here) and plain numbers.
            /// </summary>
            MS_MSG_WPM2_ID_ENTER_ROOM_RESP = Msg.WPServer_EnterRoomResp,
            MS_MSG_WPM2_ID_REDPACKET_FETCH_RESP = 27,
            MS_MSG_WPM2_ID_REDPACKET_RANKLIST_RESP = 29,
            MS_MSG_WPM2_ID_NOTICE_AD_RESP = WpMsgs2.WP_MSG_ID_NOTICE_AD_RESP,
            MS_MSG_WPM2_ID_GET_WEBSN_RESP = Msg.WP_WPServerGetWebSnResp,
            MS_MSG_WPM2_ID_NEWBIE_RESP = 74,
            MS_MSG_WPM2_ID_TASK_ACTICITYSTATE = 25,
            /// <summary>
            /// The account verification reply is 91 in the WPM2 block and 49 in the WRM block, one
            /// member per main id.
            /// </summary>
            MS_MSG_WPM2_ID_VERIFICATIONACCOUNT_RESP = 91,
            MS_MSG_WPM2_ID_REAL_NAME_RESP = Msg.WPServer2_RealName_Resp,
            /// <summary>
            /// 95 is the plain record-user-info reply; its 3rd-party variant further down is 113.
            /// </summary>
            MS_MSG_WPM2_ID_RECORD_USER_INFO_RESP = 95,
            MS_MSG_WPM2_ID_SAFEBOX_RESETPSW_RESP = Msg.WPServer2_Safebox_ResetPsw_Resp,
            MS_MSG_WPM2_ID_SAFEBOX_STATE = Msg.WPServer2_SafeboxState_Resp,
            MS_MSG_WPM2_ID_SAFEBOX_PSW_RESP = Msg.WPServer2_Safebox_Psw_Resp,
            MS_MSG_WPM2_ID_SAFEBOX_MONEY_RESP = Msg.WPServer2_SafeboxMoney_Resp,

            // MS_MSG_WP_COMMON
            MS_MSG_WPM_ID_AUTO_SAVE_Resp = Msg.WPServer_AutoSave_Resp,

            // MS_MSG_WPM2_COMMON
            MS_MSG_WPM2_ID_MSG_CASH_RESP = Msg.MS_MSG_Cash_Resp,
            MS_MSG_WPM2_ID_USER_GOLDINGOTS_RESP = Msg.MS_MSG_GoldIngots_Resp,
            MS_MSG_WPM2_ID_RECORD_USER_INFO_3RDPARTY_RESP = 113,
            /// <summary>
            /// The turntable user and description replies are 115 and 117, both fixed here.
            /// </summary>
            MS_MSG_WPM2_ID_TURNTABLEUSER_RESP = 115,
            MS_MSG_WPM2_ID_TURNTABLEDESC_RESP = 117,
            MS_MSG_WPM2_ID_GIFT_RESP = 77,
            MS_MSG_WPM2_ID_UPDATE_USERNEWVIPINFO_RES = Msg.Update_UserNewVIPInfo_Res,
            MS_MSG_WPM2_ID_UPDATE_WEALTH = Msg.WPServer2_Update_Wealth,

            // MS_MSG_WPM_CONN
            MS_MSG_WRM_ID_BIND_MOBILE_RESP = Msg.WRServer_Bind_Mobile_Resp,
            /// <summary>
            /// The WRM block takes its ids from Msg, ProtocalCenter and one plain number, 49.
            /// </summary>
            MS_MSG_WRM_ID_MOBILE_CHECKCODE_RESP = ProtocalCenter.ASS_GET_PHONE_CODE,
            MS_MSG_WRM_ID_MOBILE_RESET_PSW_RESP = ProtocalCenter.ASS_MOBILE_ACTIVE_REST_PSWRET,
            MS_MSG_WRM_ID_VERIFICATIONACCOUNT_RESP = 49,
            MS_MSG_WRM_ID_REG_RESP = ProtocalCenter.WP_MSG_ID_WPSERVER_AFTERREGISTER_TIP,

            // MS_PROP
            MS_MSG_WPM_ID_PROP_SERVER_REWARD_RESULT = Msg.Prop_RewardProp_Result13,
            MS_MSG_KP_GAME_START = 237, // no id in the tables: next free sub id below the Prop ids

            // MS_MSG_PYTHON
            MS_MSG_PYTHON_MSG = 54,
        }
    }
}
