/*
 * Request of two ints, user id then user data, 2 × 4 = 8 bytes. packMsgBody and unpackMsgBody
 * handle them in this same order.
 */
namespace Eldeto.Common
{
    public class WPServer_PSWChange_Req : BasePacker
    {
        public const int _SIZE = 8;

        public int userId;
        public int userData;

        public WPServer_PSWChange_Req()
        {
        }

        public WPServer_PSWChange_Req(int userId, int userData)
        {
            this.userId = userId;
            this.userData = userData;
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(userData);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref userData);
        }
    }
}
