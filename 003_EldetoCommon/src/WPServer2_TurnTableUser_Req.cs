/*
 * Packs a game id, a user id, an ask id, an EM_OP_TURNTABLE operation and two integers, then
 * unpacks them in the same order.
 */
namespace Eldeto.Common
{
    public class WPServer2_TurnTableUser_Req : BasePacker
    {
        /// <summary>
        /// 24 = 4 (gameId) + 4 (userId) + 4 (askId) + 4 (op) + 4 + 4 (userData0, userData1). The
        /// total counts the enum op as four bytes.
        /// </summary>
        public const int _SIZE = 24;

        public int gameId;
        public int userId;
        public int askId;
        /// <summary>
        /// The enum is packed directly in the middle of the body. Changing its width would move
        /// userData0 and userData1.
        /// </summary>
        public EM_OP_TURNTABLE op;
        public int userData0;
        public int userData1;

        public WPServer2_TurnTableUser_Req()
        {
        }

        public WPServer2_TurnTableUser_Req(int gameId, int userId, int askId, EM_OP_TURNTABLE op, int userData0, int userData1)
        {
            this.gameId = gameId;
            this.userId = userId;
            this.askId = askId;
            this.op = op;
            this.userData0 = userData0;
            this.userData1 = userData1;
        }

        protected override void packMsgBody()
        {
            packField(gameId);
            packField(userId);
            packField(askId);
            packField(op);
            packField(userData0);
            packField(userData1);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref gameId);
            unpackField(ref userId);
            unpackField(ref askId);
            unpackField(ref op);
            unpackField(ref userData0);
            unpackField(ref userData1);
        }
    }
}
