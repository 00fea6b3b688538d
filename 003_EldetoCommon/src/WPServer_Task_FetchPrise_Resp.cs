/*
 * Reads the prize-fetch reply: user ID, task ID and result, three 4-byte values, 12 bytes in all.
 */
using System;

namespace Eldeto.Common
{
    public class WPServer_Task_FetchPrise_Resp : BasePacker
	{
		public const int _SIZE = 3 * 4;

        public uint dwUserID;	// 用户ID
        public int iTaskID;		// 任务ID
        public int iResult;		// 操作结果, TaskErrorOp

        protected override void unpackMsgBody()
        {
            base.unpackField(ref dwUserID);
            base.unpackField(ref iTaskID);
            base.unpackField(ref iResult);
        }

        public bool Success
        {
            get
            {
                return iResult == 0;
            }
        }

        /// <summary>
        /// Marks success with "v" and failure with "x". For example, iResult 0 prints "result=0(v)"
        /// and 7 prints "result=7(x)".
        /// </summary>
        public override string ToString()
        {
            String strResult = this.Success ? "v" : "x";
            return String.Format("{0}: userId={1}, taskId={2}, result={3}({4})", base.ToString(), dwUserID, iTaskID, iResult, strResult);
        }
	}	// WPServer_Task_FetchPrise_Resp
}
