/*
 * Describes one discard option and the winning cards it leaves: a card byte, a one-byte count,
 * then that many CanHuCardInfo bodies. Unlike the message classes, Pack and UnPack both take
 * offset by ref, so a containing message can chain several of these through one buffer.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 打出一张牌后可听的牌：打出的牌(1 字节)、个数(1 字节)、每张 CanHuCardInfo
    /// </summary>
    public class TingBaseInfo
    {
        private byte m_CanPlayCard;
        private CanHuCardInfo[] m_CanHuCardList;

        public MjUICardType CanPlayCard
        {
            get { return (MjUICardType)m_CanPlayCard; }
            set { m_CanPlayCard = (byte)value; }
        }

        public CanHuCardInfo[] CanHuCardList
        {
            get { return m_CanHuCardList; }
            set { m_CanHuCardList = value; }
        }

        public void Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_CanPlayCard, buff, ref offset);
            // A null list is written as count 0; at most 255 entries can be counted.
            byte len = (byte)((m_CanHuCardList == null) ? 0 : m_CanHuCardList.Length);
            PackUtility.PackInto<byte>('B', len, buff, ref offset);
            for (byte i = 0; i < len; i++)
            {
                m_CanHuCardList[i].Pack(buff, ref offset);
            }
        }

        /// <summary>
        /// 个数为 0 时得到空数组。
        /// </summary>
        public void UnPack(byte[] buff, ref int offset)
        {
            m_CanPlayCard = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            // The count read here sizes the array, and each element is then read in turn, so a
            // wrong count shifts every field after it.
            byte len = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_CanHuCardList = new CanHuCardInfo[len];
            for (byte i = 0; i < len; i++)
            {
                m_CanHuCardList[i] = new CanHuCardInfo();
                m_CanHuCardList[i].UnPack(buff, ref offset);
            }
        }

        public override string ToString()
        {
            return string.Format("[CanPlayCard={0}, CanHuCardList={1}]", MaJiangPai.Convert(CanPlayCard), MsgBase.ListToString<CanHuCardInfo>(m_CanHuCardList));
        }
    }
}
