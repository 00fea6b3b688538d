/*
 * Carries a station byte and a room id, written and read in that order, 1 + 2 = 3 bytes as _SIZE
 * states. Both methods must keep the station before the room.
 */
namespace Eldeto.Common
{
    public class WP_WPServerWatcherSitDownReq : BasePacker
    {
        public const int _SIZE = 3;

        public byte stationId;
        public ushort roomId;

        public WP_WPServerWatcherSitDownReq()
        {
        }

        public WP_WPServerWatcherSitDownReq(byte stationId, ushort roomId)
        {
            this.stationId = stationId;
            this.roomId = roomId;
        }

        protected override void packMsgBody()
        {
            packField(stationId);
            packField(roomId);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref stationId);
            unpackField(ref roomId);
        }
    }
}
