/*
 * Packs a VIP-position request into a 16-byte body of request type, position and two int values,
 * written and read in the same order.
 */
namespace Eldeto.Common
{
    public class WPServer2_VipPosition_Req : BasePacker
    {
        public const int _SIZE = 16;

        public EM_VIPPOS_REQTYPE reqType;
        public EM_VIPPOS pos;
        public int res1;
        public int res2;

        public WPServer2_VipPosition_Req()
        {
        }

        public WPServer2_VipPosition_Req(EM_VIPPOS_REQTYPE reqType, EM_VIPPOS pos, int res1, int res2)
        {
            this.reqType = reqType;
            this.pos = pos;
            this.res1 = res1;
            this.res2 = res2;
        }

        /// <summary>
        /// Keep this list in step with unpackMsgBody, since each side expects the four fields in
        /// exactly this sequence.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(reqType);
            packField(pos);
            packField(res1);
            packField(res2);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref reqType);
            unpackField(ref pos);
            unpackField(ref res1);
            unpackField(ref res2);
        }
    }
}
