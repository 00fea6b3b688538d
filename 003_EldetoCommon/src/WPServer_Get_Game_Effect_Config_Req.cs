/*
 * Packs a request for game-effect configuration as a 6-byte body: a 4-byte userId followed by a
 * 2-byte gameId, read back in the same order.
 */
namespace Eldeto.Common
{
    public class WPServer_Get_Game_Effect_Config_Req : BasePacker
    {
        public const int _SIZE = 6;

        public uint userId;
        public ushort gameId;

        public WPServer_Get_Game_Effect_Config_Req()
        {
        }

        public WPServer_Get_Game_Effect_Config_Req(uint userId, ushort gameId)
        {
            this.userId = userId;
            this.gameId = gameId;
        }

        /// <summary>
        /// Keep userId first here and in unpackMsgBody.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
        }
    }
}
