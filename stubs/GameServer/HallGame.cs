// Stand-in for the game's hall server: a game the hall lists, by the names the client knows it by.
namespace GameServer
{
    public class HallGame
    {
        // The client names no game id for these three sub-games (44 is the Yancheng dou-di-zhu
        // that shares the 4-player table); the values are the stand-in's own.
        public const ushort XlchMahjongId = 101;
        public const ushort Ddz4PId = 102;
        public const ushort Ddz3PId = 103;

        public ushort GameId;

        /// <summary>
        /// The short name; the client's package for the game is "com.solravan." and this name in lower case.
        /// </summary>
        public string EName;

        /// <summary>
        /// The name the hall shows.
        /// </summary>
        public string CName;

        /// <summary>
        /// The hall lists its games by this, the lowest first.
        /// </summary>
        public byte Order;

        public HallGame(ushort gameId, string eName, string cName, byte order)
        {
            GameId = gameId;
            EName = eName;
            CName = cName;
            Order = order;
        }
    }
}
