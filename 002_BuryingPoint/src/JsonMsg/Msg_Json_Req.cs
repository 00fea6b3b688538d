/*
 * Wraps an encoded JSON request in a packed frame. The constructor calls Serialize on the request
 * and copies the resulting bytes and length, so sCmd is filled only after that call. packMsgBody
 * then writes msgType, msgID, iCmdLen and the payload bytes, in that order.
 */
using BuryingPoint.Network;

namespace BuryingPoint.JsonMsg
{
	/// <summary>
    /// 请求消息基类
	/// </summary>
    class Msg_Json_Req : Packer
    {
        public ushort msgType;
        /// <summary>
        /// 消息所属ID
        /// </summary>
        public uint msgID;
        /// <summary>
        /// 命令长度
        /// </summary>
        public short iCmdLen;
        /// <summary>
        /// 数据
        /// </summary>
        public byte[] sCmd;

        private string json;

        /// <summary>
        /// Starts at 1032, but the constructor always replaces it.
        /// </summary>
        public int _SIZE = 1032;

        /// <summary>
        /// 请求消息，
        /// </summary>
        /// <param name="type">消息类型</param>
        /// <param name="msg">消息数据</param>
        /// <param name="mid">消息所属ID</param>
        public Msg_Json_Req(EM_JsonReqMsgType type, JsonMsg.Json_Req_Base msg, ushort mid = 0)
        {
            this.msgType = (ushort)type;
            this.msgID = mid;
            msg.Serialize();
            // The short cast fits because Serialize caps the encoded JSON at 1012 bytes.
            this.iCmdLen = (short)msg.iCmdLen;
            this.sCmd = msg.sCmd;
            // Size is 6 plus the payload length, so a 100-byte payload gives 106.
            _SIZE = 6 + sCmd.Length;
            // Kept only so ToString can show the readable JSON next to the encoded bytes.
            json = msg.ToString();
        }
        protected override void packMsgBody()
        {
            packField(msgType);
            packField(msgID);
            packField(iCmdLen);
            packField(sCmd);
        }
        public override string ToString()
        {
            return string.Format("{0}: msgType={1}（{2}）,msgID={3}, iCmdLen={4},sCmd={5},json = {6}", 
                base.ToString(), msgType, (EM_JsonReqMsgType)msgType, msgID, iCmdLen, sCmd, json);
        }
    }
}
