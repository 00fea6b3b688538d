/*
 * Request bodies that carry a game server's IP, port and game id, and the matching four-byte
 * replies in which an iRes of 0 means success. The plain and _SIMPLE request variants pack the
 * same ten-byte layout. The _SIMPLE one takes its values through its constructor and prints the
 * address through Utils.IpStringFormated.
 */
namespace Eldeto.Common
{
    public class WPServer_CONNECT_GS : BasePacker
    {
        /// <summary>
        /// A four-byte IP, a four-byte port and a two-byte game id, packed in that order.
        /// </summary>
        public const int _SIZE = 4 + 4 + 2;

        public uint m_dwIP;
        public uint m_dwPort;
        public ushort m_wGameID;

        protected override void packMsgBody()
        {
            packField(m_dwIP);
            packField(m_dwPort);
            packField(m_wGameID);
        }
    }

    public class WPServer_CONNECT_GS_Ret : BasePacker
    {
        public enum _RES
        {
            eSuccess = 0,
            eFail = -1,
        }

        public const int _SIZE = 4;

        public int iRes;

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
        }

        public bool Success
        {
            // Only 0 counts as success; -1 and any other value read as failure.
            get { return iRes == 0; }
        }

        public override string ToString()
        {
            // Appends the raw code and a "v" or "x" mark; for example, iRes -1 prints "-1(x)".
            return string.Format("{0}: {1}({2})", base.ToString(), iRes, Success ? "v" : "x");
        }
    }

    public class WPServer_CONNECT_GS_SIMPLE : BasePacker
    {
        /// <summary>
        /// Fills all three packed fields, so the message is ready to pack once constructed.
        /// </summary>
        public WPServer_CONNECT_GS_SIMPLE(uint ip, uint port, ushort gameId)
        {
            m_dwIP = ip;
            m_dwPort = port;
            m_wGameID = gameId;
        }

        public const int _SIZE = 4 + 4 + 2;

        public uint m_dwIP;
        public uint m_dwPort;
        public ushort m_wGameID;

        protected override void packMsgBody()
        {
            packField(m_dwIP);
            packField(m_dwPort);
            packField(m_wGameID);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}:{2}", base.ToString(), Utils.IpStringFormated(m_dwIP), m_dwPort);
        }
    }

    public class WPServer_CONNECT_GS_Simple_Ret : BasePacker
    {
        public enum _RES
        {
            eSuccess = 0,
            eFail = -1,
        }

        public const int _SIZE = 4;

        public int iRes;

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
        }

        public bool Success
        {
            get { return iRes == 0; }
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}({2})", base.ToString(), iRes, Success ? "v" : "x");
        }
    }
}
