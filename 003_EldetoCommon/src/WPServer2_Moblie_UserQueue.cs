/*
 * Queue request carrying a flag and two user data ints, packed and unpacked in declaration order.
 */
namespace Eldeto.Common
{
    public class WPServer2_Moblie_UserQueue : BasePacker
    {
        /// <summary>
        /// 9 matches 1 byte for isQueue plus two 4-byte ints.
        /// </summary>
        public const int _SIZE = 9;

        public bool isQueue;
        public int userData0;
        public int userData1;

        public WPServer2_Moblie_UserQueue()
        {
        }

        public WPServer2_Moblie_UserQueue(bool isQueue, int userData0, int userData1)
        {
            this.isQueue = isQueue;
            this.userData0 = userData0;
            this.userData1 = userData1;
        }

        protected override void packMsgBody()
        {
            packField(isQueue);
            packField(userData0);
            packField(userData1);
        }

        protected override void unpackMsgBody()
        {
            // Order must match packMsgBody, since fields are read back by position.
            unpackField(ref isQueue);
            unpackField(ref userData0);
            unpackField(ref userData1);
        }
    }
}
