/*
 * Reward request of six values set by the constructor, mixing 4-byte and 2-byte fields;
 * packMsgBody and unpackMsgBody handle them in the same declared order.
 */
namespace Eldeto.Common
{
    public class WPServer_Task_Reward_Req : BasePacker
    {
        /// <summary>
        /// userId 4 + three ushorts 6 + taskId 4 = 14, so the 18 counts the reqType enum as 4
        /// bytes.
        /// </summary>
        public const int _SIZE = 18;

        public uint userId;
        public ushort gameId;
        public ushort version;
        public ushort needUrl;
        public EM_REWARD_REQ_TYPE reqType;
        public int taskId;

        public WPServer_Task_Reward_Req()
        {
        }

        public WPServer_Task_Reward_Req(uint userId, ushort gameId, ushort version, ushort needUrl, EM_REWARD_REQ_TYPE reqType, int taskId)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.version = version;
            this.needUrl = needUrl;
            this.reqType = reqType;
            this.taskId = taskId;
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(version);
            packField(needUrl);
            packField(reqType);
            packField(taskId);
        }

        /// <summary>
        /// Order must match packMsgBody; the 2-byte fields sit between 4-byte ones, so a change in
        /// one list shifts every later value.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref version);
            unpackField(ref needUrl);
            unpackField(ref reqType);
            unpackField(ref taskId);
        }
    }
}
