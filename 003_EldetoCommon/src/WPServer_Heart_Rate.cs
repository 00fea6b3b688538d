/*
 * Defines two heartbeat messages that are packed and unpacked with the same layout, so one class
 * serves either direction. One is a single request byte; the extended form is a uint user id
 * followed by an int iSn, eight bytes in all.
 */
namespace Eldeto.Common
{
    public class WPServer_Heart_Rate : BasePacker
    {
        new public const int _SIZE = 1;

        public byte byRequest;

        public WPServer_Heart_Rate()
        {
        }
        public WPServer_Heart_Rate(byte request)
        {
            byRequest = request;
        }

        protected override void packMsgBody()
        {
            packField(byRequest);
        }
        protected override void unpackMsgBody()
        {
            unpackField(ref byRequest);
        }

    }
    /// <summary>
    /// Packs and unpacks dwUserId, then iSn; both methods must list the fields in the same order.
    /// </summary>
    public class WPServer_Heart_RateEx : BasePacker
    {
        new public const int _SIZE = 4 + 4;

        public uint dwUserId;
        public int iSn;
        
        public WPServer_Heart_RateEx()
        {
        }
        public WPServer_Heart_RateEx(uint userId, int sn)
        {
            dwUserId = userId;
            iSn = sn;
        }

        protected override void packMsgBody()
        {
            packField(dwUserId);
            packField(iSn);
        }
        protected override void unpackMsgBody()
        {
            unpackField(ref dwUserId);
            unpackField(ref iSn);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}", base.ToString(), dwUserId, iSn);
        }
    }
}
