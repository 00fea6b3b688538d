/*
 * Decodes a receive-only message with a base score, a timeout list, a rule byte and an odds list.
 * It matches Msg_QiangZhuang_DealCards_CutReturn without the hand-card list.
 */
using System.Net.Sockets;
using Eldeto.Game.Utility.Convert;
using Eldeto.Common;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_DealCards_WatcherComein : MsgBase
    {
        private uint baseScore;
        private byte[] timeoutList;
        private byte ruleID;
        private byte[] cardtype_odds;
        public Msg_QiangZhuang_DealCards_WatcherComein()
            : base(5308421)
        { }

        public uint BaseScore { get { return baseScore; } set { baseScore = value; } }
        public byte[] TimeOutList { get { return timeoutList; } set { timeoutList = value; } }
        public byte RuleID { get { return ruleID; } set { ruleID = value; } }
        public byte[] CardType_Odds { get { return cardtype_odds; } set { cardtype_odds = value; } }
        /// <summary>
        /// The reads must keep this order because they share one offset. Dropping or adding a read
        /// would misalign every field after it.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            baseScore = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            timeoutList = PackUtility.UnPackList<byte>('B', buff, ref offset);
            ruleID = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            cardtype_odds = PackUtility.UnPackList<byte>('B', buff, ref offset);
            return true;
        }
    }
}
