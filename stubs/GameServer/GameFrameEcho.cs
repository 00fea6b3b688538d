// Stand-in for the game server's table: a game frame from a player seated in a room whose game
// has a table goes to that table; any other game frame (main 18, sub 54, the python-framed game
// message) from a logged-in client is sent straight back to it on the same ids.
using System.Collections.Generic;
using System.Net.Sockets;

namespace GameServer
{
    public partial class HallServer
    {
        public const byte GameMain = 18;
        public const byte GameSub = 54;

        /// <summary>
        /// Game id to the table that plays its frames.
        /// </summary>
        public readonly Dictionary<ushort, IGameTable> Tables = new Dictionary<ushort, IGameTable>();

        /// <summary>
        /// Hands a game frame to its table or echoes it, and returns true; any other frame returns false.
        /// </summary>
        private bool handleGameFrame(NetworkStream stream, byte idMain, byte idSub, byte[] body)
        {
            HallAccount account;
            lock (mSessions)
            {
                mSessions.TryGetValue(stream, out account);
            }
            HallRoom room = account == null ? null : HallStateOf(account.UserId).Room;
            IGameTable table;
            if (room != null && Tables.TryGetValue(room.GameId, out table) && table.Handle(this, stream, account, room, idMain, idSub, body))
            {
                return true;
            }
            if (idMain != GameMain || idSub != GameSub)
            {
                return false;
            }
            send(stream, idMain, idSub, body);
            return true;
        }

        /// <summary>
        /// Sends one frame to a client; tables answer through it.
        /// </summary>
        public void Send(NetworkStream stream, byte idMain, byte idSub, byte[] body)
        {
            send(stream, idMain, idSub, body);
        }
    }
}
