/*
 * Request of four ints, 4 × 4 = 16 bytes: user id, task id, prise id and version. packMsgBody
 * writes them in the order unpackMsgBody reads them back.
 */
namespace Eldeto.Common
{
    public class WPServer_RandomDesc_Req : BasePacker
    {
        public const int _SIZE = 16;

        public int userId;
        public int taskId;
        public int priseId;
        public int version;

        public WPServer_RandomDesc_Req()
        {
        }

        public WPServer_RandomDesc_Req(int userId, int taskId, int priseId, int version)
        {
            this.userId = userId;
            this.taskId = taskId;
            this.priseId = priseId;
            this.version = version;
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(taskId);
            packField(priseId);
            packField(version);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref taskId);
            unpackField(ref priseId);
            unpackField(ref version);
        }
    }
}
