/*
 * Carries a user id followed by a mobile number, a machine number and two more fixed-width,
 * zero-padded UTF-8 text buffers. Code fills the buffers through the string properties, and
 * unpackMsgBody fills them from the wire. Each setter keeps a trailing zero byte, and pack and
 * unpack move the raw buffers, so the wire width of each text field never depends on the string.
 * Both methods must list the five fields in the same order.
 */
namespace Eldeto.Common
{
    public class WRServer_Bind_Mobile_Req : BasePacker
    {
        /// <summary>
        /// 4 + 16 + 65 + 49 + 49 = 183, matching the buffer lengths below.
        /// </summary>
        public const int _SIZE = 183;

        public uint dwUserID;
        /// <summary>
        /// Buffer lengths are fixed here. The setters and unpacking write into these arrays and
        /// never replace them.
        /// </summary>
        private byte[] _strMobile = new byte[16];
        private byte[] _machineNumber = new byte[65];
        private byte[] _reserved1 = new byte[49];
        private byte[] _reserved2 = new byte[49];

        public WRServer_Bind_Mobile_Req()
        {
        }

        public WRServer_Bind_Mobile_Req(uint dwUserID, string strMobile, string machineNumber, string reserved1, string reserved2)
        {
            this.dwUserID = dwUserID;
            this.strMobile = strMobile;
            this.machineNumber = machineNumber;
            this.reserved1 = reserved1;
            this.reserved2 = reserved2;
        }

        public string strMobile
        {
            get { return Utils.Utf8BytesToUtf8String(_strMobile); }
            set
            {
                // Clearing first drops any longer earlier value. At most Length - 1 bytes are
                // copied, so the last byte stays zero. For this 16-byte buffer, an 11-byte number
                // leaves five zero bytes, while a 20-byte value keeps its first 15 bytes. A null
                // value is stored as empty.
                System.Array.Clear(_strMobile, 0, _strMobile.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _strMobile, data.Length < _strMobile.Length - 1 ? data.Length : _strMobile.Length - 1);
            }
        }

        public string machineNumber
        {
            get { return Utils.Utf8BytesToUtf8String(_machineNumber); }
            set
            {
                System.Array.Clear(_machineNumber, 0, _machineNumber.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _machineNumber, data.Length < _machineNumber.Length - 1 ? data.Length : _machineNumber.Length - 1);
            }
        }

        public string reserved1
        {
            get { return Utils.Utf8BytesToUtf8String(_reserved1); }
            set
            {
                System.Array.Clear(_reserved1, 0, _reserved1.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _reserved1, data.Length < _reserved1.Length - 1 ? data.Length : _reserved1.Length - 1);
            }
        }

        public string reserved2
        {
            get { return Utils.Utf8BytesToUtf8String(_reserved2); }
            set
            {
                System.Array.Clear(_reserved2, 0, _reserved2.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _reserved2, data.Length < _reserved2.Length - 1 ? data.Length : _reserved2.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(dwUserID);
            packField(_strMobile);
            packField(_machineNumber);
            packField(_reserved1);
            packField(_reserved2);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref dwUserID);
            unpackField(_strMobile);
            unpackField(_machineNumber);
            unpackField(_reserved1);
            unpackField(_reserved2);
        }
    }
}
