/*
 * Reads a single list of hand-card bytes and formats it for logging.
 */
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_HandCards : MsgBase
    {
        private byte[] lstHandCards;

        public Msg_QiangZhuang_HandCards()
            : base(5308418)
        { }

        public byte[] ListHandCards { get { return lstHandCards; } set { lstHandCards = value; } }

        public override bool UnPack(byte[] buff, int offset)
        {
            lstHandCards = PackUtility.UnPackList<byte>('B', buff, ref offset);
            return true;
        }

        /// <summary>
        /// Joins a label with the card list rendered by MsgBase.StructListToString, so the logged
        /// text shows the bytes rather than the array type.
        /// </summary>
        public override string ToString()
        {
            return StringUtils.Contact("lstHandCards：", MsgBase.StructListToString(lstHandCards));
        }
    }
}
