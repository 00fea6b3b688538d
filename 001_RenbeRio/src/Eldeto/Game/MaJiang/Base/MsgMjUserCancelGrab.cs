/*
 * A bodiless pass message: Pack writes nothing and leaves offset unchanged, UnPack reads nothing,
 * and both always return true, so it carries no data beyond what its base class holds.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 客户端放弃碰杠胡（过），无包体
    /// </summary>
    public class MsgMjUserCancelGrab : MsgBase
    {
        public MsgMjUserCancelGrab()
            : base(3211277u)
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
            return string.Format("[MsgMjUserCancelGrab: MsgId={0}]", m_MsgId);
        }
    }
}
