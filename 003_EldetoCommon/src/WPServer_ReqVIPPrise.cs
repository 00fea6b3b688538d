/*
 * VIP prize request made of op, game id (2 bytes), user id and user data (4 bytes each). Of the 14
 * bytes, 10 go to the three numbers, which leaves 4 for op. packMsgBody and unpackMsgBody both use
 * this order.
 */
namespace Eldeto.Common
{
    public class WPServer_ReqVIPPrise : BasePacker
    {
        public const int _SIZE = 14;

        public EM_VIP_PRISE_OP op;
        public ushort gameId;
        public int userId;
        public int userData;

        public WPServer_ReqVIPPrise()
        {
        }

        public WPServer_ReqVIPPrise(EM_VIP_PRISE_OP op, ushort gameId, int userId, int userData)
        {
            this.op = op;
            this.gameId = gameId;
            this.userId = userId;
            this.userData = userData;
        }

        protected override void packMsgBody()
        {
            packField(op);
            packField(gameId);
            packField(userId);
            packField(userData);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref op);
            unpackField(ref gameId);
            unpackField(ref userId);
            unpackField(ref userData);
        }
    }
}
