// Stand-in for the game server's tables: a table plays one game's frames for the players that
// a room of its game seats.
using System.Net.Sockets;

namespace GameServer
{
    public interface IGameTable
    {
        /// <summary>
        /// Answers a game frame from a player seated in a room of this table's game; returns false
        /// when the frame is not one of the table's.
        /// </summary>
        bool Handle(HallServer server, NetworkStream stream, HallAccount account, HallRoom room, byte idMain, byte idSub, byte[] body);

        /// <summary>
        /// Whether the round at the user's seat (table and chair counted from 1) is on.
        /// </summary>
        bool InRound(HallServer server, HallRoom room, uint userId, byte table, byte chair);

        /// <summary>
        /// The seated player is back on a new connection: while his round is on he is sent its
        /// state, and the table plays with the new connection.
        /// </summary>
        void Restore(HallServer server, NetworkStream stream, HallAccount account, HallRoom room, byte table, byte chair);
    }
}
