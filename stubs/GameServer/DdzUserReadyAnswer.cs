// Stand-in for the game server's room: the user-ready notice (4,83) a dou-di-zhu table sends its
// players when one of them is ready, given the packing side the client never needs.
using Eldeto.Common;

namespace GameServer
{
    class DdzUserReadyAnswer : WPServer_HALL_UserReady
    {
        public DdzUserReadyAnswer(uint userId)
        {
            userID = userId;
        }

        protected override void packMsgBody()
        {
            packField(userID);
        }
    }
}
