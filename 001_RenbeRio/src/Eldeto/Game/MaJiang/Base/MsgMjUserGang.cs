/*
 * Sends a kong request as two bytes, the kong kind then the card, with typed properties that only
 * cast to and from the stored bytes.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 客户端请求杠：杠的类型和牌
    /// </summary>
    public class MsgMjUserGang : MsgBase
    {
        private byte m_GangOper;
        private byte m_OperCard;

        public MsgMjUserGang()
            : base(3211275u)
        {
        }

        public MjBaseDef GangOper
        {
            get { return (MjBaseDef)m_GangOper; }
            set { m_GangOper = (byte)value; }
        }

        public MjUICardType OperCard
        {
            get { return (MjUICardType)m_OperCard; }
            set { m_OperCard = (byte)value; }
        }

        /// <summary>
        /// Wire order is GangOper then OperCard; UnPack must mirror it, since swapping the two
        /// would read the card as the operation.
        /// </summary>
        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_GangOper, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_OperCard, buff, ref offset);
            return true;
        }

        /// <summary>
        /// Works on its own copy of offset, so the caller does not see how far the read went.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            m_GangOper = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_OperCard = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgMjUserGang: MsgId={0}, GangOper={1}, OperCard={2}]", m_MsgId, GangOper, OperCard);
        }
    }
}
