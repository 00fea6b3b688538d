namespace Eldeto.Common
{
    public class WPServer_New_Bind_Mobile_Resp : BasePacker
    {
        public const int _SIZE = 4;

        public int iRes;

        public WPServer_New_Bind_Mobile_Resp()
        {
        }

        public bool Success
        {
            get { return iRes == 0; }
        }

        protected override void packMsgBody()
        {
            packField(iRes);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
        }
    }
}
