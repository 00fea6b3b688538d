/*
 * Mail request of four ints, 4 × 4 = 16 bytes. packMsgBody writes them, and unpackMsgBody reads
 * them, in the same order: user, game, current index, then the caller's user data.
 */
namespace Eldeto.Common
{
    public class WPServer_Mail_Req : BasePacker
    {
        public const int _SIZE = 16;

        public int userID;
        public int gameID;
        public int curIndex;
        public int userData;

        public WPServer_Mail_Req()
        {
        }

        public WPServer_Mail_Req(int userID, int gameID, int curIndex, int userData)
        {
            this.userID = userID;
            this.gameID = gameID;
            this.curIndex = curIndex;
            this.userData = userData;
        }

        protected override void packMsgBody()
        {
            packField(userID);
            packField(gameID);
            packField(curIndex);
            packField(userData);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userID);
            unpackField(ref gameID);
            unpackField(ref curIndex);
            unpackField(ref userData);
        }
    }
}
