namespace Eldeto.Common
{
    public class WP_WPServerFindAndHoldingSeat : BasePacker
    {
        public const int _SIZE = 10;

        public EM_FIND_SEAT CHENGE;
        public byte lastTable;
        public byte lastChair;
        public int arg3;

        public WP_WPServerFindAndHoldingSeat()
        {
        }

        public WP_WPServerFindAndHoldingSeat(EM_FIND_SEAT CHENGE, byte lastTable, byte lastChair, int arg3)
        {
            this.CHENGE = CHENGE;
            this.lastTable = lastTable;
            this.lastChair = lastChair;
            this.arg3 = arg3;
        }

        protected override void packMsgBody()
        {
            packField(CHENGE);
            packField(lastTable);
            packField(lastChair);
            packField(arg3);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref CHENGE);
            unpackField(ref lastTable);
            unpackField(ref lastChair);
            unpackField(ref arg3);
        }
    }
}
