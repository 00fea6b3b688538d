/*
 * Decodes a receive-only message of nine fields. Its layout follows
 * Msg_QiangZhuang_GrabBanker_CutReturn without the hand-card list. Banker, grab and the base score
 * come first, then three byte lists, the rule and time-left bytes, and finally the odds list, all
 * through one shared offset.
 */
using System.Net.Sockets;
using Eldeto.Game.Utility.Convert;
using Eldeto.Common;
using RenbeRio.Helper;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_GrabBanker_WatcherComein : MsgBase
    {
        private byte banker;
        private byte grab;
        private uint baseScore;
        private byte[] timeoutList;
        private byte[] flag_GrabEnd;
        private byte[] doGrab;
        private byte ruleID;
        private byte leftTime;
        private byte[] cardtype_odds;
        public Msg_QiangZhuang_GrabBanker_WatcherComein()
            : base(5308432)
        { }

        public byte Banker { get { return banker; } set { banker = value; } }
        public byte Grab { get { return grab; } set { grab = value; } }
        public uint BaseScore { get { return baseScore; } set { baseScore = value; } }
        public byte[] TimeOutList { get { return timeoutList; } set { timeoutList = value; } }
        public byte[] Flag_GrabEnd { get { return flag_GrabEnd; } set { flag_GrabEnd = value; } }
        public byte[] DoGrab { get { return doGrab; } set { doGrab = value; } }
        public byte RuleID { get { return ruleID; } set { ruleID = value; } }
        public byte LeftTime {get{return leftTime;}set{leftTime = value;}}
        public byte[] CardType_Odds { get { return cardtype_odds; } set { cardtype_odds = value; } }

        /// <summary>
        /// Writes a log entry on each decode, then reads the fields in wire order. Because no
        /// hand-card list appears between the timeout list and flag_GrabEnd, this class cannot
        /// decode the CutReturn layout.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            HelperLog.E("Game", "GrabBanker watcher comein", null);
            banker = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            grab = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            baseScore = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            timeoutList = PackUtility.UnPackList<byte>('B', buff, ref offset);
            flag_GrabEnd = PackUtility.UnPackList<byte>('B', buff, ref offset);
            doGrab = PackUtility.UnPackList<byte>('B', buff, ref offset);
            ruleID = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            leftTime = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            cardtype_odds = PackUtility.UnPackList<byte>('B', buff, ref offset);
            return true;
        }
    }
}
