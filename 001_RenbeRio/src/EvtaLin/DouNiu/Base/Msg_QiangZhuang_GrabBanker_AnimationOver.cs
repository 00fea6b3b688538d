/*
 * Carries one seat byte in both directions. Pack and UnPack must agree on the single 'B' field.
 */
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_GrabBanker_AnimationOver : MsgBase
    {
        private byte myseat;
        public Msg_QiangZhuang_GrabBanker_AnimationOver()
            : base(5308425)
        { }

        public byte MySeat { get { return myseat; } set { myseat = value; } }

        /// <summary>
        /// Moves the caller's offset forward through ref, so more data can be packed after this
        /// byte.
        /// </summary>
        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', myseat, buff, ref offset);
            return true;
        }
        public override bool UnPack(byte[] buff, int offset)
        {
            myseat = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }
    }
}
