/*
 * Routes decoded server messages to typed listeners through Messenger. A static constructor hooks
 * OnNetMsg into Messenger and fills a table that maps each (main id, sub id) pair to a small
 * handler. It also registers two callbacks with JsonMsgUnPacker that move onto the main thread
 * before rebroadcasting JSON replies. When a MsgItem arrives, OnNetMsg looks up its key, and a
 * found handler casts item.msg to the expected class and broadcasts it under one NetMsgType. Apart
 * from one raw GameStart case, the item is then also offered to every active game controller
 * subscribed through AddGameMsgHandler. The table and the game-handler delegate are static and
 * shared, and setup runs once, the first time any member of the class is touched.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Eldeto.Common;
using RenbeRio.Helper;
using RenbeRio.Modules;

namespace RenbeRio
{

    public class BaseNetMsgHandler
    {
        /// <summary>
        /// Sole instance, created through the private constructor; every other member is static, so
        /// this object carries no state of its own. Static field initializers run in text order
        /// before the static constructor body, so this field, the id table and OnGameMsg all exist
        /// by the time InitMsgDictionary fills the table.
        /// </summary>
        public static readonly BaseNetMsgHandler Singleton = new BaseNetMsgHandler();

        //客户端消息ID处理 key: msgid 
        private static Dictionary<int, CB_ON_NET_MSG> mMsgDict = new Dictionary<int, CB_ON_NET_MSG>();

        /// <summary>
        /// Starts as a do-nothing lambda so the delegate is never null: GetInvocationList in
        /// OnGetGameMsg can always run, and the first += in AddGameMsgHandler combines with it
        /// rather than with null. The target of this starting entry is neither an IController nor a
        /// BaseGameController, so the dispatch loop passes over it.
        /// </summary>
        private static CB_ON_NET_MSG OnGameMsg = (item) => { };

        /// <summary>
        /// Private, so Singleton stays the only instance that can exist.
        /// </summary>
        private BaseNetMsgHandler()
        {
        }

        /// <summary>
        /// Runs once, before the first access to any static member, including the empty Init.
        /// OnNetMsg is registered with Messenger before the table is filled. A call into OnNetMsg
        /// from another thread meanwhile waits, because the runtime blocks other threads on a type
        /// until its static constructor finishes. If any step throws, such as a duplicate key in
        /// InitMsgDictionary, the type fails to initialize and every later use of the class throws
        /// TypeInitializationException.
        /// </summary>
        static BaseNetMsgHandler()
        {
            //static静态方法
            Messenger.RegStaticUiMsgHandler(OnNetMsg);

            //根据service设置的预留消息ID进行消息转发的安放，用key入map
            InitMsgDictionary();

            // Object-typed JSON replies: the unpacker hands over an object that the switch below
            // casts to the class for its type.
            AddJsonMsgHandler();

            // String-typed JSON replies: listeners receive the text as is. A type can have a case
            // in both switches, as GetSignListResp does, and each version goes to its own
            // NetMsgType.
            AddJsonMsgStrHandler();
        }


        /// <summary>
        /// Its only effect is that calling it triggers the static constructor, so the Messenger
        /// hook, the id table and both JSON callbacks are in place from that moment instead of on
        /// some later first use.
        /// </summary>
        public static void Init()
        {
        }

        /// <summary>
        /// 添加JSON的消息监听
        /// </summary>
        private static void AddJsonMsgHandler()
        {
            // The callback runs on whatever thread the unpacker calls it from; it only queues a
            // task and returns true at once, so the true does not mean any listener has handled
            // the reply yet.
            JsonMsgUnPacker.Instance.RegisterJsonMsgHandler((type, obj) =>
            {
                // Broadcasting is deferred to the main thread, so listeners may use Unity objects,
                // which the engine allows only there; the trailing 0 is passed to
                // SubmitTaskToMainThread as is.
                Singleton<AsyncModel>.Instance.SubmitTaskToMainThread(
                    () =>
                    {
                        // Each case casts obj to the class matching its type and broadcasts it. A
                        // cast that does not match throws InvalidCastException inside the queued
                        // task, not in the unpacker callback, so the unpacker never sees the
                        // error. Types without a case fall to default and are dropped with no
                        // broadcast.
                        switch (type)
                        {
                            case EM_JsonMsgType.GetSignListResp:
                                // Example of the pattern: a GetSignListResp object must really be
                                // a Json_SignResp, and it reaches listeners registered for
                                // JSON_GET_SIGN_LIST_RESP with a Json_SignResp callback.
                                Messenger.Broadcast<Json_SignResp>(NetMsgType.JSON_GET_SIGN_LIST_RESP, (Json_SignResp)obj);
                                break;
                            case EM_JsonMsgType.SignInResp:
                                Messenger.Broadcast<Json_SignInResp>(NetMsgType.JSON_GET_SIGN_IN_RESP, (Json_SignInResp)obj);
                                break;
                            case EM_JsonMsgType.GetCouponExchangeListResp:
                                Messenger.Broadcast<Json_GetCouponExchangeListResp>(NetMsgType.JSON_GET_COUPON_EXCHANGE_LIST_RESP, (Json_GetCouponExchangeListResp)obj);
                                break;
                            case EM_JsonMsgType.GetExchangeProductStockResp:
                                Messenger.Broadcast<Json_GetExchanegProductStockResp>(NetMsgType.JSON_GET_EXCHANGE_PRODUCT_STOCK_RESP, (Json_GetExchanegProductStockResp)obj);
                                break;
                            case EM_JsonMsgType.GetExchangeRecordResp:
                                Messenger.Broadcast<Json_GetExchanegRecordResp>(NetMsgType.JSON_GET_EXCHANGE_RECORD_RESP, (Json_GetExchanegRecordResp)obj);
                                break;
                            case EM_JsonMsgType.GetExchangeProductResultResp:
                                Messenger.Broadcast<Json_ExchanegProductResultResp>(NetMsgType.JSON_EXCHANGE_PRODUCT_RESULT_RESP, (Json_ExchanegProductResultResp)obj);
                                break;
                            case EM_JsonMsgType.GetVipListResp:
                                Messenger.Broadcast<Json_VipResp>(NetMsgType.JSON_GET_VIP_LIST_RESP, (Json_VipResp)obj);
                                break;
                            case EM_JsonMsgType.GetAvatarFrameResp:
                                // This case goes out under GET_AVATAR_FRAME_LIST, which, unlike
                                // its neighbours, has no JSON_ prefix; subscribers must use that
                                // exact NetMsgType.
                                Messenger.Broadcast<Json_AvatarFrameResp>(NetMsgType.GET_AVATAR_FRAME_LIST, (Json_AvatarFrameResp)obj);
                                break;
                            case EM_JsonMsgType.GetSuccourResp:
                                Messenger.Broadcast<Json_GetSuccourResp>(NetMsgType.JSON_GET_SUCCOUR_RESP, (Json_GetSuccourResp)obj);
                                break;
                            case EM_JsonMsgType.BindWechatResp:
                                Messenger.Broadcast<Json_BindWechatResp>(NetMsgType.JSON_BIND_WECHAT_RESP, (Json_BindWechatResp)obj);
                                break;
                            case EM_JsonMsgType.WechatBindCodeResp:
                                Messenger.Broadcast<Json_GetWechatBindCodeResp>(NetMsgType.JSON_GET_WECHAT_BIND_CODE_RESP, (Json_GetWechatBindCodeResp)obj);
                                break;
                            case EM_JsonMsgType.LoginUserInfoExResp:
                                // The login user info reply is cast to ThirdUserInfo, not to a
                                // Json_ class, so the broadcast under JSON_LOGIN_USER_INFOEX_RESP
                                // carries a ThirdUserInfo.
                                Messenger.Broadcast<ThirdUserInfo>(NetMsgType.JSON_LOGIN_USER_INFOEX_RESP, (ThirdUserInfo) obj);
                                break;
                            case EM_JsonMsgType.ReNameResp:
                                Messenger.Broadcast<Json_RenameResp>(NetMsgType.JSON_RENAME_RESP, (Json_RenameResp) obj);
                                break;
                            case EM_JsonMsgType.CanModifyNameResp:
                                Messenger.Broadcast<Json_CanModifyNameResp>(NetMsgType.JSON_CAN_MODIFY_NAME_RESP,
                                    (Json_CanModifyNameResp) obj);
                                break;
                            case EM_JsonMsgType.PushMessageResp:
                                Messenger.Broadcast<Json_Get_PushMessageResp>(NetMsgType.JSON_GET_PUSH_MESSAGE_RESP,
                                    (Json_Get_PushMessageResp) obj);
                                break;
                            case EM_JsonMsgType.RealNameResp:
                                Messenger.Broadcast<Json_RealNameResp>(NetMsgType.JSON_REALNAME_RESP,
                                    (Json_RealNameResp) obj);
                                break;
                            case EM_JsonMsgType.RedPacketListResp:
                                Messenger.Broadcast<Json_RedPacketListResp>(NetMsgType.JSON_REDPACKET_LIST_RESP,
                                    (Json_RedPacketListResp)obj);
                                break;
                            case EM_JsonMsgType.GetRedPacketRewardResp:
                                Messenger.Broadcast<Json_GetRedPacketRewardResp>(NetMsgType.JSON_GET_REDPACKET_REWARD_RESP,
                                    (Json_GetRedPacketRewardResp)obj);
                                break;
                            case EM_JsonMsgType.GetMailListResp:
                                Messenger.Broadcast<Json_GetMailListResp>(NetMsgType.JSON_GET_MAIL_LIST_RESP, (Json_GetMailListResp)obj);
                                break;
                            case EM_JsonMsgType.GetMailRewardResp:
                                Messenger.Broadcast<Json_GetMailRewardResp>(NetMsgType.JSON_GET_MAIL_REWARD_RESP, (Json_GetMailRewardResp)obj);
                                break;
                            // The enum value GetRankingList has no Resp suffix, but it is
                            // broadcast under JSON_GET_RANK_RESP with a Json_RankListResp payload.
                            case EM_JsonMsgType.GetRankingList:
                                Messenger.Broadcast<Json_RankListResp>(NetMsgType.JSON_GET_RANK_RESP, (Json_RankListResp)obj);
                                break;
                            default:
                                break;
                        }
                    },0);
                return true;
            });
        }

        /// <summary>
        /// 添加JSON字符串的消息监听
        /// </summary>
        private static void AddJsonMsgStrHandler()
        {
            // Same pattern as the object callback: queue the broadcast on the main thread and
            // return true immediately.
            JsonMsgUnPacker.Instance.RegisterJsonMsgStrHandler((type, obj) =>
            {
                Singleton<AsyncModel>.Instance.SubmitTaskToMainThread(
                    () =>
                    {
                        // Every case casts obj to string: a null obj passes through as null, while
                        // any object that is not a string throws InvalidCastException inside the
                        // queued task.
                        switch (type)
                        {
                            case EM_JsonMsgType.GS_UserInfoExListResp:
                                Messenger.Broadcast<string>(NetMsgType.JSON_GET_GS_USER_INFOEX_LIST_RESP,
                                    (string)obj);
                                break;
                            // GetSignListResp also has a case in the object switch, where it goes
                            // to JSON_GET_SIGN_LIST_RESP. This string form goes to
                            // JSON_MSG_GET_SINGN_RESP instead, so which listeners fire depends on
                            // which callback the unpacker calls for a given reply.
                            case EM_JsonMsgType.GetSignListResp:
                                Messenger.Broadcast<string>(NetMsgType.JSON_MSG_GET_SINGN_RESP, (string) obj);
                                break;
                            case EM_JsonMsgType.RandomMatchRoomListExResp:
                                Messenger.Broadcast<string>(NetMsgType.JSON_MSG_RANDOM_MATCH_ROOMS_EX_RESP, (string)obj);
                                break;
                            // Types not listed here are dropped without a broadcast.
                            default:
                                break;
                        }
                    },0);
                return true;
            });
        }

        /// <summary>
        /// Files one handler under the int key that MsgItem.GetKeyID builds from the main and sub
        /// ids. OnNetMsg looks handlers up by item.KeyID, so a handler is reached only when that
        /// value equals the key built here. Dictionary.Add throws ArgumentException on a repeated
        /// key, so registering the same pair twice stops the static constructor; to change a
        /// handler, edit its existing line rather than adding another.
        /// </summary>
        private static void AddMsgHandler(byte idMain, byte idSub, CB_ON_NET_MSG cb)
        {
            mMsgDict.Add(MsgItem.GetKeyID(idMain, idSub), cb);
        }


        /// <summary>
        /// Fills mMsgDict once, from the static constructor. Each line pairs a main group id with a
        /// sub id and the method that casts and rebroadcasts that message. Line order has no effect
        /// on lookup, but each pair may appear only once. A message whose pair is missing here gets
        /// no Messenger broadcast at all and reaches only the game handlers through OnGetGameMsg.
        /// </summary>
        private static void InitMsgDictionary()
        {//产生MsgDictionary的字典内容

            //这里初始化各个消息，也是监听的model层得到model数据后的拆分分发
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_BASE, (byte)Define.enSubMsg.MS_MSG_SCM_FAST_REGISTER_RESULT, ON_SCM_FAST_REGISTER_RESULT);
            // The MS_MSG_BASE entries all lead to handlers that broadcast SCM-prefixed NetMsgTypes
            // with SCM classes, found near the end of the file.
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_BASE, (byte)Define.enSubMsg.MS_MSG_SCM_HEARTBEAT_MISSED, ON_SCM_HEARTBEAT_MISSED);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_BASE, (byte)Define.enSubMsg.MS_MSG_SCM_LOGIN_RESULT, ON_SCM_LOGIN_RESULT);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_BASE, (byte)Define.enSubMsg.MS_MSG_SCM_REGISTER_RESULT, ON_SCM_REGISTER_RESULT);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_BASE, (byte)Define.enSubMsg.MS_MSG_SCM_TASK_RESULT, ON_SCM_TASK_RESULT);
            // The only MS_MSG_WC_COMMON entry in the table.
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WC_COMMON, (byte)Define.enSubMsg.MS_MSG_WCM_ID_ISP_QUERE_CMD, ON_WCM_ID_ISP_QUERE_CMD);
            // From here most entries use MS_MSG_WP_COMMON, with a few MS_MSG_WPM2_COMMON lines
            // mixed in. The main id is part of the key, so putting a sub id under the wrong group
            // leaves that message with no handler.
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_3RDPARTYDATA_COMMON, ON_WPM_ID_3RDPARTYDATA_COMMON);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_3RDPARTYDATA_PROXY, ON_WPM_ID_3RDPARTYDATA_PROXY);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_3RDPARTYDATA_SPECIAL, ON_WPM_ID_3RDPARTYDATA_SPECIAL);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_ACTIVITY_RESP, ON_WPM_ID_ACTIVITY_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_BIND_MOBILE_RESP, ON_WPM_ID_BIND_MOBILE_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_BROADCASTEX_MESSAGE, ON_WPM_ID_BROADCASTEX_MESSAGE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_BROADCAST_MESSAGE, ON_WPM_ID_BROADCAST_MESSAGE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_BROADCASTEXTRA_MESSAGE, ON_WPM_ID_BROADCASTEXTRA_MESSAGE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_CHANGEPSW_RES, ON_WPM_ID_CHANGEPSW_RES);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_CHANGE_LOGO_RESP, ON_WPM_ID_CHANGE_LOGO_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_ENTER_FINAL_MATCH, ON_WPM_ID_ENTER_FINAL_MATCH);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_SET_BONUS_POOL, ON_WPM_ID_HALL_SET_BONUS_POOL);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_UPDATE_BONUS_POOL, ON_WPM_ID_HALL_UPDATE_BONUS_POOL);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_BIND_MAC_RESP, ON_WPM_ID_BIND_MAC_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_BIND_MAX_GETCODE_RES, ON_WPM_ID_BIND_MAX_GETCODE_RES);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_LUCKY_TABLEINDEX_LIST, ON_WPM_ID_LUCKY_TABLEINDEX_LIST);
            // The sub id ends in _RESP, while the handler and the NetMsgType it broadcasts drop
            // that suffix; only the pair and the handler have to agree, not the names.
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_LUCKY_OPENTIME_LIST_RESP, ON_WPM_ID_LUCKY_OPENTIME_LIST);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_LUCKY_PRISE_LIST, ON_WPM_ID_LUCKY_PRISE_LIST);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_LUCKY_ORDER_RES, ON_WPM_ID_LUCKY_ORDER_RES);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_LUCKY_BUY_RESP, ON_WPM_ID_LUCKY_BUY_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_LUCKY_SET_AUTOBUY_RESP, ON_WPM_ID_LUCKY_SET_AUTOBUY_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_LUCKY_USER_STATUS, ON_WPM_ID_LUCKY_USER_STATUS);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_LUCKY_EXCHANGEPRISE_RES, ON_WPM_ID_LUCKY_EXCHANGEPRISE_RES);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_LUCKYCOIN_CONFIG_2, ON_WPM_ID_LUCKYCOIN_CONFIG_2);
            // This sub id is broadcast as WPM_ID_LUCKYCOIN_ISOPEN, a NetMsgType name that differs
            // from the sub id name.
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_LUCKY_ISOPEN, ON_WPM_ID_LUCKY_ISOPEN);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_GAMEBEGIN_RESP, ON_WPM_ID_GAMEBEGIN_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_GAMECUSTOMERINFO_RES, ON_WPM_ID_GAMECUSTOMERINFO_RES);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_GAMEFEE, ON_WPM_ID_GAMEFEE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_GETCHECKCODE_RES, ON_WPM_ID_GETCHECKCODE_RES);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_GETNEWPASSWORD_RES, ON_WPM_ID_GETNEWPASSWORD_RES);
            // Main id MS_MSG_WPM2_COMMON with a sub id named in the WPM style; the key is built
            // from this exact pair, so it matches only messages that arrive under the WPM2 group.
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_GET_BINDINFO_RES_2, ON_WPM_ID_GET_BINDINFO_RES_2);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_GS_USERS_RESP, ON_WPM_ID_GS_USERS_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_COMEINROOM_FAIL, ON_WPM_ID_HALL_COMEINROOM_FAIL);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_COMEINROOM_FAIL21, ON_WPM_ID_HALL_COMEINROOM_FAIL21);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_PLAYINGROOM_LIST, ON_WPM_ID_HALL_PLAYINGROOM_LIST);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_CUTUSER_RETURN, ON_WPM_ID_HALL_CUTUSER_RETURN);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_FINDSEAT_RES, ON_WPM_ID_HALL_FINDSEAT_RES);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_GAMEBEGIN, ON_WPM_ID_HALL_GAMEBEGIN);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_GAMEEND, ON_WPM_ID_HALL_GAMEEND);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_GSLOGINMSG, ON_WPM_ID_HALL_GSLOGINMSG);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_HINT_MSG, ON_WPM_ID_HALL_HINT_MSG);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_HINT_MSG_EX, ON_WPM_ID_HALL_HINT_MSG_EX);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_LOGIN_RET, ON_WPM_ID_HALL_LOGIN_RET);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_PORPERTYEX, ON_WPM_ID_HALL_PORPERTYEX);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_QUEUE_INFO, ON_WPM_ID_HALL_QUEUE_INFO);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_QUEUE_JOIN_RESP, ON_WPM_ID_HALL_QUEUE_JOIN_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_SERVERINFO21, ON_WPM_ID_HALL_SERVERINFO21);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_TABLEUSER_EX, ON_WPM_ID_HALL_TABLEUSER_EX);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_UPDATEEMONEY, ON_WPM_ID_HALL_UPDATEEMONEY);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_UPDATESPECIAL, ON_WPM_ID_HALL_UPDATESPECIAL);
            // The watcher-come-in sub id is broadcast as WPM_ID_HALL_WATCHUSERCOMINROOM, so
            // subscribers use that NetMsgType and not one named after the sub id.
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_WATCHERCOMEIN, ON_WPM_ID_HALL_WATCHERCOMEIN);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_USERCOMEINROOM_EX, ON_WPM_ID_HALL_USERCOMEINROOM_EX);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_USERCOMEINROOM, ON_WPM_ID_HALL_USERCOMEINROOM);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_USERCOMEINROOM_PSW, ON_WPM_ID_HALL_USERCOMEINROOM_PSW);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_USERDATA22, ON_WPM_ID_HALL_USERDATA22);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_USERLEFT, ON_WPM_ID_HALL_USERLEFT);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_USERLEFTROOM, ON_WPM_ID_HALL_USERLEFTROOM);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_USERLEFTROOM_EX, ON_WPM_ID_HALL_USERLEFTROOM_EX);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_USERREADY, ON_WPM_ID_HALL_USERREADY);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_USER_CUTGAMESERVER_RET, ON_WPM_ID_HALL_USER_CUTGAMESERVER_RET);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_YOULEFTROOM, ON_WPM_ID_HALL_YOULEFTROOM);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_YOULEFTROOM_SCORE, ON_WPM_ID_HALL_YOULEFTROOM_SCORE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_HALL_YOURGAMEDATA22, ON_WPM_ID_HALL_YOURGAMEDATA22);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_ITEMEFFECT_CONFIG_INFO, ON_WPM_ID_ITEMEFFECT_CONFIG_INFO);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_ITEM_ACTION_RESP, ON_WPM_ID_ITEM_ACTION_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_ITEM_CONFIG_INFO, ON_WPM_ID_ITEM_CONFIG_INFO);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_ITEM_KICK_USER_RESP, ON_WPM_ID_ITEM_KICK_USER_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_LOGIN_RET, ON_WPM_ID_LOGIN_RET);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_MAIL_RESP, ON_WPM_ID_MAIL_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_MATCH_RANK_LIST, ON_WPM_ID_MATCH_RANK_LIST);
            // Another WPM-named sub id filed under MS_MSG_WPM2_COMMON; the pair must match the
            // arriving message exactly.
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_MOBILE_BIND_USERID, ON_WPM_ID_MOBILE_BIND_USERID);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_MODIFY_INFO_RES, ON_WPM_ID_MODIFY_INFO_RES);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_NOTICE_RESP, ON_WPM_ID_NOTICE_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_ONLINEFEE, ON_WPM_ID_ONLINEFEE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_PERFECT_AWARDINFO_RESP, ON_WPM_ID_PERFECT_AWARDINFO_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_PROXY_MESSAGE, ON_WPM_ID_PROXY_MESSAGE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_PSWCHANGE_RESP, ON_WPM_ID_PSWCHANGE_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_RESP_EXTRAINFO, ON_WPM_ID_RESP_EXTRAINFO);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_RESP_GAMEUSER_NUM, ON_WPM_ID_RESP_GAMEUSER_NUM);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_RESP_LOGINPRISEINFO, ON_WPM_ID_RESP_LOGINPRISEINFO);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_RESP_PICTURE, ON_WPM_ID_RESP_PICTURE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_RES_JETTONMONEY, ON_WPM_ID_RES_JETTONMONEY);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_ROOM_USERCHAT, ON_WPM_ID_ROOM_USERCHAT);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_SAY_ICON, ON_WPM_ID_SAY_ICON);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_SAY_ICON_RESP, ON_WPM_ID_SAY_ICON_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_SERVER_CUT, ON_WPM_ID_SERVER_CUT);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_SERVER_TIME_RESP, ON_WPM_ID_SERVER_TIME_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_SHOP_BUY_RESP, ON_WPM_ID_SHOP_BUY_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_SHOP_CONFIG_INFO, ON_WPM_ID_SHOP_CONFIG_INFO);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_TASK_ANTETYPE_RESP, ON_WPM_ID_TASK_ANTETYPE_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_TASK_INFOEX_RESP, ON_WPM_ID_TASK_INFOEX_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_TASK_FETCHPRISE_RESP, ON_WPM_ID_TASK_FETCHPRISE_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_TASK_NOTICE_STATE, ON_WPM_ID_TASK_NOTICE_STATE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_TASK_PRISEINFO_RESP, ON_WPM_ID_TASK_PRISEINFO_RESP);

            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_TASK_REWARD_ICONURL, ON_WPM_ID_TASK_REWARD_ICONURL);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_TASK_REWARD_RESP, ON_WPM_ID_TASK_REWARD_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_TASK_REWARD_UPDATE, ON_WPM_ID_TASK_REWARD_UPDATE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_TASK_SINGLE_RESP, ON_WPM_ID_TASK_SINGLE_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_TASK_USERINFO_RESP, ON_WPM_ID_TASK_USERINFO_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_USERDATA_EX_RESP, ON_WPM_ID_USERDATA_EX_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_USER_COMMONINFO_RES, ON_WPM_ID_USER_COMMONINFO_RES);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_USER_DASHIFENG_UPDATE, ON_WPM_ID_USER_DASHIFENG_UPDATE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_USER_EFFECT_LIST, ON_WPM_ID_USER_EFFECT_LIST);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_USER_GOLDINGOTSBACK_STAT_RESP, ON_WPM_ID_USER_GOLDINGOTSBACK_STAT_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_USER_ITEM_RESP, ON_WPM_ID_USER_ITEM_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_USER_PICKUP_GOLDINGOTSBACK_RESP, ON_WPM_ID_USER_PICKUP_GOLDINGOTSBACK_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_USE_ITEM_RESP, ON_WPM_ID_USE_ITEM_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_VIP_CONFIG_CARD_INFO, ON_WPM_ID_VIP_CONFIG_CARD_INFO);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_VIP_CONFIG_CLASSRIGHT_INFO, ON_WPM_ID_VIP_CONFIG_CLASSRIGHT_INFO);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_VIP_CONFIG_RIGHT_INFO, ON_WPM_ID_VIP_CONFIG_RIGHT_INFO);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_VIP_MODIFY_NICKNAME_RESP, ON_WPM_ID_VIP_MODIFY_NICKNAME_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_WEALTHBOX_RESP, ON_WPM_ID_WEALTHBOX_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WRM_HALL_LOCK_ROOM, ON_WRM_HALL_LOCK_ROOM);
            // From here the MS_MSG_WPM2_COMMON entries follow, each leading to a handler that
            // broadcasts a WPM2_ NetMsgType.
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_DALLY_RESP, ON_WPM2_ID_DALLY_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_FAST_CHARGE_HINT, ON_WPM2_ID_FAST_CHARGE_HINT);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_GAME_CHECK_COMMON_VERSION_RESP, ON_WPM2_ID_GAME_CHECK_COMMON_VERSION_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_GAME_PERIPHERALINFO_RESP, ON_WPM2_ID_GAME_PERIPHERALINFO_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_GET_LOGIN_INFO_RESP, ON_WPM2_ID_GET_LOGIN_INFO_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_MOBILE_RESET_PSW_RESP, ON_WPM2_ID_MOBILE_RESET_PSW_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_MODIFY_INFO_RESP, ON_WPM2_ID_MODIFY_INFO_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_NEW_BIND_MOBILE_RESP, ON_WPM2_ID_NEW_BIND_MOBILE_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_RANK_GRADE_RESP, ON_WPM2_ID_RANK_GRADE_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_RANK_TREASURE_RESP, ON_WPM2_ID_RANK_TREASURE_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_RECOVER, ON_WPM2_ID_RECOVER);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_RECOVER_ROOMPLAYER, ON_WPM2_ID_RECOVER_ROOMPLAYER);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_ROOM_USERSTATES_CHANGE, ON_WPM2_ID_ROOM_USERSTATES_CHANGE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_SHOP_BATCH_BUY_RESP, ON_WPM2_ID_SHOP_BATCH_BUY_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_SUM_RESP, ON_WPM2_ID_SUM_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_SUPPLEMENT_RESP, ON_WPM2_ID_SUPPLEMENT_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_TASK_RANDOMDESC_RESP, ON_WPM2_ID_TASK_RANDOMDESC_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_TASK_RANDOM_RESULT, ON_WPM2_ID_TASK_RANDOM_RESULT);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_UPDATETALLY, ON_WPM2_ID_UPDATETALLY);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_WATCHER_SITDOWN_RESP, ON_WPM2_ID_WATCHER_SITDOWN_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_GAME_EFFECT_RESP, ON_WPM2_ID_GAME_EFFECT_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_GET_GAME_EFFECT_CONFIG_RESP, ON_WPM2_ID_GET_GAME_EFFECT_CONFIG_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_ENTER_ROOM_RESP, ON_WPM2_ID_ENTER_ROOM_RESP);

            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_REDPACKET_FETCH_RESP, ON_WPM2_ID_REDPACKET_FETCH_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_REDPACKET_RANKLIST_RESP, ON_WPM2_ID_REDPACKET_RANKLIST_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_NOTICE_AD_RESP, ON_WPM2_ID_NOTICE_AD_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_GET_WEBSN_RESP, ON_WPM2_ID_GET_WEBSN_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_NEWBIE_RESP, ON_WPM2_ID_NEWBIE_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_TASK_ACTICITYSTATE, ON_WPM2_ID_TASK_ACTICITYSTATE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_VERIFICATIONACCOUNT_RESP, ON_WPM2_ID_VERIFICATIONACCOUNT_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_REAL_NAME_RESP, ON_WPM2_ID_REAL_NAME_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_RECORD_USER_INFO_RESP, ON_WPM2_ID_RECORD_USER_INFO_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_SAFEBOX_RESETPSW_RESP, ON_WPM2_ID_SAFEBOX_RESETPSW_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_SAFEBOX_STATE, ON_WPM2_ID_SAFEBOX_STATE);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_SAFEBOX_PSW_RESP, ON_WPM2_ID_SAFEBOX_PSW_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_SAFEBOX_MONEY_RESP, ON_WPM2_ID_SAFEBOX_MONEY_RESP);
            // A MS_MSG_WP_COMMON entry placed among the WPM2 lines; its position has no effect on
            // lookup.
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WP_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM_ID_AUTO_SAVE_Resp, ON_WPM_ID_AUTO_SAVE_Resp);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_MSG_CASH_RESP, ON_WPM2_ID_MSG_CASH_Resp);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_USER_GOLDINGOTS_RESP, ON_WPM2_ID_USER_GOLDINGOTS_Resp);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_RECORD_USER_INFO_3RDPARTY_RESP, ON_WPM2_ID_RECORD_USER_INFO_3RDPARTY_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_TURNTABLEUSER_RESP, ON_WPM2_ID_TURNTABLEUSER_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_TURNTABLEDESC_RESP, ON_WPM2_ID_TURNTABLEDESC_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_GIFT_RESP, ON_WPM2_ID_GIFT_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_UPDATE_USERNEWVIPINFO_RES, ON_WPM2_ID_UPDATE_USERNEWVIPINFO_RES);
            // The handler name repeats the WPM2_ID prefix, but it broadcasts plain
            // WPM2_ID_UPDATE_WEALTH.
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM2_COMMON, (byte)Define.enSubMsg.MS_MSG_WPM2_ID_UPDATE_WEALTH, ON_WPM2_ID_WPM2_ID_UPDATE_WEALTH);
            
            // MS_MSG_WPM_CONN replies. Two of them, bind mobile and mobile password reset, are
            // passed on to the WP and WPM2 handlers, so they come out under the same NetMsgType
            // and class as their counterparts in those groups.
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM_CONN, (byte)Define.enSubMsg.MS_MSG_WRM_ID_BIND_MOBILE_RESP, ON_WRM_ID_BIND_MOBILE_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM_CONN, (byte)Define.enSubMsg.MS_MSG_WRM_ID_MOBILE_CHECKCODE_RESP, ON_WRM_ID_MOBILE_CHECKCODE_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM_CONN, (byte)Define.enSubMsg.MS_MSG_WRM_ID_MOBILE_RESET_PSW_RESP, ON_WRM_ID_MOBILE_RESET_PSW_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM_CONN, (byte)Define.enSubMsg.MS_MSG_WRM_ID_VERIFICATIONACCOUNT_RESP, ON_WRM_ID_VERIFICATIONACCOUNT_RESP);
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_WPM_CONN, (byte)Define.enSubMsg.MS_MSG_WRM_ID_REG_RESP, ON_WRM_ID_REG_RESP);

            // The single MS_PROP entry in the table. Other MS_PROP messages go only to the game
            // handlers, except a raw byte[] GameStart, which OnNetMsg drops.
            AddMsgHandler((byte)Define.enMainMsg.MS_PROP, (byte)Define.enSubMsg.MS_MSG_WPM_ID_PROP_SERVER_REWARD_RESULT, ON_WPM_ID_PROP_SERVER_REWARD_RESULT);

            // Python messages use the one handler in this table that checks the payload type
            // before broadcasting.
            AddMsgHandler((byte)Define.enMainMsg.MS_MSG_PYTHON, (byte)Define.enSubMsg.MS_MSG_PYTHON_MSG, ON_PYTHON_MSG);
        }


        /// <summary>
        /// True when item.msg is a byte array rather than a decoded object; a null payload gives
        /// false, because the is test fails on null.
        /// </summary>
        private static bool IsUnknownMsg(object obj)
        {
            return obj is Byte[];
        }


        /// <summary>
        /// Entry point registered with Messenger. A found table handler runs first, and the item
        /// then still falls through to OnGetGameMsg, so one message can reach both Messenger
        /// listeners and game controllers. Without a handler, a byte[] payload with main MS_PROP
        /// and sub MS_MSG_KP_GAME_START returns early; every other unmatched item goes to the game
        /// handlers. Always returns true. An exception from a table handler, such as a failed cast,
        /// is not caught here, so it leaves this method and the game handlers are skipped for that
        /// item.
        /// </summary>
        public static bool OnNetMsg(MsgItem item)
        {//读取service层发来的数据
            // TryGetValue leaves cbAction null when the key is missing, and that null is what
            // selects the else branch below.
            CB_ON_NET_MSG cbAction = null;
            mMsgDict.TryGetValue(item.KeyID, out cbAction);//得到data
            // For example, main MS_MSG_WP_COMMON with sub MS_MSG_WPM_ID_LOGIN_RET finds
            // ON_WPM_ID_LOGIN_RET, which broadcasts WPM_ID_LOGIN_RET, and then OnGetGameMsg runs
            // too. An MS_PROP item with sub MS_MSG_KP_GAME_START and a byte[] payload finds no
            // handler and stops at the early return.
            if (cbAction != null)
            {
                // Runs synchronously within this call; there is no move to the main thread here,
                // unlike the JSON callbacks.
                cbAction(item);
            }
            else if (IsUnknownMsg(item.msg)
                && item.idMain == (byte)Define.enMainMsg.MS_PROP
                && item.idSub == (byte)Define.enSubMsg.MS_MSG_KP_GAME_START) //特殊处理GameStart是Byte[]类型的消息
            {
                // This one raw message is dropped: neither a Messenger broadcast nor any game
                // handler sees it.
                return true;
            }
            // Reached both after a table handler has run and for every unmatched item other than
            // the raw GameStart.
            OnGetGameMsg(item);
            return true;
        }

        /// <summary>
        /// Offers the item to each subscribed game handler whose object is active. A handler runs
        /// only when its delegate target is an IController or a BaseGameController with Active
        /// true; static methods and handlers on other objects are skipped without notice. The
        /// IController test comes first, so an object that is both is judged by that branch. For
        /// example, with A on an active IController, B on an inactive BaseGameController and C a
        /// static method, only A runs.
        /// </summary>
        private static void OnGetGameMsg(MsgItem item)
        {
            // The try spans the whole loop, so a handler that throws stops the remaining handlers
            // for this item; the error is logged, not rethrown, so OnNetMsg still returns true.
            try
            {
                // GetInvocationList returns a snapshot array, so handlers added or removed while
                // the loop runs take effect from the next message.
                foreach (Delegate handler in OnGameMsg.GetInvocationList())
                {
                    IController mgr = handler.Target as IController;
                    if (mgr != null)
                    {
                        // Inactive controllers stay subscribed and are just skipped; they receive
                        // messages again once Active is true.
                        if (!mgr.Active)
                            continue;
                        // DynamicInvoke calls through reflection and wraps any exception the
                        // handler throws in TargetInvocationException.
                        handler.DynamicInvoke(item);
                        // Skips the BaseGameController test below, so the same handler is never
                        // invoked twice for one item.
                        continue;
                    }

                    // Reached only when the target is not an IController.
                    BaseGameController ctrl = handler.Target as BaseGameController;
                    if (ctrl != null)
                    {
                        if (!ctrl.Active)
                            continue;
                        handler.DynamicInvoke(item);
                    }

                }
            }
            catch (Exception e)
            {
                // Logs the caught exception; for a failure inside a handler, the handler's own
                // error is its InnerException.
                DebugLog.LogErr("<><><> OnGameMsg Handler Error : {0}", e);
            }

        }
        /// <summary>
        /// Appends to the multicast delegate: handlers run in the order they were added, and adding
        /// the same method twice makes it run twice per message. The handler runs only if its
        /// target is an IController or a BaseGameController, as OnGetGameMsg checks.
        /// </summary>
        public static void AddGameMsgHandler(CB_ON_NET_MSG gameMsgHandler)
        {
            OnGameMsg += gameMsgHandler;
        }

        /// <summary>
        /// Removes only the last matching entry, so a handler added twice needs two calls; removing
        /// one that was never added changes nothing. The initial no-op entry cannot be removed from
        /// outside, so OnGameMsg stays non-null.
        /// </summary>
        public static void RemoveGameMsgHandler(CB_ON_NET_MSG gameMsgHandler)
        {
            OnGameMsg -= gameMsgHandler;
        }


        //封装NetMessenger消息系统进行相应的消息注册
        public static void AddListener<T>(NetMsgType eventType, Callback<T> handler)
        {
            // Pass-through so callers can subscribe to the broadcasts made by the handlers below
            // without using Messenger directly. Each handler broadcasts one fixed class per
            // NetMsgType, for example WPServer_Login_Ret for WPM_ID_LOGIN_RET, so T should be that
            // class.
            Messenger.AddListener(eventType, handler);
        }
        public static void RemoveListener<T>(NetMsgType eventType, Callback<T> handler)
        {
            // Counterpart of AddListener; pass the same eventType and the same delegate that were
            // used to subscribe.
            Messenger.RemoveListener(eventType, handler);
        }

        #region WP2消息
        //WP2消息序列
        private static void ON_WPM2_ID_ROOM_USERSTATES_CHANGE(MsgItem item)
        {
            // Pattern shared by the table handlers in this region: cast item.msg to the class for
            // this message and broadcast it under one NetMsgType. A payload of another class
            // throws InvalidCastException, which leaves OnNetMsg uncaught; beyond the cast, the
            // handler does no check.
            Messenger.Broadcast<WP_WPServerRoomUserStatsChanged>(NetMsgType.WPM2_ID_ROOM_USERSTATES_CHANGE,
                (WP_WPServerRoomUserStatsChanged)item.msg);
        }

        private static void ON_WPM2_ID_WATCHER_SITDOWN_RESP(MsgItem item)
        {
            // Reached through the MS_MSG_WPM2_COMMON entry for the watcher sit-down reply; the
            // payload must be a WP_WPServerWatcherSitDownResp.
            Messenger.Broadcast<WP_WPServerWatcherSitDownResp>(NetMsgType.WPM2_ID_WATCHER_SITDOWN_RESP,
                (WP_WPServerWatcherSitDownResp)item.msg);
        }

        private static void ON_WPM2_ID_FAST_CHARGE_HINT(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServerFastChareHint>(NetMsgType.WPM2_ID_FAST_CHARGE_HINT, (WP_WPServerFastChareHint)item.msg);
        }

        private static void ON_WPM2_ID_GAME_EFFECT_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Game_Effect_Resp>(NetMsgType.WPM2_ID_GAME_EFFECT_RESP, (WPServer_Game_Effect_Resp)item.msg);
        }

        private static void ON_WPM2_ID_GET_GAME_EFFECT_CONFIG_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Get_Game_Effect_Config_Resp>(NetMsgType.WPM2_ID_GET_GAME_EFFECT_CONFIG_RESP, (WPServer_Get_Game_Effect_Config_Resp)item.msg);
        }

        private static void ON_WPM2_ID_ENTER_ROOM_RESP(MsgItem item)
        {
            // Reached through the MS_MSG_WPM2_COMMON enter-room entry; listeners of
            // WPM2_ID_ENTER_ROOM_RESP receive a WPServer_EnterRoomResp.
            Messenger.Broadcast<WPServer_EnterRoomResp>(NetMsgType.WPM2_ID_ENTER_ROOM_RESP, (WPServer_EnterRoomResp)item.msg);
        }

        private static void ON_WPM2_ID_PRIVATEROOM_INFO_UPDATE(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_PrivateRoomInfo_Update>(NetMsgType.WPM2_ID_PRIVATEROOM_INFO_UPDATE, (WPServer2_PrivateRoomInfo_Update)item.msg);
        }
        private static void ON_WPM2_ID_PRIVATEROOM_STARTGAME_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_PrivateRoomInfo_StartGame_Resp>(NetMsgType.WPM2_ID_PRIVATEROOM_STARTGAME_RESP, (WPServer2_PrivateRoomInfo_StartGame_Resp)item.msg);
        }
        private static void ON_WPM2_ID_REDPACKET_FETCH_RESP(MsgItem item)
        {
            // The red packet fetch and rank list replies are both MS_MSG_WPM2_COMMON entries and
            // broadcast WPServer2_ classes.
            Messenger.Broadcast<WPServer2_RedPacketFetchResp>(NetMsgType.WPM2_ID_REDPACKET_FETCH_RESP, (WPServer2_RedPacketFetchResp)item.msg);
        }

        private static void ON_WPM2_ID_REDPACKET_RANKLIST_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_RedPacketRankListResp>(NetMsgType.WPM2_ID_REDPACKET_RANKLIST_RESP, (WPServer2_RedPacketRankListResp)item.msg);
        }

        private static void ON_WPM2_ID_NOTICE_AD_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_AdResp>(NetMsgType.WPM2_ID_NOTICE_AD_RESP, (WPServer_AdResp)item.msg);
        }

        private static void ON_WPM2_ID_GET_WEBSN_RESP(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServerGetWebSnResp>(NetMsgType.WPM2_ID_GET_WEBSN_RESP, (WP_WPServerGetWebSnResp)item.msg);
        }

        private static void ON_WPM_ID_LOGIN_RET(MsgItem item)
        {
            // Login result from the WP group. The hall login result is a separate key with its own
            // class and broadcast, handled by ON_WPM_ID_HALL_LOGIN_RET.
            Messenger.Broadcast<WPServer_Login_Ret>(NetMsgType.WPM_ID_LOGIN_RET, (WPServer_Login_Ret)item.msg);
        }

        private static void ON_WPM_ID_3RDPARTYDATA_COMMON(MsgItem item)
        {
            // The three 3rdPartyData handlers share the MS_MSG_WP_COMMON group and differ only in
            // sub id, class and NetMsgType.
            Messenger.Broadcast<WPServer_3rdPartyData_Common>(NetMsgType.WPM_ID_3RDPARTYDATA_COMMON, (WPServer_3rdPartyData_Common)item.msg);
        }

        private static void ON_WPM_ID_3RDPARTYDATA_PROXY(MsgItem item)
        {
            Messenger.Broadcast<WPServer_3rdPartyData_Proxy>(NetMsgType.WPM_ID_3RDPARTYDATA_PROXY, (WPServer_3rdPartyData_Proxy)item.msg);
        }

        private static void ON_WPM_ID_3RDPARTYDATA_SPECIAL(MsgItem item)
        {
            Messenger.Broadcast<WPServer_3rdPartyData_Special>(NetMsgType.WPM_ID_3RDPARTYDATA_SPECIAL, (WPServer_3rdPartyData_Special)item.msg);
        }

        // 活动服务
        private static void ON_WPM_ID_ACTIVITY_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Activity_Resp>(NetMsgType.WPM_ID_ACTIVITY_RESP, (WPServer_Activity_Resp)item.msg);
        }

        private static void ON_WPM_ID_BIND_MOBILE_RESP(MsgItem item)
        {
            // Also reached for the MS_MSG_WPM_CONN bind-mobile reply through
            // ON_WRM_ID_BIND_MOBILE_RESP, so both replies must carry a WPServer_Bind_Mobile_Resp,
            // and both arrive at WPM_ID_BIND_MOBILE_RESP listeners.
            Messenger.Broadcast<WPServer_Bind_Mobile_Resp>(NetMsgType.WPM_ID_BIND_MOBILE_RESP, (WPServer_Bind_Mobile_Resp)item.msg);
        }

        private static void ON_WPM_ID_BROADCASTEX_MESSAGE(MsgItem item)
        {
            Messenger.Broadcast<WPServer_BroadcastEX_Msg>(NetMsgType.WPM_ID_BROADCASTEX_MESSAGE, (WPServer_BroadcastEX_Msg)item.msg);
        }

        private static void ON_WPM_ID_BROADCAST_MESSAGE(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Broadcast_Msg>(NetMsgType.WPM_ID_BROADCAST_MESSAGE, (WPServer_Broadcast_Msg)item.msg);
        }

        private static void ON_WPM_ID_BROADCASTEXTRA_MESSAGE(MsgItem item)
        {
            Messenger.Broadcast<WPServer_BroadcastExtra_Msg>(NetMsgType.WPM_ID_BROADCASTEXTRA_MESSAGE, (WPServer_BroadcastExtra_Msg)item.msg);
        }

        private static void ON_WPM_ID_CHANGEPSW_RES(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ChangePSW_Res>(NetMsgType.WPM_ID_CHANGEPSW_RES, (WPServer_ChangePSW_Res)item.msg);
        }

        private static void ON_WPM_ID_CHANGE_LOGO_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ChangeLogo_Resp>(NetMsgType.WPM_ID_CHANGE_LOGO_RESP, (WPServer_ChangeLogo_Resp)item.msg);
        }

        private static void ON_WPM_ID_CONFIGVERSION_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ConfigVersionResp>(NetMsgType.WPM_ID_CONFIGVERSION_RESP, (WPServer_ConfigVersionResp)item.msg);
        }

        private static void ON_WPM_ID_ENTER_FINAL_MATCH(MsgItem item)
        {
            Messenger.Broadcast<WPServer_EnterFinalMatch>(NetMsgType.WPM_ID_ENTER_FINAL_MATCH, (WPServer_EnterFinalMatch)item.msg);
        }

        private static void ON_WPM_ID_HALL_SET_BONUS_POOL(MsgItem item)
        {
            // The bonus pool set and update handlers broadcast GS_ classes even though their
            // entries sit in the MS_MSG_WP_COMMON group.
            Messenger.Broadcast<GS_Set_Bonus_Pool>(NetMsgType.WPM_ID_HALL_SET_BONUS_POOL, (GS_Set_Bonus_Pool)item.msg);
        }

        private static void ON_WPM_ID_HALL_UPDATE_BONUS_POOL(MsgItem item)
        {
            Messenger.Broadcast<GS_Update_Bonus_Pool>(NetMsgType.WPM_ID_HALL_UPDATE_BONUS_POOL, (GS_Update_Bonus_Pool)item.msg);
        }

        private static void ON_WPM_ID_BIND_MAC_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Bind_Mac_Resp>(NetMsgType.WPM_ID_BIND_MAC_RESP, (WPServer_Bind_Mac_Resp)item.msg);
        }

        private static void ON_WPM_ID_BIND_MAX_GETCODE_RES(MsgItem item)
        {
            // The sub id and NetMsgType say MAX while the class says Mac; listeners of
            // WPM_ID_BIND_MAX_GETCODE_RES receive a WPServer_Bind_Mac_GetCode_Res.
            Messenger.Broadcast<WPServer_Bind_Mac_GetCode_Res>(NetMsgType.WPM_ID_BIND_MAX_GETCODE_RES, (WPServer_Bind_Mac_GetCode_Res)item.msg);
        }

        private static void ON_WPM_ID_LUCKY_TABLEINDEX_LIST(MsgItem item)
        {
            Messenger.Broadcast<GS_LuckyCoin_TableIndex_List>(NetMsgType.WPM_ID_LUCKY_TABLEINDEX_LIST, (GS_LuckyCoin_TableIndex_List)item.msg);
        }

        private static void ON_WPM_ID_LUCKY_OPENTIME_LIST(MsgItem item)
        {
            // Registered under the sub id MS_MSG_WPM_ID_LUCKY_OPENTIME_LIST_RESP but broadcast as
            // WPM_ID_LUCKY_OPENTIME_LIST, so listeners use the name without _RESP.
            Messenger.Broadcast<GS_LuckyCoin_TimeRange_List>(NetMsgType.WPM_ID_LUCKY_OPENTIME_LIST, (GS_LuckyCoin_TimeRange_List)item.msg);
        }


        private static void ON_WPM_ID_GAMEBEGIN_RESP(MsgItem item)
        {
            // The game-begin reply and the hall game-begin notice below are separate keys with
            // separate classes; a listener for one does not receive the other.
            Messenger.Broadcast<WPServer_GameBegin_Resp>(NetMsgType.WPM_ID_GAMEBEGIN_RESP, (WPServer_GameBegin_Resp)item.msg);
        }

        private static void ON_WPM_ID_GAMECUSTOMERINFO_RES(MsgItem item)
        {
            Messenger.Broadcast<WPServer_GameCustomerInfo_Resp>(NetMsgType.WPM_ID_GAMECUSTOMERINFO_RES, (WPServer_GameCustomerInfo_Resp)item.msg);
        }

        private static void ON_WPM_ID_GAMEFEE(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Room_GameFee>(NetMsgType.WPM_ID_GAMEFEE, (WPServer_Room_GameFee)item.msg);
        }

        private static void ON_WPM_ID_GETCHECKCODE_RES(MsgItem item)
        {
            Messenger.Broadcast<WPServer_GetCheckCode_Res>(NetMsgType.WPM_ID_GETCHECKCODE_RES, (WPServer_GetCheckCode_Res)item.msg);
        }

        private static void ON_WPM_ID_GETNEWPASSWORD_RES(MsgItem item)
        {
            Messenger.Broadcast<WPServer_GetNewPassword_Res>(NetMsgType.WPM_ID_GETNEWPASSWORD_RES, (WPServer_GetNewPassword_Res)item.msg);
        }

        private static void ON_WPM_ID_GET_BINDINFO_RES_2(MsgItem item)
        {
            // Filed under MS_MSG_WPM2_COMMON in the table even though its NetMsgType carries the
            // WPM_ prefix.
            Messenger.Broadcast<WPServer_Get_BindInfo_Res_2>(NetMsgType.WPM_ID_GET_BINDINFO_RES_2, (WPServer_Get_BindInfo_Res_2)item.msg);
        }

        private static void ON_WPM_ID_GS_USERS_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_GSUser_Resp>(NetMsgType.WPM_ID_GS_USERS_RESP, (WPServer_GSUser_Resp)item.msg);
        }

        private static void ON_WPM_ID_HALL_COMEINROOM_FAIL(MsgItem item)
        {
            // There are two separate come-in-room failure keys; a listener that needs both
            // subscribes to WPM_ID_HALL_COMEINROOM_FAIL and WPM_ID_HALL_COMEINROOM_FAIL21
            // separately, each with its own class.
            Messenger.Broadcast<WPServer_ComeInRoomFail>(NetMsgType.WPM_ID_HALL_COMEINROOM_FAIL, (WPServer_ComeInRoomFail)item.msg);
        }

        private static void ON_WPM_ID_HALL_COMEINROOM_FAIL21(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ComeInRoomFail21>(NetMsgType.WPM_ID_HALL_COMEINROOM_FAIL21, (WPServer_ComeInRoomFail21)item.msg);
        }

        private static void ON_WPM_ID_HALL_PLAYINGROOM_LIST(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Hal_PlayingRoomList>(NetMsgType.WPM_ID_HALL_PLAYINGROOM_LIST, (WPServer_Hal_PlayingRoomList)item.msg);
        }

        private static void ON_WPM_ID_HALL_CUTUSER_RETURN(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServe_CutUser_Return>(NetMsgType.WPM_ID_HALL_CUTUSER_RETURN, (WP_WPServe_CutUser_Return)item.msg);
        }

        private static void ON_WPM_ID_HALL_FINDSEAT_RES(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServerFindSeatRes>(NetMsgType.WPM_ID_HALL_FINDSEAT_RES, (WP_WPServerFindSeatRes)item.msg);
        }

        private static void ON_WPM_ID_HALL_GAMEBEGIN(MsgItem item)
        {
            // Besides this broadcast, OnNetMsg also passes the same item to active game
            // controllers, because it continues to OnGetGameMsg after a table handler.
            Messenger.Broadcast<WPServer_HALL_GameBegin>(NetMsgType.WPM_ID_HALL_GAMEBEGIN, (WPServer_HALL_GameBegin)item.msg);
        }

        private static void ON_WPM_ID_HALL_GAMEEND(MsgItem item)
        {
            Messenger.Broadcast<WPServer_HALL_GameEnd>(NetMsgType.WPM_ID_HALL_GAMEEND, (WPServer_HALL_GameEnd)item.msg);
        }

        private static void ON_WPM_ID_HALL_GSLOGINMSG(MsgItem item)
        {
            Messenger.Broadcast<WPServer_GSLoginMsg>(NetMsgType.WPM_ID_HALL_GSLOGINMSG, (WPServer_GSLoginMsg)item.msg);
        }

        private static void ON_WPM_ID_HALL_HINT_MSG(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServer_Hint_Msg>(NetMsgType.WPM_ID_HALL_HINT_MSG, (WP_WPServer_Hint_Msg)item.msg);
        }

        private static void ON_WPM_ID_HALL_HINT_MSG_EX(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServer_Hint_Msg_Ex>(NetMsgType.WPM_ID_HALL_HINT_MSG_EX, (WP_WPServer_Hint_Msg_Ex)(item.msg));
        }

        private static void ON_WPM_ID_HALL_LOGIN_RET(MsgItem item)
        {
            // Hall login result, distinct from ON_WPM_ID_LOGIN_RET in sub id, class and
            // NetMsgType.
            Messenger.Broadcast<WPServer_HallLogin_Ret>(NetMsgType.WPM_ID_HALL_LOGIN_RET, (WPServer_HallLogin_Ret)item.msg);
        }

        private static void ON_WPM_ID_HALL_PORPERTYEX(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Hall_PropertyEX>(NetMsgType.WPM_ID_HALL_PORPERTYEX, (WPServer_Hall_PropertyEX)item.msg);
        }

        private static void ON_WPM_ID_HALL_QUEUE_INFO(MsgItem item)
        {
            Messenger.Broadcast<WPServer_HallQueueInfo>(NetMsgType.WPM_ID_HALL_QUEUE_INFO, (WPServer_HallQueueInfo)item.msg);
        }

        private static void ON_WPM_ID_HALL_QUEUE_JOIN_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_HallQueueJoinResult>(NetMsgType.WPM_ID_HALL_QUEUE_JOIN_RESP, (WPServer_HallQueueJoinResult)item.msg);
        }

        private static void ON_WPM_ID_HALL_SERVERINFO21(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Hall_ServerInfo21>(NetMsgType.WPM_ID_HALL_SERVERINFO21, (WPServer_Hall_ServerInfo21)item.msg);
        }

        private static void ON_WPM_ID_HALL_TABLEUSER_EX(MsgItem item)
        {
            Messenger.Broadcast<WP_MSG_ID_TableUser_EX>(NetMsgType.WPM_ID_HALL_TABLEUSER_EX, (WP_MSG_ID_TableUser_EX)item.msg);
        }

        private static void ON_WPM_ID_HALL_UPDATEEMONEY(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServerUpdateScoreMoney>(NetMsgType.WPM_ID_HALL_UPDATEEMONEY, (WP_WPServerUpdateScoreMoney)item.msg);
        }

        private static void ON_WPM_ID_HALL_UPDATESPECIAL(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServer_UpdateSpecial>(NetMsgType.WPM_ID_HALL_UPDATESPECIAL, (WP_WPServer_UpdateSpecial)item.msg);
        }

        private static void ON_WPM_ID_HALL_WATCHERCOMEIN(MsgItem item)
        {
            // Broadcast under WPM_ID_HALL_WATCHUSERCOMINROOM, not under a name built from the sub
            // id; the payload is a WP_WPServe_WatchUserComeInRoom.
            Messenger.Broadcast<WP_WPServe_WatchUserComeInRoom>(NetMsgType.WPM_ID_HALL_WATCHUSERCOMINROOM, (WP_WPServe_WatchUserComeInRoom)item.msg);
        }

        private static void ON_WPM_ID_HALL_USERCOMEINROOM_EX(MsgItem item)
        {
            // The three room-entry variants, plain, EX and PSW, each have their own key, class and
            // NetMsgType; a listener for one does not get the others.
            Messenger.Broadcast<WP_WPServe_UserComeInRoomEX>(NetMsgType.WPM_ID_HALL_USERCOMEINROOM_EX, (WP_WPServe_UserComeInRoomEX)item.msg);
        }

        private static void ON_WPM_ID_HALL_USERCOMEINROOM(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServe_UserComeInRoom>(NetMsgType.WPM_ID_HALL_USERCOMEINROOM, (WP_WPServe_UserComeInRoom)item.msg);
        }

        private static void ON_WPM_ID_HALL_USERCOMEINROOM_PSW(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServe_UserComeInRoomPsw>(NetMsgType.WPM_ID_HALL_USERCOMEINROOM_PSW, (WP_WPServe_UserComeInRoomPsw)item.msg);
        }

        private static void ON_WPM_ID_HALL_USERDATA22(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Hall_UserData22>(NetMsgType.WPM_ID_HALL_USERDATA22, (WPServer_Hall_UserData22)item.msg);
        }

        private static void ON_WPM_ID_HALL_USERLEFT(MsgItem item)
        {
            // The user-left and user-left-room variants, including the Ex one below, are broadcast
            // separately, each with its own class.
            Messenger.Broadcast<WP_WPServer_UserLeft>(NetMsgType.WPM_ID_HALL_USERLEFT, (WP_WPServer_UserLeft)item.msg);
        }

        private static void ON_WPM_ID_HALL_USERLEFTROOM(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServer_UserLeftRoom>(NetMsgType.WPM_ID_HALL_USERLEFTROOM, (WP_WPServer_UserLeftRoom)item.msg);
        }

        private static void ON_WPM_ID_HALL_USERLEFTROOM_EX(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServer_UserLeftRoomEx>(NetMsgType.WPM_ID_HALL_USERLEFTROOM_EX, (WP_WPServer_UserLeftRoomEx)item.msg);
        }

        private static void ON_WPM_ID_HALL_USERREADY(MsgItem item)
        {
            Messenger.Broadcast<WPServer_HALL_UserReady>(NetMsgType.WPM_ID_HALL_USERREADY, (WPServer_HALL_UserReady)item.msg);
        }

        private static void ON_WPM_ID_HALL_USER_CUTGAMESERVER_RET(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServe_User_CutGameServer_Ret>(NetMsgType.WPM_ID_HALL_USER_CUTGAMESERVER_RET, (WP_WPServe_User_CutGameServer_Ret)item.msg);
        }

        private static void ON_WPM_ID_HALL_YOULEFTROOM(MsgItem item)
        {
            // The you-left-room replies with and without score are two keys and two broadcasts; a
            // listener that cares about both subscribes twice.
            Messenger.Broadcast<WPServer_YouLeftRoom>(NetMsgType.WPM_ID_HALL_YOULEFTROOM, (WPServer_YouLeftRoom)item.msg);
        }

        private static void ON_WPM_ID_HALL_YOULEFTROOM_SCORE(MsgItem item)
        {
            Messenger.Broadcast<WPServer_YouLeftRoom_Score>(NetMsgType.WPM_ID_HALL_YOULEFTROOM_SCORE, (WPServer_YouLeftRoom_Score)item.msg);
        }

        private static void ON_WPM_ID_HALL_YOURGAMEDATA22(MsgItem item)
        {
            Messenger.Broadcast<WPServer_YourGameData22>(NetMsgType.WPM_ID_HALL_YOURGAMEDATA22, (WPServer_YourGameData22)item.msg);
        }

        private static void ON_WPM_ID_LUCKY_ISOPEN(MsgItem item)
        {
            // The sub id MS_MSG_WPM_ID_LUCKY_ISOPEN becomes the NetMsgType WPM_ID_LUCKYCOIN_ISOPEN
            // here.
            Messenger.Broadcast<GS_LuckyCoin_IsOpen>(NetMsgType.WPM_ID_LUCKYCOIN_ISOPEN, (GS_LuckyCoin_IsOpen)item.msg);
        }

        private static void ON_WPM_ID_ITEMEFFECT_CONFIG_INFO(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ItemEffectConfigInfo>(NetMsgType.WPM_ID_ITEMEFFECT_CONFIG_INFO, (WPServer_ItemEffectConfigInfo)item.msg);
        }

        private static void ON_WPM_ID_ITEM_ACTION_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ItemActionResp>(NetMsgType.WPM_ID_ITEM_ACTION_RESP, (WPServer_ItemActionResp)item.msg);
        }

        private static void ON_WPM_ID_ITEM_CONFIG_INFO(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ItemConfigInfo>(NetMsgType.WPM_ID_ITEM_CONFIG_INFO, (WPServer_ItemConfigInfo)item.msg);
        }

        private static void ON_WPM_ID_ITEM_KICK_USER_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ItemKickUserResp>(NetMsgType.WPM_ID_ITEM_KICK_USER_RESP, (WPServer_ItemKickUserResp)item.msg);
        }

        private static void ON_WPM_ID_MAIL_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Mail_Resp>(NetMsgType.WPM_ID_MAIL_RESP, (WPServer_Mail_Resp)item.msg);
        }

        private static void ON_WPM_ID_MATCH_RANK_LIST(MsgItem item)
        {
            Messenger.Broadcast<WPServer_MatchRankList>(NetMsgType.WPM_ID_MATCH_RANK_LIST, (WPServer_MatchRankList)item.msg);
        }

        private static void ON_WPM_ID_MOBILE_BIND_USERID(MsgItem item)
        {
            // Registered under MS_MSG_WPM2_COMMON although its NetMsgType has the WPM_ prefix.
            Messenger.Broadcast<WPServer_Mobile_Bind_UserID>(NetMsgType.WPM_ID_MOBILE_BIND_USERID, (WPServer_Mobile_Bind_UserID)item.msg);
        }

        private static void ON_WPM_ID_MODIFY_INFO_RES(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Modify_Info_Res>(NetMsgType.WPM_ID_MODIFY_INFO_RES, (WPServer_Modify_Info_Res)item.msg);
        }

        private static void ON_WPM_ID_NOTICE_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Notice_Resp>(NetMsgType.WPM_ID_NOTICE_RESP, (WPServer_Notice_Resp)item.msg);
        }

        private static void ON_WPM_ID_ONLINEFEE(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Room_OnlineFee>(NetMsgType.WPM_ID_ONLINEFEE, (WPServer_Room_OnlineFee)item.msg);
        }


        private static void ON_WPM_ID_PERFECT_AWARDINFO_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_PerfectAwardInfo_Resp>(NetMsgType.WPM_ID_PERFECT_AWARDINFO_RESP, (WPServer_PerfectAwardInfo_Resp)item.msg);
        }

        private static void ON_WPM_ID_PROXY_MESSAGE(MsgItem item)
        {
            // The proxy message is broadcast as the class WPServer_Message under
            // WPM_ID_PROXY_MESSAGE.
            Messenger.Broadcast<WPServer_Message>(NetMsgType.WPM_ID_PROXY_MESSAGE, (WPServer_Message)item.msg);
        }

        private static void ON_WPM_ID_PSWCHANGE_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_PSWChange_Resp>(NetMsgType.WPM_ID_PSWCHANGE_RESP, (WPServer_PSWChange_Resp)item.msg);
        }

        private static void ON_WPM_ID_LUCKY_PRISE_LIST(MsgItem item)
        {
            // The lucky coin handlers are spread through this region and all broadcast
            // GS_LuckyCoin_ classes; their place in the file has no effect, only their table
            // entries.
            Messenger.Broadcast<GS_LuckyCoin_LuckyPrise_List>(NetMsgType.WPM_ID_LUCKY_PRISE_LIST, (GS_LuckyCoin_LuckyPrise_List)item.msg);
        }

        private static void ON_WPM_ID_RESP_EXTRAINFO(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServer_RespExtraInfo>(NetMsgType.WPM_ID_RESP_EXTRAINFO, (WP_WPServer_RespExtraInfo)item.msg);
        }

        private static void ON_WPM_ID_RESP_GAMEUSER_NUM(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Resp_GameUser_Num>(NetMsgType.WPM_ID_RESP_GAMEUSER_NUM, (WPServer_Resp_GameUser_Num)item.msg);
        }

        private static void ON_WPM_ID_RESP_LOGINPRISEINFO(MsgItem item)
        {
            Messenger.Broadcast<WPServer_RespLoginPriseInfo>(NetMsgType.WPM_ID_RESP_LOGINPRISEINFO, (WPServer_RespLoginPriseInfo)item.msg);
        }

        private static void ON_WPM_ID_RESP_PICTURE(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Picture_Resp>(NetMsgType.WPM_ID_RESP_PICTURE, (WPServer_Picture_Resp)item.msg);
        }

        private static void ON_WPM_ID_LUCKY_ORDER_RES(MsgItem item)
        {
            Messenger.Broadcast<GS_LuckyCoin_Order_Res>(NetMsgType.WPM_ID_LUCKY_ORDER_RES, (GS_LuckyCoin_Order_Res)item.msg);
        }

        private static void ON_WPM_ID_LUCKY_SET_AUTOBUY_RESP(MsgItem item)
        {
            Messenger.Broadcast<GS_LuckyCoin_Set_AutoBuy_Resp>(NetMsgType.WPM_ID_LUCKY_SET_AUTOBUY_RESP, (GS_LuckyCoin_Set_AutoBuy_Resp)item.msg);
        }

        private static void ON_WPM_ID_LUCKY_BUY_RESP(MsgItem item)
        {
            Messenger.Broadcast<GS_LuckyCoin_Buy_Resp>(NetMsgType.WPM_ID_LUCKY_BUY_RESP, (GS_LuckyCoin_Buy_Resp)item.msg);
        }

        private static void ON_WPM_ID_LUCKY_USER_STATUS(MsgItem item)
        {
            Messenger.Broadcast<GS_LuckyCoin_User_Status>(NetMsgType.WPM_ID_LUCKY_USER_STATUS, (GS_LuckyCoin_User_Status)item.msg);
        }

        private static void ON_WPM_ID_LUCKY_EXCHANGEPRISE_RES(MsgItem item)
        {
            Messenger.Broadcast<GS_LuckyCoin_ExchangePrise_Res>(NetMsgType.WPM_ID_LUCKY_EXCHANGEPRISE_RES, (GS_LuckyCoin_ExchangePrise_Res)item.msg);
        }

        private static void ON_WPM_ID_RES_JETTONMONEY(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Res_JettonMoney>(NetMsgType.WPM_ID_RES_JETTONMONEY, (WPServer_Res_JettonMoney)item.msg);
        }

        private static void ON_WPM_ID_ROOM_USERCHAT(MsgItem item)
        {
            // Room chat arrives with a WPServer_HALL_UserChat payload under WPM_ID_ROOM_USERCHAT.
            Messenger.Broadcast<WPServer_HALL_UserChat>(NetMsgType.WPM_ID_ROOM_USERCHAT, (WPServer_HALL_UserChat)item.msg);
        }

        private static void ON_WPM_ID_SAY_ACTION(MsgItem item)
        {
            Messenger.Broadcast<WPServer_SayAction>(NetMsgType.WPM_ID_SAY_ACTION, (WPServer_SayAction)item.msg);
        }

        private static void ON_WPM_ID_SAY_ACTION_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_SayActionResult>(NetMsgType.WPM_ID_SAY_ACTION_RESP, (WPServer_SayActionResult)item.msg);

        }

        private static void ON_WPM_ID_SAY_ICON(MsgItem item)
        {
            Messenger.Broadcast<WPServer_SayIcon>(NetMsgType.WPM_ID_SAY_ICON, (WPServer_SayIcon)item.msg);
        }

        private static void ON_WPM_ID_SAY_ICON_RESP(MsgItem item)
        {
            // The say-icon message and its reply are separate keys; the reply has its own class,
            // WPServer_SayIconResp.
            Messenger.Broadcast<WPServer_SayIconResp>(NetMsgType.WPM_ID_SAY_ICON_RESP, (WPServer_SayIconResp)item.msg);

        }

        private static void ON_WPM_ID_SERVER_CUT(MsgItem item)
        {
            // The server-cut message is broadcast as WP_Bank_Server_Cut, a class whose name
            // differs from the sub id.
            Messenger.Broadcast<WP_Bank_Server_Cut>(NetMsgType.WPM_ID_SERVER_CUT, (WP_Bank_Server_Cut)item.msg);
        }

        private static void ON_WPM_ID_SERVER_TIME_RESP(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServer_ServerTimeResp>(NetMsgType.WPM_ID_SERVER_TIME_RESP, (WP_WPServer_ServerTimeResp)item.msg);
        }

        private static void ON_WPM_ID_SHOP_BUY_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ShopBuyResult>(NetMsgType.WPM_ID_SHOP_BUY_RESP, (WPServer_ShopBuyResult)item.msg);
        }

        private static void ON_WPM_ID_SHOP_CONFIG_INFO(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ShopConfigInfo>(NetMsgType.WPM_ID_SHOP_CONFIG_INFO, (WPServer_ShopConfigInfo)item.msg);
        }

        private static void ON_WPM_ID_TASK_ANTETYPE_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Task_Antetype_Resp>(NetMsgType.WPM_ID_TASK_ANTETYPE_RESP, (WPServer_Task_Antetype_Resp)item.msg);
        }

        private static void ON_WPM_ID_TASK_INFOEX_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Task_InfoEX_Resp>(NetMsgType.WPM_ID_TASK_INFOEX_RESP, (WPServer_Task_InfoEX_Resp)item.msg);
        }

        private static void ON_WPM_ID_TASK_FETCHPRISE_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Task_FetchPrise_Resp>(NetMsgType.WPM_ID_TASK_FETCHPRISE_RESP, (WPServer_Task_FetchPrise_Resp)item.msg);
        }

        private static void ON_WPM_ID_TASK_NOTICE_STATE(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Task_NoticeState>(NetMsgType.WPM_ID_TASK_NOTICE_STATE, (WPServer_Task_NoticeState)item.msg);
        }

        private static void ON_WPM_ID_TASK_PRISEINFO_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Task_PriseInfo_Resp>(NetMsgType.WPM_ID_TASK_PRISEINFO_RESP, (WPServer_Task_PriseInfo_Resp)item.msg);
        }

        private static void ON_WPM_ID_TASK_REWARD_ICONURL(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Task_ICONURL>(NetMsgType.WPM_ID_TASK_REWARD_ICONURL, (WPServer_Task_ICONURL)item.msg);
        }

        private static void ON_WPM_ID_LUCKYCOIN_CONFIG_2(MsgItem item)
        {
            // Sits among the task handlers but belongs to the lucky coin set; only its table entry
            // decides when it runs.
            Messenger.Broadcast<GS_LuckyCoin_Config_2>(NetMsgType.WPM_ID_LUCKYCOIN_CONFIG_2, (GS_LuckyCoin_Config_2)item.msg);
        }

        private static void ON_WPM_ID_TASK_REWARD_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Task_Reward_Resp>(NetMsgType.WPM_ID_TASK_REWARD_RESP, (WPServer_Task_Reward_Resp)item.msg);
        }

        private static void ON_WPM_ID_TASK_REWARD_UPDATE(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Task_Reward_Update>(NetMsgType.WPM_ID_TASK_REWARD_UPDATE, (WPServer_Task_Reward_Update)item.msg);
        }

        private static void ON_WPM_ID_TASK_SINGLE_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Task_Single_Resp>(NetMsgType.WPM_ID_TASK_SINGLE_RESP, (WPServer_Task_Single_Resp)item.msg);
        }

        private static void ON_WPM_ID_TASK_USERINFO_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Task_Userinfo_Resp>(NetMsgType.WPM_ID_TASK_USERINFO_RESP, (WPServer_Task_Userinfo_Resp)item.msg);
        }

        private static void ON_WPM_ID_USERDATA_EX_RESP(MsgItem item)
        {
            // The sub id USERDATA_EX_RESP maps to the class WPServer_UserData_Resp, which has no
            // EX in its name.
            Messenger.Broadcast<WPServer_UserData_Resp>(NetMsgType.WPM_ID_USERDATA_EX_RESP, (WPServer_UserData_Resp)item.msg);
        }


        private static void ON_WPM_ID_USER_COMMONINFO_RES(MsgItem item)
        {
            Messenger.Broadcast<WPServer_CommonInfo_Res>(NetMsgType.WPM_ID_USER_COMMONINFO_RES, (WPServer_CommonInfo_Res)item.msg);
        }

        private static void ON_WPM_ID_USER_DASHIFENG_UPDATE(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Dashifeng_Update>(NetMsgType.WPM_ID_USER_DASHIFENG_UPDATE, (WPServer_Dashifeng_Update)item.msg);
        }

        private static void ON_WPM_ID_USER_EFFECT_LIST(MsgItem item)
        {
            Messenger.Broadcast<WPServer_UserEffectList>(NetMsgType.WPM_ID_USER_EFFECT_LIST, (WPServer_UserEffectList)item.msg);
        }

        private static void ON_WPM_ID_USER_GOLDINGOTSBACK_STAT_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_UserGoldIngotsBackStatResp>(NetMsgType.WPM_ID_USER_GOLDINGOTSBACK_STAT_RESP, (WPServer_UserGoldIngotsBackStatResp)item.msg);
        }

        private static void ON_WPM_ID_USER_ITEM_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_UserItemResp>(NetMsgType.WPM_ID_USER_ITEM_RESP, (WPServer_UserItemResp)item.msg);
        }

        private static void ON_WPM_ID_USER_PICKUP_GOLDINGOTSBACK_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_UserPickUpGoldIngotsBackResp>(NetMsgType.WPM_ID_USER_PICKUP_GOLDINGOTSBACK_RESP, (WPServer_UserPickUpGoldIngotsBackResp)item.msg);
        }

        private static void ON_WPM_ID_USE_ITEM_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_UseItemResp>(NetMsgType.WPM_ID_USE_ITEM_RESP, (WPServer_UseItemResp)item.msg);
        }

        private static void ON_WPM_ID_VIP_CONFIG_CARD_INFO(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ConfigVIPCardInfo>(NetMsgType.WPM_ID_VIP_CONFIG_CARD_INFO, (WPServer_ConfigVIPCardInfo)item.msg);
        }

        private static void ON_WPM_ID_VIP_CONFIG_CLASSRIGHT_INFO(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ConfigVIPClassRightInfo>(NetMsgType.WPM_ID_VIP_CONFIG_CLASSRIGHT_INFO, (WPServer_ConfigVIPClassRightInfo)item.msg);
        }

        private static void ON_WPM_ID_VIP_CONFIG_RIGHT_INFO(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ConfigVIPRightInfo>(NetMsgType.WPM_ID_VIP_CONFIG_RIGHT_INFO, (WPServer_ConfigVIPRightInfo)item.msg);
        }

        private static void ON_WPM_ID_VIP_MODIFY_NICKNAME_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_VipModify_NickNameResp>(NetMsgType.WPM_ID_VIP_MODIFY_NICKNAME_RESP, (WPServer_VipModify_NickNameResp)item.msg);
        }

        private static void ON_WPM_ID_VIP_UPDATE(MsgItem item)
        {
            Messenger.Broadcast<WPServer_UserVipUpdate>(NetMsgType.WPM_ID_VIP_UPDATE, (WPServer_UserVipUpdate)item.msg);
        }

        private static void ON_WPM_ID_WEALTHBOX_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_WealthBoxResp>(NetMsgType.WPM_ID_WEALTHBOX_RESP, (WPServer_WealthBoxResp)item.msg);
        }

        private static void ON_WRM_ID_MOBILE_CHECKCODE_RESP(MsgItem item)
        {
            // The mobile check code reply is an MS_MSG_WPM_CONN handler with its own WRServer_
            // class rather than reusing a WP handler.
            Messenger.Broadcast<WRServer_Mobile_CheckCode_Resp>(NetMsgType.WRM_ID_MOBILE_CHECKCODE_RESP, (WRServer_Mobile_CheckCode_Resp)item.msg);
        }

        private static void ON_WRM_ID_VERIFICATIONACCOUNT_RESP(MsgItem item)
        {
            // Account verification exists in two groups: this MS_MSG_WPM_CONN one broadcasts a
            // WRServer_ class, while ON_WPM2_ID_VERIFICATIONACCOUNT_RESP broadcasts a WPServer2_
            // class under a different NetMsgType.
            Messenger.Broadcast<WRServer_Verification_Account_Resp>(NetMsgType.WRM_ID_VERIFICATIONACCOUNT_RESP, (WRServer_Verification_Account_Resp)item.msg);
        }

        private static void ON_WRM_ID_REG_RESP(MsgItem item)
        {
            // The registration reply from the MS_MSG_WPM_CONN group, broadcast as
            // WRServer_Reg_Resp.
            Messenger.Broadcast<WRServer_Reg_Resp>(NetMsgType.WRM_ID_REG_RESP, (WRServer_Reg_Resp)item.msg);
        }

        //WPM消息转发监听

        private static void ON_WRM_HALL_LOCK_ROOM(MsgItem item)
        {
            // Registered under MS_MSG_WP_COMMON with a WRM-named sub id; it broadcasts
            // WPServer_Hall_LockRoom under WRM_HALL_LOCK_ROOM.
            Messenger.Broadcast<WPServer_Hall_LockRoom>(NetMsgType.WRM_HALL_LOCK_ROOM, (WPServer_Hall_LockRoom)item.msg);
        }

        private static void ON_WPM2_ID_DALLY_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_Dally_Resp>(NetMsgType.WPM2_ID_DALLY_RESP, (WPServer2_Dally_Resp)item.msg);
        }

        private static void ON_WPM2_ID_GAME_CHECK_COMMON_VERSION_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Game_Check_Common_Version_Info_Resp>(NetMsgType.WPM2_ID_GAME_CHECK_COMMON_VERSION_RESP, (WPServer_Game_Check_Common_Version_Info_Resp)item.msg);
        }

        private static void ON_WPM2_ID_GAME_PERIPHERALINFO_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_GamePeripheral_Info_Resp>(NetMsgType.WPM2_ID_GAME_PERIPHERALINFO_RESP, (WPServer_GamePeripheral_Info_Resp)item.msg);
        }

        private static void ON_WPM2_ID_GET_LOGIN_INFO_RESP(MsgItem item)
        {
            // Reached through the MS_MSG_WPM2_COMMON login-info entry; the payload must be a
            // WPServer_GetLoginInfo_Resp.
            Messenger.Broadcast<WPServer_GetLoginInfo_Resp>(NetMsgType.WPM2_ID_GET_LOGIN_INFO_RESP, (WPServer_GetLoginInfo_Resp)item.msg);
        }

        private static void ON_WPM2_ID_MAC_BIND_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Mac_Bind_Uid_Resp>(NetMsgType.WPM2_ID_MAC_BIND_RESP, (WPServer_Mac_Bind_Uid_Resp)item.msg);
        }

        private static void ON_WPM2_ID_MOBILE_RESET_PSW_RESP(MsgItem item)
        {
            // Also reached for MS_MSG_WPM_CONN reset replies through
            // ON_WRM_ID_MOBILE_RESET_PSW_RESP, so payloads from both groups must be
            // WPServer_Mobile_Reset_Psw_Resp.
            Messenger.Broadcast<WPServer_Mobile_Reset_Psw_Resp>(NetMsgType.WPM2_ID_MOBILE_RESET_PSW_RESP, (WPServer_Mobile_Reset_Psw_Resp)item.msg);
        }

        private static void ON_WPM2_ID_MODIFY_INFO_RESP(MsgItem item)
        {
            // A second modify-info reply, separate from ON_WPM_ID_MODIFY_INFO_RES, with a
            // different group, class and NetMsgType.
            Messenger.Broadcast<WPServer_Modify_Info_Resp>(NetMsgType.WPM2_ID_MODIFY_INFO_RESP, (WPServer_Modify_Info_Resp)item.msg);
        }

        private static void ON_WPM2_ID_NEW_BIND_MOBILE_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_New_Bind_Mobile_Resp>(NetMsgType.WPM2_ID_NEW_BIND_MOBILE_RESP, (WPServer_New_Bind_Mobile_Resp)item.msg);
        }

        private static void ON_WPM2_ID_RANK_GRADE_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Grade_Rank_Resp>(NetMsgType.WPM2_ID_RANK_GRADE_RESP, (WPServer_Grade_Rank_Resp)item.msg);
        }

        private static void ON_WPM2_ID_RANK_TREASURE_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Treasure_Rank_Resp>(NetMsgType.WPM2_ID_RANK_TREASURE_RESP, (WPServer_Treasure_Rank_Resp)item.msg);
        }

        private static void ON_WPM2_ID_RECOVER(MsgItem item)
        {
            // Recover and recover-room-player are two keys with two WPServer2_ classes, broadcast
            // separately.
            Messenger.Broadcast<WPServer2_Recover>(NetMsgType.WPM2_ID_RECOVER, (WPServer2_Recover)item.msg);
        }

        private static void ON_WPM2_ID_RECOVER_ROOMPLAYER(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_Recover_RoomPlayer>(NetMsgType.WPM2_ID_RECOVER_ROOMPLAYER, (WPServer2_Recover_RoomPlayer)item.msg);
        }

        private static void ON_WPM2_ID_SHOP_BATCH_BUY_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_ShopBatchBuyResp>(NetMsgType.WPM2_ID_SHOP_BATCH_BUY_RESP, (WPServer_ShopBatchBuyResp)item.msg);
        }

        private static void ON_WPM2_ID_SUM_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_Sum_Resp>(NetMsgType.WPM2_ID_SUM_RESP, (WPServer2_Sum_Resp)item.msg);
        }

        private static void ON_WPM2_ID_SUPPLEMENT_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_SuppleMentResp>(NetMsgType.WPM2_ID_SUPPLEMENT_RESP, (WPServer2_SuppleMentResp)item.msg);
        }

        private static void ON_WPM2_ID_TASK_RANDOMDESC_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer_RandomDesc_Resp>(NetMsgType.WPM2_ID_TASK_RANDOMDESC_RESP, (WPServer_RandomDesc_Resp)item.msg);
        }

        private static void ON_WPM2_ID_TASK_RANDOM_RESULT(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Random_Result>(NetMsgType.WPM2_ID_TASK_RANDOM_RESULT, (WPServer_Random_Result)item.msg);
        }

        private static void ON_WPM2_ID_UPDATETALLY(MsgItem item)
        {
            Messenger.Broadcast<WPServer_Update_Tally>(NetMsgType.WPM2_ID_UPDATETALLY, (WPServer_Update_Tally)item.msg);
        }

        private static void ON_WPM2_ID_NEWBIE_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_Newbie_Resp>(NetMsgType.WPM2_ID_NEWBIE_RESP, (WPServer2_Newbie_Resp)item.msg);
        }

        private static void ON_WPM2_ID_TASK_ACTICITYSTATE(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_ActivityState>(NetMsgType.WPM2_ID_TASK_ACTICITYSTATE, (WPServer2_ActivityState)item.msg);
        }

        private static void ON_WPM2_ID_VERIFICATIONACCOUNT_RESP(MsgItem item)
        {
            // The WPM2 verification reply; its MS_MSG_WPM_CONN counterpart is
            // ON_WRM_ID_VERIFICATIONACCOUNT_RESP, which uses a WRServer_ class.
            Messenger.Broadcast<WPServer2_Verification_Account_Resp>(NetMsgType.WPM2_ID_VERIFICATIONACCOUNT_RESP, (WPServer2_Verification_Account_Resp)item.msg);
        }

        private static void ON_WPM2_ID_REAL_NAME_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_RealName_Resp>(NetMsgType.WPM2_ID_REAL_NAME_RESP, (WPServer2_RealName_Resp)item.msg);
        }

        private static void ON_WPM2_ID_RECORD_USER_INFO_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_Record_UserInfo_Resp>(NetMsgType.WPM2_ID_RECORD_USER_INFO_RESP, (WPServer2_Record_UserInfo_Resp)item.msg);
        }

        private static void ON_WPM2_ID_MOBILE_USERQUEUE_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_Moblie_UserQueue_Resp>(NetMsgType.WPM2_ID_MOBILE_USERQUEUE_RESP, (WPServer2_Moblie_UserQueue_Resp)item.msg);
        }

        private static void ON_WPM2_ID_SAFEBOX_RESETPSW_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_Safebox_ResetPsw_Resp>(NetMsgType.WPM2_ID_SAFEBOX_RESETPSW_RESP, (WPServer2_Safebox_ResetPsw_Resp)item.msg);
        }

        private static void ON_WPM2_ID_SAFEBOX_STATE(MsgItem item)
        {
            // The four safebox handlers, reset password, state, password and money, are separate
            // WPM2 keys, each with its own WPServer2_ class.
            Messenger.Broadcast<WPServer2_SafeboxState_Resp>(NetMsgType.WPM2_ID_SAFEBOX_STATE, (WPServer2_SafeboxState_Resp)item.msg);
        }

        private static void ON_WPM2_ID_SAFEBOX_PSW_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_Safebox_Psw_Resp>(NetMsgType.WPM2_ID_SAFEBOX_PSW_RESP, (WPServer2_Safebox_Psw_Resp)item.msg);
        }

        private static void ON_WPM2_ID_SAFEBOX_MONEY_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_SafeboxMoney_Resp>(NetMsgType.WPM2_ID_SAFEBOX_MONEY_RESP, (WPServer2_SafeboxMoney_Resp)item.msg);
        }

        private static void ON_WPM_ID_AUTO_SAVE_Resp(MsgItem item)
        {
            // A MS_MSG_WP_COMMON reply whose handler sits among the WPM2 ones; the NetMsgType
            // keeps the mixed-case _Resp ending.
            Messenger.Broadcast<WPServer_AutoSave_Resp>(NetMsgType.WPM_ID_AUTO_SAVE_Resp, (WPServer_AutoSave_Resp)item.msg);
        }

        private static void ON_WPM2_ID_MSG_CASH_Resp(MsgItem item)
        {
            // Class names here begin with an underscore and must be used as spelled when
            // subscribing.
            Messenger.Broadcast<_MS_MSG_Cash_Resp>(NetMsgType.WPM2_ID_MSG_CASH_RESP, (_MS_MSG_Cash_Resp)item.msg);
        }

        private static void ON_WPM2_ID_USER_GOLDINGOTS_Resp(MsgItem item)
        {
            Messenger.Broadcast<_MS_MSG_GoldIngots_Resp>(NetMsgType.WPM2_ID_USER_GOLDINGOTS_RESP, (_MS_MSG_GoldIngots_Resp)item.msg);
        }

        private static void ON_WPM2_ID_VIP_POSITION_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_VipPosition_Resp>(NetMsgType.WPM2_ID_VIP_POSITION_RESP, (WPServer2_VipPosition_Resp)item.msg);
        }

        private static void ON_WPM2_ID_ROOMUSERLIST_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_RoomUserList_Resp>(NetMsgType.WPM2_ID_ROOMUSERLIST_RESP, (WPServer2_RoomUserList_Resp)item.msg);
        }

        private static void ON_WPM2_ID_GAMEDIRECTION_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_GameDirect_Resp>(NetMsgType.WPM2_ID_GAMEDIRECTION_RESP, (WPServer2_GameDirect_Resp)item.msg);
        }

        private static void ON_WPM2_ID_HALL_UPDATEMONEYPOOL(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServer_UpdateMoneyPool>(NetMsgType.WPM2_ID_HALL_UPDATEMONEYPOOL, (WP_WPServer_UpdateMoneyPool)item.msg);
        }

        private static void ON_WPM2_ID_HALL_UPDATEEMONEY_EX(MsgItem item)
        {
            Messenger.Broadcast<WP_WPServerUpdateScoreMoneyEx>(NetMsgType.WPM2_ID_HALL_UPDATEEMONEY_EX, (WP_WPServerUpdateScoreMoneyEx)item.msg);
        }

        private static void ON_WPM2_ID_RECORD_USER_INFO_3RDPARTY_RESP(MsgItem item)
        {
            // The third-party record reply is a separate key from ON_WPM2_ID_RECORD_USER_INFO_RESP
            // and broadcasts its own class.
            Messenger.Broadcast<WPServer2_Record_UserInfo_3rdParty_Resp>(NetMsgType.WPM2_ID_RECORD_USER_INFO_3RDPARTY_RESP, (WPServer2_Record_UserInfo_3rdParty_Resp)item.msg);
        }

        private static void ON_WPM2_ID_TURNTABLEUSER_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_TurnTableUser_Resp>(NetMsgType.WPM2_ID_TURNTABLEUSER_RESP, (WPServer2_TurnTableUser_Resp)item.msg);
        }

        private static void ON_WPM2_ID_TURNTABLEDESC_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_TurnTableDesc_Resp>(NetMsgType.WPM2_ID_TURNTABLEDESC_RESP, (WPServer2_TurnTableDesc_Resp)item.msg);
        }

        private static void ON_WPM2_ID_GIFT_RESP(MsgItem item)
        {
            Messenger.Broadcast<WPServer2_GiftResp>(NetMsgType.WPM2_ID_GIFT_RESP, (WPServer2_GiftResp)item.msg);
        }

        private static void ON_WPM2_ID_UPDATE_USERNEWVIPINFO_RES(MsgItem item)
        {
            // The payload class Update_UserNewVIPInfo_Res has no WPServer prefix.
            Messenger.Broadcast<Update_UserNewVIPInfo_Res>(NetMsgType.WPM2_ID_UPDATE_USERNEWVIPINFO_RES, (Update_UserNewVIPInfo_Res)item.msg);
        }

        private static void ON_WPM2_ID_WPM2_ID_UPDATE_WEALTH(MsgItem item)
        {
            // Broadcast under WPM2_ID_UPDATE_WEALTH even though the method name repeats the
            // prefix.
            Messenger.Broadcast<WPServer2_Update_Wealth>(NetMsgType.WPM2_ID_UPDATE_WEALTH, (WPServer2_Update_Wealth)item.msg);
        }


        /// <summary>
        /// No broadcast of its own: forwards the MS_MSG_WPM_CONN reply to the WP bind-mobile
        /// handler, so WPM_ID_BIND_MOBILE_RESP listeners cannot tell which group sent it.
        /// </summary>
        private static void ON_WRM_ID_BIND_MOBILE_RESP(MsgItem item)
        {
            ON_WPM_ID_BIND_MOBILE_RESP(item);
        }

        /// <summary>
        /// Forwards to the WPM2 reset handler, so both groups' reset replies arrive at
        /// WPM2_ID_MOBILE_RESET_PSW_RESP listeners with the same class.
        /// </summary>
        private static void ON_WRM_ID_MOBILE_RESET_PSW_RESP(MsgItem item)
        {
            ON_WPM2_ID_MOBILE_RESET_PSW_RESP(item);
        }

        //Sit Common Msg
        private static void ON_SCM_LOGIN_RESULT(MsgItem item)
        {
            // The MS_MSG_BASE messages broadcast SCM classes; this one carries SCMLoginResult
            // under SCM_LOGIN_RESULT.
            Messenger.Broadcast<SCMLoginResult>(NetMsgType.SCM_LOGIN_RESULT, (SCMLoginResult)item.msg);
        }

        private static void ON_SCM_REGISTER_RESULT(MsgItem item)
        {
            Messenger.Broadcast<SCMRegisterResult>(NetMsgType.SCM_REGISTER_RESULT, (SCMRegisterResult)item.msg);
        }

        private static void ON_SCM_FAST_REGISTER_RESULT(MsgItem item)
        {
            Messenger.Broadcast<SCMFastRegResult>(NetMsgType.SCM_FAST_REGISTER_RESULT, (SCMFastRegResult)item.msg);
        }

        private static void ON_SCM_HEARTBEAT_MISSED(MsgItem item)
        {
            // The payload class is SCMDisconnectOrHeartMissed, broadcast under
            // SCM_HEARTBEAT_MISSED.
            Messenger.Broadcast<SCMDisconnectOrHeartMissed>(NetMsgType.SCM_HEARTBEAT_MISSED, (SCMDisconnectOrHeartMissed)item.msg);
        }

        private static void ON_SCM_TASK_RESULT(MsgItem item)
        {
            Messenger.Broadcast<SCMTaskResult>(NetMsgType.SCM_TASK_RESULT, (SCMTaskResult)item.msg);
        }

        private static void ON_WCM_ID_ISP_QUERE_CMD(MsgItem item)
        {
            // Handler for the single MS_MSG_WC_COMMON entry; the payload must be a
            // WCServer_IspQueryCmd.
            Messenger.Broadcast<WCServer_IspQueryCmd>(NetMsgType.WCM_ID_ISP_QUERE_CMD, (WCServer_IspQueryCmd)item.msg);
        }

        private static void ON_WPM_ID_PROP_SERVER_REWARD_RESULT(MsgItem item)
        {
            // The only MS_PROP handler in the table; its payload class is
            // Prop_RewardProp_Result13.
            Messenger.Broadcast<Prop_RewardProp_Result13>(NetMsgType.WPM_ID_PROP_SERVER_REWARD_RESULT, (Prop_RewardProp_Result13)item.msg);
        }

        private static void ON_PYTHON_MSG(MsgItem item)
        {
            // Unlike the other handlers, this one tests the type with is before casting. A payload
            // that is not a PythonMsgBase, or is null, is dropped silently instead of throwing.
            // Subclasses of PythonMsgBase pass the test and are broadcast as the base type.
            if (item.msg is PythonMsgBase)
            {
                Messenger.Broadcast<PythonMsgBase>(NetMsgType.PYTHON_MSG_ID,
                    (PythonMsgBase)item.msg);
            }
        }

        #endregion
    }



}
