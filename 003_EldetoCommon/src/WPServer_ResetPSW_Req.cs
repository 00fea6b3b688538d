/*
 * Password reset request: 4 (user id) + 33 (old password MD5) + 33 (new password) = 70 bytes. The
 * constructor fills both buffers through their setters, and packMsgBody writes the fields in the
 * order unpackMsgBody reads them.
 */
namespace Eldeto.Common
{
    public class WPServer_ResetPSW_Req : BasePacker
    {
        public const int _SIZE = 70;

        public uint userId;
        private byte[] _passwordOldMD5 = new byte[33];
        private byte[] _passwordNew = new byte[33];

        public WPServer_ResetPSW_Req()
        {
        }

        public WPServer_ResetPSW_Req(uint userId, string passwordOldMD5, string passwordNew)
        {
            this.userId = userId;
            this.passwordOldMD5 = passwordOldMD5;
            this.passwordNew = passwordNew;
        }

        public string passwordOldMD5
        {
            get { return Utils.Utf8BytesToUtf8String(_passwordOldMD5); }
            set
            {
                // Clearing first drops any longer earlier value. The copy keeps at most 32 bytes
                // so that byte 33 stays zero, and null is sent as empty.
                System.Array.Clear(_passwordOldMD5, 0, _passwordOldMD5.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _passwordOldMD5, data.Length < _passwordOldMD5.Length - 1 ? data.Length : _passwordOldMD5.Length - 1);
            }
        }

        public string passwordNew
        {
            get { return Utils.Utf8BytesToUtf8String(_passwordNew); }
            set
            {
                // The new password follows the same 32-byte limit, so a 40-byte value keeps only
                // its first 32 bytes.
                System.Array.Clear(_passwordNew, 0, _passwordNew.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _passwordNew, data.Length < _passwordNew.Length - 1 ? data.Length : _passwordNew.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(_passwordOldMD5);
            packField(_passwordNew);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(_passwordOldMD5);
            unpackField(_passwordNew);
        }
    }
}
