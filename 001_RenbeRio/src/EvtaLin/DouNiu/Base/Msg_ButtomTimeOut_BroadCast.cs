/*
 * Reads a receive-only broadcast made of a list of seat bytes followed by a list of uint values.
 * Both lists come from one buffer in a fixed order.
 */
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_ButtomTimeOut_BroadCast : MsgBase
    {
        private byte[] seat;
        private uint[] bottom;
        public Msg_ButtomTimeOut_BroadCast()
            : base(5308436)
        { }

        public byte[] Seat { get { return seat; } set { seat = value; } }
        public uint[] Bottom { get { return bottom; } set { bottom = value; } }

        /// <summary>
        /// The seat list is read before the bottom list, because both reads share one moving
        /// offset. The offset is a by-value copy, so the caller's position does not move.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            seat = PackUtility.UnPackList<byte>('B', buff, ref offset);
            bottom = PackUtility.UnPackList<uint>('I', buff, ref offset);
            return true;
        }
	}
}
