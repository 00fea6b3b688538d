/*
 * Message with two dice values, written and read as two single bytes in the same order.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 掷骰定庄：两颗骰子的点数
    /// </summary>
    public class MsgMjDice : MsgBase
    {
        /// <summary>
        /// No range is enforced; each value is kept as the byte it arrived as.
        /// </summary>
        private byte m_Dice1;
        private byte m_Dice2;

        public MsgMjDice()
            : base(3211270u)
        {
        }

        public byte Dice1
        {
            get { return m_Dice1; }
            set { m_Dice1 = value; }
        }

        public byte Dice2
        {
            get { return m_Dice2; }
            set { m_Dice2 = value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Dice1, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_Dice2, buff, ref offset);
            return true;
        }

        /// <summary>
        /// Offset is passed by value, so the caller does not see it move past these two bytes.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            m_Dice1 = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_Dice2 = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgMjDice: MsgId={0}, Dice1={1}, Dice2={2}]", m_MsgId, Dice1, Dice2);
        }
    }
}
