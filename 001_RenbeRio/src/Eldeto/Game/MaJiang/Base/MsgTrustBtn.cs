/*
 * Defines the message with ID 5242902, which carries a seat and a trust flag, each packed as one
 * byte in that order.
 */
using Eldeto.Game.MaJiang.Base;
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;
namespace Eldeto.Game.MaJiang.Base
{
    public class MsgTrustBtn : MsgBase
    {
        private byte m_Seat;
        private byte m_IsTrust;

        public MsgTrustBtn()
            : base(5242902u)
        {
        }

        public bool IsTrust
        {
            // Any nonzero byte reads as true; setting always stores exactly 1 or 0.
            get { return (m_IsTrust > 0) ? true : false; }
            set { m_IsTrust = (byte)(value ? 1 : 0); }
        }

        public SitDirection Seat
        {
            // The stored byte is cast to SitDirection unchecked, so out-of-range seats pass
            // through as plain numbers.
            get { return (SitDirection)m_Seat; }
            set { m_Seat = (byte)value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Seat, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_IsTrust, buff, ref offset);
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_Seat = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_IsTrust = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            // Shows both the enum and the raw byte for the seat.
            return string.Format("[MsgTrustBtn: IsTrust={0}, Seat={1}(byte={2})]", IsTrust, Seat, m_Seat);
        }
    }
}
