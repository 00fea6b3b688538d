/*
 * Decodes a receive-only message of ten fields: banker and grab bytes, a base score, four byte
 * lists, a rule byte, a time-left byte and an odds list. UnPack reads them through one advancing
 * offset, so the order of its statements is the wire layout.
 */
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_GrabBanker_CutReturn : MsgBase
    {
        private byte banker;
        private byte grab;
        private uint baseScore;
	    private byte[] timeoutList;
        private byte[] listHandCards;
        private byte[] flag_GrabEnd;
        private byte[] doGrab;
        private byte ruleID;
        private byte leftTime;
        private byte[] cardtype_odds;
        public Msg_QiangZhuang_GrabBanker_CutReturn()
            : base(5308433)
        { }

        public byte Banker { get { return banker; } set { banker = value; } }
        public byte Grab { get { return grab; } set { grab = value; } }
        public uint BaseScore { get { return baseScore; } set { baseScore = value; } }
        public byte[] TimeOutList { get { return timeoutList; } set { timeoutList = value; } }
        public byte[] ListHandCards { get { return listHandCards; } set { listHandCards = value; } }
        public byte[] Flag_GrabEnd { get { return flag_GrabEnd; } set { flag_GrabEnd = value; } }
        public byte[] DoGrab { get { return doGrab; } set { doGrab = value; } }
        public byte RuleID { get { return ruleID; } set { ruleID = value; } }
	    public byte LeftTime {get{return leftTime;}set{leftTime = value;}}
        public byte[] CardType_Odds { get { return cardtype_odds; } set { cardtype_odds = value; } }
        /// <summary>
        /// Returns true whatever the buffer holds. Offset is a local copy, so the caller's offset
        /// is unchanged after decoding.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            banker = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            grab = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            baseScore = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            timeoutList = PackUtility.UnPackList<byte>('B', buff, ref offset);
            listHandCards = PackUtility.UnPackList<byte>('B', buff, ref offset);
            // flag_GrabEnd and doGrab are two separate byte lists read back to back. Swapping
            // these lines would give each field the other's contents without any error.
            flag_GrabEnd = PackUtility.UnPackList<byte>('B', buff, ref offset);
            doGrab = PackUtility.UnPackList<byte>('B', buff, ref offset);
            ruleID = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            leftTime = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            // The odds list closes the message, so nothing after it is read.
            cardtype_odds = PackUtility.UnPackList<byte>('B', buff, ref offset);
            return true;
        }
	}
}
