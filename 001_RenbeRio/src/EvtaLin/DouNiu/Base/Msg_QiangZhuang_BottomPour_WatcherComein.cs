/*
 * Decodes a receive-only message of eight fields. Its layout follows
 * Msg_QiangZhuang_BottomPour_CutterReturn without the hand cards, bottom button list and upper
 * bound. UnPack reads all fields through one shared offset, so their order is the wire format.
 */
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;
using RenbeRio.Helper;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_BottomPour_WatcherComein : MsgBase
    {
        private uint baseScore;
        private byte[] timeoutList;
        private byte banker;
        private byte grab;
        private uint[] bottomList;
        private byte ruleID;
        private byte leftTime;
        private byte[] cardtype_odds;
        public Msg_QiangZhuang_BottomPour_WatcherComein()
            : base(5308438)
        { }

        public uint BaseScore { get { return baseScore; } set { baseScore = value; } }
        public byte[] TimeOutList { get { return timeoutList; } set { timeoutList = value; } }
        public byte Banker { get { return banker; } set { banker = value; } }
        public byte Grab { get { return grab; } set { grab = value; } }
        public uint[] BottomList { get { return bottomList; } set { bottomList = value; } }
        public byte RuleID { get { return ruleID; } set { ruleID = value; } }
        public byte LeftTime {get{return leftTime;}set{leftTime = value;}}
        public byte[] CardType_Odds { get { return cardtype_odds; } set { cardtype_odds = value; } }

        /// <summary>
        /// Writes a log entry on every decode before reading anything. The fields then follow
        /// strictly in order: score, timeout list, banker, grab, bottom list, rule, time left and
        /// odds list. Each read starts where the previous one stopped.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            HelperLog.E("Game", "OnGameMsg_BottomPour_WatcherComeinnnnnnn", null);
            baseScore = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            timeoutList = PackUtility.UnPackList<byte>('B', buff, ref offset);
            banker = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            grab = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            bottomList = PackUtility.UnPackList<uint>('I', buff, ref offset);
            ruleID = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            leftTime = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            cardtype_odds = PackUtility.UnPackList<byte>('B', buff, ref offset);
            return true;
        }
    }
}
