/*
 * Reply of one int result that forms the whole 4-byte body; Success is true only when it is 0, so
 * every other code means failure.
 */
namespace Eldeto.Common
{
    public class WPServer_VipModify_NickNameResp : BasePacker
    {
        public const int _SIZE = 4;

        public int iResult;

        public WPServer_VipModify_NickNameResp()
        {
        }

        public bool Success
        {
            get { return iResult == 0; }
        }

        protected override void packMsgBody()
        {
            packField(iResult);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iResult);
        }
    }
}
