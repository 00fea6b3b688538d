/*
 * Decodes a bool followed by a 16-byte UTF-8 text buffer and exposes the buffer as the Mobile
 * string. Packing writes the same two fields in the same order.
 */
namespace Eldeto.Common
{
    public class WPServer2_SafeboxState_Resp : BasePacker
    {
        /// <summary>
        /// 17 = 1 (IsPswSet) + 16 (the Mobile buffer). The total counts the bool as a single byte.
        /// </summary>
        public const int _SIZE = 17;

        public bool IsPswSet;
        private byte[] _Mobile = new byte[16];

        public WPServer2_SafeboxState_Resp()
        {
        }

        public string Mobile
        {
            get { return Utils.Utf8BytesToUtf8String(_Mobile); }
            set
            {
                // At most 15 encoded bytes are kept, so the final byte of the 16-byte buffer stays
                // zero. The buffer is cleared first so nothing from an earlier value stays behind.
                System.Array.Clear(_Mobile, 0, _Mobile.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _Mobile, data.Length < _Mobile.Length - 1 ? data.Length : _Mobile.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(IsPswSet);
            packField(_Mobile);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref IsPswSet);
            unpackField(_Mobile);
        }
    }
}
