/*
 * Wraps a request for sending: the constructor serializes it and copies its bytes and length, and
 * packMsgBody writes type, id, length and bytes in that order.
 */
using System;
using UnityEngine;

namespace Eldeto.Common
{
    public class Msg_Json_Req : BasePacker
    {
        public ushort msgType;
        public uint msgID;
        public Int16 iCmdLen;
        public byte[] sCmd;

        public int _SIZE = 1032;
        public Msg_Json_Req(EM_JsonReqMsgType type,Json_Req_Base msg,ushort mid=0)
        {
            this.msgType = (ushort)type;
            this.msgID = mid;
            // Serialization happens here, so set the request's fields first; later edits don't
            // reach sCmd.
            msg.Serialize();
            this.iCmdLen = (short) msg.iCmdLen;
            this.sCmd = msg.sCmd;
            // _SIZE follows the encoded body length, e.g. 100 bytes gives 108.
            this._SIZE = 8 + this.sCmd.Length;
        }

        protected override void packMsgBody()
        {
            // As C# types, msgType, msgID and iCmdLen are 2, 4 and 2 bytes wide, which is the 8 in
            // _SIZE.
            packField(this.msgType);
            packField(this.msgID);
            packField(this.iCmdLen);
            packField(this.sCmd);
        }

        public override string ToString()
        {
            return string.Format("{0}: msgType={1}（{2}）,msgID={3}, iCmdLen={4},sCmd={5}", base.ToString(),msgType,(EM_JsonReqMsgType)msgType,msgID, iCmdLen, sCmd);
        }
    }
}
