/*
 * Decodes a receive-only message: a hand-card list, two chance-count bytes, two float fee lists
 * and an exchange-card list. The first field is kept in a private field behind a property, while
 * the other five are public fields that UnPack writes directly.
 */
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_MatchCard_CardType : MsgBase
    {
        private byte[] lstHandCards;
        /// <summary>
        /// These public fields are assigned by UnPack with no copy or check, so any code can
        /// overwrite them after decoding.
        /// </summary>
        public byte ExchangeChances;
        public byte AutoMatchChances;
        public float[] ExchangeFee;
        public float[] AutoMatchFee;
        public byte[] ExchangeCards;
        public Msg_QiangZhuang_MatchCard_CardType()
            : base(5308439)
        { }

        public byte[] ListHandCards { get { return lstHandCards; } set { lstHandCards = value; } }

        public override bool UnPack(byte[] buff, int offset)
        {
            lstHandCards = PackUtility.UnPackList<byte>('B', buff, ref offset);
            ExchangeChances = PackUtility.UnPackFrom<byte>('B',buff,ref offset);
            AutoMatchChances = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            // The fee lists use the 'f' code with float, unlike the byte and uint lists elsewhere,
            // so their element type must match what the sender packs.
            ExchangeFee = PackUtility.UnPackList<float>('f', buff, ref offset);
            AutoMatchFee = PackUtility.UnPackList<float>('f', buff, ref offset);
            ExchangeCards = PackUtility.UnPackList<byte>('B', buff, ref offset);
            return true;
        }

        /// <summary>
        /// Renders each list through StructListToString, and the chance counts directly, in the
        /// same order that UnPack reads them.
        /// </summary>
        public override string ToString()
        {
            return StringUtils.Contact("lstHandCards : ",MsgBase.StructListToString<byte>(lstHandCards),
                " ExchangeChances : ",ExchangeChances,
                " AutoMatchChances : ",AutoMatchChances,
                " ExchangeFee : ",MsgBase.StructListToString<float>(ExchangeFee),
                " AutoMatchFee : ",MsgBase.StructListToString<float>(AutoMatchFee),
                " ExchangeCards : ",MsgBase.StructListToString<byte>(ExchangeCards));
        }
    }
}
