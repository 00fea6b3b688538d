/*
 * Packs two unnamed integer parameters, param1 then param2, and unpacks them in that order. The
 * code gives the values no further meaning.
 */
namespace Eldeto.Common
{
    public class WPServer2_RoomUserList_Req : BasePacker
    {
        /// <summary>
        /// 8 = 2 × 4 bytes.
        /// </summary>
        public const int _SIZE = 8;

        public int param1;
        public int param2;

        public WPServer2_RoomUserList_Req()
        {
        }

        public WPServer2_RoomUserList_Req(int param1, int param2)
        {
            this.param1 = param1;
            this.param2 = param2;
        }

        protected override void packMsgBody()
        {
            packField(param1);
            packField(param2);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref param1);
            unpackField(ref param2);
        }
    }
}
