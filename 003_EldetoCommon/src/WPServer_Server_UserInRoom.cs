/*
 * Message bodies that the game server sends about users entering rooms, watching, reconnecting
 * into rooms and leaving them; all of them are read through unpackMsgBody only. Fields are read in
 * declaration order, and each _SIZE is the sum of their byte widths. The plain come-in messages
 * share one seven-byte layout of user, room and station. The EX variants add money, score, win and
 * loss counts and a 49-byte UTF-8 nickname. Convenience properties derive the nickname, head
 * index, status and win rate from the raw fields without changing them.
 */
namespace Eldeto.Common
{
    public class WP_WPServe_CutUser_Return: BasePacker
    {
        public WP_WPServe_CutUser_Return()
        {
        }

        /// <summary>
        /// A two-byte room id plus a one-byte station.
        /// </summary>
        public const int _SIZE = 3;

        public ushort roomID;
        public byte roomStation;

        protected override void unpackMsgBody()
        {
            unpackField(ref roomID);
            unpackField(ref roomStation);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}", base.ToString(), roomID, roomStation);
        }
    }

    public class WP_WPServe_UserComeInRoom : BasePacker
    {
        /// <summary>
        /// A four-byte user id, a two-byte room id and a one-byte station.
        /// </summary>
        public const int _SIZE = 4 + 2 + 1;

        public uint _userID;
        public ushort roomID;
        public byte roomStation;

        protected override void unpackMsgBody()
        {
            unpackField(ref _userID);
            unpackField(ref roomID);
            unpackField(ref roomStation);
        }
    }

    public class WP_WPServe_UserComeInRoomPsw : BasePacker
    {
        /// <summary>
        /// Same seven-byte layout as WP_WPServe_UserComeInRoom.
        /// </summary>
        public const int _SIZE = 4 + 2 + 1;

        public uint _userID;
        public ushort roomID;
        public byte roomStation;

        protected override void unpackMsgBody()
        {
            unpackField(ref _userID);
            unpackField(ref roomID);
            unpackField(ref roomStation);
        }
    }

    public class WP_WPServe_WatchUserComeInRoom : BasePacker
    {
        /// <summary>
        /// Same seven-byte layout as WP_WPServe_UserComeInRoom.
        /// </summary>
        public const int _SIZE = 4 + 2 + 1;

        public uint _userID;
        public ushort roomID;
        public byte roomStation;

        protected override void unpackMsgBody()
        {
            unpackField(ref _userID);
            unpackField(ref roomID);
            unpackField(ref roomStation);
        }
    }

    public class WP_WPServe_SelfComeInRoom : BasePacker
    {
        /// <summary>
        /// Same seven-byte layout, exposed through the field userID.
        /// </summary>
        public const int _SIZE = 4 + 2 + 1;

        public uint userID;
        public ushort roomID;
        public byte roomStation;

        protected override void unpackMsgBody()
        {
            unpackField(ref userID);
            unpackField(ref roomID);
            unpackField(ref roomStation);
        }

        public override string ToString()
        {
            return string.Format("{0}: userId={1}, room={2}, station={3}", base.ToString(), userID, roomID, roomStation);
        }
    }


    // 游戏发给大厅和游戏房间玩家信息
    public class WP_WPServe_UserComeInRoomEX : BasePacker
    {
        /// <summary>
        /// Seventeen fields totalling 103 bytes, with an eight-byte honour value and the 49-byte
        /// nickname last.
        /// </summary>
        public const int _SIZE = 4 + 2 + 1 + 1 + 1 + 1 + 4 + 4 + 4 + 4 + 4 + 8 + 4 + 4 + 4 + 4 + 49;

        public uint _userID;
        public uint userID
        {
            get { return _userID; }
        }
        public ushort roomID;
        public byte roomStation;
        public byte bSex;
        public byte bRunAway;
        public byte bCut;

        public int Money;
        public int iScore;
        public uint dwWinNum;

        public uint dwLoseNum;
        public uint dwTotalNum;
        public long i64Honour;
        public int iPlayerStatus;

        public int iUserData1;
        private int iUserData2; // 对于ScoreGame/GoldGame，用于头像. -1未设置。
        /// <summary>
        /// Alias for iUserData2, which unpack fills from the wire; a later set overwrites that
        /// value.
        /// </summary>
        public int HeadIndex
        {
            set { iUserData2 = value; }
            get { return iUserData2; }
        }
        public int iUserData3;

        byte[] strNickName = new byte[49];

        public string NickName
        {
            get { return Utils.Utf8BytesToUtf8String(strNickName); }
        }

        /// <summary>
        /// Casts without checking, so codes outside the enum appear as plain numbers.
        /// </summary>
        public EM_PlayerStatus PlayerStatus
        {
            get { return (EM_PlayerStatus)iPlayerStatus; }
        }

        public float WinRate
        {
            // A total of 0 is replaced by 1, so there is no division by zero; for example, 3 wins
            // out of 4 gives 0.75.
            get { return dwWinNum * 1.0f / (dwTotalNum == 0 ? 1 : dwTotalNum); }
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref _userID);
            unpackField(ref roomID);
            unpackField(ref roomStation);
            unpackField(ref bSex);
            unpackField(ref bRunAway);
            unpackField(ref bCut);
            unpackField(ref Money);
            unpackField(ref iScore);
            unpackField(ref dwWinNum);
            unpackField(ref dwLoseNum);
            unpackField(ref dwTotalNum);
            unpackField(ref i64Honour);
            unpackField(ref iPlayerStatus);

            unpackField(ref iUserData1);
            unpackField(ref iUserData2);
            unpackField(ref iUserData3);

            // The nickname comes last on the wire, so it must be read after all the fixed-width
            // fields.
            unpackField(strNickName);
        }

        public override string ToString()
        {
            // The win rate is printed as a percentage with two decimals, so 0.75 appears as
            // 75.00%.
            return string.Format("{0}: userId={1}, room={2}, station={3}, sex={4}, runAway={5}, cut={6}, money={7}, score={8}, win/total={9}/{10}={11:P2}, lose={12}, nickName={13}, honor={14}, playerStatus={15}({16}), headIndex={17}",
                base.ToString(), userID, roomID, roomStation, bSex, bRunAway, bCut, Money, iScore, dwWinNum, dwTotalNum, WinRate, dwLoseNum, NickName, i64Honour, iPlayerStatus, PlayerStatus, HeadIndex);
        }

    }


    // 游戏发给旁观和游戏房间玩家信息
    public class WP_WPServe_WatchUserComeInRoomEX : BasePacker
    {
        /// <summary>
        /// 4 + 2 + 1 + 5*4 + 49 = 76 bytes in unpack order.
        /// </summary>
        public const int _SIZE = 4 + 2 + 1 + 4 + 4 + 4 + 4 + 4 + 49;

        public uint _userID;
        public ushort roomID;
        public byte roomStation;

        public int Money;
        public int iScore;
        public uint dwWinNum;

        public uint dwLoseNum;
        public uint dwTotalNum;

        public byte[] strNickName = new byte[49];

        public string NickName
        {
            get { return Utils.Utf8BytesToUtf8String(strNickName);}
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref _userID);
            unpackField(ref roomID);
            unpackField(ref roomStation);
            unpackField(ref Money);
            unpackField(ref iScore);
            unpackField(ref dwWinNum);
            unpackField(ref dwLoseNum);
            unpackField(ref dwTotalNum);

            unpackField(strNickName);
        }
    }

    /// <summary>
    /// 游戏发给大厅和游戏，用户离开房间
    /// </summary>
    public class WP_WPServer_UserLeftRoom : BasePacker
    {
        /// <summary>
        /// A single four-byte user id.
        /// </summary>
        public const int _SIZE = 4;

        public uint _userID;
        protected override void unpackMsgBody()
        {
            unpackField(ref _userID);
        }

        public override string ToString()
        {
            return string.Format("{0}: userID = {1}", base.ToString(), _userID);
        }
    }

    /// <summary>
    /// 游戏发给房间玩家，用户离开游戏
    /// </summary>
    public class WP_WPServer_UserLeft : BasePacker
    {
        /// <summary>
        /// Same four-byte user id layout as WP_WPServer_UserLeftRoom.
        /// </summary>
        public const int _SIZE = 4;

        public uint _userID;
        protected override void unpackMsgBody()
        {
            unpackField(ref _userID);
        }

        public override string ToString()
        {
            return string.Format("{0}: userID = {1}", base.ToString(), _userID);
        }
    }
}
