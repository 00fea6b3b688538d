/*
 * Carries login info as five bool flags, a 16-byte UTF-8 mobile number and the user ID, packed and
 * unpacked in that order as a 25-byte body.
 */
namespace Eldeto.Common
{
    public class WPServer_GetLoginInfo_Resp : BasePacker
    {
        /// <summary>
        /// Of the 25 bytes, 16 go to the number buffer and 4 to userId, which leaves 5 for the five
        /// flags.
        /// </summary>
        public const int _SIZE = 25;

        public bool ChangedAccount;
        public bool ChangedNickName;
        public bool ChangedPassword;
        public bool ChangedSex;
        public bool IsBoundMachineNum;
        private byte[] _MobileNumber = new byte[16];
        public uint userId;

        public WPServer_GetLoginInfo_Resp()
        {
        }

        public string MobileNumber
        {
            get { return Utils.Utf8BytesToUtf8String(_MobileNumber); }
            set
            {
                // Clearing first removes leftovers of a longer earlier number. At most 15 bytes
                // are then copied, so a 20-byte value keeps its first 15, and null stores an empty
                // buffer.
                System.Array.Clear(_MobileNumber, 0, _MobileNumber.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _MobileNumber, data.Length < _MobileNumber.Length - 1 ? data.Length : _MobileNumber.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(ChangedAccount);
            packField(ChangedNickName);
            packField(ChangedPassword);
            packField(ChangedSex);
            packField(IsBoundMachineNum);
            packField(_MobileNumber);
            packField(userId);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref ChangedAccount);
            unpackField(ref ChangedNickName);
            unpackField(ref ChangedPassword);
            unpackField(ref ChangedSex);
            unpackField(ref IsBoundMachineNum);
            unpackField(_MobileNumber);
            unpackField(ref userId);
        }
    }
}
