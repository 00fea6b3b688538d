/*
 * Holds registration details for a user: five bool flags, four zero-padded UTF-8 text buffers and
 * the user id, in that order on the wire. unpackMsgBody fills the flags and user id by ref and the
 * buffers in place, and the string properties decode them. The setters also let the same object be
 * filled and then packed. Pack and unpack list the ten fields in the same order, and _SIZE depends
 * on that layout.
 */
namespace Eldeto.Common
{
    public class WRServer_GetRegInfo_Resp : BasePacker
    {
        /// <summary>
        /// 5 + 49 + 16 + 49 + 33 + 4 = 156, counting each bool as one byte.
        /// </summary>
        public const int _SIZE = 156;

        /// <summary>
        /// The five flags sit first, one after another, so inserting a field among them shifts
        /// every later offset.
        /// </summary>
        public bool ChangedAccount;
        public bool ChangedNickName;
        public bool ChangedPassword;
        public bool ChangedSex;
        public bool IsBoundMachineNum;
        private byte[] _LoginName = new byte[49];
        private byte[] _MobileNumber = new byte[16];
        private byte[] _NickName = new byte[49];
        /// <summary>
        /// 33 bytes hold at most 32 bytes of text, the length of an MD5 digest written in hex.
        /// </summary>
        private byte[] _PswMD5 = new byte[33];
        public uint userId;

        public WRServer_GetRegInfo_Resp()
        {
        }

        public string LoginName
        {
            get { return Utils.Utf8BytesToUtf8String(_LoginName); }
            set
            {
                // Clearing before copying leaves no bytes of an earlier, longer name. At most 48
                // of the 49 bytes are copied, keeping a zero at the end.
                System.Array.Clear(_LoginName, 0, _LoginName.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _LoginName, data.Length < _LoginName.Length - 1 ? data.Length : _LoginName.Length - 1);
            }
        }

        public string MobileNumber
        {
            get { return Utils.Utf8BytesToUtf8String(_MobileNumber); }
            set
            {
                System.Array.Clear(_MobileNumber, 0, _MobileNumber.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _MobileNumber, data.Length < _MobileNumber.Length - 1 ? data.Length : _MobileNumber.Length - 1);
            }
        }

        public string NickName
        {
            get { return Utils.Utf8BytesToUtf8String(_NickName); }
            set
            {
                System.Array.Clear(_NickName, 0, _NickName.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _NickName, data.Length < _NickName.Length - 1 ? data.Length : _NickName.Length - 1);
            }
        }

        public string PswMD5
        {
            get { return Utils.Utf8BytesToUtf8String(_PswMD5); }
            set
            {
                System.Array.Clear(_PswMD5, 0, _PswMD5.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _PswMD5, data.Length < _PswMD5.Length - 1 ? data.Length : _PswMD5.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(ChangedAccount);
            packField(ChangedNickName);
            packField(ChangedPassword);
            packField(ChangedSex);
            packField(IsBoundMachineNum);
            packField(_LoginName);
            packField(_MobileNumber);
            packField(_NickName);
            packField(_PswMD5);
            packField(userId);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref ChangedAccount);
            unpackField(ref ChangedNickName);
            unpackField(ref ChangedPassword);
            unpackField(ref ChangedSex);
            unpackField(ref IsBoundMachineNum);
            unpackField(_LoginName);
            unpackField(_MobileNumber);
            unpackField(_NickName);
            unpackField(_PswMD5);
            unpackField(ref userId);
        }
    }
}
