/*
 * Request of a user id and two 16-bit values, set by the constructor and written and read in that
 * order by packMsgBody and unpackMsgBody.
 */
namespace Eldeto.Common
{
    public class WPServer_Task_Antetype_Req : BasePacker
    {
        /// <summary>
        /// 4 (uint) + 2 + 2 (ushort) = 8; as ushorts, gameId and version range over 0 to 65535.
        /// </summary>
        public const int _SIZE = 8;

        public uint userId;
        public ushort gameId;
        public ushort version;

        public WPServer_Task_Antetype_Req()
        {
        }

        public WPServer_Task_Antetype_Req(uint userId, ushort gameId, ushort version)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.version = version;
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(version);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref version);
        }
    }
}
