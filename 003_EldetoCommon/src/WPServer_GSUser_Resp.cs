/*
 * Decodes a reply made of a game ID, an entry count and a 1016-byte block of GSUserNum records,
 * and turns that block into a list on demand.
 */
using System.Collections.Generic;

namespace Eldeto.Common
{
    /// <summary>
    /// 各游戏服务器人数
    /// </summary>
    public class WPServer_GSUser_Resp : BasePacker
    {
        public const int _SIZE = 4 + 1 + 1016;

        public int iGameID;
        public byte bNum;
        public byte[] listInfo = new byte[1016];

        public List<GSUserNum> Items
        {
            // The list is rebuilt from listInfo and bNum on every read, including each ToString
            // call.
            get { return ItemsHelper.GetItems<GSUserNum>(listInfo, bNum); }
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iGameID);
            unpackField(ref bNum);
            unpackField(listInfo);
        }

        public override string ToString()
        {
            return FmtHelper.ToString<GSUserNum>(base.ToString(), Items);
        }
    }
}
