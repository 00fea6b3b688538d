/*
 * Message with one 256-byte UTF-8 list string; the property encodes and decodes it, and pack and
 * unpack move the raw bytes.
 */
namespace Eldeto.Common
{
    public class WCServer_CenterIPList : BasePacker
    {
        public const int _SIZE = 256;

        private byte[] _IpListString = new byte[256];

        public WCServer_CenterIPList()
        {
        }

        public string IpListString
        {
            get { return Utils.Utf8BytesToUtf8String(_IpListString); }
            set
            {
                // Cleared first so that a shorter value leaves no old bytes. At most 255 bytes are
                // copied, so the last byte stays zero; a 300-byte string keeps its first 255
                // bytes.
                System.Array.Clear(_IpListString, 0, _IpListString.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _IpListString, data.Length < _IpListString.Length - 1 ? data.Length : _IpListString.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(_IpListString);
        }

        protected override void unpackMsgBody()
        {
            unpackField(_IpListString);
        }
    }
}
