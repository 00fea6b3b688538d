/*
 * Request carrying one int, tmp, which packMsgBody writes and unpackMsgBody reads as the whole
 * 4-byte body.
 */
namespace Eldeto.Common
{
    public class WPServer_UserItemReq : BasePacker
    {
        public const int _SIZE = 4;

        public int tmp;

        public WPServer_UserItemReq()
        {
        }

        public WPServer_UserItemReq(int tmp)
        {
            this.tmp = tmp;
        }

        protected override void packMsgBody()
        {
            packField(tmp);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref tmp);
        }
    }
}
