/*
 * Carries one winning tile for the listening hint and moves it to and from a byte buffer through
 * PackUtility. Pack and UnPack share the caller's offset and advance it field by field, so both
 * must keep the card, fan, count order the server uses.
 */
using Eldeto.Game.Utility.Convert;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 可胡的一张牌：牌(1 字节)、番数(4 字节)、剩余张数(1 字节)
    /// </summary>
    public class CanHuCardInfo
    {
        private byte m_Card;
        private int m_Fan;
        private byte m_CardNum;

        public MjUICardType Card
        {
            get { return (MjUICardType)m_Card; }
            set { m_Card = (byte)value; }
        }

        public int Fan
        {
            get { return m_Fan; }
            set { m_Fan = value; }
        }

        public int CardNum
        {
            get { return m_CardNum; }
            // The cast keeps only the low byte, so a count of 256 is stored as 0.
            set { m_CardNum = (byte)value; }
        }

        public void Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Card, buff, ref offset);
            // Format 'i' writes the fan as four bytes, so an offset of 0 moves to 1 after the
            // card, to 5 after the fan and to 6 after the count.
            PackUtility.PackInto<int>('i', m_Fan, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_CardNum, buff, ref offset);
        }

        public void UnPack(byte[] buff, ref int offset)
        {
            m_Card = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_Fan = PackUtility.UnPackFrom<int>('i', buff, ref offset);
            m_CardNum = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
        }

        public override string ToString()
        {
            return string.Format("[Card={0}, Fan={1}, CardNum={2}]", MaJiangPai.Convert(Card), m_Fan, m_CardNum);
        }
    }
}
