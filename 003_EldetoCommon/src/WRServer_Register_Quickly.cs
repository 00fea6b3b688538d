/*
 * Carries a quick-registration request as fixed-width byte fields. Each string property encodes
 * its value as UTF-8 into its own zero-filled buffer. packMsgBody and unpackMsgBody move the
 * fields in one shared order: tgid, login name, nick name, password, sex, ID number, real name.
 * _SIZE, 279, equals 5 × 49 + 33 + 1, the buffer widths plus one byte for sex.
 */
namespace Eldeto.Common
{
    public class WRServer_Register_Quickly : BasePacker
    {
        public const int _SIZE = 279;

        /// <summary>
        /// Each buffer is one byte wider than the longest text it keeps, because the setters leave
        /// the last byte zero: 48 bytes of text here, and 32 for the password.
        /// </summary>
        private byte[] _tgid = new byte[49];
        private byte[] _loginName = new byte[49];
        private byte[] _nickName = new byte[49];
        private byte[] _password = new byte[33];
        public bool sex;
        private byte[] _idNumber = new byte[49];
        private byte[] _realName = new byte[49];

        public WRServer_Register_Quickly()
        {
        }

        /// <summary>
        /// Goes through the property setters, so each string is cut to fit its buffer and a null is
        /// stored as empty.
        /// </summary>
        public WRServer_Register_Quickly(string tgid, string loginName, string nickName, string password, bool sex, string idNumber, string realName)
        {
            this.tgid = tgid;
            this.loginName = loginName;
            this.nickName = nickName;
            this.password = password;
            this.sex = sex;
            this.idNumber = idNumber;
            this.realName = realName;
        }

        public string tgid
        {
            get { return Utils.Utf8BytesToUtf8String(_tgid); }
            set
            {
                // Zeroing first drops the tail of a longer earlier value; a 60-byte UTF-8 name
                // copies only its first 48 bytes, and the 49th byte stays zero.
                System.Array.Clear(_tgid, 0, _tgid.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _tgid, data.Length < _tgid.Length - 1 ? data.Length : _tgid.Length - 1);
            }
        }

        public string loginName
        {
            get { return Utils.Utf8BytesToUtf8String(_loginName); }
            set
            {
                System.Array.Clear(_loginName, 0, _loginName.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _loginName, data.Length < _loginName.Length - 1 ? data.Length : _loginName.Length - 1);
            }
        }

        public string nickName
        {
            get { return Utils.Utf8BytesToUtf8String(_nickName); }
            set
            {
                System.Array.Clear(_nickName, 0, _nickName.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _nickName, data.Length < _nickName.Length - 1 ? data.Length : _nickName.Length - 1);
            }
        }

        public string password
        {
            get { return Utils.Utf8BytesToUtf8String(_password); }
            set
            {
                // The same rule applies with a 33-byte buffer, so a password keeps at most 32
                // bytes.
                System.Array.Clear(_password, 0, _password.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _password, data.Length < _password.Length - 1 ? data.Length : _password.Length - 1);
            }
        }

        public string idNumber
        {
            get { return Utils.Utf8BytesToUtf8String(_idNumber); }
            set
            {
                System.Array.Clear(_idNumber, 0, _idNumber.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _idNumber, data.Length < _idNumber.Length - 1 ? data.Length : _idNumber.Length - 1);
            }
        }

        public string realName
        {
            get { return Utils.Utf8BytesToUtf8String(_realName); }
            set
            {
                System.Array.Clear(_realName, 0, _realName.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _realName, data.Length < _realName.Length - 1 ? data.Length : _realName.Length - 1);
            }
        }

        /// <summary>
        /// This order is the wire layout; it must match unpackMsgBody, or every field after a
        /// change reads another field's bytes.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(_tgid);
            packField(_loginName);
            packField(_nickName);
            packField(_password);
            packField(sex);
            packField(_idNumber);
            packField(_realName);
        }

        protected override void unpackMsgBody()
        {
            unpackField(_tgid);
            unpackField(_loginName);
            unpackField(_nickName);
            unpackField(_password);
            // sex is read by reference into the public field, while the string buffers are filled
            // in place.
            unpackField(ref sex);
            unpackField(_idNumber);
            unpackField(_realName);
        }
    }
}
