/*
 * Describes one queued command: its type, the message to send, the reply handler, a timeout,
 * whether it needs preparing, and an ArrayList that gathers the replies received for it. ToString
 * renders these fields for logging, plus the runtime type of each collected reply.
 */
using System;
using System.Collections;

namespace Eldeto.Common
{
    /// <summary>
    /// 对发消息命令的参数化描述。
    /// 可以作为参数传递到 MsgCmdManager 中任务队列。
    /// </summary>
    public class MsgCmdItem
    {
        public enum CmdType
        {
            MSG = 0,    // !! Msg 类型
            CMD_SLEEP,  // Sleep
            CMD_CONNECT,   // Connect
            CMD_DEBUG,  // do nothing
            CMD_NOP,  // do nothing
        }

        public int ID { get; set; }

        public CmdType cmdType;
        public int timeout;
        public Object msg;
        public AckMsgHandler handler;
        public ArrayList msgRecvAry;
        public bool needPrepare;

        public MsgCmdItem(
            int id,
            Object msg,
            AckMsgHandler handler = null,
            int timeout = 60000,
            CmdType cmdType = CmdType.MSG,
            bool needPrepare = false)
        {
            this.ID = id;
            this.msg = msg;
            this.cmdType = cmdType;
            this.timeout = timeout;
            this.handler = handler;
            // Starts empty so that replies can be added, and ToString can count them, without a
            // null check.
            this.msgRecvAry = new ArrayList();
            this.needPrepare = needPrepare;
        }

        public override string ToString()
        {
            // Each field goes on its own line, for example "  id : 7", "  tp : MSG" and then " ack
            // : 2" when two replies were gathered. The msg field shows only its full type name.
            string str = string.Format("{4}  id : {5}{4}  tp : {0}{4}  tm : {1}{4} msg : {2}{4} ack : {3}{4}"
                , this.cmdType
                , this.timeout
                , (this.msg != null ? this.msg.GetType().FullName : null)
                , this.msgRecvAry == null ? 0 : this.msgRecvAry.Count
                , System.Environment.NewLine
                , this.ID);
            // Adds one indented line per gathered reply, giving its runtime type.
            for (int i = 0; i < this.msgRecvAry.Count; i++)
            {
                str += string.Format("      {0}{1}", this.msgRecvAry[i].GetType(), System.Environment.NewLine);
            }

            return str;
        }
    }//end of class MsgCmdItem
}//end of namespace Eldeto.Common
