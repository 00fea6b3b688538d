// Stand-in for the game server's XLCH mahjong table: one player's game, from a shuffled wall of 108 tiles.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Eldeto.Game.MaJiang.Base;

namespace GameServer
{
    /// <summary>
    /// One player's game: the wall, the four hands and whose turn it is.
    /// </summary>
    internal class MahjongGame
    {
        public readonly HallServer Server;
        /// <summary>
        /// The player's connection, the new one when he comes back after a drop.
        /// </summary>
        public NetworkStream Stream;
        public readonly SitDirection Self;
        public readonly List<byte> Wall = new List<byte>();
        public readonly List<byte>[] Hands = new List<byte>[MahjongTable.SEATS];

        /// <summary>
        /// The player's pengs, which a fourth tile can make a gang.
        /// </summary>
        public readonly List<byte> Pengs = new List<byte>();

        /// <summary>
        /// Each seat's discards still on the table, and the player's claimed sets.
        /// </summary>
        public readonly List<byte>[] Rivers = new List<byte>[MahjongTable.SEATS];
        public readonly List<MjPileInfo> Piles = new List<MjPileInfo>();
        public SitDirection Turn;

        /// <summary>
        /// The tile the player may claim (0 for none) and the seat it came from.
        /// </summary>
        public byte Offered;
        public SitDirection OfferedFrom;
        public bool Over;

        /// <summary>
        /// While three tiles change hands, each seat's three (null until given); null in play.
        /// </summary>
        public byte[][] Chosen;

        /// <summary>
        /// Whether the table plays for the player (托管).
        /// </summary>
        public bool Trust;

        /// <summary>
        /// The room's base score, what a win takes from each seat that pays.
        /// </summary>
        public uint BaseScore;

        /// <summary>
        /// The client answers the round's begin with a ready of its own (Count.HideCount starts the
        /// next round by itself); until that has come, the player's ready is that answer.
        /// </summary>
        public bool BeginUnanswered;

        public MahjongGame(HallServer server, NetworkStream stream, SitDirection self, Random random)
        {
            Server = server;
            Stream = stream;
            Self = self;
            for (int seat = 0; seat < MahjongTable.SEATS; seat++)
            {
                Hands[seat] = new List<byte>();
                Rivers[seat] = new List<byte>();
            }
            foreach (byte card in MahjongTable.TILES)
            {
                for (int i = 0; i < 4; i++)
                {
                    Wall.Add(card);
                }
            }
            lock (random)
            {
                for (int i = Wall.Count - 1; i > 0; i--)
                {
                    int j = random.Next(i + 1);
                    byte t = Wall[i];
                    Wall[i] = Wall[j];
                    Wall[j] = t;
                }
            }
        }
    }
}
