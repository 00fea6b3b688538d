/*
 * Seat request of an op enum, two bytes and an int, set by the constructor and packed and unpacked
 * in that order.
 */
namespace Eldeto.Common
{
    public class WP_WPServerFindAndHoldingSeat : BasePacker
    {
        /// <summary>
        /// 1 + 1 + 4 = 6, so the 10 counts the EM_FIND_SEAT field as 4 bytes.
        /// </summary>
        public const int _SIZE = 10;

        public EM_FIND_SEAT op;
        /// <summary>
        /// Stored as bytes, so table and chair numbers range from 0 to 255.
        /// </summary>
        public byte lastTable;
        public byte lastChair;
        public int reserved;

        public WP_WPServerFindAndHoldingSeat()
        {
        }

        public WP_WPServerFindAndHoldingSeat(EM_FIND_SEAT op, byte lastTable, byte lastChair, int reserved)
        {
            this.op = op;
            this.lastTable = lastTable;
            this.lastChair = lastChair;
            this.reserved = reserved;
        }

        protected override void packMsgBody()
        {
            packField(op);
            packField(lastTable);
            packField(lastChair);
            packField(reserved);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref op);
            unpackField(ref lastTable);
            unpackField(ref lastChair);
            unpackField(ref reserved);
        }
    }
}
