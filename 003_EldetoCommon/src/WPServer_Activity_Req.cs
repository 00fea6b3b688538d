/*
 * Packs an activity request as an 8-byte body of userId (4 bytes), gameId (2) and verion (2),
 * unpacked in that same order.
 */
namespace Eldeto.Common
{
    public class WPServer_Activity_Req : BasePacker
    {
        public const int _SIZE = 8;

        public int userId;
        public ushort gameId;
        public ushort verion;

        public WPServer_Activity_Req()
        {
        }

        public WPServer_Activity_Req(int userId, ushort gameId, ushort verion)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.verion = verion;
        }

        /// <summary>
        /// The field order here must match unpackMsgBody and add up to the 8-byte _SIZE.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(verion);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref verion);
        }
    }
}
