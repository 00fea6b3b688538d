/*
 * Award room request of three 4-byte fields: user id, game id, then reserved. Pack and unpack both
 * use that order.
 */
namespace Eldeto.Common
{
    public class MatchSvr_AwardRoom_Req2 : BasePacker
    {
        /// <summary>
        /// 12 = 4 + 4 + 4, the byte sizes of the three fields.
        /// </summary>
        public const int _SIZE = 12;

        public uint userId;
        public int gameId;
        public int reserved;

        public MatchSvr_AwardRoom_Req2()
        {
        }

        public MatchSvr_AwardRoom_Req2(uint userId, int gameId, int reserved)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.reserved = reserved;
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(reserved);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref reserved);
        }
    }
}
