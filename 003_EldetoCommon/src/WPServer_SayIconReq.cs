/*
 * Two-int request whose fields are written by packMsgBody and read by unpackMsgBody in the same
 * order, idMain first.
 */
namespace Eldeto.Common
{
    public class WPServer_SayIconReq : BasePacker
    {
        /// <summary>
        /// Two 4-byte ints, 4 + 4 = 8.
        /// </summary>
        public const int _SIZE = 8;

        public int idMain;
        public int idSub;

        public WPServer_SayIconReq()
        {
        }

        public WPServer_SayIconReq(int idMain, int idSub)
        {
            this.idMain = idMain;
            this.idSub = idSub;
        }

        protected override void packMsgBody()
        {
            packField(idMain);
            packField(idSub);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref idMain);
            unpackField(ref idSub);
        }
    }
}
