namespace Eldeto.Common
{
    public class WPServer_New_Bind_Mobile_Resp : BasePacker
    {
        public const int _SIZE = 132;

        public int iRes;
        private byte[] _FailInfo = new byte[128];

        public WPServer_New_Bind_Mobile_Resp()
        {
        }

        public string FailInfo
        {
            get { return Utils.Utf8BytesToUtf8String(_FailInfo); }
        }

        public bool Success
        {
            get { return iRes == 0; }
        }

        protected override void packMsgBody()
        {
            packField(iRes);
            packField(_FailInfo);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
            unpackField(_FailInfo);
        }
    }
}
