/*
 * Packs three integers, a red packet id, a user id and an ask id, in declaration order, and
 * unpacks them in the same order.
 */
namespace Eldeto.Common
{
    public class WPServer2_RedPacketFetchReq : BasePacker
    {
        /// <summary>
        /// 12 = 3 × 4 bytes. Reordering the fields would swap their meanings on the wire without
        /// changing this size.
        /// </summary>
        public const int _SIZE = 12;

        public int redPacketId;
        public int userId;
        public int askId;

        public WPServer2_RedPacketFetchReq()
        {
        }

        public WPServer2_RedPacketFetchReq(int redPacketId, int userId, int askId)
        {
            this.redPacketId = redPacketId;
            this.userId = userId;
            this.askId = askId;
        }

        protected override void packMsgBody()
        {
            packField(redPacketId);
            packField(userId);
            packField(askId);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref redPacketId);
            unpackField(ref userId);
            unpackField(ref askId);
        }
    }
}
