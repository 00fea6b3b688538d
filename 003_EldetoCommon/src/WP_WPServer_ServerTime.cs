/*
 * Sends a four-byte int request and decodes a four-byte server time. Unpacking saves the gap
 * between Utils.NowSeconds and the server time in static fields shared by every instance.
 */
namespace Eldeto.Common
{
    public class WP_WPServer_ServerTime : BasePacker
    {
        new public const int _SIZE = 4; //  server time request

        public int request;

        public WP_WPServer_ServerTime()
        {
        }
        public WP_WPServer_ServerTime(int req)
        {
            request = req;
        }
        protected override void packMsgBody()
        {
            packField(request);
        }
    }

    public class WP_WPServer_ServerTimeResp : BasePacker
    {
        new public const int _SIZE = 4; // server time

        public int timesec;

		public static long tmSvr;
		public static long tmDiff;

        /// <summary>
        /// Local now minus the saved gap; e.g. local 1000 and server 990 store a gap of 10, so
        /// local 1060 later reads as 1050. Before any reply the gap is 0, so this equals local
        /// time.
        /// </summary>
        public static long tmSvrNow
        {
            get{
				return Utils.NowSeconds - tmDiff;
			}
		}

        public override string ToString()
        {
            return FmtHelper.ToString(base.ToString(), timesec);
        }
        protected override void unpackMsgBody()
        {
            unpackField(ref timesec);
			tmSvr = timesec;
			tmDiff = Utils.NowSeconds - tmSvr;
        }
    }
}
