/*
 * Defines seat-search request forms and their reply. WP_WPServerFindSeat packs a single request
 * byte. WP_WPServerFindSeatEx packs a request byte of OP bit flags, the last room and station ids
 * and two reserved uints, 11 bytes. WP_WPServerFindSeatRes unpacks a room id byte, a station byte
 * and two reserved uints, 10 bytes.
 */
namespace Eldeto.Common
{
    public class WP_WPServerFindSeat : BasePacker
    {
        new public const int _SIZE = 1;//WP_WPServerFindSeat = 1

        public enum OP
        {
            EM_FINDSEAT_NORMAL = 0,//没有任何意义 和第2版协议 等价
            EM_FINDSEAT_ALL = 1,//查找所有人 不成功不返回
        }

        public byte byRequest;

        protected override void packMsgBody()
        {
            packField(byRequest);
        }
        public WP_WPServerFindSeat(byte request)
        {
            byRequest = request;
        }
        /// <summary>
        /// Stores the enum's numeric value as the request byte.
        /// </summary>
        public WP_WPServerFindSeat(OP request)
        {
            byRequest = (byte)request;
        }
    }

    public class WP_WPServerFindSeatRes : BasePacker
    {
        new public const int _SIZE = 1 + 1 + 4 + 4;

        public byte byRoomID;
        public byte byRoomStation;
        public uint dwReserved1;
        public uint dwReserved2;

        protected override void unpackMsgBody()
        {
            unpackField(ref byRoomID);
            unpackField(ref byRoomStation);
            // The reserved values are read as part of the 10-byte layout; ToString shows only the
            // first two fields.
            unpackField(ref dwReserved1);
            unpackField(ref dwReserved2);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}", base.ToString(), byRoomID, byRoomStation);
        }
    }
    public class WP_WPServerFindSeatEx : BasePacker
    {
        new public const int _SIZE = 1 + 1 + 1 + 4 + 4;

        public enum OP
        {
            /// <summary>
            /// Bit flags that can be combined, e.g. EM_FS_PLAYERNUM_FIRST | EM_FS_SITDOWN gives 3.
            /// </summary>
            EM_FS_PLAYERNUM_FIRST = (1 << 0),//玩家数量最多的房间/座位优先
            EM_FS_SITDOWN = (1 << 1),//坐下
            EM_FS_CHANGE_SEAT = (1 << 2),//换座
        }

        public byte byRequest;
        public byte byLastRoomID;
        public byte byLastRoomStationID;
        /// <summary>
        /// No constructor sets these, so they are packed as 0 unless assigned.
        /// </summary>
        public uint dwReserved1;
        public uint dwReserved2;


        protected override void packMsgBody()
        {
            packField(byRequest);
            packField(byLastRoomID);
            packField(byLastRoomStationID);
            packField(dwReserved1);
            packField(dwReserved2);
        }
        public WP_WPServerFindSeatEx(byte request, byte lastRoomId=0, byte lastRoomStationId=0)
        {
            byRequest = request;
            byLastRoomID = lastRoomId;
            byLastRoomStationID = lastRoomStationId;
        }
        /// <summary>
        /// Casts the flags to a byte and forwards to the byte constructor.
        /// </summary>
        public WP_WPServerFindSeatEx(OP request, byte lastRoomId = 0, byte lastRoomStationId = 0)
            : this((byte)request, lastRoomId, lastRoomStationId)
        {

        }
    }
}
