/*
 * Request of seven ints (user, game, version, operation, day index and two user data values),
 * written and read back in declaration order.
 */
namespace Eldeto.Common
{
    public class WPServer2_Newbie_Req : BasePacker
    {
        /// <summary>
        /// 28 = 7 fields × 4 bytes.
        /// </summary>
        public const int _SIZE = 28;

        public int iUserID;
        public int iGameID;
        public int iVersion;
        public int iOP;
        public int iDayIndex;
        public int iUserData0;
        public int iUserData1;

        public WPServer2_Newbie_Req()
        {
        }

        public WPServer2_Newbie_Req(int iUserID, int iGameID, int iVersion, int iOP, int iDayIndex, int iUserData0, int iUserData1)
        {
            this.iUserID = iUserID;
            this.iGameID = iGameID;
            this.iVersion = iVersion;
            this.iOP = iOP;
            this.iDayIndex = iDayIndex;
            this.iUserData0 = iUserData0;
            this.iUserData1 = iUserData1;
        }

        protected override void packMsgBody()
        {
            packField(iUserID);
            packField(iGameID);
            packField(iVersion);
            packField(iOP);
            packField(iDayIndex);
            packField(iUserData0);
            packField(iUserData1);
        }

        protected override void unpackMsgBody()
        {
            // Must match packMsgBody field for field. Swapping two lines would exchange their
            // values on the wire without raising any error.
            unpackField(ref iUserID);
            unpackField(ref iGameID);
            unpackField(ref iVersion);
            unpackField(ref iOP);
            unpackField(ref iDayIndex);
            unpackField(ref iUserData0);
            unpackField(ref iUserData1);
        }
    }
}
