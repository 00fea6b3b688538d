// Stand-in for the game's hall server: a player leaving a room's seat, or sitting down at the
// table and chair chosen from the table list.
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
    }
}
