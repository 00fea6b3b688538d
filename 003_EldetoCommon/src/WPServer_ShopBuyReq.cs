/*
 * Request of an int id followed by two fixed 49-byte text buffers; the carrier and version
 * properties convert strings into them, and packMsgBody and unpackMsgBody move id, carrier and
 * version in that order, which both must keep.
 */
namespace Eldeto.Common
{
    public class WPServer_ShopBuyReq : BasePacker
    {
        /// <summary>
        /// 4 + 49 + 49 = 102.
        /// </summary>
        public const int _SIZE = 102;

        public int id;
        private byte[] _carrier = new byte[49];
        private byte[] _version = new byte[49];

        public WPServer_ShopBuyReq()
        {
        }

        public WPServer_ShopBuyReq(int id, string carrier, string version)
        {
            this.id = id;
            this.carrier = carrier;
            this.version = version;
        }

        public string carrier
        {
            get { return Utils.Utf8BytesToUtf8String(_carrier); }
            // Zeroes the whole buffer, treats null as empty and copies at most 48 bytes, so byte
            // 48 stays zero; a 50-byte value is cut to its first 48 bytes.
            set
            {
                System.Array.Clear(_carrier, 0, _carrier.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _carrier, data.Length < _carrier.Length - 1 ? data.Length : _carrier.Length - 1);
            }
        }

        public string version
        {
            get { return Utils.Utf8BytesToUtf8String(_version); }
            // Same rule as carrier: at most 48 bytes are kept and the rest of the buffer is zero.
            set
            {
                System.Array.Clear(_version, 0, _version.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _version, data.Length < _version.Length - 1 ? data.Length : _version.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(id);
            packField(_carrier);
            packField(_version);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref id);
            unpackField(_carrier);
            unpackField(_version);
        }
    }
}
