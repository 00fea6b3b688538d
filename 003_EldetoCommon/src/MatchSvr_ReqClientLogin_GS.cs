/*
 * Game server login message carrying dwIP, wPort and wServerid, which pack and unpack both handle
 * in that order.
 */
namespace Eldeto.Common
{
    public class MatchSvr_ReqClientLogin_GS : BasePacker
    {
        /// <summary>
        /// 8 = 4 + 2 + 2, the byte sizes of the three fields.
        /// </summary>
        public const int _SIZE = 8;

        public uint dwIP;
        public ushort wPort;
        public ushort wServerid;

        public MatchSvr_ReqClientLogin_GS()
        {
        }

        protected override void packMsgBody()
        {
            packField(dwIP);
            packField(wPort);
            packField(wServerid);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref dwIP);
            unpackField(ref wPort);
            unpackField(ref wServerid);
        }
    }
}
