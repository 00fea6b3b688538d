/*
 * Carries a sort id and a mobile number in a 16-byte zero-padded buffer, 2 + 16 = 18 bytes on the
 * wire. The mobile setter bounds the text, so the buffer keeps its fixed width.
 */
namespace Eldeto.Common
{
    public class WRServer_GetCheckCode_Common : BasePacker
    {
        public const int _SIZE = 18;

        public ushort sortId;
        private byte[] _mobile = new byte[16];

        public WRServer_GetCheckCode_Common()
        {
        }

        public WRServer_GetCheckCode_Common(ushort sortId, string mobile)
        {
            this.sortId = sortId;
            this.mobile = mobile;
        }

        public string mobile
        {
            get { return Utils.Utf8BytesToUtf8String(_mobile); }
            set
            {
                // At most 15 bytes are copied, the last byte is left zero, and null is stored as
                // empty.
                System.Array.Clear(_mobile, 0, _mobile.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _mobile, data.Length < _mobile.Length - 1 ? data.Length : _mobile.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(sortId);
            packField(_mobile);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref sortId);
            unpackField(_mobile);
        }
    }
}
