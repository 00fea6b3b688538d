/*
 * Empty-body message: neither Pack nor UnPack touches the buffer or the offset, and both report
 * success.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 客户端看完结算，本局结束（无包体）
    /// </summary>
    public class MsgClientGameEnd : MsgBase
    {
        public MsgClientGameEnd()
            : base(1048597u)
        {
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            return true;
        }

        /// <summary>
        /// Only the message id appears in the log text, since there are no fields.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[MsgClientGameEnd: MsgId={0}]", m_MsgId);
        }
    }
}
