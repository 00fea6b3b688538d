/*
 * Carries a chosen base score, its time limit and the seat that set it, written as the uint score
 * with format code 'I' followed by two single bytes.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 设置的底分和时限，以及设置的座位
    /// </summary>
    public class MsgUserScoreSetting : MsgBase
    {
        private uint m_BaseScore;
        /// <summary>
        /// A byte, so the time limit can be at most 255.
        /// </summary>
        private byte m_TimeOut;
        private byte m_UserIdx;

        public MsgUserScoreSetting()
            : base(1048583u)
        {
        }

        public uint BaseScore
        {
            get { return m_BaseScore; }
            set { m_BaseScore = value; }
        }

        public byte TimeOut
        {
            get { return m_TimeOut; }
            set { m_TimeOut = value; }
        }

        /// <summary>
        /// Stored as the raw seat byte and cast on access.
        /// </summary>
        public SitDirection UserIdx
        {
            get { return (SitDirection)m_UserIdx; }
            set { m_UserIdx = (byte)value; }
        }

        /// <summary>
        /// Field order on the wire is BaseScore, TimeOut, UserIdx; UnPack reads them back in that
        /// order, and reordering either side would mix the score bytes with the others.
        /// </summary>
        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<uint>('I', m_BaseScore, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_TimeOut, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_UserIdx, buff, ref offset);
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_BaseScore = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            m_TimeOut = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_UserIdx = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgUserScoreSetting: MsgId={0}, BaseScore={1}, TimeOut={2}, UserIdx={3}]", m_MsgId, BaseScore, TimeOut, UserIdx);
        }
    }
}
