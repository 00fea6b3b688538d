/*
 * Send-only message carrying a list of hand-card index bytes followed by one cardtype byte.
 */
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_MatchCard_MatchOver : MsgBase
    {

        private byte[] lstHandCards_index;
        public byte cardtype;
        public Msg_QiangZhuang_MatchCard_MatchOver()
            : base(5308440)
        { }

        public byte[] ListHandCards { get { return lstHandCards_index; } set { lstHandCards_index = value; } }

        /// <summary>
        /// Writes the index list before the single cardtype byte and moves the caller's offset past
        /// both. The order must match what the receiver expects.
        /// </summary>
        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackList<byte>('B', ListHandCards, buff, ref offset);
            PackUtility.PackInto<byte>('B',cardtype,buff,ref offset);
            return true;
        }

        public override string ToString()
        {
            return StringUtils.Contact("lstHandCards_index : ",MsgBase.StructListToString<byte>(lstHandCards_index)," cardtype : ",cardtype);
        }
    }
}
