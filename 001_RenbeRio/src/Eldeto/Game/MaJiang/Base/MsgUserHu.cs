/*
 * Defines the message with ID 5242881, which carries an end type, MjBaseResult results, per-seat
 * hand cards and per-seat piles of melded cards. On the wire the end type is a uint, then the
 * results come as a string serialized by MjBaseResult with a ushort length. Next is a byte count
 * of hands, each sent as a byte list. Last is a byte count of seats, each with its own byte count
 * of MjPileInfo entries. Pack and UnPack must keep this order step for step.
 */
using Eldeto.Game.MaJiang.Base;
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 服务器每局游戏结束时，同步相关牌信息时用。
    /// 发送指定胡家的牌面信息(命令代码:EPID_META_SYN_ENDGAME_CARDOUT)
    /// </summary>
    public class MsgUserHu : MsgBase
    {
        private byte m_EndType;
        private MjBaseResult[] m_HuRstList;

        /// <summary>
        /// 胡牌玩家的手牌牌面信息
        /// </summary>
        private MjUICardList[] m_CardHand;

        /// <summary>
        /// 碰、杠、吃、听的牌面信息
        ///  m_CardPiles [0..3],分别表示东、南、西、北的牌面信息
        /// </summary>
        private MjPileInfoList[] m_CardPiles;

        public MsgUserHu()
            : base(5242881u)
        {
        }

        public MjUICardList[] CardHand
        {
            get { return m_CardHand; }
            set { m_CardHand = value; }
        }

        public MjPileInfoList[] CardPiles
        {
            get { return m_CardPiles; }
            set { m_CardPiles = value; }
        }

        public MjBaseResult[] HuRstList
        {
            get { return m_HuRstList; }
            set { m_HuRstList = value; }
        }

        public MjEndType EndType
        {
            get { return (MjEndType)m_EndType; }
            set { m_EndType = (byte)value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            // m_EndType is a byte but travels as a four-byte uint; UnPack casts it back to a byte.
            PackUtility.PackInto<uint>('I', m_EndType, buff, ref offset);

            string hurst = MjBaseResult.Dumps(m_HuRstList);
            PackUtility.PackString('H', hurst, buff, ref offset);

            byte i = 0;
            // Both CardHand and CardPiles have their Length read without a null check, so both
            // must be set before packing.
            byte j = (byte)m_CardHand.Length;
            PackUtility.PackInto<byte>('B', j, buff, ref offset);
            for (i = 0; i < j; i++)
            {
                PackUtility.PackList<byte>('B', MjUICardList.Convert(m_CardHand[i]), buff, ref offset);
            }

            j = (byte)m_CardPiles.Length;
            PackUtility.PackInto<byte>('B', j, buff, ref offset);
            for (i = 0; i < j; i++)
            {
                // Each seat's pile count is cast to a byte, matching the one-byte subLen that
                // UnPack reads.
                PackUtility.PackInto<byte>('B', (byte)m_CardPiles[i].Length, buff, ref offset);
                for (int k = 0; k < m_CardPiles[i].Length; k++)
                {
                    m_CardPiles[i][k].Pack(buff, ref offset);
                }
            }
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_EndType = (byte)PackUtility.UnPackFrom<uint>('I', buff, ref offset);

            int len = PackUtility.UnPackFrom<ushort>('H', buff, ref offset);
            // Loads reads directly from the buffer at offset, so the offset is moved past the len
            // bytes by hand on the next line; the two must stay together.
            HuRstList = MjBaseResult.Loads(buff, offset, len, m_MsgId);
            offset += len;

            byte i = 0;
            len = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            // A zero count leaves m_CardHand as it was.
            if (len > 0)//某座位玩家手牌
            {
                m_CardHand = new MjUICardList[len];
                for (i = 0; i < len; i++)
                    m_CardHand[i] = new MjUICardList(PackUtility.UnPackList<byte>('B', buff, ref offset));
            }

            len = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            if (len > 0)//碰杠与摊牌的牌的信息
            {
                m_CardPiles = new MjPileInfoList[len];
                for (i = 0; i < len; i++)
                {
                    byte subLen = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
                    // A seat with zero piles keeps a null slot in m_CardPiles rather than an empty
                    // MjPileInfoList.
                    if (subLen > 0)
                    {
                        MjPileInfo[] pis = new MjPileInfo[subLen];
                        for (byte j = 0; j < subLen; j++)
                        {
                            pis[j] = new MjPileInfo();
                            pis[j].UnPack(buff, ref offset);
                        }

                        m_CardPiles[i] = new MjPileInfoList(pis);
                    }
                }
            }
            return true;
        }
    }
}
