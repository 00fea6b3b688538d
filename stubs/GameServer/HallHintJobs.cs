// Stand-in for the game's hall server: the hint message with its options (WP_WPServer_Hint_Msg_Ex,
// (4,50)), given the packing side the client never needs: its flag, string id, style and two
// parameters, then the text in GBK.
using System;
using Eldeto.Common;

namespace GameServer
{
    class HintMsgExAnswer : WP_WPServer_Hint_Msg_Ex
    {
        private readonly byte[] mText = new byte[999];

        public HintMsgExAnswer(ushort flag, byte strid, byte styleid, byte param1, byte param2, string text)
        {
            this.flag = flag;
            this.strid = strid;
            this.styleid = styleid;
            this.param1 = param1;
            this.param2 = param2;
            byte[] gbk = Utils.Utf8StringToGBKBytes(text);
            Array.Copy(gbk, mText, Math.Min(gbk.Length, mText.Length - 1));
        }

        protected override void packMsgBody()
        {
            packField(flag);
            packField(strid);
            packField(styleid);
            packField(param1);
            packField(param2);
            packField(mText);
        }
    }
}
