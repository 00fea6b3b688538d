/*
 * Signals refusal of a proposed base score; like the accept message it has no body, so both Pack
 * and UnPack leave the buffer alone and always return true.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 拒绝底分设置（无包体）
    /// </summary>
    public class MsgUserRefuseScoreSet : MsgBase
    {
        public MsgUserRefuseScoreSet()
            : base(1048585u)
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
            return string.Format("[MsgUserRefuseScoreSet: MsgId={0}]", m_MsgId);
        }
    }
}
