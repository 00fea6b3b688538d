/*
 * Packs and unpacks a task state notice of four ints: user, task, state and completed result
 * index, 16 bytes in the same order both ways.
 */
namespace Eldeto.Common 
{
    public class WPServer_Task_NoticeState : BasePacker
    {
		public const int _SIZE = 4 * 4;

        public int iUserID;
        public int iTaskID;
        public int iState;
        public int iResultIndex;	//iCompeletResultIndex, 表示完成的NestResult序号，方便客户端显示

        protected override void packMsgBody()
        {
            packField(this.iUserID);
            packField(this.iTaskID);
            packField(this.iState);
            packField(iResultIndex);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iUserID);
            unpackField(ref iTaskID);
            unpackField(ref iState);
            unpackField(ref iResultIndex);
        }

        /// <summary>
        /// 任务状态
        /// </summary>
        public EM_USERTASK_STATE State
        {
            get
            {
                // Casts iState with no range check, so a value with no matching EM_USERTASK_STATE
                // member still comes through and prints as its number.
                return (EM_USERTASK_STATE)iState;
            }
        }

        public override string ToString()
        {
            return string.Format("{0} : iUserID={1}, iTaskID={2}, iState={3}, iResultIndex={4}", base.ToString(), iUserID, iTaskID, iState, iResultIndex);
        }
    }	// WPServer_Task_NoticeState

}
