/*
 * Decodes a 1024-byte game list reply: one count byte followed by 1023 bytes of packed GameNode
 * records. It is filled by the byte-array constructor or by unpackMsgBody.
 */
using System.Collections.Generic;

namespace Eldeto.Common
{
    public class WPServer_GameListRet : BasePacker
    {
        public const int _SIZE = 1024;
        public byte count;
        public byte[] listInfo = new byte[1023];

        public WPServer_GameListRet()
        {
        }

        public WPServer_GameListRet(byte[] data)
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

        public List<GameNode> Items
        {
            get
            {
                // Uses at most 10 records whatever count says, so a count of 14 still yields 10
                // items (910 bytes). ItemsHelper is called again on every read.
                return ItemsHelper.GetItems<GameNode>(listInfo, count <= 10 ? count : 10);
            }
        }

        public override string ToString()
        {
            Debugger.LogTime("WPServer_GameListRet override ToString");
            return FmtHelper.ToString(base.ToString(), this.Items);
        }
    }
}
