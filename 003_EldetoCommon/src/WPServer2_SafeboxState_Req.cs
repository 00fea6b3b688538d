/*
 * Packs a user id and three integers, gameID, userData0 and userData1, and unpacks them in the
 * same order.
 */
namespace Eldeto.Common
{
    public class WPServer2_SafeboxState_Req : BasePacker
    {
        /// <summary>
        /// 16 = 4 × 4 bytes. gameID here is an int, not the two-byte ushort used by the other
        /// safebox requests.
        /// </summary>
        public const int _SIZE = 16;

        public uint userID;
        public int gameID;
        public int userData0;
        public int userData1;

        public WPServer2_SafeboxState_Req()
        {
        }

        public WPServer2_SafeboxState_Req(uint userID, int gameID, int userData0, int userData1)
        {
            this.userID = userID;
            this.gameID = gameID;
            this.userData0 = userData0;
            this.userData1 = userData1;
        }

        protected override void packMsgBody()
        {
            packField(userID);
            packField(gameID);
            packField(userData0);
            packField(userData1);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userID);
            unpackField(ref gameID);
            unpackField(ref userData0);
            unpackField(ref userData1);
        }
    }
}
