/*
 * Packs a red packet id and a user id, four bytes each, and reads them back in the same order.
 */
namespace Eldeto.Common
{
    public class WPServer2_RedPacketRankListReq : BasePacker
    {
        /// <summary>
        /// 8 = 4 (redPacketId) + 4 (userId).
        /// </summary>
        public const int _SIZE = 8;

        public int redPacketId;
        public int userId;

        public WPServer2_RedPacketRankListReq()
        {
        }

        public WPServer2_RedPacketRankListReq(int redPacketId, int userId)
        {
            this.redPacketId = redPacketId;
            this.userId = userId;
        }

        protected override void packMsgBody()
        {
            packField(redPacketId);
            packField(userId);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref redPacketId);
            unpackField(ref userId);
        }
    }
}
