/*
 * Holds one room's server data for the client: address, user counts, score limits, rule and field
 * type, plus flag words decoded on demand. The wFlagID word is wrapped in a ServerNodeFlag that
 * every room-type property reads through. The setter rebuilds that wrapper when it sees a new
 * value, and otherwise the getter builds it lazily. Display data comes from other managers at read
 * time: the game name from SCMGameList, and the view mode from RoomManager's config, falling back
 * to bits of FlagIDEx. CopyFrom and CreateFrom duplicate a room, and two statics remember the last
 * room's rule and field type across all instances.
 */
using System;
using Eldeto.LegalCommon;
using UnityEngine;

namespace Eldeto.Common
{
    /// <summary>
    /// 游戏节点的服务器info.
    /// </summary>
    public class ServerRoom
    {
        public Int32 server_id;
        public string server_name;
        public Int32 users;
        public Int32 max_users;
        public int money_type;
        public uint dwIP;
        public uint dwPort;
        private UInt16 gameId;
        public byte orderId;
        /// <summary>
        /// Cache of the decoded wFlagID; it stays null until SNF is first read or wFlagID changes.
        /// </summary>
        ServerNodeFlag _SNF;
        ushort _wFlagID;

        //盒子玩法标识
        public EM_ROOM_TYPE roomType;
        public int boxNumber;
        public int boxSn;

        /// <summary>
        /// 场次类型（积分 金币 比赛分  红利）
        /// </summary>
        public EM_RoomType RoomType
        {
            get
            {
                // Checks run in priority order, so a room whose flags mark both match and gold is
                // reported as Match.
                if (SNF.isMatchRoom)
                    return EM_RoomType.Match;
                else if (SNF.isGoldRoom)
                    return EM_RoomType.Gold;
                else if (SNF.isScoreRoom)
                    return EM_RoomType.Score;
                else
                    return EM_RoomType.Other;
            }
        }

        public ServerNodeFlag SNF
        {
            get
            {
                // The lazy build covers rooms whose flag never went through the wFlagID setter,
                // such as the default constructor, where _wFlagID stays 0.
                if (_SNF == null)
                {
                    _SNF = new ServerNodeFlag(_wFlagID);
                }
                return _SNF;
            }
        }
        public ushort wFlagID
        {
            get
            {
                return _wFlagID;
            }
            internal set
            {
                // The comparison is against the stored value, so setting 0 on a fresh room does
                // nothing, and SNF is then built later by the getter.
                if (_wFlagID != value)
                {
                    _wFlagID = value;
                    _SNF = new ServerNodeFlag(_wFlagID);
                }
            }
        }

        public string GameChnName
        {
            get
            {
                // Looked up on every read; an unknown GameID yields an empty string rather than
                // null.
                GameNode node = SCMGameList.Singleton.GetNode(GameID);

                return node != null ? node.GameCName : "";
            }
        }
        public UInt16 GameID
        {
            get
            {
                return this.gameId;
            }
            internal set
            {
                this.gameId = value;
            }
        }
        public bool isScoreRoom
        {
            get
            {
                return SNF.isScoreRoom;
            }
        }
        public bool isGoldRoom
        {
            get
            {
                return SNF.isGoldRoom;
            }
        }

        //是否是筹码房间
        public bool isJettonRoom
        {
            get
            {
                return SNF.isJettonRoom;
            }
        }

        //金币房间或筹码房间
        public bool isMoneyRoom
        {
            get
            {
                return SNF.isMoneyRoom;
            }
        }

        public bool isMatchRoom
        {
            get
            {
                return SNF.isMatchRoom;
            }
        }

        public bool isCommonMatchRoom
        {
            get
            {
                return SNF.isCommonMatchRoom;
            }
        }

        public bool isJJRoom
        {
            get
            {
                return SNF.isJJRoom;
            }
        }
        private Int32 _iLowLimit;
        private Int32 _iHighLimit;
        public Int32 iLowLimit
        {
            get
            {
                return _iLowLimit;
            }
            internal set
            {
                _iLowLimit = value;
            }
        }
        public Int32 iHighLimit
        {
            get
            {
                return _iHighLimit;
            }
            internal set
            {
                _iHighLimit = value;
            }
        }


        /// <summary>
        /// 比赛匹配房间准备超时时间
        /// </summary>
        public Int32 PrepareTimeOut { get; internal set; }

        /// <summary>
        /// 断线后是否弹窗
        /// </summary>
        public bool IsPopMatchMsg { get; internal set; }

        /// <summary>
        /// 坐下需要扣除的报名费用
        /// </summary>
        public Int32 GameFee { get; internal set; }


        private EM_NNRuleID _nnRuleID;
        private EM_FIELD_TYPE _fieldType;

		/// <summary>
		/// Gets the type of the field.
		/// </summary>
		/// <value>The type of the field.</value>
		public EM_FIELD_TYPE FieldType
		{
			get
			{
				return this._fieldType;
			}
            internal set
            {
                this._fieldType = value;
            }
		}

		public EM_NNRuleID nnRuleID
		{
			get
			{
				return this._nnRuleID;
			}
            internal set
            {
                this._nnRuleID = value;
            }
		}

        public EM_ROOM_VIEW RoomView
        {
            get
            { 
                // A RoomManager config for this server and game takes precedence: if a seat is
                // chosen the room shows the table list, otherwise the player goes straight into
                // play.
                var config = BaseSingleton<RoomManager>.Instance.GetRMRoomInfoByServerId(server_id, gameId);
                if (config != null)
                {
                    //排队机
                    if (config.ChooseSeat)
                    {
                        return EM_ROOM_VIEW.Tables;
                    }
                    else
                    {
                        return EM_ROOM_VIEW.IntoPlaying;
                    }
                }

                // Without a config, bit 2 of FlagIDEx selects the table view.
                if (IsShowTableMobile)
                {
                    return EM_ROOM_VIEW.Tables;
                }

                if (IsShowTableMobile)
                { 
                    return EM_ROOM_VIEW.TableSection;
                }

                return EM_ROOM_VIEW.IntoPlaying;
            }
        }

        /// <summary>
        /// 用于区分游戏搓的扩展标识
        /// </summary>
        public uint FlagIDEx { get; set; }

        /// <summary>
        /// 是否人数显示桌位
        /// </summary>
        public bool IsShowTableMobile
        {
            // Bit 2 is value 4, so FlagIDEx = 0x44 sets both this and IsLuaMobileGame (bit 6,
            // value 64).
            get { return (FlagIDEx & (1 << 2)) != 0; }
        }

        /// <summary>
        /// 是否是Lua搓
        /// </summary>
        public bool IsLuaMobileGame
        {
            get
            {
                return (FlagIDEx & (1 << 6)) != 0;
            }
        }

        /// <summary>
        /// Static, so one value is shared by every ServerRoom and lasts until it is set again.
        /// </summary>
        private static EM_NNRuleID _LastRoom_RuleID = EM_NNRuleID.NONE;
        private static EM_FIELD_TYPE _LastRoom_FieldType = EM_FIELD_TYPE.NONE;

        public static EM_NNRuleID LastRoom_RuleID
        {
            get
            {
                return _LastRoom_RuleID;
            }
            internal set
            {
                _LastRoom_RuleID = value;
            }
        }
        public static EM_FIELD_TYPE LastRoom_FieldType
        {
            get
            {
                return _LastRoom_FieldType;
            }
            internal set
            {
                _LastRoom_FieldType = value;
            }
        }

        public override string ToString()
        {
            // Padded columns line rooms up in logs. RoomView and GameChnName are evaluated here,
            // so logging a room also queries RoomManager and SCMGameList.
            return string.Format("{0}:{1,3},{2,6}({3,-15}:{4,-5}), orderId:{5,3}, user=[{6,4}/{7,-4}], scoreLimit=[{8,8},{9,8}),viewType={10,7},{11},{12}",
                "ServerRoom", gameId, server_id, Utils.IpString(this.dwIP), this.dwPort, this.orderId, users, max_users, iLowLimit, iHighLimit, RoomView, GameChnName, server_name);
        }

        /// <summary>
        /// Copies the network, count and limit fields. FlagIDEx, orderId, roomType, the box fields
        /// and the match settings keep their current values. wFlagID goes through its setter, so
        /// SNF is rebuilt only when the flag differs.
        /// </summary>
        public void CopyFrom(ServerRoom other)
        {
            this.server_id = other.server_id;
            this.server_name = other.server_name;
            this.users = other.users;
            this.max_users = other.max_users;
            this.money_type = other.money_type;
            this.dwIP = other.dwIP;
            this.dwPort = other.dwPort;

            this.iLowLimit = other.iLowLimit;
            this.iHighLimit = other.iHighLimit;
            this._nnRuleID = other._nnRuleID;
            this._fieldType = other._fieldType;

            this.wFlagID = other.wFlagID;
            this.gameId = other.gameId;
        }

        public ServerRoom()
        {
            this.server_id = 0;
            this.server_name = "";
            this.users = 0;
            this.max_users = 0;
            this.money_type = 0;
            this._fieldType = EM_FIELD_TYPE.NOVICE;
            this._nnRuleID = EM_NNRuleID.QiangZhuang;
            this.dwIP = 0;
            this.dwPort = 0;
            // Overrides the QiangZhuang assigned above, so a new room ends up with
            // DEFAULT_or_TongBi as its rule.
            this.nnRuleID = EM_NNRuleID.DEFAULT_or_TongBi;
            this.iLowLimit = 0;
            this.iHighLimit = 0;
            this.gameId = 0;
        }
        public ServerRoom(int serverId)
            : this()
        {
            this.server_id = serverId;
        }
        public ServerRoom(UInt16 gameId, Int32 server_id, string server_name, Int32 users, Int32 max_users, int money_type, uint ip, uint port, UInt16 flag, EM_NNRuleID ruleId = EM_NNRuleID.QiangZhuang, EM_FIELD_TYPE fieldType = EM_FIELD_TYPE.NOVICE, bool isMatchRoom = false)
        {
            this.server_id = server_id;
            this.server_name = server_name;
            this.users = users;
            this.max_users = max_users;
            this.money_type = money_type;
            this.dwIP = ip;
            this.dwPort = port;
            this.nnRuleID = ruleId;
            this._fieldType = fieldType;
            this.gameId = gameId;
            // Goes through the setter so SNF matches flag; a flag of 0 leaves SNF to the lazy
            // getter.
            wFlagID = flag;
        }
        public static ServerRoom CreateFrom(ServerRoom other)
        {
            // A null source yields a default room instead of throwing.
            ServerRoom ret = new ServerRoom();
            if (other != null)
            {
                ret.server_id = other.server_id;
                ret.server_name = other.server_name;
                ret.users = other.users;
                ret.max_users = other.max_users;
                ret.money_type = other.money_type;
                ret.dwIP = other.dwIP;
                ret.dwPort = other.dwPort;
                ret.nnRuleID = other.nnRuleID;
                ret.FieldType = other.FieldType;
                ret.iLowLimit = other.iLowLimit;
                ret.iHighLimit = other.iHighLimit;
                ret.wFlagID = other.wFlagID;
                ret.gameId = other.gameId;
                // Unlike CopyFrom, this also carries FlagIDEx and orderId, so RoomView and
                // ordering match the source.
                ret.FlagIDEx = other.FlagIDEx;
                ret.orderId = other.orderId;
            }
            return ret;
        }


    }
}
