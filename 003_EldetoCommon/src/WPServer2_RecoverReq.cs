/*
 * Packs a user id, a 16-bit game id and an integer version in that order, and unpacks them the
 * same way.
 */
namespace Eldeto.Common
{
    public class WPServer2_RecoverReq : BasePacker
    {
        /// <summary>
        /// 10 = 4 (userId) + 2 (the ushort gameId) + 4 (version). The 2-byte field sits between two
        /// 4-byte ones.
        /// </summary>
        public const int _SIZE = 10;

        public int userId;
        public ushort gameId;
        public int version;

        public WPServer2_RecoverReq()
        {
        }

        public WPServer2_RecoverReq(int userId, ushort gameId, int version)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.version = version;
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(version);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref version);
        }
    }
}
