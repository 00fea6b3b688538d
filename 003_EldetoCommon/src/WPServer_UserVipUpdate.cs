/*
 * Update of two ints, vipExpired then vipId, in that order both ways; with no filling constructor,
 * a sender sets the fields directly.
 */
namespace Eldeto.Common
{
    public class WPServer_UserVipUpdate : BasePacker
    {
        public const int _SIZE = 8;

        public int vipExpired;
        public int vipId;

        public WPServer_UserVipUpdate()
        {
        }

        protected override void packMsgBody()
        {
            packField(vipExpired);
            packField(vipId);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref vipExpired);
            unpackField(ref vipId);
        }
    }
}
