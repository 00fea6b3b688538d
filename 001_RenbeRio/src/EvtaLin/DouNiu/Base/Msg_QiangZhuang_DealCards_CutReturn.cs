/*
 * Decodes a receive-only message with a base score, a hand-card list, a timeout list, a rule byte
 * and an odds list. ToString renders all five for logging.
 */
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_DealCards_CutReturn : MsgBase
    {
        private uint baseScore;
        private byte[] listHandCards;
        private byte[] timeoutList;
        private byte ruleID;
        private byte[] cardtype_odds;
        public Msg_QiangZhuang_DealCards_CutReturn()
            : base(5308420)
        { }

        public uint BaseScore { get { return baseScore; } set { baseScore = value; } }
        public byte[] ListHandCards { get { return listHandCards; } set { listHandCards = value; } }
        public byte[] TimeOutList { get { return timeoutList; } set { timeoutList = value; } }
	    public byte RuleID { get { return ruleID; } set { ruleID = value; } }
        public byte[] CardType_Odds { get { return cardtype_odds; } set { cardtype_odds = value; } }
        /// <summary>
        /// Each PackUtility call moves the local offset past what it read, so the order here must
        /// match the sender. The method returns true regardless of content.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            baseScore = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            listHandCards = PackUtility.UnPackList<byte>('B', buff, ref offset);
            timeoutList = PackUtility.UnPackList<byte>('B', buff, ref offset);
            ruleID = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            cardtype_odds = PackUtility.UnPackList<byte>('B', buff, ref offset);
            return true;
        }

        /// <summary>
        /// Arrays go through MsgBase.StructListToString, because string.Format on its own would
        /// print only the array type name instead of the contents.
        /// </summary>
        public override string ToString()
        {
            return string.Format("BaseScore: {0}, ListHandCards: {1}, TimeoutList: {2}, RuleId: {3}, CardtypeOdds: {4}",
                baseScore,MsgBase.StructListToString<byte>(listHandCards),MsgBase.StructListToString<byte>(timeoutList),ruleID,MsgBase.StructListToString<byte>(cardtype_odds));
        }
    }
}
