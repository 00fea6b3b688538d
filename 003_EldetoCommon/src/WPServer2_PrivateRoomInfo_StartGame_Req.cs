/*
 * Request of four ints, packed and unpacked in declaration order.
 */
namespace Eldeto.Common
{
    public class WPServer2_PrivateRoomInfo_StartGame_Req : BasePacker
    {
        /// <summary>
        /// 16 = 4 fields × 4 bytes.
        /// </summary>
        public const int _SIZE = 16;

        public int arg0;
        public int arg1;
        public int arg2;
        public int arg3;

        public WPServer2_PrivateRoomInfo_StartGame_Req()
        {
        }

        public WPServer2_PrivateRoomInfo_StartGame_Req(int arg0, int arg1, int arg2, int arg3)
        {
            this.arg0 = arg0;
            this.arg1 = arg1;
            this.arg2 = arg2;
            this.arg3 = arg3;
        }

        protected override void packMsgBody()
        {
            packField(arg0);
            packField(arg1);
            packField(arg2);
            packField(arg3);
        }

        protected override void unpackMsgBody()
        {
            // Order must match packMsgBody, since the four ints are read back by position.
            unpackField(ref arg0);
            unpackField(ref arg1);
            unpackField(ref arg2);
            unpackField(ref arg3);
        }
    }
}
