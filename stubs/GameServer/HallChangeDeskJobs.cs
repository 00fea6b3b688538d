// Stand-in for the game's hall server: changing desk (WP_WPServerFindAndHoldingSeat, (3,48)). The
// player leaves his table for the first free chair at another table of his room (in a table room,
// one no password locks); he is told the new seat (4,92) and that he came into the room there
// (4,94). A table of the room's game is told he left his old seat, so his next ready starts a
// fresh game at the new one.
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallServer
    {
        /// <summary>
        /// Answers the change-desk request and returns true; false for any other frame.
        /// </summary>
        private bool handleChangeDesk(NetworkStream stream, HallAccount account, byte idMain, byte idSub, byte[] body)
        {
            if (!isRequest<WP_WPServerFindAndHoldingSeat>(idMain, idSub))
            {
                return false;
            }
            HallRoom room = roomOf(account);
            short logo = logoOf(account);
            FindSeatAnswer answer = new FindSeatAnswer();
            byte oldTable;
            byte oldChair;
            if (room != null && room.SeatOf(account.UserId, out oldTable, out oldChair))
            {
                IGameTable game;
                if (Tables.TryGetValue(room.GameId, out game))
                {
                    game.Handle(this, stream, account, room, Msg.WPMain, Msg.WPServer_RoomLeft, new byte[0]);
                }
                seatFree(account, room, oldTable, out answer.byRoomID, out answer.byRoomStation);
            }
            log("change desk {0}: table {1}, chair {2}", account.UserId, answer.byRoomID, answer.byRoomStation);
            sendAnswer(stream, answer);
            if (answer.byRoomID != 0)
            {
                send(stream, Msg.WPMain, Msg.WP_WPServe_UserComeInRoomEX,
                    new UserComeInRoomAnswer(account, answer.byRoomID, answer.byRoomStation, logo).ToBytes());
                sendTableMates(stream, account, room, answer.byRoomID, answer.byRoomStation);
            }
            return true;
        }
    }
}
