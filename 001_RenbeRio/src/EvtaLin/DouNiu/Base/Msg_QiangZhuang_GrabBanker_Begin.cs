/*
 * Reads two uint values from a receive-only message, first max_bottom and then
 * control_qiangzhuang.
 */
using System.Net.Sockets;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class Msg_QiangZhuang_GrabBanker_Begin : MsgBase
    {
        private uint max_bottom;
        private uint control_qiangzhuang;
        public Msg_QiangZhuang_GrabBanker_Begin()
            : base(5308422)
        { }

        /// <summary>
        /// These properties are read-only, and the fields are set only in UnPack. A new instance
        /// therefore reports zero for both until a buffer is decoded.
        /// </summary>
        public uint MaxBottom { get { return max_bottom; } }
        public uint ControlQiangzhuang { get { return control_qiangzhuang; } }

        public override bool UnPack(byte[] buff, int offset)
        {
            max_bottom = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            control_qiangzhuang = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            return true;
        }
    }
}
