/*
 * Holds the reply to a registration: a result code, a 256-byte failure text, a flag, three
 * zero-padded text buffers and the user id, 396 bytes. Success reads only iRes, and the string
 * properties decode or bound the buffers. Pack and unpack keep the same seven-field order.
 */
namespace Eldeto.Common
{
    public class WRServer_Reg_Resp : BasePacker
    {
        /// <summary>
        /// 4 + 256 + 1 + 49 + 49 + 33 + 4 = 396, with the bool as one byte between the failure text
        /// and the login name.
        /// </summary>
        public const int _SIZE = 396;

        public int iRes;
        /// <summary>
        /// The failure text gets 256 bytes here, twice the 128 of WRServer_Mobile_CheckCode_Resp.
        /// </summary>
        private byte[] _FailInfo = new byte[256];
        public bool IsBoundMachineNumber;
        private byte[] _LoginName = new byte[49];
        private byte[] _NickName = new byte[49];
        private byte[] _PswMD5 = new byte[33];
        public uint userId;

        public WRServer_Reg_Resp()
        {
        }

        public string FailInfo
        {
            get { return Utils.Utf8BytesToUtf8String(_FailInfo); }
            set
            {
                // The setter keeps at most 255 bytes, so the final byte stays zero. A null value
                // clears the buffer.
                System.Array.Clear(_FailInfo, 0, _FailInfo.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _FailInfo, data.Length < _FailInfo.Length - 1 ? data.Length : _FailInfo.Length - 1);
            }
        }

        public string LoginName
        {
            get { return Utils.Utf8BytesToUtf8String(_LoginName); }
            set
            {
                System.Array.Clear(_LoginName, 0, _LoginName.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _LoginName, data.Length < _LoginName.Length - 1 ? data.Length : _LoginName.Length - 1);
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

        public bool Success
        {
            // Zero means success. Any other value, not only 1, reads as failure.
            get { return iRes == 0; }
        }

        protected override void packMsgBody()
        {
            packField(iRes);
            packField(_FailInfo);
            packField(IsBoundMachineNumber);
            packField(_LoginName);
            packField(_NickName);
            packField(_PswMD5);
            packField(userId);
        }

        /// <summary>
        /// Reading replaces iRes and userId by ref and fills the buffers in place, in the order
        /// packMsgBody writes them.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
            unpackField(_FailInfo);
            unpackField(ref IsBoundMachineNumber);
            unpackField(_LoginName);
            unpackField(_NickName);
            unpackField(_PswMD5);
            unpackField(ref userId);
        }
    }
}
