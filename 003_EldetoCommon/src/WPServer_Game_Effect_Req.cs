/*
 * Packs a game-effect request that names the acting user, the target user, the game and the
 * EM_GAME_ACTION effect into a 14-byte body.
 */
namespace Eldeto.Common
{
    public class WPServer_Game_Effect_Req : BasePacker
    {
        public const int _SIZE = 14;

        public uint userId;
        public uint userIdTarget;
        public ushort gameId;
        public EM_GAME_ACTION actionEffect;

        public WPServer_Game_Effect_Req()
        {
        }

        public WPServer_Game_Effect_Req(uint userId, uint userIdTarget, ushort gameId, EM_GAME_ACTION actionEffect)
        {
            this.userId = userId;
            this.userIdTarget = userIdTarget;
            this.gameId = gameId;
            this.actionEffect = actionEffect;
        }

        /// <summary>
        /// userId goes before userIdTarget. Both are uint, so swapping them in only one of the two
        /// methods would still compile but would swap the acting user and the target.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(userId);
            packField(userIdTarget);
            packField(gameId);
            packField(actionEffect);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref userIdTarget);
            unpackField(ref gameId);
            unpackField(ref actionEffect);
        }
    }
}
