/*
 * Request to change a user's profile: 4 (uid) + 1 (sex) + 49 (login name) + 49 (nickname) + 33
 * (new password) + 33 (old password) = 169 bytes. Each string goes through a setter that clears
 * its buffer and copies in UTF-8 bytes. packMsgBody writes the six fields in the order
 * unpackMsgBody reads them, so swapping two lines on one side shifts every later field.
 */
namespace Eldeto.Common
{
    public class WPServer_Modify_Info_Req : BasePacker
    {
        public const int _SIZE = 169;

        public uint uid;
        /// <summary>
        /// This is a single byte on the wire, so it is sent exactly as given, from 0 to 255.
        /// </summary>
        public byte sex;
        private byte[] _loginname = new byte[49];
        private byte[] _nickname = new byte[49];
        private byte[] _password = new byte[33];
        private byte[] _oldpassword = new byte[33];

        public WPServer_Modify_Info_Req()
        {
        }

        public WPServer_Modify_Info_Req(uint uid, byte sex, string loginname, string nickname, string password, string oldpassword)
        {
            this.uid = uid;
            this.sex = sex;
            this.loginname = loginname;
            this.nickname = nickname;
            this.password = password;
            this.oldpassword = oldpassword;
        }

        public string loginname
        {
            get { return Utils.Utf8BytesToUtf8String(_loginname); }
            set
            {
                // The buffer is cleared before copying so that a shorter name leaves no old bytes
                // behind. At most 48 bytes are kept, which leaves the final zero, and null is
                // treated as empty.
                System.Array.Clear(_loginname, 0, _loginname.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _loginname, data.Length < _loginname.Length - 1 ? data.Length : _loginname.Length - 1);
            }
        }

        public string nickname
        {
            get { return Utils.Utf8BytesToUtf8String(_nickname); }
            set
            {
                System.Array.Clear(_nickname, 0, _nickname.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _nickname, data.Length < _nickname.Length - 1 ? data.Length : _nickname.Length - 1);
            }
        }

        public string password
        {
            get { return Utils.Utf8BytesToUtf8String(_password); }
            set
            {
                // Password buffers are 33 bytes, so up to 32 bytes of UTF-8 are kept; a
                // 32-character value fits exactly with its terminating zero.
                System.Array.Clear(_password, 0, _password.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _password, data.Length < _password.Length - 1 ? data.Length : _password.Length - 1);
            }
        }

        public string oldpassword
        {
            get { return Utils.Utf8BytesToUtf8String(_oldpassword); }
            set
            {
                // The old password follows the same 32-byte limit and is packed after the new one.
                System.Array.Clear(_oldpassword, 0, _oldpassword.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _oldpassword, data.Length < _oldpassword.Length - 1 ? data.Length : _oldpassword.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(uid);
            packField(sex);
            packField(_loginname);
            packField(_nickname);
            packField(_password);
            packField(_oldpassword);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref uid);
            unpackField(ref sex);
            unpackField(_loginname);
            unpackField(_nickname);
            unpackField(_password);
            unpackField(_oldpassword);
        }
    }
}
