/*
 * Hall-side message bodies: a player's own game data, the user nodes in a hall, rooms with
 * players, server configuration records, room locking, reconnect requests with their room lists,
 * and a request/response type code. Each unpack override reads fields in wire order, which can
 * differ from declaration order, and each _SIZE is the sum of those field widths. Lists arrive as
 * a count plus a fixed byte buffer, and the Items properties turn the buffer into typed records
 * through ItemsHelper.GetItems on every access. Two bytes in the game-data message hold C-style
 * bit fields, which masking properties split apart.
 */
using System;
using System.Collections.Generic;

namespace Eldeto.Common
{
    [Obsolete("新的进房间消息，不再发WPServer_YourGameData22")]
    public class WPServer_YourGameData22 : BasePacker
    {
        /// <summary>
        /// Twenty fields totalling 60 bytes; each bit-field byte counts as a single byte.
        /// </summary>
        public const int _SIZE = 4 + 4 + 4 + 4 + 4 + 4 + 1 + 1 + 4 + 2 + 1 + 2 + 1 + 4 + 4 + 4 + 2 + 2 + 4 + 4;

        public int lScore;
        public int eMoney;
        public uint dwRight;
        //允许和游戏发来数据大小一样，下面包含后续数据成员解析
        public int lTotal;
        public int lWin;
        public int lLose;

        /// <summary>
        /// The low seven bits hold bRunAway and the top bit holds bLimitIP; for example, raw 0x85
        /// reads as bRunAway 5 and bLimitIP 1.
        /// </summary>
        private byte _bf_RunAway_LimitIP; // {byte bRunAway: 7; byte bLimitIP : 1; };
        public byte bRunAway {
            get {return (byte)(_bf_RunAway_LimitIP & 0x7f); }
            // Keeps bit 7 and stores only the low seven bits of value, so setting 200 (0xC8)
            // stores 72.
            set {_bf_RunAway_LimitIP = (byte)((_bf_RunAway_LimitIP & 0x80) | (value & 0x7f)); }
        }
        public byte bLimitIP {
            get {return (byte)((_bf_RunAway_LimitIP >> 7) & 0x01); }
            // Only bit 0 of value is kept and shifted into bit 7; the run-away bits stay
            // untouched.
            set {_bf_RunAway_LimitIP = (byte)((_bf_RunAway_LimitIP & 0x7f) | ((value << 7) & 0x80)); }
        }
        public byte bCut;
        public int lMinScore;
        public ushort wDifScore;
        /// <summary>
        /// Bit 0 holds bHasBankPsw and bits 1–7 hold bMaxCut; raw 0x0B reads as bHasBankPsw 1 and
        /// bMaxCut 5.
        /// </summary>
        private byte _bf_HasBankPsw_MaxCut; // {byte bHasBankPsw: 1; byte bMaxCut : 7; };
        public byte bHasBankPsw {
            get {return (byte)(_bf_HasBankPsw_MaxCut & 0x01); }
            set {_bf_HasBankPsw_MaxCut = (byte)((_bf_HasBankPsw_MaxCut & 0xfe) | (value & 0x01)); }
        }
        public byte bMaxCut {
            get {return (byte)((_bf_HasBankPsw_MaxCut >> 1) & 0x7f); }
            // Shifts value left one bit and drops whatever passes bit 7, so only values up to 127
            // survive; bit 0 is preserved.
            set {_bf_HasBankPsw_MaxCut = (byte)((_bf_HasBankPsw_MaxCut & 0x01) | ((value << 1) & 0xfe)); }
        }
	    
	    public ushort wMinNetSpeed;
	    public byte	bMaxRunAway;
	    public int eBankValue;
	
	    public uint dwBeginExperience;
	    public uint dwDegree;
	    public ushort wThisExperience;
        public ushort wCurrExperience;

	    public int iCharms;
	    public int iReliveTime;

        protected override void unpackMsgBody()
        {
            unpackField(ref lScore);
            unpackField(ref eMoney);
            unpackField(ref dwRight);
            unpackField(ref lTotal);
            unpackField(ref lWin);
            unpackField(ref lLose);

            // The raw bit-field byte is read whole, and the properties above split it afterwards.
            unpackField(ref _bf_RunAway_LimitIP);
            unpackField(ref bCut);
            unpackField(ref lMinScore);
            unpackField(ref wDifScore);
            unpackField(ref _bf_HasBankPsw_MaxCut);
            unpackField(ref wMinNetSpeed);
            unpackField(ref bMaxRunAway);
            unpackField(ref eBankValue);

            unpackField(ref dwBeginExperience);
            unpackField(ref dwDegree);
            unpackField(ref wThisExperience);
            unpackField(ref wCurrExperience);

            unpackField(ref iCharms);
            unpackField(ref iReliveTime);
        }

        public override string ToString()
        {
            // The win rate is computed in double, so an lTotal of 0 gives NaN or infinity instead
            // of throwing.
            return string.Format("{0}: score={1}, money={2}, win/total={3}/{4}={5:P2}, lose={6}, bCut={7}",
                base.ToString(), lScore, eMoney, lWin, lTotal, lWin * 1.0 / lTotal, lLose, bCut);
        }

    }

    public class WPServer_Hall_UserData22_Node : BasePacker
    {
        /// <summary>
        /// Twenty-six fields totalling 106 bytes, counted in unpack order with the 49-byte name
        /// last.
        /// </summary>
        public const int _SIZE = 4 + 4 + 1 + 1 + 4 + 4 + 4 + 1 + 1 + 1 + 2 + 4 + 4 + 1 + 1 + 1 + 2 + 4 + 1 + 2 + 2 + 4 + 2 + 1 + 1 + 49;

        public uint _userID;
        public uint dwRight;
        public byte userLogo;
        public byte bState;
        public int lTotal;
        public int lWin;
        public int lLose;
        public byte bRunAway;
        public byte bCut;
        public byte btUserType;
        public ushort wSuitPropID;

        public int eMoney;
        public int lScores;

        public byte roomID;
        public byte roomStation;
        public byte bSex;
        public ushort wSort;
        public byte[] strName = new byte[49];
        public uint dwBeginExperience;
        public byte byDegree;
        public ushort wThisExperience;
        public ushort wCurrExperience;
        public int iCharms;
        /// <summary>
        /// Two bytes here, unlike the four-byte iReliveTime in the game-data message.
        /// </summary>
        public short iReliveTime;
        // 是否为美女麻将用户
        public byte bBeautifulUid;
        // 保留字段
        public byte byReserved;

        protected override void unpackMsgBody()
        {
            unpackField(ref _userID);
            unpackField(ref dwRight);
            unpackField(ref userLogo);
            unpackField(ref bState);
            unpackField(ref lTotal);
            unpackField(ref lWin);
            unpackField(ref lLose);
            unpackField(ref bRunAway);
            unpackField(ref bCut);
            unpackField(ref btUserType);
            unpackField(ref wSuitPropID);
            unpackField(ref eMoney);
            unpackField(ref lScores);
            unpackField(ref roomID);
            unpackField(ref roomStation);
            unpackField(ref bSex);
            unpackField(ref wSort);
            unpackField(ref dwBeginExperience);
            unpackField(ref byDegree);
            unpackField(ref wThisExperience);
            unpackField(ref wCurrExperience);
            unpackField(ref iCharms);
            unpackField(ref iReliveTime);
            unpackField(ref bBeautifulUid);
            unpackField(ref byReserved);

            // The name is the last field on the wire even though it is declared mid-class; moving
            // this call changes the layout.
            unpackField(strName);
        }

        public string Name
        {
            get { return Utils.Utf8BytesToUtf8String(strName);}
        }

        public bool IsBeautifulUid
        {
            get { return bBeautifulUid != 0; }
        }

        public override string ToString()
        {
            return string.Format("{0}: userId={1}, state={2}, eMoney={3}, lScores={4}, roomID={5}, roomStation={6}, sex={7}, name={8},bBeautifulUid={9},byReserved={10}",
                base.ToString(), _userID, bState, eMoney, lScores, roomID, roomStation, bSex, Name, bBeautifulUid, byReserved);
        }
    }

    public class WPServer_Hall_UserData22 : BasePacker
    {
        /// <summary>
        /// One count byte plus a 1024-byte buffer of packed nodes.
        /// </summary>
        public const int _SIZE = 1 + 1024;

        /// <summary>
        /// The number of node records packed into dataInfo.
        /// </summary>
        public byte bSize;

        public byte[] dataInfo = new byte[1024];

        protected override void unpackMsgBody()
        {
            unpackField(ref bSize);
            unpackField(dataInfo);
        }

        public List<WPServer_Hall_UserData22_Node> Items
        {
            // Calls GetItems on every get, passing bSize as the node count, so callers that loop
            // over the list should keep the returned list.
            get { return ItemsHelper.GetItems<WPServer_Hall_UserData22_Node>(dataInfo, bSize); }
        }

        public override string ToString()
        {
            // Formats the base text with the node list, which parses dataInfo again through Items.
            return FmtHelper.ToString(base.ToString(), Items, true);
        }
    }

    // 大厅回复的有游戏人数的房间列表
    public class WPServer_Hal_PlayingRoomList : BasePacker
    {
        private const int _MAX_NUMS = 502;
        /// <summary>
        /// A two-byte count plus 502 two-byte room entries: 2 + 502*2 = 1006.
        /// </summary>
        public const int _SIZE = 2 + _MAX_NUMS * 2;

        /// <summary>
        /// Count of entries in room; 502 is the buffer's capacity.
        /// </summary>
        public ushort wNums;
        public ushort[] room = new ushort[_MAX_NUMS];


        protected override void unpackMsgBody()
        {
            unpackField(ref wNums);
            // wNums, read just before, is passed as the number of entries to read into room.
            unpackField(room, wNums);
        }
    }

    public class WPServer_Hall_ServerInfo21 : BasePacker
    {
        /// <summary>
        /// Twenty fields totalling 61 bytes, including two 7-byte name buffers and an eight-byte
        /// double at the end.
        /// </summary>
        public const int _SIZE = 1 + 2 + 4 + 1 + 1 + 4 + 2 + 2 + 4 + 2 + 2 + 1 + 1 + 2 + 7 + 7 + 4 + 2 + 4 + 8;

        public byte iMaxWatchers; //最大的旁观数量
        public short iMaxRooms; //游戏服务器的最大房间数 
        public float fTaxRate; //税率
        public byte byTaxMethod; //最小税收 = 游戏底金/byTaxMethod
        public byte bHasTreasureBox; //是否使用宝箱
        public float fBonusRate; //奖励金比例
        public short iRoundGameFee; //测试过程按局数收费, 默认０
        public short sOnlineTimeFee; //测试过程按分钟计算，　默认值　0
        public int iLowRoundLimitTime; //游戏过程最少局数时间限制, 默认０
        public short fGameFeePerSecond; //游戏过程每秒钟的收费
        public short sLowLimitOnlineTime; //在线时间限制, 默认值：０
        public byte byGameFeeMethod; //GameFEE组合标志
        public byte byRuleId;//特殊的规则Id，游戏需要的特殊控制，如一些8神的组合情况
        public ushort wFlagId;//游戏的标志Id，（注意战斗对付还是一对一)
        //币的名称
        private byte[] strMoneyName = new byte[7];
        //币的单位
        private byte[] strMoneyUnit = new byte[7];
        public float fMoneyRate; //筹码/积分   比
        public ushort wPortion;  //茶壶    游戏中默认的台费比例;
        //8 bytes 附加 id
        public uint dwFlagIdEx;  //用于扩充的标志Id
        public double dGSTime;

        public string MoneyName
        {
            get { return Utils.Utf8BytesToUtf8String(strMoneyName); }
        }

        public string MoneyUnit
        {
            get { return Utils.Utf8BytesToUtf8String(strMoneyUnit); } 
        }


        protected override void unpackMsgBody()
        {
            unpackField(ref iMaxWatchers);
            unpackField(ref iMaxRooms);
            unpackField(ref fTaxRate);
            unpackField(ref byTaxMethod);
            unpackField(ref bHasTreasureBox);
            unpackField(ref fBonusRate);

            unpackField(ref iRoundGameFee);
            unpackField(ref sOnlineTimeFee);
            unpackField(ref iLowRoundLimitTime);
            unpackField(ref fGameFeePerSecond);
            unpackField(ref sLowLimitOnlineTime);
            unpackField(ref byGameFeeMethod);

            unpackField(ref byRuleId);
            unpackField(ref wFlagId);

            unpackField(strMoneyName);
            unpackField(strMoneyUnit);

            unpackField(ref fMoneyRate);
            unpackField(ref wPortion);

            unpackField(ref dwFlagIdEx);
            unpackField(ref dGSTime);
        }

        private bool IsMoneyGame()
        {
            // Bit 0x0002 of wFlagId marks a money game.
            return (0x0002 == (wFlagId & 0x0002));
        }

        private bool IsMatchGame()
        {
            // True when either the 0x8000 bit or the 0x0004 bit is set.
            return (IsJJSGame() || (wFlagId & 0x0004) != 0);
        }

        private bool IsScoreGame()
        {
            // Bit 0x0001 of wFlagId marks a score game.
            return (0x0001 == (wFlagId & 0x0001));
        }

        /// <summary>
        /// Bit 0x0400 of wFlagId marks a jetton game.
        /// </summary>
        private bool IsJettonGame()
        {
            return (0x0400 == (wFlagId & 0x0400));
        }

        private bool IsJJSGame()
        {
            return ((wFlagId & 0x8000) != 0);
        }

        public override string ToString()
        {
            // Each flag is framed by '#' when set and by a space otherwise; for example, wFlagId
            // 0x8001 marks score, JJ and match but not jetton.
            return string.Format("{0}: wFlagId = 0x {1:X4}(|{2}score{2}|{3}jetton{3}|{4}JJ{4}|{5}match{5}|), MoneyName={6},iMaxRooms={7}",
                base.ToString(), wFlagId, IsScoreGame() ? "#" : " ", IsJettonGame() ? "#" : " ", IsJJSGame() ? "#" : " ", IsMatchGame() ? "#" : " ", MoneyName, iMaxRooms);
        }
    }


    // 游戏和大厅准备玩家进入房间，或者观察玩家进入房间时，发送给大厅和游戏
    public class WPServer_Hall_LockRoom: BasePacker
    {
        /// <summary>
        /// A two-byte room id, read and written with the same layout.
        /// </summary>
        public const int _SIZE = 2;

        public ushort roomID;

        protected override void unpackMsgBody()
        {
            unpackField(ref roomID);
        }

        protected override void packMsgBody()
        {
            packField(roomID);
        }
    }

    public class WPServer_Hal_ServerInfoEX : BasePacker
    {
        /// <summary>
        /// 1 + 11 + 2 + 4*4 + 1 = 31 bytes in unpack order.
        /// </summary>
        public const int _SIZE = 1 + 11 + 2 + 4 + 4 + 4 + 4 + 1;

        public byte	byLowQueneUsersLimit;	//低速队列用户限制,0表示关闭
        public byte[]	strMoneyName2 = new byte[11];	//money	nicke name
        public ushort wDBPort;
        public int iMaxUsers;	//结点最多人数
        public int	iMinUsers;		//结点人数下限
        public int iMaxWatchers;//对于游戏服务器，这是此房间最多能容纳的旁观人数
                             //           		对于大厅服务器，这是单个结点的最大旁观人数

        public int	iMaxForce;					//快速开始允许最多人数
        public byte	bForceEqu;					//快速开始开启时，是否等人数满才开始游戏


        public string MoneyName
        {
            get { return Utils.Utf8BytesToUtf8String(strMoneyName2); }
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref byLowQueneUsersLimit);
            unpackField(strMoneyName2);
            unpackField(ref wDBPort);
            unpackField(ref iMaxUsers);
            unpackField(ref iMinUsers);
            unpackField(ref iMaxWatchers);
            unpackField(ref iMaxForce);
            unpackField(ref bForceEqu);
        }
    }

    /// <summary>
    ///	前端发随机、智能的断线重连请求 
    /// </summary>
    public class WP_WPServe_User_CutGameServer : BasePacker
    {
        public const int _SIZE = 1;

        public byte byRequest;

        protected override void packMsgBody()
        {
            packField(byRequest);
        }
    }

    public class ST_Simple_RoomInfo : BasePacker, ISelfSize
    {
        public const int _SIZE = 4;

        public ushort wActID;
        public ushort wUsers;

        /// <summary>
        /// Reports the fixed four-byte record width through ISelfSize.
        /// </summary>
        public int GetSize()
        {
            return _SIZE;
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref wActID);
            unpackField(ref wUsers);
        }

        public override string ToString()
        {
            return string.Format("{0}: actId={1}, users={2}", base.ToString(), wActID, wUsers);
        }
    }

    /// <summary>
    ///	前端发随机、智能的断线重连请求   返回数据包 
    /// </summary>
    public class WP_WPServe_User_CutGameServer_Ret : BasePacker
    {
        public enum _RES
        {
            eFail = -1,
            eSuccess = 0,
        }

        /// <summary>
        /// A result byte, a room count byte and a 1024-byte record buffer: 1 + 1 + 1024.
        /// </summary>
        public const int _SIZE = 1026;

        public byte byRes;
        /// <summary>
        /// The number of four-byte ST_Simple_RoomInfo records in listInfo.
        /// </summary>
        public byte byRoomNum;
        private byte[] listInfo = new byte[1024];

        protected override void unpackMsgBody()
        {
            unpackField(ref byRes);
            unpackField(ref byRoomNum);
            unpackField(listInfo);
        }

        public bool Success
        {
            // Only a byte of 0 counts as success; any other value is failure.
            get { return byRes == (byte)_RES.eSuccess; }
        }

        public List<ST_Simple_RoomInfo> Items
        {
            // Parsed again on each get from listInfo, with byRoomNum as the record count.
            get { return ItemsHelper.GetItems<ST_Simple_RoomInfo>(listInfo, byRoomNum); }
        }

        public override string ToString()
        {
            // Prints the room list first, then the raw result and count.
            return string.Format("{0}: byRes={1}, byRoomNum={2}", FmtHelper.ToString(base.ToString(), Items, true), byRes, byRoomNum);
        }

        public override string GetBuryingPointResult()
        {
            // Reports the raw result byte as decimal text, e.g. "0" on success.
            return byRes.ToString();
        }
    }


    public class WPServer_Hal_RequestType : BasePacker
    {
        public const int _SIZE = 4;

        public enum OP
        {
            iNetSpeed = 0, // 网速
        }

        public int iType;

        protected override void packMsgBody()
        {
            // iType is sent as a four-byte int; OP.iNetSpeed is 0.
            packField(iType);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iType);
        }
    }

    public class WPServer_Hal_RespondType : BasePacker
    {
        public enum OP
        {
            iNetSpeed = 0, // 网速
        }

        public const int _SIZE = 4;

        public int iType;

        protected override void packMsgBody()
        {
            packField(iType);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iType);
        }
    }
}
