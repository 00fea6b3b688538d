/*
 * Lists the base scores and time limits a player may choose from, each carried as a counted list:
 * the scores with format code 'I' first, then the time limits with 'B'.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 请求设置底分：可选的底分和时限
    /// </summary>
    public class MsgRequstBaseScoreSetting : MsgBase
    {
        private uint[] m_CanSetScores;
        private byte[] m_CanSetTimeout;

        public MsgRequstBaseScoreSetting()
            : base(1048582u)
        {
        }

        public uint[] CanSetScores
        {
            get { return m_CanSetScores; }
            set { m_CanSetScores = value; }
        }

        public byte[] CanSetTimeout
        {
            get { return m_CanSetTimeout; }
            set { m_CanSetTimeout = value; }
        }

        /// <summary>
        /// The two lists are independent, so nothing ties the number of scores to the number of
        /// time limits; UnPack must read them in this same order.
        /// </summary>
        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackList<uint>('I', m_CanSetScores, buff, ref offset);
            PackUtility.PackList<byte>('B', m_CanSetTimeout, buff, ref offset);
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_CanSetScores = PackUtility.UnPackList<uint>('I', buff, ref offset);
            m_CanSetTimeout = PackUtility.UnPackList<byte>('B', buff, ref offset);
            return true;
        }

        /// <summary>
        /// Both arrays are rendered through ListToString for the log text only.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[MsgRequstBaseScoreSetting: MsgId={0}, CanSetScores={1}, CanSetTimeout={2}]", m_MsgId, MsgBase.ListToString<uint>(CanSetScores), MsgBase.ListToString<byte>(CanSetTimeout));
        }
    }
}
