/*
 * Result message: the per-seat results travel as one length-prefixed text, followed by a count
 * byte and one card list per seat.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 牌局结算：各家结果（MjBaseResult.Dumps 的文本，两字节长度），手牌组数(1 字节)和每家手牌列表。
    /// 数组下标为座位。
    /// </summary>
    public class MsgMjGameResult : MsgBase
    {
        private MjBaseResult[] m_HuRstList;
        private MjUICardList[] m_CardHand;

        public MsgMjGameResult()
            : base(3211281u)
        {
        }

        public MjBaseResult[] HuRstList
        {
            get { return m_HuRstList; }
            set { m_HuRstList = value; }
        }

        public MjUICardList[] CardHand
        {
            get { return m_CardHand; }
            set { m_CardHand = value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            // Dumps turns the result array into a string, which PackString writes after a two-byte
            // length.
            PackUtility.PackString('H', MjBaseResult.Dumps(m_HuRstList), buff, ref offset);
            // A null hand array is sent as a count of zero.
            byte len = (byte)((m_CardHand == null) ? 0 : m_CardHand.Length);
            PackUtility.PackInto<byte>('B', len, buff, ref offset);
            for (byte i = 0; i < len; i++)
            {
                PackUtility.PackList<byte>('B', MjUICardList.Convert(m_CardHand[i]), buff, ref offset);
            }
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            int len = PackUtility.UnPackFrom<ushort>('H', buff, ref offset);
            m_HuRstList = MjBaseResult.Loads(buff, offset, len, m_MsgId);
            // Loads takes the offset by value, so the offset is moved past the result text here
            // before the hand count is read.
            offset += len;

            byte count = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            // The array size comes from the count byte, so a count of 4 reads four card lists,
            // with index i standing for seat i.
            m_CardHand = new MjUICardList[count];
            for (byte i = 0; i < count; i++)
            {
                m_CardHand[i] = new MjUICardList(PackUtility.UnPackList<byte>('B', buff, ref offset));
            }
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgMjGameResult: MsgId={0}, HuRstList={1}]", m_MsgId, MsgBase.ListToString<MjBaseResult>(m_HuRstList));
        }
    }
}
