/*
 * Sends a win request carrying just the winning card, stored as one byte and exposed as
 * MjUICardType by a cast.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 客户端请求胡：胡的牌
    /// </summary>
    public class MsgMjUserHu : MsgBase
    {
        /// <summary>
        /// Any byte value is accepted; nothing checks that it names a defined card.
        /// </summary>
        private byte m_OperCard;

        public MsgMjUserHu()
            : base(3211276u)
        {
        }

        public MjUICardType OperCard
        {
            get { return (MjUICardType)m_OperCard; }
            set { m_OperCard = (byte)value; }
        }

        /// <summary>
        /// The body is exactly one byte; UnPack reads it back at the given offset, and both Pack
        /// and UnPack always return true.
        /// </summary>
        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_OperCard, buff, ref offset);
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_OperCard = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgMjUserHu: MsgId={0}, OperCard={1}]", m_MsgId, OperCard);
        }
    }
}
