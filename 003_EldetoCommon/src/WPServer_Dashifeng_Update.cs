/*
 * Carries a dashifeng value and a user ID as an 8-byte body of four bytes each; with no
 * convenience constructor, callers set the fields directly.
 */
namespace Eldeto.Common
{
    public class WPServer_Dashifeng_Update : BasePacker
    {
        public const int _SIZE = 8;

        public int dashifeng;
        public uint dwUserID;

        public WPServer_Dashifeng_Update()
        {
        }

        protected override void packMsgBody()
        {
            packField(dashifeng);
            packField(dwUserID);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref dashifeng);
            unpackField(ref dwUserID);
        }
    }
}
