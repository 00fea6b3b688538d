/*
 * Packs a game id, a user id and two integers, then unpacks them in the same order.
 */
namespace Eldeto.Common
{
    public class WPServer2_Safebox_ResetPsw_Req : BasePacker
    {
        /// <summary>
        /// 14 = 2 (the ushort gameId) + 4 (userId) + 4 + 4 (userData0, userData1).
        /// </summary>
        public const int _SIZE = 14;

        public ushort gameId;
        public uint userId;
        public int userData0;
        public int userData1;

        public WPServer2_Safebox_ResetPsw_Req()
        {
        }

        public WPServer2_Safebox_ResetPsw_Req(ushort gameId, uint userId, int userData0, int userData1)
        {
            this.gameId = gameId;
            this.userId = userId;
            this.userData0 = userData0;
            this.userData1 = userData1;
        }

        protected override void packMsgBody()
        {
            // Here gameId is written before userId, the reverse of the other safebox requests.
            // Copying the field order from one of them would misplace both ids.
            packField(gameId);
            packField(userId);
            packField(userData0);
            packField(userData1);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref gameId);
            unpackField(ref userId);
            unpackField(ref userData0);
            unpackField(ref userData1);
        }
    }
}
