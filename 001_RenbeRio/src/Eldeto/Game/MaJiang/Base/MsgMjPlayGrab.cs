/*
 * Holds one meld result as four single bytes: the seat whose discard was taken, the seat that took
 * it, the card and the operation. The typed properties only cast to and from these bytes, so an
 * out-of-range byte still reads back as an enum value without a defined name.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 碰杠结果：打出牌的座位、碰杠的座位、牌和操作类型
    /// </summary>
    public class MsgMjPlayGrab : MsgBase
    {
        /// <summary>
        /// Stored as raw bytes so Pack and UnPack need no conversion.
        /// </summary>
        private byte m_DestTurn;
        private byte m_OperTurn;
        private byte m_OperCard;
        private byte m_OperID;

        public MsgMjPlayGrab()
            : base(3211279u)
        {
        }

        public SitDirection DestTurn
        {
            get { return (SitDirection)m_DestTurn; }
            set { m_DestTurn = (byte)value; }
        }

        public SitDirection OperTurn
        {
            get { return (SitDirection)m_OperTurn; }
            set { m_OperTurn = (byte)value; }
        }

        public MjUICardType OperCard
        {
            get { return (MjUICardType)m_OperCard; }
            set { m_OperCard = (byte)value; }
        }

        public MjBaseDef OperID
        {
            get { return (MjBaseDef)m_OperID; }
            set { m_OperID = (byte)value; }
        }

        /// <summary>
        /// The order DestTurn, OperTurn, OperCard, OperID is the wire order; UnPack reads the same
        /// four bytes in the same order, so both must change together.
        /// </summary>
        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_DestTurn, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_OperTurn, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_OperCard, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_OperID, buff, ref offset);
            return true;
        }

        /// <summary>
        /// offset is a value parameter, so reading moves only the local copy.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            m_DestTurn = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_OperTurn = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_OperCard = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_OperID = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgMjPlayGrab: MsgId={0}, DestTurn={1}, OperTurn={2}, OperCard={3}, OperID={4}]", m_MsgId, DestTurn, OperTurn, OperCard, OperID);
        }
    }
}
