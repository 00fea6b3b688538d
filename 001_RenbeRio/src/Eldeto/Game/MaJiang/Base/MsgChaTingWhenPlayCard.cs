/*
 * Defines the message with ID 5242899 that pairs a seat byte with a list of TingBaseInfo entries.
 * Pack writes the seat, a one-byte count and each entry's own packing. UnPack reads the same
 * order, creating a fresh TingBaseInfo for each counted entry.
 */
using Eldeto.Game.MaJiang.Base;
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 检测该玩家是否可以听牌给客户端（出牌后能够听牌的消息）,对应的服务器命令代码EPID_SERVERMOTION_CHECK_CANLISTEN
    /// </summary>
    public class MsgChaTingWhenPlayCard : MsgBase
    {
        private byte m_Seat;
        private TingBaseInfo[] m_TingPlayCardList;

        public MsgChaTingWhenPlayCard ()
            :base(5242899u)
        {
        }

        public TingBaseInfo[] TingPlayCardList
        {
            get { return m_TingPlayCardList; }
            set { m_TingPlayCardList = value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Seat, buff, ref offset);
            // A null list is sent as count 0. Longer lists are cut to the low byte of their
            // length, e.g. 300 entries send count 44 and only the first 44.
            byte len = (byte)((m_TingPlayCardList == null) ? 0 : m_TingPlayCardList.Length);
            PackUtility.PackInto<byte>('B', len, buff, ref offset);
            for (byte i = 0; i < len; i++)
            {
                m_TingPlayCardList[i].Pack(buff, ref offset);
            }
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_Seat = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            byte len = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            // With count 0 the array is not replaced, so it stays null or keeps entries from an
            // earlier UnPack.
            if (len > 0)
            {
                m_TingPlayCardList = new TingBaseInfo[len];
                for (byte i = 0; i < len; i++)
                {
                    m_TingPlayCardList[i] = new TingBaseInfo();
                    m_TingPlayCardList[i].UnPack(buff, ref offset);
                }
            }
            
            return true;
        }

        public override string ToString()
        {
            return string.Format("MsgChaTingWhenPlayCard[TingBaseInfo list={0}]",
                MsgBase.ListToString<TingBaseInfo>(TingPlayCardList));
        }
    }
}
