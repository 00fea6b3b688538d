/*
 * Defines the mahjong message with ID 5242900, which carries a seat byte, a total score byte and a
 * list of CanHuCardInfo entries. Pack writes the seat, the score, a one-byte count and then each
 * entry in order. UnPack reads the same layout back.
 */
using Eldeto.Game.MaJiang.Base;
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    public class MsgChaTing : MsgBase
    {
        private byte m_Seat;
        private byte m_TotalScore;
        private CanHuCardInfo[] m_TingHuCardList;

        public MsgChaTing()
            : base(5242900u)
        {
        }

        public CanHuCardInfo[] TingHuCardList
        {
            get { return m_TingHuCardList; }
            set { m_TingHuCardList = value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Seat, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_TotalScore, buff, ref offset);
            // A null list is written as count 0. The byte cast keeps only the low eight bits, e.g.
            // 256 entries write count 0 and no entries.
            byte len = (byte)((m_TingHuCardList == null) ? 0 : m_TingHuCardList.Length);
            PackUtility.PackInto<byte>('B', len, buff, ref offset);
            for (byte i = 0; i < len; i++)
            {
                m_TingHuCardList[i].Pack(buff, ref offset);
            }
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            // offset is a copy here, so the caller does not learn how many bytes were read.
            m_Seat = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_TotalScore = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            byte len = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            // A count of 0 leaves the array as it was: null on a new instance, or the earlier
            // entries on a reused one.
            if (len > 0)
            {
                m_TingHuCardList = new CanHuCardInfo[len];
                for (byte i = 0; i < len; i++)
                {
                    m_TingHuCardList[i] = new CanHuCardInfo();
                    m_TingHuCardList[i].UnPack(buff, ref offset);
                }
            }
            return true;
        }

        public override string ToString()
        {
            return string.Format("MsgChaTing[MsgId={0}, TingHuCardList={1}]", m_MsgId, MsgBase.ListToString<CanHuCardInfo>(TingHuCardList));
        }
    }
}
