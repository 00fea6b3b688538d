namespace Eldeto.Common
{
    public class WRServer_Bind_Mobile_Req : BasePacker
    {
        public const int _SIZE = 423;

        public uint dwUserID;
        private byte[] _strMobile = new byte[256];
        private byte[] _machineNumber = new byte[65];
        private byte[] _arg3 = new byte[49];
        private byte[] _arg4 = new byte[49];

        public WRServer_Bind_Mobile_Req()
        {
        }

        public WRServer_Bind_Mobile_Req(uint dwUserID, string strMobile, string machineNumber, string arg3, string arg4)
        {
            this.dwUserID = dwUserID;
            this.strMobile = strMobile;
            this.machineNumber = machineNumber;
            this.arg3 = arg3;
            this.arg4 = arg4;
        }

        public string strMobile
        {
            get { return Utils.Utf8BytesToUtf8String(_strMobile); }
            set
            {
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

        public string arg3
        {
            get { return Utils.Utf8BytesToUtf8String(_arg3); }
            set
            {
                System.Array.Clear(_arg3, 0, _arg3.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _arg3, data.Length < _arg3.Length - 1 ? data.Length : _arg3.Length - 1);
            }
        }

        public string arg4
        {
            get { return Utils.Utf8BytesToUtf8String(_arg4); }
            set
            {
                System.Array.Clear(_arg4, 0, _arg4.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _arg4, data.Length < _arg4.Length - 1 ? data.Length : _arg4.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(dwUserID);
            packField(_strMobile);
            packField(_machineNumber);
            packField(_arg3);
            packField(_arg4);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref dwUserID);
            unpackField(_strMobile);
            unpackField(_machineNumber);
            unpackField(_arg3);
            unpackField(_arg4);
        }
    }
}
