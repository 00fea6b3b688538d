/*
 * Carries a bool flag, a station byte and a user id. packMsgBody and unpackMsgBody must visit
 * these three fields in the same order.
 */
namespace Eldeto.Common
{
    public class WP_WPServerRoomUserStatsChanged : BasePacker
    {
        /// <summary>
        /// Counting the bool as one byte, 1 + 1 + 4 = 6.
        /// </summary>
        public const int _SIZE = 6;

        public bool IsChangedRoomStation;
        public byte byRoomStation;
        public uint dwUserid;

        public WP_WPServerRoomUserStatsChanged()
        {
        }

        protected override void packMsgBody()
        {
            packField(IsChangedRoomStation);
            packField(byRoomStation);
            packField(dwUserid);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref IsChangedRoomStation);
            unpackField(ref byRoomStation);
            unpackField(ref dwUserid);
        }
    }
}
