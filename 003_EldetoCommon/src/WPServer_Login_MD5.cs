namespace Eldeto.Common
{
    public class WPServer_Login_MD5 : BasePacker
    {
        public const int _SIZE = 100;

        private byte[] _m_newName = new byte[49];
        private byte[] _PasswordMd5 = new byte[33];
        public bool arg2;
        private byte[] _LoginCode = new byte[16];
        public bool MobileCode;

        public WPServer_Login_MD5()
        {
        }

        public WPServer_Login_MD5(string m_newName, string PasswordMd5, bool arg2, string LoginCode, bool MobileCode)
        {
            this.m_newName = m_newName;
            this.PasswordMd5 = PasswordMd5;
            this.arg2 = arg2;
            this.LoginCode = LoginCode;
            this.MobileCode = MobileCode;
        }

        public string m_newName
        {
            get { return Utils.Utf8BytesToUtf8String(_m_newName); }
            set
            {
                System.Array.Clear(_m_newName, 0, _m_newName.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _m_newName, data.Length < _m_newName.Length - 1 ? data.Length : _m_newName.Length - 1);
            }
        }

        public string PasswordMd5
        {
            get { return Utils.Utf8BytesToUtf8String(_PasswordMd5); }
            set
            {
                System.Array.Clear(_PasswordMd5, 0, _PasswordMd5.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _PasswordMd5, data.Length < _PasswordMd5.Length - 1 ? data.Length : _PasswordMd5.Length - 1);
            }
        }

        public string LoginCode
        {
            get { return Utils.Utf8BytesToUtf8String(_LoginCode); }
            set
            {
                System.Array.Clear(_LoginCode, 0, _LoginCode.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _LoginCode, data.Length < _LoginCode.Length - 1 ? data.Length : _LoginCode.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(_m_newName);
            packField(_PasswordMd5);
            packField(arg2);
            packField(_LoginCode);
            packField(MobileCode);
        }

        protected override void unpackMsgBody()
        {
            unpackField(_m_newName);
            unpackField(_PasswordMd5);
            unpackField(ref arg2);
            unpackField(_LoginCode);
            unpackField(ref MobileCode);
        }
    }
}
