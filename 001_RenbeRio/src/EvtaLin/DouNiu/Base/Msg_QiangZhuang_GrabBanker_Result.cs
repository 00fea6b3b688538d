/*
 * Reads a receive-only message: a byte list named grab, then a single banker byte and a single
 * banker_grab byte.
 */
using System.Net.Sockets;
using Eldeto.Game.Utility.Convert;
using Eldeto.Common;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_GrabBanker_Result : MsgBase
    {
        private byte[] grab;
        private byte banker;
        private byte banker_grab;
        public Msg_QiangZhuang_GrabBanker_Result()
            : base(5308424)
        { }
        public byte[] Grab { get { return grab; } set { grab = value; } }
        public byte Banker { get { return banker; } set { banker = value; } }
        public byte BankerGrab { get { return banker_grab; } set { banker_grab = value; } }

        /// <summary>
        /// The list comes first, so the two single bytes are read from wherever the list ended. The
        /// method returns true unconditionally.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            grab = PackUtility.UnPackList<byte>('B', buff, ref offset);
            banker = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            banker_grab = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }
    }
}
