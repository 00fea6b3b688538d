/*
 * Decodes a one-byte entry count followed by a 1024-byte buffer; on each access Items reads that
 * many ServerNodeEX records from the buffer.
 */
namespace Eldeto.Common
{
    public class WPServer_ServerListEXRet : BasePacker
    {
        new public const int _SIZE = 1 + 1024;

        private byte[] listInfo = new byte[1024];
        public byte bSize;

        public System.Collections.Generic.List<ServerNodeEX> Items { get { return ItemsHelper.GetItems<ServerNodeEX>(listInfo, bSize); } }

        public override string ToString()
        {
            return FmtHelper.ToString(base.ToString(), Items, true);
        }

        protected override void unpackMsgBody()
        {
            // The count comes first on the wire, ahead of the buffer, whatever the field
            // declaration order.
            unpackField(ref bSize);
            unpackField(listInfo);
        }
    }
}
