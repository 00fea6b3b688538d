/*
 * Decodes a four-byte result code, the operation and its response enums, and a 64-bit deposit
 * amount. The same order is used for packing.
 */
namespace Eldeto.Common
{
    public class WPServer2_SafeboxMoney_Resp : BasePacker
    {
        /// <summary>
        /// 20 = 4 (iRes) + 4 (SafeboxOP) + 4 (SafeboxOPResp) + 8 (iDepositNum). The total counts
        /// each enum as four bytes.
        /// </summary>
        public const int _SIZE = 20;

        public int iRes;
        public EM_SAFEBOX_OP SafeboxOP;
        public EM_SAFEBOX_MONEYOP_RESP SafeboxOPResp;
        public long iDepositNum;

        public WPServer2_SafeboxMoney_Resp()
        {
        }

        public bool Success
        {
            // Only a result code of exactly 0 counts as success. Any other value, negative or
            // positive, gives false.
            get { return iRes == 0; }
        }

        protected override void packMsgBody()
        {
            packField(iRes);
            packField(SafeboxOP);
            packField(SafeboxOPResp);
            packField(iDepositNum);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
            unpackField(ref SafeboxOP);
            unpackField(ref SafeboxOPResp);
            unpackField(ref iDepositNum);
        }
    }
}
