/*
 * Packs a user id, a 16-bit game id, a version, an EM_OP_SIGNIN_REQ operation and an index, then
 * reads them back in the same order.
 */
namespace Eldeto.Common
{
    public class WPServer2_Sum_Req : BasePacker
    {
        /// <summary>
        /// 18 = 4 (userId) + 2 (gameId) + 4 (version) + 4 (op) + 4 (index). The total counts the
        /// enum op as four bytes.
        /// </summary>
        public const int _SIZE = 18;

        public int userId;
        public ushort gameId;
        public int version;
        public EM_OP_SIGNIN_REQ op;
        public int index;

        public WPServer2_Sum_Req()
        {
        }

        public WPServer2_Sum_Req(int userId, ushort gameId, int version, EM_OP_SIGNIN_REQ op, int index)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.version = version;
            this.op = op;
            this.index = index;
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(version);
            packField(op);
            packField(index);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref version);
            unpackField(ref op);
            unpackField(ref index);
        }
    }
}
