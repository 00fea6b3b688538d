/*
 * Message with an empty body: Pack and UnPack write and read nothing, so the offset stays where it
 * was and only the message type carries meaning.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 换三张开始：整理手牌并选择三张（无包体）
    /// </summary>
    public class MsgCheckHandCards : MsgBase
    {
        public MsgCheckHandCards()
            : base(5242886u)
        {
        }

        /// <summary>
        /// Always returns true, since there is nothing to write.
        /// </summary>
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
            return string.Format("[MsgCheckHandCards: MsgId={0}]", m_MsgId);
        }
    }
}
