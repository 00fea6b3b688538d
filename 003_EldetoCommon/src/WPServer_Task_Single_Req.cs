/*
 * Single-task request of a user id, two 16-bit values and three ints, set by the constructor and
 * packed and unpacked in that order.
 */
namespace Eldeto.Common
{
    public class WPServer_Task_Single_Req : BasePacker
    {
        /// <summary>
        /// 4 + 2 + 2 + 4 + 4 + 4 = 20.
        /// </summary>
        public const int _SIZE = 20;

        public uint userId;
        public ushort gameId;
        public ushort version;
        /// <summary>
        /// With no padding, as the 20 implies, taskId starts at body offset 8, data0 at 12 and
        /// data1 at 16.
        /// </summary>
        public int taskId;
        public int data0;
        public int data1;

        public WPServer_Task_Single_Req()
        {
        }

        public WPServer_Task_Single_Req(uint userId, ushort gameId, ushort version, int taskId, int data0, int data1)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.version = version;
            this.taskId = taskId;
            this.data0 = data0;
            this.data1 = data1;
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(version);
            packField(taskId);
            packField(data0);
            packField(data1);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref version);
            unpackField(ref taskId);
            unpackField(ref data0);
            unpackField(ref data1);
        }
    }
}
