/*
 * Packs three integers, gameId, userId and userData0, in that order, and unpacks them in the same
 * order.
 */
namespace Eldeto.Common
{
    public class WPServer2_TurnTableDesc_Req : BasePacker
    {
        /// <summary>
        /// 12 = 3 × 4 bytes. gameId is an int here, unlike the ushort used by several other
        /// requests.
        /// </summary>
        public const int _SIZE = 12;

        public int gameId;
        public int userId;
        public int userData0;

        public WPServer2_TurnTableDesc_Req()
        {
        }

        public WPServer2_TurnTableDesc_Req(int gameId, int userId, int userData0)
        {
            this.gameId = gameId;
            this.userId = userId;
            this.userData0 = userData0;
        }

        protected override void packMsgBody()
        {
            packField(gameId);
            packField(userId);
            packField(userData0);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref gameId);
            unpackField(ref userId);
            unpackField(ref userData0);
        }
    }
}
