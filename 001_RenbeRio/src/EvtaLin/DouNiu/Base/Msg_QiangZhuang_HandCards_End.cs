/*
 * Send-only message: Pack writes one seat byte taken through the Seat property, and ToString
 * echoes that byte for logging.
 */
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_HandCards_End : MsgBase
    {
        private byte _seat;
        public Msg_QiangZhuang_HandCards_End()
            : base(5308419)
        { }

        public byte Seat { get { return _seat; } set { _seat = value; } }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', Seat, buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return StringUtils.Contact("Seat : ",_seat);
        }
    }
}
