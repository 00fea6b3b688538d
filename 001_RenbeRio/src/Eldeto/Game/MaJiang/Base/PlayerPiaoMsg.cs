/*
 * Holds one seat's chosen piao value as two bytes, seat first then value, and the same layout
 * serves both the client's choice and the server's broadcast.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 一家选定的漂分。客户端选漂和服务器广播共用
    /// </summary>
    public class PlayerPiaoMsg : MsgBase
    {
        private byte m_Idx;
        private byte m_PiaoVal;

        public PlayerPiaoMsg()
            : base(5242916u)
        {
        }

        public SitDirection Idx
        {
            get { return (SitDirection)m_Idx; }
            set { m_Idx = (byte)value; }
        }

        /// <summary>
        /// A plain byte with no range check against the offered values.
        /// </summary>
        public byte PiaoVal
        {
            get { return m_PiaoVal; }
            set { m_PiaoVal = value; }
        }

        /// <summary>
        /// Seat then value is the wire order; UnPack reads them in the same order from a by-value
        /// offset.
        /// </summary>
        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Idx, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_PiaoVal, buff, ref offset);
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_Idx = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_PiaoVal = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[PlayerPiaoMsg: MsgId={0}, Idx={1}, PiaoVal={2}]", m_MsgId, Idx, PiaoVal);
        }
    }
}
