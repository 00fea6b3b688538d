/*
 * Reports how many tiles are left in the wall as a single byte, so the count ranges from 0 to 255.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 牌墙剩余张数
    /// </summary>
    public class MsgShowWallNum : MsgBase
    {
        /// <summary>
        /// Zero until set through Num or by UnPack.
        /// </summary>
        private byte m_Num;

        public MsgShowWallNum()
            : base(5242904u)
        {
        }

        public byte Num
        {
            get { return m_Num; }
            set { m_Num = value; }
        }

        /// <summary>
        /// One byte out, one byte in; Pack and UnPack always return true.
        /// </summary>
        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Num, buff, ref offset);
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_Num = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgShowWallNum: MsgId={0}, Num={1}]", m_MsgId, Num);
        }
    }
}
