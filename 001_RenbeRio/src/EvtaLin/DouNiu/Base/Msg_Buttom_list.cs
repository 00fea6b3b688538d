/*
 * Reads a receive-only message holding a list of uint values followed by one uint upper bound.
 */
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_Buttom_list : MsgBase
    {
        private uint[] bottomlist;
	    private uint bottomUpperBound;
        public Msg_Buttom_list()
            : base(5308434)
        { }

        public uint[] BottomList { get { return bottomlist; } set { bottomlist = value; } }
        public uint BottomUpperBound { get { return bottomUpperBound; } set { bottomUpperBound = value; } }
        /// <summary>
        /// The list is read before the bound because UnPackList moves the shared offset past the
        /// whole list. The offset here is a by-value copy.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            bottomlist = PackUtility.UnPackList<uint>('I', buff, ref offset);
            bottomUpperBound = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            return true;
	    }
	}
}
