/*
 * Sends the list of selectable piao values as one counted list of bytes with format code 'B', so
 * each value fits 0 to 255.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 可选的漂分值
    /// </summary>
    public class PiaoValuesMsg : MsgBase
    {
        /// <summary>
        /// Whatever array is set here is exactly what Pack writes.
        /// </summary>
        private byte[] m_PiaoList;

        public PiaoValuesMsg()
            : base(5242915u)
        {
        }

        public byte[] PiaoList
        {
            get { return m_PiaoList; }
            set { m_PiaoList = value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackList<byte>('B', m_PiaoList, buff, ref offset);
            return true;
        }

        /// <summary>
        /// Replaces PiaoList with the list read back, using its own copy of offset.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            m_PiaoList = PackUtility.UnPackList<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[PiaoValuesMsg: MsgId={0}, PiaoList={1}]", m_MsgId, MsgBase.ListToString<byte>(PiaoList));
        }
    }
}
