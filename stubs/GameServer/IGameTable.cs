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
    }
}
