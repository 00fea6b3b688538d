/*
 * Carries a sort id with three zero-padded UTF-8 text buffers, 2 + 49 + 16 + 16 = 83 bytes. Each
 * string property clears its buffer and copies at most one byte less than its length, so every
 * buffer ends in a zero byte. The pack and unpack methods move the raw buffers in the order
 * sortId, tgid, mobile, checkCode, and both must keep that order.
 */
namespace Eldeto.Common
{
    public class WRServer_GetNewPassWord_Common : BasePacker
    {
        public const int _SIZE = 83;

        public ushort sortId;
        /// <summary>
        /// Unpacking passes these arrays without ref, so it can only fill them in place. Their
        /// lengths here set the field widths.
        /// </summary>
        private byte[] _tgid = new byte[49];
        private byte[] _mobile = new byte[16];
        private byte[] _checkCode = new byte[16];

        public WRServer_GetNewPassWord_Common()
        {
        }

        public WRServer_GetNewPassWord_Common(ushort sortId, string tgid, string mobile, string checkCode)
        {
            this.sortId = sortId;
            this.tgid = tgid;
            this.mobile = mobile;
            this.checkCode = checkCode;
        }

        public string tgid
        {
            get { return Utils.Utf8BytesToUtf8String(_tgid); }
            set
            {
                // For this 49-byte buffer at most 48 bytes are kept. A longer value is cut, and a
                // shorter one is followed by zeros.
                System.Array.Clear(_tgid, 0, _tgid.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _tgid, data.Length < _tgid.Length - 1 ? data.Length : _tgid.Length - 1);
            }
        }

        public string mobile
        {
            get { return Utils.Utf8BytesToUtf8String(_mobile); }
            set
            {
                System.Array.Clear(_mobile, 0, _mobile.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _mobile, data.Length < _mobile.Length - 1 ? data.Length : _mobile.Length - 1);
            }
        }

        public string checkCode
        {
            get { return Utils.Utf8BytesToUtf8String(_checkCode); }
            set
            {
                System.Array.Clear(_checkCode, 0, _checkCode.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _checkCode, data.Length < _checkCode.Length - 1 ? data.Length : _checkCode.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(sortId);
            packField(_tgid);
            packField(_mobile);
            packField(_checkCode);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref sortId);
            unpackField(_tgid);
            unpackField(_mobile);
            unpackField(_checkCode);
        }
    }
}
