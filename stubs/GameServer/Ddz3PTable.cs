// Stand-in for the three-player dou-di-zhu game server: the table hook for its game id. Each table of
// a room plays its own round (Ddz3PGame) for the players seated at it.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace GameServer
{
    public partial class Ddz3PTable : IGameTable
    {
        public const ushort GameId = HallGame.Ddz3PId;

        private readonly Random mRandom;
        private readonly Dictionary<long, Ddz3PGame> mGames = new Dictionary<long, Ddz3PGame>();

        public Ddz3PTable() : this(new Random())
        {
        }

        /// <summary>
        /// The deals come from the given random source.
        /// </summary>
        public Ddz3PTable(Random random)
        {
            mRandom = random;
        }

        public bool Handle(HallServer server, NetworkStream stream, HallAccount account, HallRoom room, byte idMain, byte idSub, byte[] body)
        {
            byte table;
            byte chair;
            if (!room.Seat(account.UserId, out table, out chair) || chair > Ddz3PGame.Seats)
            {
                return false;
            }
            Ddz3PGame game = GameAt(server, room, table);
            lock (game)
            {
                return game.Handle(stream, chair - 1, account.UserId, idMain, idSub, body);
            }
        }

        /// <summary>
        /// The round played at a table (counted from 1) of a room.
        /// </summary>
        public Ddz3PGame GameAt(HallServer server, HallRoom room, int table)
        {
            long key = ((long)room.ServerId << 16) | (uint)table;
            lock (mGames)
            {
                Ddz3PGame game;
                if (!mGames.TryGetValue(key, out game))
                {
                    game = new Ddz3PGame(server, new Random(mRandom.Next()));
                    mGames[key] = game;
                }
                return game;
            }
        }
    }
}
