/*
 * Decodes a receive-only message of eleven fields: a base score, several byte lists, seat and rule
 * bytes, and three uint values or lists. UnPack reads every field through one offset that each
 * PackUtility call moves forward, so the order of its statements is the wire layout and must match
 * the sender exactly. The properties only expose what UnPack stored. Nothing here checks list
 * lengths or compares one list against another.
 */
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_BottomPour_CutterReturn : MsgBase
    {
        private uint baseScore;
        private byte[] timeoutList;
        private byte[] listHandCards;
        private byte banker;
        private byte grab;
        private uint[] bottombutton;
        private uint bottomUpperBound;
        private uint[] bottomList;
        private byte ruleID;
        private byte leftTime;
        private byte[] cardtype_odds;
        public Msg_QiangZhuang_BottomPour_CutterReturn()
            : base(5308437)
        { }

        public uint BaseScore { get { return baseScore; } set { baseScore = value; } }
        public byte[] TimeOutList { get { return timeoutList; } set { timeoutList = value; } }
        public byte[] ListHandCards { get { return listHandCards; } set { listHandCards = value; } }
        public byte Banker { get { return banker; } set { banker = value; } }
        public byte Grab { get { return grab; } set { grab = value; } }
        public uint[] BottomButton { get { return bottombutton; } set { bottombutton = value; } }
        public uint BottomUpperBound { get { return bottomUpperBound; } set { bottomUpperBound = value; } }
        public uint[] BottomList { get { return bottomList; } set { bottomList = value; } }
        public byte RuleID { get { return ruleID; } set { ruleID = value; } }
	    public byte LeftTime {get{return leftTime;}set{leftTime = value;}}
        public byte[] CardType_Odds { get { return cardtype_odds; } set { cardtype_odds = value; } }
        /// <summary>
        /// Returns true for any input. Reading past the end of the buffer is left to PackUtility.
        /// The caller's offset is not advanced, because it is passed by value.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            baseScore = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            timeoutList = PackUtility.UnPackList<byte>('B', buff, ref offset);
            listHandCards = PackUtility.UnPackList<byte>('B', buff, ref offset);
            banker = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            grab = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            // This uint list and bottomList are separate fields on the wire, split by the single
            // upper-bound value. Merging or reordering them would shift every later field.
            bottombutton = PackUtility.UnPackList<uint>('I', buff, ref offset);
            bottomUpperBound = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            bottomList = PackUtility.UnPackList<uint>('I', buff, ref offset);
            ruleID = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            leftTime = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            // The odds list is the final field, so nothing is read after it.
            cardtype_odds = PackUtility.UnPackList<byte>('B', buff, ref offset);
            return true;
        }
	}
}
