/*
 * Carries a login name, a mobile number and a machine number as zero-padded UTF-8 buffers, then a
 * game id, 49 + 16 + 65 + 2 = 132 bytes. The constructor goes through the string setters, so each
 * value is cut to fit before it is stored. packMsgBody and unpackMsgBody move the raw buffers and
 * the ushort in one shared order.
 */
namespace Eldeto.Common
{
    public class WRServer_Mobile_CheckCode_Req : BasePacker
    {
        public const int _SIZE = 132;

        /// <summary>
        /// The three buffers are allocated once. Unpacking writes into them without replacing them,
        /// so their lengths are the field widths.
        /// </summary>
        private byte[] _loginName = new byte[49];
        private byte[] _mobileNumber = new byte[16];
        private byte[] _machineNumber = new byte[65];
        public ushort gameId;

        public WRServer_Mobile_CheckCode_Req()
        {
        }

        public WRServer_Mobile_CheckCode_Req(string loginName, string mobileNumber, string machineNumber, ushort gameId)
        {
            this.loginName = loginName;
            this.mobileNumber = mobileNumber;
            this.machineNumber = machineNumber;
            this.gameId = gameId;
        }

        public string loginName
        {
            get { return Utils.Utf8BytesToUtf8String(_loginName); }
            set
            {
                // Each text setter here follows the same steps: clear, encode with null taken as
                // empty, then copy the smaller of the data length and the buffer length minus one.
                // The 16-byte mobile buffer takes at most 15 bytes, so a 12-byte number leaves
                // four zeros.
                System.Array.Clear(_loginName, 0, _loginName.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _loginName, data.Length < _loginName.Length - 1 ? data.Length : _loginName.Length - 1);
            }
        }

        public string mobileNumber
        {
            get { return Utils.Utf8BytesToUtf8String(_mobileNumber); }
            set
            {
                System.Array.Clear(_mobileNumber, 0, _mobileNumber.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _mobileNumber, data.Length < _mobileNumber.Length - 1 ? data.Length : _mobileNumber.Length - 1);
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

        protected override void packMsgBody()
        {
            packField(_loginName);
            packField(_mobileNumber);
            packField(_machineNumber);
            packField(gameId);
        }

        protected override void unpackMsgBody()
        {
            unpackField(_loginName);
            unpackField(_mobileNumber);
            unpackField(_machineNumber);
            unpackField(ref gameId);
        }
    }
}
