// Stand-in for the game's hall server: quick start in a table room (WP_WPServerFindSeatEx, (4,120),
// with the sit-down bit). The player is told the seat found for him (4,92), the held seat or the
// first free chair at a table no password locks, and is then seated there as a chair's tap seats
// him: (4,94) and the enter-room answer (3,97) for that table and chair, which starts the client's game.
using System;
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallServer
    {
        /// <summary>
        /// Answers a find-seat-and-start request in a table room and returns true; false for any
        /// other frame or room.
        /// </summary>
        private bool handleQuickStart(NetworkStream stream, HallAccount account, byte idMain, byte idSub, byte[] body)
        {
            if (!isRequest<WP_WPServerFindSeatEx>(idMain, idSub) || (body[0] & (byte)WP_WPServerFindSeatEx.OP.EM_FS_SITDOWN) == 0)
            {
                return false;
            }
            HallRoom room = roomOf(account);
            if (room == null || !room.TableRoom)
            {
                return false;
            }
            FindSeatAnswer answer = findSeat(account);
            sendAnswer(stream, answer);
            if (answer.byRoomID != 0)
            {
                byte[] chair = new byte[3];
                BitConverter.GetBytes((ushort)answer.byRoomID).CopyTo(chair, 0);
                chair[2] = answer.byRoomStation;
                handleTableRoom(stream, account, Msg.WPMain, Msg.WP_WPServer_ComeInRoom, chair);
            }
            return true;
        }
    }
}
