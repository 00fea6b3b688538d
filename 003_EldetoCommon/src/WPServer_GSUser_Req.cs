/*
 * Packs a request of userId, gameId and userData into a 12-byte body, four bytes each, unpacked in
 * the same order.
 */
namespace Eldeto.Common
{
    public class WPServer_GSUser_Req : BasePacker
    {
        public const int _SIZE = 12;

        public uint userId;
        public int gameId;
        public int userData;

        public WPServer_GSUser_Req()
        {
        }

        /// <summary>
        /// This overload leaves userData at 0, and that zero is still packed, so the body keeps its
        /// 12 bytes.
        /// </summary>
        public WPServer_GSUser_Req(uint userId, int gameId)
        {
            this.userId = userId;
            this.gameId = gameId;
        }

        public WPServer_GSUser_Req(uint userId, int gameId, int userData)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.userData = userData;
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(userData);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref userData);
        }
    }
}
