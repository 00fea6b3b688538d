/*
 * Request of two ints, res1 and res2, set by the constructor and written and read in that order.
 */
namespace Eldeto.Common
{
    public class WPServer_UserGoldIngotsBackStatReq : BasePacker
    {
        /// <summary>
        /// 4 + 4 = 8; the default constructor leaves both fields at 0.
        /// </summary>
        public const int _SIZE = 8;

        public int res1;
        public int res2;

        public WPServer_UserGoldIngotsBackStatReq()
        {
        }

        public WPServer_UserGoldIngotsBackStatReq(int res1, int res2)
        {
            this.res1 = res1;
            this.res2 = res2;
        }

        protected override void packMsgBody()
        {
            packField(res1);
            packField(res2);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref res1);
            unpackField(ref res2);
        }
    }
}
