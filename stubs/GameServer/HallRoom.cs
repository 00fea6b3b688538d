// Stand-in for the game's hall server: a game room the hall can seat players in.
using System.Collections.Generic;

namespace GameServer
{
    public partial class HallRoom
    {
        public ushort ServerId;
        public ushort GameId;
        public string Name;
        public int MinMoney;
        public int Tables;
        public int Chairs;

        /// <summary>
        /// Seated user ids by (table, chair), both counted from 1.
        /// </summary>
        private readonly Dictionary<int, uint> mSeats = new Dictionary<int, uint>();

        public HallRoom(ushort serverId, ushort gameId, string name, int minMoney, int tables = 10, int chairs = 4)
        {
            ServerId = serverId;
            GameId = gameId;
            Name = name;
            MinMoney = minMoney;
            Tables = tables;
            Chairs = chairs;
        }

        /// <summary>
        /// Seats the user at the first free chair (or at the seat already held) and returns false
        /// when the room is full.
        /// </summary>
        public bool Seat(uint userId, out byte table, out byte chair)
        {
            lock (mSeats)
            {
                return SeatOf(userId, out table, out chair) || SeatFree(userId, t => true, out table, out chair);
            }
        }

        public int Players
        {
            get { lock (mSeats) { return mSeats.Count; } }
        }
    }
}
