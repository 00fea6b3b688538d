// Stand-in for the game server's table: a game frame (main 18, sub 54, the python-framed game
// message) from a logged-in client is sent straight back to it on the same ids.
using System.Net.Sockets;

namespace GameServer
{
    public partial class HallServer
    {
        public const byte GameMain = 18;
        public const byte GameSub = 54;

        /// <summary>
        /// Echoes a game frame's body and returns true; any other frame returns false.
        /// </summary>
        private bool handleGameFrame(NetworkStream stream, byte idMain, byte idSub, byte[] body)
        {
            if (idMain != GameMain || idSub != GameSub)
            {
                return false;
            }
            send(stream, idMain, idSub, body);
            return true;
        }
    }
}
