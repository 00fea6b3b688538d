/*
 * Sign-in request holding a user id, game id, version and operation, packed and unpacked in that
 * order.
 */
namespace Eldeto.Common
{
    public class WPServer2_Dally_Req : BasePacker
    {
        /// <summary>
        /// 14 = userId 4 + gameId 2 + version 4, which leaves 4 bytes for op.
        /// </summary>
        public const int _SIZE = 14;

        public int userId;
        public ushort gameId;
        public int version;
        public EM_OP_SIGNIN_REQ op;

        public WPServer2_Dally_Req()
        {
        }

        public WPServer2_Dally_Req(int userId, ushort gameId, int version, EM_OP_SIGNIN_REQ op)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.version = version;
            this.op = op;
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(version);
            packField(op);
        }

        protected override void unpackMsgBody()
        {
            // Mirrors packMsgBody field for field; reordering either method would shift every
            // value read after the change.
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref version);
            unpackField(ref op);
        }
    }
}
