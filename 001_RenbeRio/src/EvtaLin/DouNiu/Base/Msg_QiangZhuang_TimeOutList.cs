/*
 * Decodes a receive-only message holding a base score, a list of float timeouts, a rule byte and a
 * card-type byte list.
 */
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_TimeOutList : MsgBase
    {
        private uint basescore;
        private float[] timeoutlist;
        private byte ruleid;
        private byte[] cardtype;
        public Msg_QiangZhuang_TimeOutList()
            : base(5308417)
        { }

        public uint BaseScore { get { return basescore; } set { basescore = value; } }
        public float[] TimeOutList { get { return timeoutlist; } set { timeoutlist = value; } }
	    public byte RuleID { get { return ruleid; } set { ruleid = value; } }
        public byte[] CardType { get { return cardtype; } set { cardtype = value; } }

        public override bool UnPack(byte[] buff, int offset)
        {
            basescore = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            // Timeouts are read as floats with 'f', unlike the byte timeout lists in the other
            // QiangZhuang messages.
            timeoutlist = PackUtility.UnPackList<float>('f', buff, ref offset);
            ruleid = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            cardtype = PackUtility.UnPackList<byte>('B', buff, ref offset);
            return true;
	    }
        /// <summary>
        /// Shows the base score and only the first timeout, or an empty string when the list is
        /// null or empty. The (object) cast gives both branches of ?: a common type.
        /// </summary>
        public override string ToString()
        {
            return StringUtils.Contact("房间基础分：", basescore,"   超时列表第一位：",
                (timeoutlist != null && timeoutlist.Length > 0) ? (object)timeoutlist[0] : "");
        }
	}
}
