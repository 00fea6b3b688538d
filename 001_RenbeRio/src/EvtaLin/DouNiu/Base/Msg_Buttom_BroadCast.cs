/*
 * Carries one seat byte and one uint value in both directions. Pack writes seat then bottom, and
 * UnPack reads them back in that same order, so the two methods must stay in step.
 */
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_Buttom_BroadCast : MsgBase
    {
        private byte seat;
        private uint bottom;
        public Msg_Buttom_BroadCast()
            : base(5308435)
        { }

        public byte Seat { get { return seat; } set { seat = value; } }
        public uint Bottom { get { return bottom; } set { bottom = value; } }

        /// <summary>
        /// Takes offset by ref, so the caller's position ends past both fields and more data can
        /// follow in the same buffer.
        /// </summary>
        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', seat, buff, ref offset);
            PackUtility.PackInto<uint>('I', bottom, buff, ref offset);
            return true;
        }
        public override bool UnPack(byte[] buff, int offset)
        {
            seat = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            bottom = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            return true;
        }
    }
}
