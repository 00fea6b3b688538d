/*
 * Defines the message with ID 5242882, which holds a seat index and its hu card data as
 * MjHuBaseData entries. Each entry travels as a byte list: Pack writes the seat, a one-byte count
 * and each entry's Pull() bytes as a list. UnPack pushes each read list into a new MjHuBaseData.
 */
using Eldeto.Game.MaJiang.Base;
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 玩家可胡牌型数据（命令代码:EPID_OUTINFO_ROUND_HUINFO)
    /// </summary>
    public class MsgHuCardInfo : MsgBase
    {
        private byte m_Idx;
        private MjHuBaseData[] m_HuCardList;

        public MsgHuCardInfo()
            : base(5242882u)
        {
        }

        /// <summary>
        /// 玩家可胡牌型数据
        /// </summary>
        public MjHuBaseData[] HuCardList
        {
            get { return m_HuCardList; }
            set { m_HuCardList = value; }
        }

        /// <summary>
        /// The raw seat byte is cast straight to and from SitDirection, with no range check.
        /// </summary>
        public SitDirection Idx
        {
            get { return (SitDirection)m_Idx; }
            set { m_Idx = (byte)value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Idx, buff, ref offset);
            // Pack reads m_HuCardList.Length directly, so HuCardList must be set before packing,
            // even when it is empty.
            PackUtility.PackInto<byte>('B', (byte)m_HuCardList.Length, buff, ref offset);
            for (int i = 0; i < m_HuCardList.Length; i++)
            {
                PackUtility.PackList<byte>('B', m_HuCardList[i].Pull(), buff, ref offset);
            }
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_Idx = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            byte l = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            // A zero count leaves HuCardList untouched, possibly null.
            if (l > 0)
            {
                m_HuCardList = new MjHuBaseData[l];
                for (int i = 0; i < l; i++)
                {
                    m_HuCardList[i] = new MjHuBaseData();
                    m_HuCardList[i].Push(PackUtility.UnPackList<byte>('B', buff, ref offset));
                }
            }
            return true;
        }

        public override string ToString()
        {
            return string.Format("MsgHuCardInfo [Idx={0}, HuCardList={1}]", Idx, MjHuBaseData.ToString(m_HuCardList));
        }
    }
}
