/*
 * Carries a seat byte and a grab byte in both directions. Pack writes them in the same order that
 * UnPack reads them.
 */
using System.Net.Sockets;
using Eldeto.Game.Utility.Convert;
using Eldeto.Common;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_GrabBanker_Over : MsgBase
    {
        private byte seat;
        private byte grab;
        public Msg_QiangZhuang_GrabBanker_Over()
            : base(5308423)
        { }

        public byte Seat { get { return seat; } set { seat = value; } }
        public byte Grab { get { return grab; } set { grab = value; } }
        /// <summary>
        /// Takes offset by ref, so after packing the caller's offset sits just past the grab byte.
        /// Reordering the two writes would break UnPack on the receiving side.
        /// </summary>
        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', seat, buff, ref offset);
            PackUtility.PackInto<byte>('B', grab, buff, ref offset);
            return true;
        }
        public override bool UnPack(byte[] buff, int offset)
        {
            seat = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            grab = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }
    }
}
