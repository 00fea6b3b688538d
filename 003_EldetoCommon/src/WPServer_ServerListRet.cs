/*
 * Decodes a 1024-byte server list reply: one count byte plus 1023 bytes of packed ServerNode
 * records. It is filled through the byte-array constructor or unpackMsgBody.
 */
using System.Collections.Generic;

namespace Eldeto.Common
{
    public class WPServer_ServerListRet : BasePacker
    {
        public const int _SIZE = 1024;
        public byte count;
        public byte[] listInfo = new byte[1023];

        public WPServer_ServerListRet() { }

        public WPServer_ServerListRet(byte[] data)
        {
            int ptr = 0;
            count = data[ptr++];
            unpackByteAry(data, listInfo, 1023, ref ptr);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref count);
            unpackField(listInfo, false);
        }

        public List<ServerNode> Items
        {
            get
            {
                // Caps the list at 12 records: 12 records of 82 bytes use 984 of the 1023 bytes,
                // while a 13th would need 1066.
                return ItemsHelper.GetItems<ServerNode>(listInfo, count <= 12 ? count : 12);
            }
        }

        public override string ToString()
        {
            return FmtHelper.ToString<ServerNode>(base.ToString(), this.Items);
        }
    }
}
