/*
 * Request of two ints and a 49-byte text buffer; the carrier property turns a string into that
 * buffer, and the pack and unpack methods move id, num and the buffer in that order.
 */
namespace Eldeto.Common
{
    public class WPServer_ShopBatchBuyReq : BasePacker
    {
        /// <summary>
        /// 4 (id) + 4 (num) + 49 (buffer) = 57.
        /// </summary>
        public const int _SIZE = 57;

        public int id;
        public int num;
        private byte[] _carrier = new byte[49];

        public WPServer_ShopBatchBuyReq()
        {
        }

        public WPServer_ShopBatchBuyReq(int id, int num, string carrier)
        {
            this.id = id;
            this.num = num;
            this.carrier = carrier;
        }

        public string carrier
        {
            get { return Utils.Utf8BytesToUtf8String(_carrier); }
            // Clears first so no bytes of a longer earlier value remain, treats null as empty and
            // copies at most 48 bytes, so the last byte stays zero: a 60-byte value keeps its
            // first 48.
            set
            {
                System.Array.Clear(_carrier, 0, _carrier.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _carrier, data.Length < _carrier.Length - 1 ? data.Length : _carrier.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(id);
            packField(num);
            packField(_carrier);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref id);
            unpackField(ref num);
            unpackField(_carrier);
        }
    }
}
