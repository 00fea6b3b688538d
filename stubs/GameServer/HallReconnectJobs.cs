// Stand-in for the game's hall server: a player who logs in while he still holds a seat in a room
// is told his room (the login's user data) and, where its game has a table, his table and chair
// (WP_WPServe_CutUser_Return), so the client takes him back to his game.
using System.Collections.Generic;
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    class CutUserReturnAnswer : WP_WPServe_CutUser_Return
    {
        public CutUserReturnAnswer(byte table, byte chair)
        {
            roomID = table;
            roomStation = chair;
        }

        protected override void packMsgBody()
        {
            packField(roomID);
            packField(roomStation);
        }
    }

    public partial class HallRoom
    {
        /// <summary>
        /// The table and chair (counted from 1) the user holds; false when he holds none.
        /// </summary>
        public bool SeatOf(uint userId, out byte table, out byte chair)
        {
            lock (mSeats)
            {
                foreach (KeyValuePair<int, uint> seat in mSeats)
                {
                    if (seat.Value == userId)
                    {
                        table = (byte)(seat.Key / Chairs + 1);
                        chair = (byte)(seat.Key % Chairs + 1);
                        return true;
                    }
                }
            }
            table = 0;
            chair = 0;
            return false;
        }
    }

    public partial class HallServer
    {
        /// <summary>
        /// The room whose table still seats the account, or null.
        /// </summary>
        private HallRoom seatedRoom(HallAccount account, out byte table, out byte chair)
        {
            HallRoom room = roomOf(account);
            table = 0;
            chair = 0;
            if (room == null || !Tables.ContainsKey(room.GameId) || !room.SeatOf(account.UserId, out table, out chair))
            {
                return null;
            }
            return room;
        }

        /// <summary>
        /// The server id of the room the account still holds a seat in, with or without a table
        /// for its game, 0 when none.
        /// </summary>
        private uint seatedServerId(HallAccount account)
        {
            byte table;
            byte chair;
            HallRoom room = roomOf(account);
            return room != null && room.SeatOf(account.UserId, out table, out chair) ? room.ServerId : 0u;
        }

        /// <summary>
        /// After the login's user data: the seat a player still holds at a table.
        /// </summary>
        private void sendCutUserReturn(NetworkStream stream, HallAccount account)
        {
            byte table;
            byte chair;
            if (seatedRoom(account, out table, out chair) == null)
            {
                return;
            }
            log("cut user return {0}: table {1}, chair {2}", account.UserId, table, chair);
            send(stream, Msg.WPMain, Msg.WP_WPServe_CutUser_Return, new CutUserReturnAnswer(table, chair).ToBytes());
        }
    }
}
