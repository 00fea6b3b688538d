/*
 * Signals acceptance of a proposed base score; the message has no body, so Pack writes nothing,
 * UnPack reads nothing, and both always return true without touching offset.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 同意底分设置（无包体）
    /// </summary>
    public class MsgUserAgreeScoreSet : MsgBase
    {
        public MsgUserAgreeScoreSet()
            : base(1048584u)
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

        public override string ToString()
        {
            return string.Format("[MsgUserAgreeScoreSet: MsgId={0}]", m_MsgId);
        }
    }
}
