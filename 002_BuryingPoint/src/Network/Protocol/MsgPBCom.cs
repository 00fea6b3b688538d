/*
 * Holds one received packet: the constructor decodes length and ids from the first four bytes, and
 * ParsePB turns the body into a Msg_Json_Resp through Packer.CreateObject.
 */
using BuryingPoint.JsonMsg;

namespace BuryingPoint.Network.Protocol
{
    /// <summary>
    /// 收到的一个消息包：包头中的长度、主/子命令字，以及解析出的回复消息
    /// </summary>
    public class MsgPBCom
    {
        /// <summary>
        /// 消息包总长度，含4字节包头
        /// </summary>
        public int MsgLength;
        public byte MainId;
        public byte SubId;

        internal Msg_Json_Resp Resp;

        /// <summary>
        /// 按包头生成：[0..1]长度（小端，最高位为标志位），[2]主ID左移2位，[3]子ID
        /// </summary>
        public MsgPBCom(byte[] head)
        {
            // Head 10 81 48 05 gives length 0x10 | 0x01 << 8 = 272 with the 0x80 flag dropped,
            // main id 0x48 >> 2 = 18 and sub id 5.
            MsgLength = head[0] | ((head[1] & 0x7F) << 8);
            MainId = (byte) (head[2] >> 2);
            SubId = head[3];
        }

        /// <summary>
        /// 包头后的消息体解析者，一个包只带一条消息
        /// </summary>
        public MsgPBCom Front()
        {
            return this;
        }

        /// <summary>
        /// 解析去掉包头并已解密的消息体，返回解析的字节数
        /// </summary>
        public int ParsePB(byte[] proto)
        {
            Resp = (Msg_Json_Resp) Packer.CreateObject(typeof(Msg_Json_Resp), proto);
            // 0 means Packer.CreateObject produced nothing; otherwise the whole body counts as
            // consumed.
            return Resp == null ? 0 : proto.Length;
        }
    }
}
