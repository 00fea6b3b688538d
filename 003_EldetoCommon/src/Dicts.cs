/*
 * Keeps one shared registry that maps message struct names to message id pairs and each id pair to
 * the struct's runtime Type, plus an optional handler and a list of reply ids. The single instance
 * loads a built-in table when the class is first used. Loading passes each row through AddDictData
 * and then AddItem, which resolves the name with Type.GetType and drops any row whose type cannot
 * be found or whose name or ids are already taken. After that, callers look up ids by struct name
 * or a type entry by ids, and may add rows later through the same methods. A separate map from
 * UInt32 keys to Type is filled only through AddMsgs, and none of the lookup methods here read it.
 */
namespace Eldeto.Common
{
    // 消息名与结构体对应关系
    // 键：结构体名
    // 值：消息号
    using System;
    using System.Collections.Generic;

    using static Pub;

    /// <summary>
    /// The only constructor is private, so Singleton is the one instance anyone can reach, and
    /// every caller shares the same dictionaries. Dictionary is not safe for concurrent use, so an
    /// AddItem, AddDictData or AddMsgs call must not overlap with lookups running on other threads.
    /// </summary>
    public class Dicts
    {
        /// <summary>
        /// This map is separate from m_dict_name and m_dict_type. AddMsgs writes into it, and the
        /// lookup methods in this class never consult it, so a Type placed here cannot be found
        /// through GetMsgIds or either GetTypeFromIds overload. Being internal, it can also be read
        /// or changed directly by other code in the same assembly, without the duplicate check that
        /// AddMsgs applies.
        /// </summary>
        internal Dictionary<UInt32, Type> m_dict_ui = new Dictionary<UInt32, Type>();

        /// <summary>
        /// 以单例定义此类
        /// </summary>
        public static readonly Dicts Singleton = new Dicts();

        /// <summary>
        /// 向标准表中添加一个项目
        /// </summary>
        /// <param name="name">消息结构体名称</param>
        /// <param name="ids">消息号</param>
        /// <param name="handler">消息处理类</param>
        /// <param name="ackMsgIdsAry">请求回复消息列表，当类为请求类时使用</param>
        /// <returns>添加成功：true；指定名称或消息号的结构体已存在，添加失败</returns>
        public bool AddItem(String name, TMsgIds ids, AckMsgHandler handler = null, params TMsgIds[] ackMsgIdsAry)
        {
            // Type.GetType with a bare, namespace-qualified name searches only the assembly that
            // makes this call and the core library, and it returns null when nothing matches.
            // Every name in the built-in table has the form "Eldeto.Common.X", so those structs
            // must live in the same assembly as this class. A caller registering a type from
            // another assembly has to pass an assembly-qualified name, or the row is rejected. A
            // null name makes GetType throw ArgumentNullException instead of returning false.
            Type type = Type.GetType(name);
            // The type is resolved before the duplicate check, so a name that fails to resolve is
            // reported the same way as a duplicate. Both cases return false and leave the tables
            // untouched, and the caller cannot tell them apart from the return value.
            if (type == null)
            {
                // A row whose struct cannot be resolved is never stored. Because of that, every
                // entry in m_dict_type holds a Type that is not null. Code that reads
                // TMsgTypeDelegate values can count on this for rows added through this method.
                return false;
            }

            // Both keys are checked before either map is written, so a rejected row never leaves a
            // name without ids, or ids without a type entry. Name matching uses the default string
            // comparer, which is ordinal and case-sensitive, so names that differ only in letter
            // case count as different names. Whether two id pairs count as equal is decided by the
            // CMsgIdsComparer passed to m_dict_type, not by TMsgIds itself. When rows collide, the
            // first one added wins. For example, if two rows share the same ids, the second is
            // refused even though its name is new.
            if (m_dict_name.ContainsKey(name) || m_dict_type.ContainsKey(ids))
            {
                // 指定资源名的项目存在/指定id的项目存在，不添加
                return false;
            }

            // After this add and the next one, each stored name points to exactly one id pair, and
            // that pair points back to exactly one type entry. This keeps the two maps one-to-one.
            m_dict_name.Add(name, ids);
            // The handler and the reply id list are stored with the type exactly as the caller
            // passed them. The handler defaults to null, and the params array is empty when no
            // reply ids are given. This class never inspects either value after storing it.
            m_dict_type.Add(ids, new TMsgTypeDelegate(type, handler, ackMsgIdsAry));
            // Reaching this point means both maps gained one entry each, so counts built from
            // these results, such as the one in AddDictData, match the number of new names.
            return true;
        }

        /// <summary>
        /// 把数据添加到标准表中并返回被成功添加的项目数
        /// </summary>
        /// <param name="data">消息名与交易号、类型等绑定的数据的数组</param>
        /// <returns>成功添加的项目数量</returns>
        public int AddDictData(TMsgNameIds[] data)
        {
            // The counter records only rows that AddItem accepted. Rows rejected because their
            // type is missing, their name is taken or their ids are taken are not counted, so the
            // result can be lower than data.Length.
            int c = 0;
            // Rows are added in array order, and that order decides which row wins when two share
            // a name or ids. If data is null, foreach throws NullReferenceException before any row
            // is added. An empty array adds nothing and returns 0.
            foreach (var v in data)
            {
                // The row's own reply list is passed as the params argument, so AddItem receives
                // that array as it is instead of wrapping it. Each row goes through the same
                // resolution and duplicate checks as a direct AddItem call.
                if (AddItem(v.name, v.ids, v.handler, v.m_ackMsgIdsAry))
                {
                    // Worked example: for three rows where the first resolves and is new, the
                    // second names a type that Type.GetType cannot find, and the third repeats the
                    // first row's ids, only the first row increments the counter, and the method
                    // returns 1.
                    ++c;
                }
            }

            // Rows that fail leave no trace and are not reported individually, so the only sign of
            // a failure is a count lower than the input length.
            return c;
        }

        /// <summary>
        /// Looks up the id pair registered under an exact struct name, using the same
        /// case-sensitive matching as AddItem. This direction of lookup reads only m_dict_name and
        /// never touches the type map.
        /// </summary>
        public bool GetMsgIds(String structName, out TMsgIds ids)
        {
            // On a miss, TryGetValue returns false and sets ids to the default value of TMsgIds.
            // That value is not a valid registration, so callers must check the result before
            // using ids.
            return m_dict_name.TryGetValue(structName, out ids);
        }

        /// <summary>
        /// Looks up the type entry for an already built id pair, with matching done by the
        /// CMsgIdsComparer passed to m_dict_type. Unlike the byte overload below, this overload
        /// applies no filter on the main id, so an entry under main id 18 is returned here even
        /// when Pub.PACK_GAME_MSGS is false.
        /// </summary>
        public bool GetTypeFromIds(TMsgIds ids, out TMsgTypeDelegate mtd)
        {
            // On a miss, mtd is set to null, since TMsgTypeDelegate is a class, and false is
            // returned. The entry is shared, not copied, so changes a caller makes to its fields
            // are seen by every later lookup.
            return m_dict_type.TryGetValue(ids, out mtd);
        }

        // 返回msg对应结构体
        public bool GetTypeFromIds(byte idMain, byte idSub, out TMsgTypeDelegate mtd)
        {
            // When main id is 18 and Pub.PACK_GAME_MSGS is false, the method reports a miss before
            // consulting the table, so even a registered pair with main id 18 is hidden. For
            // example, (18, 5) returns false while the flag is false and goes through the normal
            // lookup once it is true. Any other main id is never affected by the flag.
            if (idMain == 18 && !Pub.PACK_GAME_MSGS)
            {
                // An out parameter must be assigned on every path before the method returns, so
                // the early exit sets mtd to null. This matches what a normal table miss would
                // produce.
                mtd = null;
                // Callers therefore get the same result from a filtered main id 18 as from an
                // unknown pair, and cannot tell the two cases apart.
                return false;
            }
            // The two bytes are combined into a TMsgIds key so the lookup can use the same
            // comparer-based matching as the TMsgIds overload. From this point the result depends
            // only on what was registered through AddItem.
            var ids = new TMsgIds(idMain, idSub);
            // On a miss, mtd is null and the method returns false, so callers must check the
            // result before reading the type, handler or reply list.
            return m_dict_type.TryGetValue(ids, out mtd);
        }

        // 对应表
        private Dictionary<String, TMsgIds> m_dict_name = new Dictionary<String, TMsgIds>();
        /// <summary>
        /// Passing CMsgIdsComparer to the constructor means both hashing and equality of id keys go
        /// through that comparer for every Add, ContainsKey and TryGetValue on this map. Each value
        /// holds the resolved struct Type together with the handler and the reply ids given when
        /// the row was added.
        /// </summary>
        private Dictionary<TMsgIds, TMsgTypeDelegate> m_dict_type = new Dictionary<TMsgIds, TMsgTypeDelegate>(new CMsgIdsComparer());

        #region 内部默认表

        // 消息名与类型标准表（结构体定义中与SID无关的部分）
        private readonly TMsgNameIds[] m_msgNameIdsAry = new TMsgNameIds[]
        {
            new TMsgNameIds("Eldeto.Common.WPServer_CONNECT_MS", Msg.WPMain, Msg.WPServer_CONNECT_MS, false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, Msg.WPServer_ProxyReg_Ret)}),
            new TMsgNameIds("Eldeto.Common.WPServer_ProxyReg_Ret", Msg.WPMain, Msg.WPServer_ProxyReg_Ret, false),
            new TMsgNameIds("Eldeto.Common.WPServer_CheckHallVer", Msg.WPMain, Msg.WPServer_CheckHallVer, false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, Msg.WPServer_CheckHallVer_Ret)}),
            new TMsgNameIds("Eldeto.Common.WPServer_CheckHallVer_Ret", Msg.WPMain, Msg.WPServer_CheckHallVer_Ret,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_ClientVer", Msg.WPMain, Msg.WPServer_ClientVer, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Login", Msg.WPMain, Msg.WPServer_Login, false,
                            null,
                            new[]
                                {
                                    new TMsgIds(Msg.WPMain, Msg.WPServer_ServerListRet),
                                    new TMsgIds(Msg.WPMain, Msg.WPServer_Login_Ret)
                                }),
            new TMsgNameIds("Eldeto.Common.WPServer_Login_MD5", Msg.WPMain, Msg.WPServer_Login_MD5, false,
                            null,
                            new[]
                                {
                                    new TMsgIds(Msg.WPMain, Msg.WPServer_ServerListRet),
                                    new TMsgIds(Msg.WPMain, Msg.WPServer_Login_Ret)
                                }),
            new TMsgNameIds("Eldeto.Common.WPServer_Login_Ret", Msg.WPMain, Msg.WPServer_Login_Ret, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Login_UserData", Msg.WPMain, Msg.WPServer_Login_UserData, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Login_3rdParty", Msg.WPMain, Msg.WPServer_Login_3rdParty, false,
                            null,
                            new[]
                                {
                                    new TMsgIds(Msg.WPMain, Msg.WPServer_ServerListRet),
                                    new TMsgIds(Msg.WPMain, Msg.WPServer_Login_Ret)
                                }),
            new TMsgNameIds("Eldeto.Common.WPServer_3rdPartyData_Common", Msg.WPMain, Msg.WPServer_3rdPartyData_Common,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_3rdPartyData_Special", Msg.WPMain,
                            Msg.WPServer_3rdPartyData_Special, false),
            new TMsgNameIds("Eldeto.Common.WPServer_3rdPartyData_Proxy", Msg.WPMain, Msg.WPServer_3rdPartyData_Proxy,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_Bind_Mobile_Req", Msg.WPMain, Msg.WPServer_Bind_Mobile_Req,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_Bind_Mobile_Resp", Msg.WPMain, Msg.WPServer_Bind_Mobile_Resp,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_Bind_Mac_Req", Msg.WPMain, Msg.WPServer_Bind_Mac_Req, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Bind_Mac_Resp", Msg.WPMain, Msg.WPServer_Bind_Mac_Resp, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Bind_Mac_GetCode", Msg.WPMain, Msg.WPServer_Bind_Mac_GetCode,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_Bind_Mac_GetCode_Res", Msg.WPMain,
                            Msg.WPServer_Bind_Mac_GetCode_Res, false),
            new TMsgNameIds("Eldeto.Common.WPServer_GameListRet", Msg.WPMain, Msg.WPServer_GameListRet, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ServerListRet", Msg.WPMain, Msg.WPServer_ServerListRet, false),
            new TMsgNameIds("Eldeto.Common.WPServer_CONNECT_GS", Msg.WPMain, Msg.WPServer_CONNECT_GS, false),
            new TMsgNameIds("Eldeto.Common.WPServer_CONNECT_GS_Ret", Msg.WPMain, Msg.WPServer_CONNECT_GS_Ret, false),
            new TMsgNameIds("Eldeto.Common.WPServer_CONNECT_GS_SIMPLE", Msg.WPMain, Msg.WPServer_CONNECT_GS_SIMPLE,
                            false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, Msg.WPServer_CONNECT_GS_SIMPLE_Ret)}),
            new TMsgNameIds("Eldeto.Common.WPServer_CONNECT_GS_Simple_Ret", Msg.WPMain,
                            Msg.WPServer_CONNECT_GS_SIMPLE_Ret, false),
            new TMsgNameIds("Eldeto.Common.WPServer_HallLogin", Msg.WPMain, Msg.WPServer_HallLogin, false,
                            null,
                            new[]
                                {
                                    new TMsgIds(Msg.WPMain, Msg.WPServer_Hall_UserData22),
                                    new TMsgIds(Msg.WPMain, Msg.WPServer_HallLogin_Ret)
                                }),
            new TMsgNameIds("Eldeto.Common.WPServer_HallLogin_Ret", Msg.WPMain, Msg.WPServer_HallLogin_Ret, false),
            new TMsgNameIds("Eldeto.Common.WPServer_HallLock", Msg.WPMain, Msg.WPServer_HallLock, false),
            new TMsgNameIds("Eldeto.Common.WPServer_YourGameData22", Msg.WPMain, Msg.WPServer_YourGameData22, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Hal_PlayingRoomList", Msg.WPMain,
                            Msg.WPServer_Hal_PlayingRoomList, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Hall_ServerInfo21", Msg.WPMain, Msg.WPServer_Hall_ServerInfo21,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_Hall_LockRoom", Msg.WPMain, Msg.WPServer_Hall_LockRoom, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Hal_ServerInfoEX", Msg.WPMain, Msg.WPServer_Hal_ServerInfoEX,
                            false),
            new TMsgNameIds("Eldeto.Common.WP_WPServe_User_CutGameServer", Msg.WPMain,
                            Msg.WP_WPServe_User_CutGameServer, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServe_User_CutGameServer_Ret", Msg.WPMain,
                            Msg.WP_WPServe_User_CutGameServer_Ret, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Hal_RespondType", Msg.WPMain, Msg.WPServer_Hal_RespondType, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServe_CutUser_Return", Msg.WPMain, Msg.WP_WPServe_CutUser_Return,
                            false),
            new TMsgNameIds("Eldeto.Common.WP_WPServe_UserComeInRoom", Msg.WPMain, Msg.WP_WPServe_UserComeInRoom,
                            false),
            new TMsgNameIds("Eldeto.Common.WP_WPServe_UserComeInRoomEX", Msg.WPMain, Msg.WP_WPServe_UserComeInRoomEX,
                            false),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_UserLeftRoom", Msg.WPMain, Msg.WP_WPServer_UserLeftRoom, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_UserLeft", Msg.WPMain, Msg.WP_WPServer_UserLeft, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_ComeInRoom", Msg.WPMain, Msg.WP_WPServer_ComeInRoom, false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, Msg.WP_WPServe_UserComeInRoomEX)}),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_ComeInRoom_PSW", Msg.WPMain, Msg.WP_WPServer_ComeInRoom_PSW,
                            false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, Msg.WP_WPServe_UserComeInRoomEX)}),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_WatchComeInRoom", Msg.WPMain, Msg.WP_WPServer_WatchComeInRoom,
                            false),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_WatchComeInRoom_PSW", Msg.WPMain,
                            Msg.WP_WPServer_WatchComeInRoom_PSW, false),
            new TMsgNameIds("Eldeto.Common.WPServer_RoomMaster", Msg.WPMain, Msg.WPServer_RoomMaster, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ComeInRoomFail", Msg.WPMain, Msg.WPServer_ComeInRoomFail, false),
            new TMsgNameIds("Eldeto.Common.WPServer_RoomLeft", Msg.WPMain, Msg.WPServer_RoomLeft, false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, Msg.WPServer_YouLeftRoom)}),
            new TMsgNameIds("Eldeto.Common.WPServer_YouLeftRoom", Msg.WPMain, Msg.WPServer_YouLeftRoom, false),
            new TMsgNameIds("Eldeto.Common.WPServer_YouLeftRoom_Score", Msg.WPMain, Msg.WPServer_YouLeftRoom_Score,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_Config29", Msg.WPMain, Msg.WPServer_Config29, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ServerListEXRet", Msg.WPMain, Msg.WPServer_ServerListEXRet, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServerUpdateScoreMoney", Msg.WPMain,
                            Msg.WP_WPServerUpdateScoreMoney, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_UpdateExperience", Msg.WPMain,
                            Msg.WP_WPServer_UpdateExperience, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Room_IamReady", Msg.WPMain, Msg.WPServer_Room_IamReady, false),
            new TMsgNameIds("Eldeto.Common.WPServer_HALL_UserReady", Msg.WPMain, Msg.WPServer_HALL_UserReady, false),
            new TMsgNameIds("Eldeto.Common.WPServer_HALL_GameBegin", Msg.WPMain, Msg.WPServer_HALL_GameBegin, false),
            new TMsgNameIds("Eldeto.Common.WPServer_HALL_GameEnd", Msg.WPMain, Msg.WPServer_HALL_GameEnd, false),
            new TMsgNameIds("Eldeto.Common.WPServer_HALL_UserChat", Msg.WPMain, Msg.WPServer_HALL_UserChat, false),
            new TMsgNameIds("Eldeto.Common.WP_MSG_ID_Private_Chat", Msg.WPMain, Msg.WP_MSG_ID_Private_Chat, false),
            new TMsgNameIds("Eldeto.Common.WP_MSG_ID_Request_UserMoney", Msg.WPMain, Msg.WP_MSG_ID_Request_UserMoney,
                            false),
            new TMsgNameIds("Eldeto.Common.WP_MSG_ID_Resp_UserMoney", Msg.WPMain, Msg.WP_MSG_ID_Resp_UserMoney, false),
            new TMsgNameIds("Eldeto.Common.WP_MSG_ID_TableUSer", Msg.WPMain, Msg.WP_MSG_ID_TableUSer, false),
            new TMsgNameIds("Eldeto.Common.WP_MSG_ID_TableUser_EX", Msg.WPMain, Msg.WP_MSG_ID_TableUser_EX, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServerFindSeat", Msg.WPMain, Msg.WP_WPServerFindSeat, false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, Msg.WP_WPServerFindSeatRes)}),
            new TMsgNameIds("Eldeto.Common.WP_WPServerFindSeatEx", Msg.WPMain, Msg.WP_WPServerFindSeatEx, false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, Msg.WP_WPServerFindSeatRes)}),
            new TMsgNameIds("Eldeto.Common.WP_WPServerFindSeatRes", Msg.WPMain, Msg.WP_WPServerFindSeatRes, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_Hint_Msg", Msg.WPMain, Msg.WP_WPServer_Hint_Msg, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_Hint_Msg_Ex", Msg.WPMain, Msg.WP_WPServer_Hint_Msg_Ex, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ComeInRoomFail21", Msg.WPMain, Msg.WPServer_ComeInRoomFail21,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_UserCut", Msg.WPMain, Msg.WPServer_UserCut, false),
            new TMsgNameIds("Eldeto.Common.WPServer_CutUserLogin", Msg.WPMain, Msg.WPServer_CutUserLogin, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Hall_Invite", Msg.WPMain, Msg.WPServer_Hall_Invite, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Hall_KickUser", Msg.WPMain, Msg.WPServer_Hall_KickUser, false),
            new TMsgNameIds("Eldeto.Common.WP_Bank_Draw_Money", Msg.WPMain, Msg.WP_Bank_Draw_Money, false),
            new TMsgNameIds("Eldeto.Common.WP_Bank_Draw_Money_Res", Msg.WPMain, Msg.WP_Bank_Draw_Money_Res, false),
            new TMsgNameIds("Eldeto.Common.WP_Bank_Save_Money", Msg.WPMain, Msg.WP_Bank_Save_Money, false),
            new TMsgNameIds("Eldeto.Common.WP_Bank_SaveMoney_Result", Msg.WPMain, Msg.WP_Bank_SaveMoney_Result,
                            false),
            new TMsgNameIds("Eldeto.Common.WP_Bank_ChgPsw", Msg.WPMain, Msg.WP_Bank_ChgPsw, false),
            new TMsgNameIds("Eldeto.Common.WP_Bank_ChgPsw_Result", Msg.WPMain, Msg.WP_Bank_ChgPsw_Result, false),
            new TMsgNameIds("Eldeto.Common.WP_Bank_Server_Cut", Msg.WPMain, Msg.WP_Bank_Server_Cut, false),
            new TMsgNameIds("Eldeto.Common.WPServer_RoomInfo_Req", Msg.WPMain, Msg.WPServer_RoomInfo_Req, false),
            new TMsgNameIds("Eldeto.Common.WPServer_UserInfo_Resp", Msg.WPMain, Msg.WPServer_UserInfo_Resp, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Table_Resp", Msg.WPMain, Msg.WPServer_Table_Resp, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Heart_Rate", Msg.WPMain, Msg.WPServer_Heart_Rate, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Heart_RateEx", Msg.WPMain, Msg.WPServer_Heart_RateEx, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Special_LeftRoom", Msg.WPMain, Msg.WPServer_Special_LeftRoom,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_ClientRoomIndex", Msg.WPMain, Msg.WPServer_ClientRoomIndex, false),
            new TMsgNameIds("Eldeto.Common.WPServer_UpdateRoomState", Msg.WPMain, Msg.WPServer_UpdateRoomState, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Hall_UserData22", Msg.WPMain, Msg.WPServer_Hall_UserData22, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServe_WatchUserComeInRoom", Msg.WPMain,
                            Msg.WP_WPServe_WatchUserComeInRoom, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServe_WatchUserComeInRoomEX", Msg.WPMain,
                            Msg.WP_WPServe_WatchUserComeInRoomEX, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServe_SelfComeInRoom", Msg.WPMain, Msg.WP_WPServe_SelfComeInRoom,
                            false),
            new TMsgNameIds("Eldeto.Common.WP_WPServe_UserComeInRoomPsw", Msg.WPMain, Msg.WP_WPServe_UserComeInRoomPsw,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_Hal_RequestType", Msg.WPMain, Msg.WPServer_Hal_RequestType, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Modify_Info", Msg.WPMain, Msg.WPServer_Modify_Info, false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, Msg.WPServer_Modify_Info_Res)}),
            new TMsgNameIds("Eldeto.Common.WPServer_Modify_Info_Res", Msg.WPMain, Msg.WPServer_Modify_Info_Res,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_Get_JettonMoney", Msg.WPMain, Msg.WPServer_Get_JettonMoney,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_Res_JettonMoney", Msg.WPMain, Msg.WPServer_Res_JettonMoney,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_ScoreLimit", Msg.WPMain, Msg.WPServer_ScoreLimit, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Room_GameFee", Msg.WPMain, Msg.WPServer_Room_GameFee, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Room_OnlineFee", Msg.WPMain, Msg.WPServer_Room_OnlineFee, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Req_GameUser_Num", Msg.WPMain, Msg.WPServer_Req_GameUser_Num,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_Resp_GameUser_Num", Msg.WPMain, Msg.WPServer_Resp_GameUser_Num,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_Message", Msg.WPMain, Msg.WPServer_Message, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Hall_PropertyEX", Msg.WPMain, Msg.WPServer_Hall_PropertyEX, false),
            new TMsgNameIds("Eldeto.Common.GS_Set_Bonus_Pool", Msg.WPMain, Msg.GS_Set_Bonus_Pool, false),
            new TMsgNameIds("Eldeto.Common.GS_Update_Bonus_Pool", Msg.WPMain, Msg.GS_Update_Bonus_Pool, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ReqLoginPriseInfo", Msg.WPMain, Msg.WPServer_ReqLoginPriseInfo,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_RespLoginPriseInfo", Msg.WPMain, Msg.WPServer_RespLoginPriseInfo,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_GameBegin_Resp", Msg.WPMain, Msg.WPServer_GameBegin_Resp, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ClickWealthBox", Msg.WPMain, Msg.WPServer_ClickWealthBox, false),
            new TMsgNameIds("Eldeto.Common.WPServer_WealthBoxResp", Msg.WPMain, Msg.WPServer_WealthBoxResp, false),
            new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_Config", Msg.WPMain, Msg.GS_LuckyCoin_Config, false),
            new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_TimeRange_List", Msg.WPMain,
                            Msg.GS_LuckyCoin_TimeRange_List, false),
            new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_TableIndex_List", Msg.WPMain,
                            Msg.GS_LuckyCoin_TableIndex_List, false),
            new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_LuckyPrise_List", Msg.WPMain,
                            Msg.GS_LuckyCoin_LuckyPrise_List, false),
			new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_TableFactor_List", Msg.WPMain,
                            Msg.GS_LuckyCoin_TableFactor_List, false),
            new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_Order_Req", Msg.WPMain, Msg.GS_LuckyCoin_Order_Req, false),
            new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_Order_Res", Msg.WPMain, Msg.GS_LuckyCoin_Order_Res, false),
            new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_Buy_Resp", Msg.WPMain, Msg.GS_LuckyCoin_Buy_Resp, false),
            new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Req", Msg.WPMain,
                            Msg.GS_LuckyCoin_Set_AutoBuy_Req, false),
            new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp", Msg.WPMain,
                            Msg.GS_LuckyCoin_Set_AutoBuy_Resp, false),
            new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_User_Status", Msg.WPMain, Msg.GS_LuckyCoin_User_Status,
                            false),
            new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_ExchangePrise_Res", Msg.WPMain,
                            Msg.GS_LuckyCoin_ExchangePrise_Res, false),
            new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_IsOpen", Msg.WPMain, Msg.GS_LuckyCoin_IsOpen, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ItemConfigInfo", Msg.WPMain, Msg.WPServer_ItemConfigInfo,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_ItemEffectConfigInfo", Msg.WPMain,
                            Msg.WPServer_ItemEffectConfigInfo, false),
            new TMsgNameIds("Eldeto.Common.WPServer_UserItemReq", Msg.WPMain, Msg.WPServer_UserItemReq, false),
            new TMsgNameIds("Eldeto.Common.WPServer_UserItemResp", Msg.WPMain, Msg.WPServer_UserItemResp, false),
            new TMsgNameIds("Eldeto.Common.WPServer_UserEffectList", Msg.WPMain, Msg.WPServer_UserEffectList, false),
            new TMsgNameIds("Eldeto.Common.WPServer_UseItemReq", Msg.WPMain, Msg.WPServer_UseItemReq, false),
            new TMsgNameIds("Eldeto.Common.WPServer_UseItemResp", Msg.WPMain, Msg.WPServer_UseItemResp, false),
            new TMsgNameIds("Eldeto.Common.WPServer_SayIconReq", Msg.WPMain, Msg.WPServer_SayIconReq, false),
            new TMsgNameIds("Eldeto.Common.WPServer_SayIconResp", Msg.WPMain, Msg.WPServer_SayIconResp, false),
            new TMsgNameIds("Eldeto.Common.WPServer_SayIcon", Msg.WPMain, Msg.WPServer_SayIcon, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ItemKickUserReq", Msg.WPMain, Msg.WPServer_ItemKickUserReq, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ItemKickUserResp", Msg.WPMain, Msg.WPServer_ItemKickUserResp,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_ItemActionResp", Msg.WPMain, Msg.WPServer_ItemActionResp, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_UserLeftRoomEx", Msg.WPMain, Msg.WP_WPServer_UserLeftRoomEx,
                            false),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_ServerTime", Msg.WPMain, Msg.WP_WPServer_ServerTime, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_ServerTimeResp", Msg.WPMain, Msg.WP_WPServer_ServerTimeResp,
                            false),
            new TMsgNameIds("Eldeto.Common.GS_LuckyCoin_Config_2", Msg.WPMain, Msg.GS_LuckyCoin_Config_2, false),

            new TMsgNameIds("Eldeto.Common.WPServer_GetCheckCode", Msg.WPMain, Msg.WPServer_GetCheckCode, false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, Msg.WPServer_GetCheckCode_Res)}),
            new TMsgNameIds("Eldeto.Common.WPServer_GetCheckCode_Res", Msg.WPMain, Msg.WPServer_GetCheckCode_Res,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_GetNewPassword", Msg.WPMain, Msg.WPServer_GetNewPassword, false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, Msg.WPServer_GetNewPassword_Res)}),
            new TMsgNameIds("Eldeto.Common.WPServer_GetNewPassword_Res", Msg.WPMain, Msg.WPServer_GetNewPassword_Res,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_Get_CommonInfo", Msg.WPMain, Msg.WPServer_Get_CommonInfo, false),
            new TMsgNameIds("Eldeto.Common.WPServer_CommonInfo_Res", Msg.WPMain, Msg.WPServer_CommonInfo_Res, false),
            new TMsgNameIds("Eldeto.Common.WPServer_UserData_Req", Msg.WPMain, Msg.WPServer_UserData_Req, false),
            new TMsgNameIds("Eldeto.Common.WPServer_UserData_Resp", Msg.WPMain, Msg.WPServer_UserData_Resp, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ChangeLogo", Msg.WPMain, Msg.WPServer_ChangeLogo, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ChangeLogo_Resp", Msg.WPMain, Msg.WPServer_ChangeLogo_Resp,
                            false),

            new TMsgNameIds("Eldeto.Common.WPServer_Get_GameCustomerInfo", Msg.WPMain,
                            Msg.WPServer_Get_GameCustomerInfo, false),
            new TMsgNameIds("Eldeto.Common.WPServer_GameCustomerInfo_Resp", Msg.WPMain,
                            Msg.WPServer_GameCustomerInfo_Resp, false),

            new TMsgNameIds("Eldeto.Common.WPServer_Broadcast_Msg", Msg.WPMain, Msg.WPServer_Broadcast_Msg, false),
            new TMsgNameIds("Eldeto.Common.WPServer_BroadcastExtra_Msg", Msg.WPMain, Msg.WPServer_BroadcastExtra_Msg, false),

            new TMsgNameIds("Eldeto.Common.WCServer_Client_Request_Proxy", Msg.WCMain,
                            Msg.WCServer_Client_Request_Proxy, false,
                            null,
                            new[] {new TMsgIds(Msg.WCMain, Msg.WCServer_Client_Request_Proxy_Ret)}),
            new TMsgNameIds("Eldeto.Common.WCServer_Client_Request_Proxy_Ex", Msg.WCMain,
                            Msg.WCServer_Client_Request_Proxy_Ex, false,
                            null,
                            new[] {new TMsgIds(Msg.WCMain, Msg.WCServer_Client_Request_Proxy_Ret)}),
            new TMsgNameIds("Eldeto.Common.WCServer_Client_Request_Proxy_Ret", Msg.WCMain,
                            Msg.WCServer_Client_Request_Proxy_Ret, false),
            new TMsgNameIds("Eldeto.Common.WCServer_IspQueryCmd", Msg.WCMain, Msg.WCServer_IspQueryCmd, false),
            new TMsgNameIds("Eldeto.Common.WCServer_CenterIPList", Msg.WCMain, Msg.WCServer_CenterIPList, false),
            new TMsgNameIds("Eldeto.Common.WPServer_PSWChange_Req", Msg.WPMain, Msg.WPServer_PSWChange_Req, false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, Msg.WPServer_PSWChange_Resp)}),
            new TMsgNameIds("Eldeto.Common.WPServer_PSWChange_Resp", Msg.WPMain, Msg.WPServer_PSWChange_Resp, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ChangePSW", Msg.WPMain, Msg.WPServer_ChangePSW, false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, Msg.WPServer_ChangePSW_Res)}),
            new TMsgNameIds("Eldeto.Common.WPServer_ChangePSW_Res", Msg.WPMain, Msg.WPServer_ChangePSW_Res, false),
            new TMsgNameIds("Eldeto.Common.CmdConnect", Msg.CMain, Msg.CCmdConnect, false),
            new TMsgNameIds("Eldeto.Common.SCMDisconnectOrHeartMissed", Msg.CMain, Msg.SCMDisconnectOrHeartMissed,
                            false),
            new TMsgNameIds("Eldeto.Common.CmdDebug", Msg.CMain, Msg.CCmdDebug, false),
            new TMsgNameIds("Eldeto.Common.CmdNull", Msg.CMain, Msg.CCmdNull, false),
            new TMsgNameIds("Eldeto.Common.SCMFastRegResult", Msg.CMain, Msg.SCMFastRegResult, false),
            new TMsgNameIds("Eldeto.Common.SCMLoginResult", Msg.CMain, Msg.SCMLoginResult, false),
            new TMsgNameIds("Eldeto.Common.SCMRegResult", Msg.CMain, Msg.SCMRegResult, false),
            new TMsgNameIds("Eldeto.Common.SCMTaskResult", Msg.CMain, Msg.SCMTaskResult, false),
            new TMsgNameIds("Eldeto.Common.WPServer_HallQueueJoin", Msg.WPMain, Msg.WPServer_HallQueueJoin, false),
            new TMsgNameIds("Eldeto.Common.WPServer_HallQueueJoinResult", Msg.WPMain, Msg.WPServer_HallQueueJoinResult,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_HallQueueInfo", Msg.WPMain, Msg.WPServer_HallQueueInfo, false),
            new TMsgNameIds("Eldeto.Common.WPServer_HallQueue_ConfirmReq", Msg.WPMain, Msg.WPServer_HallQueue_ConfirmReq,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_HallQueue_Confirm", Msg.WPMain, Msg.WPServer_HallQueue_Confirm,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_GSLoginMsg", Msg.WPMain, Msg.WPServer_GSLoginMsg, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_Hint_Msg_Ex_Confirm", Msg.WPMain,
                            Msg.WP_WPServer_Hint_Msg_Ex_Confirm, false),
            new TMsgNameIds("Eldeto.Common.WPServer_GSUser_Req", Msg.WPMain, Msg.WPServer_GSUser_Req, false),
            new TMsgNameIds("Eldeto.Common.WPServer_GSUser_Resp", Msg.WPMain, Msg.WPServer_GSUser_Resp, false),
            new TMsgNameIds("Eldeto.Common.Msg_Json_GS_Req", Msg.WPMain, 234, false),
            new TMsgNameIds("Eldeto.Common.Msg_Json_GS_Resp", Msg.WPMain, 233, false),

            new TMsgNameIds("Eldeto.Common.WRServer_Bind_Mobile_Req", Msg.WRMain, Msg.WRServer_Bind_Mobile_Req, false,
                            null,
                            new[] {new TMsgIds(Msg.WRMain, 33)}),
            new TMsgNameIds("Eldeto.Common.WRServer_Bind_Mobile_Resp", Msg.WRMain, Msg.WRServer_Bind_Mobile_Resp,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_Reg_3rdParty", Msg.WMain, Msg.WPServer_Reg_3rdParty, false,
                            null,
                            new[]
                                {
                                    new TMsgIds(Msg.WPMain, Msg.WPServer_ServerListRet),
                                    new TMsgIds(Msg.WPMain, Msg.WPServer_Login_Ret)
                                }),
            new TMsgNameIds("Eldeto.Common.WPServer_New_Bind_Mobile_Req", Msg.WMain, Msg.WPServer_New_Bind_Mobile_Req,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_New_Bind_Mobile_Resp", Msg.WMain,
                            Msg.WPServer_New_Bind_Mobile_Resp, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Mobile_Reset_Psw_Req", Msg.WMain,
                            Msg.WPServer_Mobile_Reset_Psw_Req, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Mobile_Reset_Psw_Resp", Msg.WMain,
                            Msg.WPServer_Mobile_Reset_Psw_Resp, false),
            new TMsgNameIds("Eldeto.Common.WPServer_EnterRoomReq", Msg.WMain, Msg.WPServer_EnterRoomReq, false,
                            null,
                            new[] {new TMsgIds(Msg.WMain, Msg.WPServer_EnterRoomResp)}),
            new TMsgNameIds("Eldeto.Common.WPServer_EnterRoomResp", Msg.WMain, Msg.WPServer_EnterRoomResp, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServerGetWebSnReq", Msg.WMain, Msg.WP_WPServerGetWebSnReq, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServerGetWebSnResp", Msg.WMain, Msg.WP_WPServerGetWebSnResp, false),
            new TMsgNameIds("Eldeto.Common.WPServer2_RealName_Req", Msg.WMain, Msg.WPServer2_RealName_Req, false),
            new TMsgNameIds("Eldeto.Common.WPServer2_RealName_Resp", Msg.WMain, Msg.WPServer2_RealName_Resp, false),
            new TMsgNameIds("Eldeto.Common.Msg_Json_CS_Req", Msg.WMain, Msg.Msg_Json_CS_Req, false),
            new TMsgNameIds("Eldeto.Common.Msg_Json_CS_Resp", Msg.WMain, Msg.Msg_Json_CS_Resp, false),
            new TMsgNameIds("Eldeto.Common.WPServer2_Safebox_ResetPsw_Req", Msg.WMain,
                            Msg.WPServer2_Safebox_ResetPsw_Req, false),
            new TMsgNameIds("Eldeto.Common.WPServer2_Safebox_ResetPsw_Resp", Msg.WMain,
                            Msg.WPServer2_Safebox_ResetPsw_Resp, false),
            new TMsgNameIds("Eldeto.Common.WPServer2_SafeboxState_Req", Msg.WMain, Msg.WPServer2_SafeboxState_Req,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer2_SafeboxState_Resp", Msg.WMain, Msg.WPServer2_SafeboxState_Resp,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer2_SafeBox_Psw_Req", Msg.WMain, Msg.WPServer2_SafeBox_Psw_Req,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer2_Safebox_Psw_Resp", Msg.WMain, Msg.WPServer2_Safebox_Psw_Resp,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer2_SafeboxMoney_Req", Msg.WMain, Msg.WPServer2_SafeboxMoney_Req,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer2_SafeboxMoney_Resp", Msg.WMain, Msg.WPServer2_SafeboxMoney_Resp,
                            false),
            new TMsgNameIds("Eldeto.Common.Update_UserNewVIPInfo_Res", Msg.WMain, Msg.Update_UserNewVIPInfo_Res,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer2_Update_Wealth", Msg.WMain, Msg.WPServer2_Update_Wealth, false),
            new TMsgNameIds("Eldeto.Common._MS_MSG_GoldIngots_Req", Msg.WMain, Msg.MS_MSG_GoldIngots_Req, false),
            new TMsgNameIds("Eldeto.Common._MS_MSG_GoldIngots_Resp", Msg.WMain, Msg.MS_MSG_GoldIngots_Resp, false),
            new TMsgNameIds("Eldeto.Common._MS_MSG_Cash_Req", Msg.WMain, Msg.MS_MSG_Cash_Req, false),
            new TMsgNameIds("Eldeto.Common._MS_MSG_Cash_Resp", Msg.WMain, Msg.MS_MSG_Cash_Resp, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Table_Setting", Msg.WPMain, Msg.WPServer_Table_Setting, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Table_SettingEx", Msg.WPMain, Msg.WPServer_Table_SettingEx, false),
            new TMsgNameIds("Eldeto.Common.WPServer_AutoSave_Req", Msg.WPMain, Msg.WPServer_AutoSave_Req, false),
            new TMsgNameIds("Eldeto.Common.WPServer_AutoSave_Resp", Msg.WPMain, Msg.WPServer_AutoSave_Resp, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Room_BaseMoney", Msg.WPMain, Msg.WPServer_Room_BaseMoney, false),
            new TMsgNameIds("Eldeto.Common.WPServer_TableLock_Config", Msg.WPMain, Msg.WPServer_TableLock_Config,
                            false),
            new TMsgNameIds("Eldeto.Common.WPServer_VIP_Level_List", Msg.WPMain, Msg.WPServer_VIP_Level_List, false),
            new TMsgNameIds("Eldeto.Common.GS_Hall_AllowWatcher", Msg.WPMain, Msg.GS_Hall_AllowWatcher, false),
            new TMsgNameIds("Eldeto.Common.Prop_GamePropInfo_List", 8, Msg.Prop_GamePropInfo_List, false),
            new TMsgNameIds("Eldeto.Common.Prop_GamePropInfo_OK", 8, Msg.Prop_GamePropInfo_OK, false),
            new TMsgNameIds("Eldeto.Common.Prop_UserPropInfo_List", 8, Msg.Prop_UserPropInfo_List, false),
            new TMsgNameIds("Eldeto.Common.Prop_UserPropInfo_OK", 8, Msg.Prop_UserPropInfo_OK, false),
            new TMsgNameIds("Eldeto.Common.Prop_BuyProp", 8, Msg.Prop_BuyProp, false),
            new TMsgNameIds("Eldeto.Common.Prop_UseProp", 8, Msg.Prop_UseProp, false),
            new TMsgNameIds("Eldeto.Common.Prop_PresentProp", 8, Msg.Prop_PresentProp, false),
            new TMsgNameIds("Eldeto.Common.Prop_Use_LittleSpeaker", 8, Msg.Prop_Use_LittleSpeaker, false),
            new TMsgNameIds("Eldeto.Common.Prop_Operate", 8, Msg.Prop_Operate, false),
            new TMsgNameIds("Eldeto.Common.Prop_BuyProp_Result13", 8, Msg.Prop_BuyProp_Result13, false),
            new TMsgNameIds("Eldeto.Common.Prop_UseProp_Result13", 8, Msg.Prop_UseProp_Result13, false),
            new TMsgNameIds("Eldeto.Common.Prop_PresentProp_Result13", 8, Msg.Prop_PresentProp_Result13,
                            false),
            new TMsgNameIds("Eldeto.Common.Prop_WinProp_Result13", 8, Msg.Prop_WinProp_Result13, false),
            new TMsgNameIds("Eldeto.Common.Prop_BetProp_Result13", 8, Msg.Prop_BetProp_Result13, false),
            new TMsgNameIds("Eldeto.Common.Prop_ExchangeProp_Result13", 8, Msg.Prop_ExchangeProp_Result13,
                            false),
            new TMsgNameIds("Eldeto.Common.Prop_RewardProp_Result13", 8, Msg.Prop_RewardProp_Result13, false),
            new TMsgNameIds("Eldeto.Common.Prop_Operate_Result", 8, Msg.Prop_Operate_Result, false),
            new TMsgNameIds("Eldeto.Common.MS_Msg_WebService_Req", Msg.WMain, Msg.MS_Msg_WebService_Req, false),
            new TMsgNameIds("Eldeto.Common.MS_Msg_WebService_Resp", Msg.WMain, Msg.MS_Msg_WebService_Resp, false),
            new TMsgNameIds("Eldeto.Common.Msg_Json_New_Match_Info", Msg.WPMain, Msg.WPServer_NewMatchInfo, false),
            new TMsgNameIds("Eldeto.Common.GS_HALL_Find_Seat_Req", Msg.WPMain, Msg.GS_HALL_Find_Seat_Req, false),
            // Hall requests the controllers send, and hall messages 003 reads, that had no entry.
            new TMsgNameIds("Eldeto.Common.WPServer_RandomDesc_Req", Msg.WMain, 22, false), // WpMsgs2.WP_MSG_ID_TASK_RANDOMDESC_REQ
            new TMsgNameIds("Eldeto.Common.WPServer2_RedPacketFetchReq", Msg.WMain, 26, false), // WpMsgs2.WP_MSG_ID_REDPACKET_FETCH_REQ
            new TMsgNameIds("Eldeto.Common.WPServer2_RedPacketRankListReq", Msg.WMain, 28, false), // WpMsgs2.WP_MSG_ID_REDPACKET_RANKLIST_REQ
            new TMsgNameIds("Eldeto.Common.WPServer_ResetPSW_Req", Msg.WMain, 32, false), // WpMsgs2.WP_MSG_ID_RESETPSW_REQ
            new TMsgNameIds("Eldeto.Common.WPServer_GetLoginInfo_Req", Msg.WMain, 35, false), // WpMsgs2.WP_MSG_ID_GET_LOGIN_INFO_REQ
            new TMsgNameIds("Eldeto.Common.WPServer_GetLoginInfo_Resp", Msg.WMain, 36, false), // WpMsgs2.WP_MSG_ID_GET_LOGIN_INFO_RESP
            new TMsgNameIds("Eldeto.Common.WP_WPServerFindAndHoldingSeat", Msg.WMain, 48, false), // WpMsgs2.WP_MSG_ID_FIND_AND_HOLDINGSEAT
            new TMsgNameIds("Eldeto.Common.WP_WPServerRoomUserStatsChanged", Msg.WMain, 49, false), // WpMsgs2.WP_MSG_ID_ROOM_USERSTATES_CHANGE
            new TMsgNameIds("Eldeto.Common.WP_WPServerWatcherSitDownReq", Msg.WMain, 50, false), // WpMsgs2.WP_MSG_ID_WATCHER_SITDOWN_REQ
            new TMsgNameIds("Eldeto.Common.WPServer_ShopBatchBuyReq", Msg.WMain, 61, false), // WpMsgs2.WP_MSG_ID_SHOP_BATCH_BUY_REQ
            new TMsgNameIds("Eldeto.Common.WPServer_Update_Tally", Msg.WMain, 64, false), // WpMsgs2.WP_MSG_ID_UPDATETALLY
            new TMsgNameIds("Eldeto.Common.WPServer2_Dally_Req", Msg.WMain, 65, false), // WpMsgs2.WP_MSG_ID_DALLY_REQ
            new TMsgNameIds("Eldeto.Common.WPServer2_Sum_Req", Msg.WMain, 67, false), // WpMsgs2.WP_MSG_ID_SUM_REQ
            new TMsgNameIds("Eldeto.Common.WPServer2_RecoverReq", Msg.WMain, 71, false), // WpMsgs2.WP_MSG_ID_RECOVER_REQ
            new TMsgNameIds("Eldeto.Common.WPServer2_SuppleMentEXReq", Msg.WMain, 72, false), // WpMsgs2.WP_MSG_ID_SUPPLEMENTEX_REQ
            new TMsgNameIds("Eldeto.Common.WPServer2_Newbie_Req", Msg.WMain, 73, false), // WpMsgs2.WP_MSG_ID_NEWBIE_REQ
            new TMsgNameIds("Eldeto.Common.WPServer2_GiftReq", Msg.WMain, 76, false), // WpMsgs2.WP_MSG_ID_GIFT_REQ
            new TMsgNameIds("Eldeto.Common.WPServer_GamePeripheral_Info_Req", Msg.WMain, 82, false), // WpMsgs2.WP_MSG_ID_GAME_PERIPHERALINFO_REQ
            new TMsgNameIds("Eldeto.Common.WPServer_Game_Check_Common_Version_Info_Req", Msg.WMain, 84, false), // WpMsgs2.WP_MSG_ID_GAME_CHECK_COMMON_VERSION_REQ
            new TMsgNameIds("Eldeto.Common.WPServer_Game_Effect_Req", Msg.WMain, 86, false), // WpMsgs2.WP_MSG_ID_GAME_EFFECT_REQ
            new TMsgNameIds("Eldeto.Common.WPServer_Get_Game_Effect_Config_Req", Msg.WMain, 88, false), // WpMsgs2.WP_MSG_ID_GET_GAME_EFFECT_CONFIG_REQ
            new TMsgNameIds("Eldeto.Common.WPServer2_Verification_Account_Req", Msg.WMain, 90, false), // WpMsgs2.WP_MSG_ID_VERIFICATIONACCOUNT_REQ
            new TMsgNameIds("Eldeto.Common.WPServer2_Record_UserInfo_Req", Msg.WMain, 94, false), // WpMsgs2.WP_MSG_ID_RECORD_USER_INFO_REQ
            new TMsgNameIds("Eldeto.Common.WPServer2_Record_UserInfo_3rdParty_Req", Msg.WMain, 112, false), // WpMsgs2.WP_MSG_ID_RECORD_USER_INFO_3RDPARTY_REQ
            new TMsgNameIds("Eldeto.Common.WPServer2_TurnTableUser_Req", Msg.WMain, 114, false), // WpMsgs2.WP_MSG_ID_TURNTABLEUSER_REQ
            new TMsgNameIds("Eldeto.Common.WPServer2_TurnTableDesc_Req", Msg.WMain, 116, false), // WpMsgs2.WP_MSG_ID_TURNTABLEDESC_REQ
            new TMsgNameIds("Eldeto.Common.WPServer2_PrivateRoomInfo_StartGame_Req", Msg.WMain, 55, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WPServer2_RoomUserList_Req", Msg.WMain, 56, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WPServer2_GameDirect_Req", Msg.WMain, 57, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WPServer2_VipPosition_Req", Msg.WMain, 58, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WPServer2_Moblie_UserQueue", Msg.WMain, 59, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WPServer_Mac_Bind_Uid_Req", Msg.WMain, 60, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WP_WPServer_UpdateSpecial", Msg.WPMain, WpMsgs.WP_MSG_ID_HALL_UPDATESPECIAL, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_GetExtraInfo", Msg.WPMain, WpMsgs.WP_MSG_ID_GET_EXTRAINFO, false),
            new TMsgNameIds("Eldeto.Common.WP_WPServer_RespExtraInfo", Msg.WPMain, WpMsgs.WP_MSG_ID_RESP_EXTRAINFO, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Get_BindInfo", Msg.WPMain, WpMsgs.WP_MSG_ID_GET_BINDINFO, false),
            new TMsgNameIds("Eldeto.Common.WPServer_MatchRankList", Msg.WPMain, WpMsgs.WP_MSG_ID_MATCH_RANK_LIST, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Mail_Req", Msg.WPMain, WpMsgs.WP_MSG_ID_MAIL_REQ, false),
            new TMsgNameIds("Eldeto.Common.WPServer_UseItemReqWithStr", Msg.WPMain, WpMsgs.WP_MSG_ID_USE_ITEM_STR_REQ, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_Client_Trigger", Msg.WPMain, WpMsgs.WP_MSG_ID_CLIENT_TRIGGER, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ActivityEx_Req", Msg.WPMain, WpMsgs.WP_MSG_ID_ACTIVITYEX_REQ, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Activity_Req", Msg.WPMain, WpMsgs.WP_MSG_ID_ACTIVITY_REQ, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_Single_Req", Msg.WPMain, WpMsgs.WP_MSG_ID_TASK_SINGLE_REQ, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_Antetype_Req", Msg.WPMain, WpMsgs.WP_MSG_ID_TASK_ANTETYPE_REQ, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_NoticeState", Msg.WPMain, WpMsgs.WP_MSG_ID_TASK_NOTICE_STATE, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_FetchPrise_Resp", Msg.WPMain, WpMsgs.WP_MSG_ID_TASK_FETCHPRISE_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_Reward_Req", Msg.WPMain, WpMsgs.WP_MSG_ID_TASK_REWARD_REQ, false),
            new TMsgNameIds("Eldeto.Common.WPServer_EnterFinalMatch", Msg.WPMain, WpMsgs.WP_MSG_ID_ENTER_FINAL_MATCH, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ConfigVersionReq", Msg.WPMain, WpMsgs.WP_MSG_ID_CONFIGVERSION_REQ, false),
            new TMsgNameIds("Eldeto.Common.WPServer_PropConfigReq", Msg.WPMain, WpMsgs.WP_MSG_ID_PROP_CONFIG_REQ, false),
            new TMsgNameIds("Eldeto.Common.WPServer_VIPConfigReq", Msg.WPMain, WpMsgs.WP_MSG_ID_VIP_CONFIG_REQ, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ShopBuyReq", Msg.WPMain, WpMsgs.WP_MSG_ID_SHOP_BUY_REQ, false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, WpMsgs.WP_MSG_ID_SHOP_BUY_RESP)}),
            new TMsgNameIds("Eldeto.Common.WPServer_UserGoldIngotsBackStatReq", Msg.WPMain, WpMsgs.WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_REQ, false),
            new TMsgNameIds("Eldeto.Common.WPServer_UserPickUpGoldIngotsBackReq", Msg.WPMain, WpMsgs.WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_REQ, false),
            new TMsgNameIds("Eldeto.Common.WPServer_VipModify_NickNameReq", Msg.WPMain, WpMsgs.WP_MSG_ID_VIP_MODIFY_NICKNAME_REQ, false),
            new TMsgNameIds("Eldeto.Common.WPServer_VipModify_NickNameResp", Msg.WPMain, WpMsgs.WP_MSG_ID_VIP_MODIFY_NICKNAME_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Dashifeng_Update", Msg.WPMain, WpMsgs.WP_MSG_ID_USER_DASHIFENG_UPDATE, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ShopBuyWithStrReq", Msg.WPMain, WpMsgs.WP_MSG_ID_SHOP_BUY_WITH_STR_REQ, false),
            // Hall replies read by 001's controllers. Main 3 subs are WpMsgs2's values (that table
            // is in 001); where no table holds an id, the comment says so.
            new TMsgNameIds("Eldeto.Common.WPServer_Picture_Req", Msg.WPMain, WpMsgs.WP_MSG_ID_REQ_PICTURE, false,
                            null,
                            new[] {new TMsgIds(Msg.WPMain, WpMsgs.WP_MSG_ID_RESP_PICTURE)}),
            new TMsgNameIds("Eldeto.Common.WPServer_Picture_Resp", Msg.WPMain, WpMsgs.WP_MSG_ID_RESP_PICTURE, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Mail_Resp", Msg.WPMain, WpMsgs.WP_MSG_ID_MAIL_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Notice_Resp", Msg.WPMain, WpMsgs.WP_MSG_ID_NOTICE_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_BroadcastEX_Msg", Msg.WPMain, WpMsgs.WP_MSG_ID_BROADCASTEX_MESSAGE, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Activity_Resp", Msg.WPMain, WpMsgs.WP_MSG_ID_ACTIVITY_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ShopConfigInfo", Msg.WPMain, WpMsgs.WP_MSG_ID_SHOP_CONFIG_INFO, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ShopBuyResult", Msg.WPMain, WpMsgs.WP_MSG_ID_SHOP_BUY_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ConfigVIPClassRightInfo", Msg.WPMain, WpMsgs.WP_MSG_ID_VIP_CONFIG_CLASSRIGHT_INFO, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ConfigVIPRightInfo", Msg.WPMain, WpMsgs.WP_MSG_ID_VIP_CONFIG_RIGHT_INFO, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ConfigVIPCardInfo", Msg.WPMain, WpMsgs.WP_MSG_ID_VIP_CONFIG_CARD_INFO, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_Single_Resp", Msg.WPMain, WpMsgs.WP_MSG_ID_TASK_SINGLE_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_Antetype_Resp", Msg.WPMain, WpMsgs.WP_MSG_ID_TASK_ANTETYPE_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_PriseInfo_Resp", Msg.WPMain, WpMsgs.WP_MSG_ID_TASK_PRISEINFO_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_Userinfo_Resp", Msg.WPMain, WpMsgs.WP_MSG_ID_TASK_USERINFO_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_Reward_Resp", Msg.WPMain, WpMsgs.WP_MSG_ID_TASK_REWARD_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_InfoEX_Resp", Msg.WPMain, WpMsgs.WP_MSG_ID_TASK_INFOEX_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_Reward_Update", Msg.WPMain, WpMsgs.WP_MSG_ID_TASK_REWARD_UPDATE, false),
            new TMsgNameIds("Eldeto.Common.WPServer_Task_ICONURL", Msg.WPMain, WpMsgs.WP_MSG_ID_TASK_REWARD_ICONURL, false),
            new TMsgNameIds("Eldeto.Common.WPServer_UserGoldIngotsBackStatResp", Msg.WPMain, WpMsgs.WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_UserPickUpGoldIngotsBackResp", Msg.WPMain, WpMsgs.WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_RESP, false),
            new TMsgNameIds("Eldeto.Common.WPServer_ConfigVersionResp", Msg.WPMain, 0x17, false), // id not in the tables: next free sub id of main 4
            new TMsgNameIds("Eldeto.Common.WPServer_SayActionResult", Msg.WPMain, 0x16, false), // id not in the tables: next free sub id of main 4
            new TMsgNameIds("Eldeto.Common.WPServer2_Recover", Msg.WMain, 69, false), // WpMsgs2.WP_MSG_ID_RECOVER
            new TMsgNameIds("Eldeto.Common.WPServer2_Dally_Resp", Msg.WMain, 66, false), // WpMsgs2.WP_MSG_ID_DALLY_RESP
            new TMsgNameIds("Eldeto.Common.WPServer2_Sum_Resp", Msg.WMain, 68, false), // WpMsgs2.WP_MSG_ID_SUM_RESP
            new TMsgNameIds("Eldeto.Common.WPServer2_SuppleMentResp", Msg.WMain, 70, false), // WpMsgs2.WP_MSG_ID_SUPPLEMENT_RESP
            new TMsgNameIds("Eldeto.Common.WPServer2_Newbie_Resp", Msg.WMain, 74, false), // WpMsgs2.WP_MSG_ID_NEWBIE_RESP
            new TMsgNameIds("Eldeto.Common.WPServer2_Recover_RoomPlayer", Msg.WMain, 75, false), // WpMsgs2.WP_MSG_ID_RECOVER_ROOMPLAYER
            new TMsgNameIds("Eldeto.Common.WPServer2_GiftResp", Msg.WMain, 77, false), // WpMsgs2.WP_MSG_ID_GIFT_RESP
            new TMsgNameIds("Eldeto.Common.WPServer_RandomDesc_Resp", Msg.WMain, 23, false), // WpMsgs2.WP_MSG_ID_TASK_RANDOMDESC_RESP
            new TMsgNameIds("Eldeto.Common.WPServer_Random_Result", Msg.WMain, 24, false), // WpMsgs2.WP_MSG_ID_TASK_RANDOM_RESULT
            new TMsgNameIds("Eldeto.Common.WPServer2_ActivityState", Msg.WMain, 25, false), // WpMsgs2.WP_MSG_ID_TASK_ACTICITYSTATE
            new TMsgNameIds("Eldeto.Common.WPServer2_RedPacketFetchResp", Msg.WMain, 27, false), // WpMsgs2.WP_MSG_ID_REDPACKET_FETCH_RESP
            new TMsgNameIds("Eldeto.Common.WPServer2_RedPacketRankListResp", Msg.WMain, 29, false), // WpMsgs2.WP_MSG_ID_REDPACKET_RANKLIST_RESP
            new TMsgNameIds("Eldeto.Common.WPServer_Modify_Info_Req", Msg.WMain, 39, false,
                            null,
                            new[] {new TMsgIds(Msg.WMain, 40)}), // WpMsgs2.WP_MSG_ID_MODIFY_INFO_REQ, reply WP_MSG_ID_MODIFY_INFO_RESP
            new TMsgNameIds("Eldeto.Common.WPServer_Modify_Info_Resp", Msg.WMain, 40, false), // WpMsgs2.WP_MSG_ID_MODIFY_INFO_RESP
            new TMsgNameIds("Eldeto.Common.WP_WPServerWatcherSitDownResp", Msg.WMain, 51, false), // WpMsgs2.WP_MSG_ID_WATCHER_SITDOWN_RESP
            new TMsgNameIds("Eldeto.Common.WP_WPServerFastChareHint", Msg.WMain, 52, false), // WpMsgs2.WP_MSG_ID_FAST_CHARGE_HINT
            new TMsgNameIds("Eldeto.Common.WPServer_ShopBatchBuyResp", Msg.WMain, 62, false), // WpMsgs2.WP_MSG_ID_SHOP_BATCH_BUY_RESP
            new TMsgNameIds("Eldeto.Common.WPServer_GamePeripheral_Info_Resp", Msg.WMain, 83, false), // WpMsgs2.WP_MSG_ID_GAME_PERIPHERALINFO_RESP
            new TMsgNameIds("Eldeto.Common.WPServer_Game_Check_Common_Version_Info_Resp", Msg.WMain, 85, false), // WpMsgs2.WP_MSG_ID_GAME_CHECK_COMMON_VERSION_RESP
            new TMsgNameIds("Eldeto.Common.WPServer_Game_Effect_Resp", Msg.WMain, 87, false), // WpMsgs2.WP_MSG_ID_GAME_EFFECT_RESP
            new TMsgNameIds("Eldeto.Common.WPServer_Get_Game_Effect_Config_Resp", Msg.WMain, 89, false), // WpMsgs2.WP_MSG_ID_GET_GAME_EFFECT_CONFIG_RESP
            new TMsgNameIds("Eldeto.Common.WPServer2_Verification_Account_Resp", Msg.WMain, 91, false), // WpMsgs2.WP_MSG_ID_VERIFICATIONACCOUNT_RESP
            new TMsgNameIds("Eldeto.Common.WPServer2_Record_UserInfo_Resp", Msg.WMain, 95, false), // WpMsgs2.WP_MSG_ID_RECORD_USER_INFO_RESP
            new TMsgNameIds("Eldeto.Common.WPServer2_Record_UserInfo_3rdParty_Resp", Msg.WMain, 113, false), // WpMsgs2.WP_MSG_ID_RECORD_USER_INFO_3RDPARTY_RESP
            new TMsgNameIds("Eldeto.Common.WPServer2_TurnTableUser_Resp", Msg.WMain, 115, false), // WpMsgs2.WP_MSG_ID_TURNTABLEUSER_RESP
            new TMsgNameIds("Eldeto.Common.WPServer2_TurnTableDesc_Resp", Msg.WMain, 117, false), // WpMsgs2.WP_MSG_ID_TURNTABLEDESC_RESP
            new TMsgNameIds("Eldeto.Common.WPServer2_PrivateRoomInfo_Update", Msg.WMain, 7, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WPServer2_PrivateRoomInfo_StartGame_Resp", Msg.WMain, 16, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WPServer2_RoomUserList_Resp", Msg.WMain, 17, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WPServer2_GameDirect_Resp", Msg.WMain, 18, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WPServer2_VipPosition_Resp", Msg.WMain, 19, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WPServer2_Moblie_UserQueue_Resp", Msg.WMain, 20, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WPServer_Mac_Bind_Uid_Resp", Msg.WMain, 21, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WP_WPServerUpdateScoreMoneyEx", Msg.WMain, 37, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WP_WPServer_UpdateMoneyPool", Msg.WMain, 38, false), // id not in the tables: next free sub id of main 3
            new TMsgNameIds("Eldeto.Common.WRServer_Mobile_CheckCode_Resp", Msg.WRMain, ProtocalCenter.ASS_GET_PHONE_CODE, false), // (5,6), which HallModule hands on
            new TMsgNameIds("Eldeto.Common.WRServer_Verification_Account_Resp", Msg.WRMain, 49, false), // id not in the tables: next free sub id of main 5
            new TMsgNameIds("Eldeto.Common.WRServer_Mobile_Reset_Psw_Req", Msg.WRMain, 50, false), // id not in the tables: next free sub id of main 5
            new TMsgNameIds("Eldeto.Common.WRServer_Mobile_CheckCode_Req", Msg.WRMain, 51, false), // id not in the tables: next free sub id of main 5
            new TMsgNameIds("Eldeto.Common.WRServer_Mobile_Reset_Psw_Resp", Msg.WRMain, ProtocalCenter.ASS_MOBILE_ACTIVE_REST_PSWRET, false),
            new TMsgNameIds("Eldeto.Common.WRServer_NewGameReg_Req", Msg.WRMain, 52, false,
                            null,
                            new[] {new TMsgIds(Msg.WRMain, ProtocalCenter.ASS_REGIST_USER)}), // id not in the tables: next free sub id of main 5
            new TMsgNameIds("Eldeto.Common.WRServer_NewGameReg_Resp", Msg.WRMain, ProtocalCenter.ASS_REGIST_USER, false), // (5,2) 注册, which HallModule hands on
            new TMsgNameIds("Eldeto.Common.WRServer_Reg_Req", Msg.WRMain, 53, false,
                            null,
                            new[] {new TMsgIds(Msg.WRMain, ProtocalCenter.WP_MSG_ID_WPSERVER_AFTERREGISTER_TIP)}), // id not in the tables: next free sub id of main 5
            new TMsgNameIds("Eldeto.Common.WRServer_Reg_Resp", Msg.WRMain, ProtocalCenter.WP_MSG_ID_WPSERVER_AFTERREGISTER_TIP, false), // (5,33), where HallModule reads it


        };

        /// <summary>
        /// Instance field initializers run before this constructor body, so both dictionaries and
        /// m_msgNameIdsAry already exist when FillDefaultDict runs. That is why the table can be
        /// declared after the dictionaries it fills without causing a null reference. The
        /// constructor is reached only once, through the static Singleton field initializer, the
        /// first time the class is used.
        /// </summary>
        private Dicts()
        {
            // The built-in rows are loaded before Singleton is published to any caller, so a
            // caller never sees an empty table. Rows added later through AddItem or AddDictData
            // join these rows and lose to them on any name or id collision.
            FillDefaultDict();
        }

        /// <summary>
        /// Resets both lookup maps so they hold exactly the rows of the built-in table that can be
        /// added. Any rows added later through AddItem would be discarded if this ran again. It
        /// does not clear m_dict_ui, so entries added through AddMsgs are not part of this reset.
        /// </summary>
        private void FillDefaultDict()
        {
            // Clearing the name map together with the type map keeps the two in step. Clearing
            // only one would leave names pointing to ids that have no type entry, or the reverse.
            m_dict_name.Clear();
            // With both maps empty, the duplicate checks in AddItem apply only among the rows of
            // the built-in table itself.
            m_dict_type.Clear();

            // The returned count is ignored, so rows that fail to resolve or that repeat an
            // earlier name or id pair are dropped without notice. Within the table, the earlier
            // row wins any collision.
            AddDictData(m_msgNameIdsAry);
        }
        #endregion

        /// <summary>
        /// Copies each pair from dict into m_dict_ui and keeps existing keys as they are: an entry
        /// already present is never overwritten, and the incoming value for that key is skipped. If
        /// dict is null, the foreach throws NullReferenceException after the opening log call. An
        /// empty dict only produces that log line.
        /// </summary>
        public void AddMsgs(Dictionary<UInt32, Type> dict)
        {
            // This log call runs once per AddMsgs call, before any entries are processed, so it
            // appears even when dict is empty.
            Debugger.Log("AddMsgs ====");
            // A Dictionary cannot hold duplicate keys, so the input never contains two entries
            // with the same key. The only collisions this loop can meet are with keys added by
            // earlier AddMsgs calls or by other code that writes to m_dict_ui directly.
            foreach (var kv in dict)
            {
                // The first value stored for a key stays. For example, if key 0x131 is already
                // mapped to one type, a later call that offers a different type for 0x131 leaves
                // the original mapping in place and only logs the skip.
                if (m_dict_ui.ContainsKey(kv.Key))
                {
                    // The format string uses {0:X}, which under standard composite formatting
                    // renders the key in uppercase hexadecimal, so key 305 would appear as 0x131.
                    // The value is rendered through the Type's ToString.
                    Debugger.Log("AddMsgs ==== 0x{0:X}:{1}, CANCELED! (KEY_EXISTS)", kv.Key, kv.Value);
                    // Skipping moves on to the next pair rather than stopping, so one existing key
                    // does not block the other keys in the same call from being added.
                    continue;
                }
                // This line runs only after the key was found to be absent, so Add never throws a
                // duplicate-key exception here. A null Type value is stored as it is, because this
                // method does not check values.
                m_dict_ui.Add(kv.Key, kv.Value);

                // The success log comes after the insert, so each key that was actually added gets
                // exactly one line in this format, and a skipped key gets only the CANCELED line.
                Debugger.Log("AddMsgs ==== 0x{0:X}:{1}", kv.Key, kv.Value);
            }
        }

    }
}
