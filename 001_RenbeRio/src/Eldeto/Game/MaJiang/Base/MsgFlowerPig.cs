/*
 * Message carrying one flag byte, which the IsPig property reads as a bool.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 花猪提示：本家是否是花猪（一个字节）
    /// </summary>
    public class MsgFlowerPig : MsgBase
    {
        private byte m_IsPig;

        public MsgFlowerPig()
            : base(5242901u)
        {
        }

        public bool IsPig
        {
            // Any nonzero byte counts as true: a received 2 gives IsPig true, and the field stays
            // 2 until the setter rewrites it as 1 or 0.
            get { return m_IsPig > 0; }
            set { m_IsPig = (byte)(value ? 1 : 0); }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_IsPig, buff, ref offset);
            return true;
        }

        /// <summary>
        /// The raw byte is kept as received, not normalized.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            m_IsPig = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgFlowerPig: MsgId={0}, IsPig={1}]", m_MsgId, IsPig);
        }
    }
}
