/*
 * Message carrying one unsigned score; Pack and UnPack use the same format code so both ends agree
 * on its width.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 底分
    /// </summary>
    public class MsgBaseScore : MsgBase
    {
        /// <summary>
        /// Kept unsigned, so a negative score cannot be expressed.
        /// </summary>
        private uint m_Score;

        public MsgBaseScore()
            : base(1048581u)
        {
        }

        public uint Score
        {
            get { return m_Score; }
            set { m_Score = value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<uint>('I', m_Score, buff, ref offset);
            return true;
        }

        /// <summary>
        /// Offset is a copy here, so the caller's read position is left unchanged.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            m_Score = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgBaseScore: MsgId={0}, Score={1}]", m_MsgId, Score);
        }
    }
}
