/*
 * Asks about a configuration version with an 8-byte body holding the version type followed by the
 * client's version number, packed and unpacked in that order.
 */
namespace Eldeto.Common
{
    public class WPServer_ConfigVersionReq : BasePacker
    {
        public const int _SIZE = 8;

        public ENUM_VERSION_CONFIG verType;
        public int clientVer;

        public WPServer_ConfigVersionReq()
        {
        }

        public WPServer_ConfigVersionReq(ENUM_VERSION_CONFIG verType, int clientVer)
        {
            this.verType = verType;
            this.clientVer = clientVer;
        }

        /// <summary>
        /// Both overrides must list verType before clientVer.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(verType);
            packField(clientVer);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref verType);
            unpackField(ref clientVer);
        }
    }
}
