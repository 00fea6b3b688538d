/*
 * Carries a game id, a user id and two ints that this class packs without reading, in the order
 * gameId, userId, usrData0, usrData1. Pack and unpack must keep that order.
 */
namespace Eldeto.Common
{
    public class WP_WPServer_GetExtraInfo : BasePacker
    {
        /// <summary>
        /// 2 + 4 + 4 + 4 bytes, with no padding between the ushort and the uint.
        /// </summary>
        public const int _SIZE = 14;

        public ushort gameId;
        public uint userId;
        public int usrData0;
        public int usrData1;

        public WP_WPServer_GetExtraInfo()
        {
        }

        public WP_WPServer_GetExtraInfo(ushort gameId, uint userId, int usrData0, int usrData1)
        {
            this.gameId = gameId;
            this.userId = userId;
            this.usrData0 = usrData0;
            this.usrData1 = usrData1;
        }

        protected override void packMsgBody()
        {
            packField(gameId);
            packField(userId);
            packField(usrData0);
            packField(usrData1);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref gameId);
            unpackField(ref userId);
            unpackField(ref usrData0);
            unpackField(ref usrData1);
        }
    }
}
