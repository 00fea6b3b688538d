// Stand-in for the game's hall server: a player leaving a room's seat, or sitting down at the
// table and chair chosen from the table list or at the first free chair found for him.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class HallRoom
    {
        /// <summary>
        /// Frees the user's seat; false when the user held none.
        /// </summary>
        public bool Leave(uint userId)
        {
            lock (mSeats)
            {
                return mSeats.Where(s => s.Value == userId).Select(s => s.Key).ToList().Count(mSeats.Remove) > 0;
            }
        }

        /// <summary>
        /// Moves the user to the chair (table and chair counted from 1); false when the chair is
        /// not in the room or another user holds it.
        /// </summary>
        public bool SeatAt(uint userId, int table, int chair)
        {
            if (table < 1 || table > Tables || chair < 1 || chair > Chairs)
            {
                return false;
            }
            int key = (table - 1) * Chairs + chair - 1;
            lock (mSeats)
            {
                uint holder;
                if (mSeats.TryGetValue(key, out holder) && holder != userId)
                {
                    return false;
                }
                Leave(userId);
                mSeats[key] = userId;
                return true;
            }
        }

        /// <summary>
        /// Moves the user to the first chair no other user holds at a table (counted from 1) the
        /// filter lets in; false when there is none.
        /// </summary>
        public bool SeatFree(uint userId, System.Func<int, bool> tableOpen, out byte table, out byte chair)
        {
            for (int i = 0; i < Tables * Chairs; i++)
            {
                table = (byte)(i / Chairs + 1);
                chair = (byte)(i % Chairs + 1);
                if (tableOpen(table) && SeatAt(userId, table, chair))
                {
                    return true;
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
        /// The room the account entered, or null; with leave set he is in no room after.
        /// </summary>
        private HallRoom roomOf(HallAccount account, bool leave = false)
        {
            HallUserState state = HallStateOf(account.UserId);
            lock (state)
            {
                HallRoom room = state.Room;
                if (leave)
                {
                    state.Room = null;
                }
                return room;
            }
        }

        /// <summary>
        /// Moves the account to the first free chair of the room at a table other than the one
        /// skipped and, in a table room, not locked by another player's password: the client's
        /// quick find passes over a locked table too.
        /// </summary>
        private bool seatFree(HallAccount account, HallRoom room, int skipTable, out byte table, out byte chair)
        {
            return room.SeatFree(account.UserId, t => t != skipTable && (!room.TableRoom || tablePassword(room, t, account.UserId).Length == 0),
                out table, out chair);
        }
    }
}
