/*
 * Carries a registration request: two flags, eight zero-padded UTF-8 text buffers and a few
 * numbers, 402 bytes in all. Every text field is set through a property whose setter clears the
 * buffer and copies at most one byte less than its length. Each buffer therefore keeps a trailing
 * zero and its fixed width on the wire. The full constructor assigns each field through those
 * setters. packMsgBody and unpackMsgBody walk the fourteen fields in declaration order, and any
 * change must be made in both and in _SIZE.
 */
namespace Eldeto.Common
{
    public class WRServer_Reg_Req : BasePacker
    {
        /// <summary>
        /// 1 + 1 + 49 + 49 + 49 + 33 + 1 + 1 + 4 + 65 + 49 + 49 + 2 + 49 = 402, counting each bool
        /// as one byte.
        /// </summary>
        public const int _SIZE = 402;

        public bool isAutoRegister;
        public bool pswIsModified;
        private byte[] _tgid = new byte[49];
        private byte[] _loginName = new byte[49];
        private byte[] _nickName = new byte[49];
        private byte[] _password = new byte[33];
        /// <summary>
        /// The byte, bool and int between the password and machine number buffers are packed back
        /// to back, with no padding.
        /// </summary>
        public byte logoIndex;
        public bool sex;
        /// <summary>
        /// sortId is an int here, four bytes on the wire, while WRServer_GetCheckCode_Common and
        /// WRServer_GetNewPassWord_Common carry a two-byte ushort.
        /// </summary>
        public int sortId;
        private byte[] _machineNumber = new byte[65];
        private byte[] _email = new byte[49];
        private byte[] _key = new byte[49];
        public ushort gameId;
        /// <summary>
        /// This is the last field: 49 bytes that end the body right after the two-byte gameId.
        /// </summary>
        private byte[] _gameVersion = new byte[49];

        public WRServer_Reg_Req()
        {
        }

        /// <summary>
        /// Nothing is checked here. String arguments are bounded only by their setters, and a null
        /// string becomes an empty, all-zero buffer.
        /// </summary>
        public WRServer_Reg_Req(bool isAutoRegister, bool pswIsModified, string tgid, string loginName, string nickName, string password, byte logoIndex, bool sex, int sortId, string machineNumber, string email, string key, ushort gameId, string gameVersion)
        {
            this.isAutoRegister = isAutoRegister;
            this.pswIsModified = pswIsModified;
            this.tgid = tgid;
            this.loginName = loginName;
            this.nickName = nickName;
            this.password = password;
            this.logoIndex = logoIndex;
            this.sex = sex;
            this.sortId = sortId;
            this.machineNumber = machineNumber;
            this.email = email;
            this.key = key;
            this.gameId = gameId;
            this.gameVersion = gameVersion;
        }

        public string tgid
        {
            get { return Utils.Utf8BytesToUtf8String(_tgid); }
            set
            {
                // Clearing first matters because a reused request would otherwise keep the tail of
                // a longer earlier tgid. With 49 bytes, at most 48 are kept.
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
                // The 33-byte password buffer keeps at most 32 bytes, so a 10-byte password is
                // followed by 23 zero bytes.
                System.Array.Clear(_password, 0, _password.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _password, data.Length < _password.Length - 1 ? data.Length : _password.Length - 1);
            }
        }

        public string machineNumber
        {
            get { return Utils.Utf8BytesToUtf8String(_machineNumber); }
            set
            {
                // For the 65-byte machine number, a 70-byte value keeps its first 64 bytes.
                System.Array.Clear(_machineNumber, 0, _machineNumber.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _machineNumber, data.Length < _machineNumber.Length - 1 ? data.Length : _machineNumber.Length - 1);
            }
        }

        public string email
        {
            get { return Utils.Utf8BytesToUtf8String(_email); }
            set
            {
                System.Array.Clear(_email, 0, _email.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _email, data.Length < _email.Length - 1 ? data.Length : _email.Length - 1);
            }
        }

        public string key
        {
            get { return Utils.Utf8BytesToUtf8String(_key); }
            set
            {
                System.Array.Clear(_key, 0, _key.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _key, data.Length < _key.Length - 1 ? data.Length : _key.Length - 1);
            }
        }

        public string gameVersion
        {
            get { return Utils.Utf8BytesToUtf8String(_gameVersion); }
            set
            {
                System.Array.Clear(_gameVersion, 0, _gameVersion.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _gameVersion, data.Length < _gameVersion.Length - 1 ? data.Length : _gameVersion.Length - 1);
            }
        }

        /// <summary>
        /// The sequence here is the wire layout, and unpackMsgBody mirrors it field for field.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(isAutoRegister);
            packField(pswIsModified);
            packField(_tgid);
            packField(_loginName);
            packField(_nickName);
            packField(_password);
            packField(logoIndex);
            packField(sex);
            packField(sortId);
            packField(_machineNumber);
            packField(_email);
            packField(_key);
            packField(gameId);
            packField(_gameVersion);
        }

        /// <summary>
        /// Scalars are read by ref and buffers are filled in place, so reading a body overwrites
        /// every field of this object.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref isAutoRegister);
            unpackField(ref pswIsModified);
            unpackField(_tgid);
            unpackField(_loginName);
            unpackField(_nickName);
            unpackField(_password);
            unpackField(ref logoIndex);
            unpackField(ref sex);
            unpackField(ref sortId);
            unpackField(_machineNumber);
            unpackField(_email);
            unpackField(_key);
            unpackField(ref gameId);
            unpackField(_gameVersion);
        }
    }
}
