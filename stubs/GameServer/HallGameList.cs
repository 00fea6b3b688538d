// Stand-in for the game's hall server: the game list and the server (room) list a client gets
// with its login, made from the rooms the server holds.
using System.Collections.Generic;
using System.Linq;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallServer
    {
        /// <summary>
        /// The games the rooms can belong to; a game is listed while it has a room.
        /// </summary>
        public readonly List<HallGame> Games = new List<HallGame>();

        /// <summary>
        /// The sub-games built into the client (the blood-flow mahjong, 4-player and 3-player
        /// dou-di-zhu), each with a room open to all and one for the rich, and their tables; the
        /// mahjong has a match room too, with its fee, start rule and award places. They are queue
        /// rooms, as the client's enter and leave expect of a room it plays straight from the room
        /// list.
        /// </summary>
        public void AddBuiltInGames()
        {
            lock (Games)
            {
                Games.Add(new HallGame(HallGame.XlchMahjongId, "hbxlchmj", "血流成河", 1));
                Games.Add(new HallGame(HallGame.Ddz4PId, "ddz4p", "四人斗地主", 2));
                Games.Add(new HallGame(HallGame.Ddz3PId, "ddz", "三人斗地主", 3));
            }
            lock (Rooms)
            {
                Rooms.Add(new HallRoom(1011, HallGame.XlchMahjongId, "血流成河新手场", 0) { QueueRoom = true });
                Rooms.Add(new HallRoom(1012, HallGame.XlchMahjongId, "血流成河高手场", 10000) { QueueRoom = true });
                HallRoom match = new HallRoom(1013, HallGame.XlchMahjongId, "血流成河比赛场", 0)
                {
                    MatchRoom = true, QueueRoom = true, MatchFee = 200, MatchStart = "满4人开赛", MatchTime = "10:00-22:00",
                    MatchPeriod = "每日", MatchDes = "四人一桌，按积分排名发奖",
                };
                match.MatchAwards.Add(new AwardInfo { minRank = 1, maxRank = 1, AwardType = EM_AwardType.Gold, count = 5000 });
                match.MatchAwards.Add(new AwardInfo { minRank = 1, maxRank = 1, AwardType = EM_AwardType.Coupon, count = 10 });
                match.MatchAwards.Add(new AwardInfo { minRank = 2, maxRank = 2, AwardType = EM_AwardType.Gold, count = 2000 });
                match.MatchAwards.Add(new AwardInfo { minRank = 3, maxRank = 10, AwardType = EM_AwardType.Gold, count = 500 });
                Rooms.Add(match);
                Rooms.Add(new HallRoom(1021, HallGame.Ddz4PId, "四人斗地主新手场", 0) { QueueRoom = true });
                Rooms.Add(new HallRoom(1022, HallGame.Ddz4PId, "四人斗地主高手场", 10000) { QueueRoom = true });
                Rooms.Add(new HallRoom(1031, HallGame.Ddz3PId, "三人斗地主新手场", 0, 10, 3) { QueueRoom = true });
                Rooms.Add(new HallRoom(1032, HallGame.Ddz3PId, "三人斗地主高手场", 10000, 10, 3) { QueueRoom = true });
            }
            // Their tables deal and play with the seats the players leave empty.
            Tables[MahjongTable.GameId] = new MahjongTable();
            Tables[Ddz4PTable.GameId] = new Ddz4PTable();
            Tables[Ddz3PTable.GameId] = new Ddz3PTable();
        }

        /// <summary>
        /// The games that have a room, in the order of their first room.
        /// </summary>
        private List<HallGame> listedGames()
        {
            List<ushort> gameIds;
            lock (Rooms)
            {
                gameIds = Rooms.Select(r => r.GameId).Distinct().ToList();
            }
            lock (Games)
            {
                return gameIds.Select(id => Games.FirstOrDefault(g => g.GameId == id)).Where(g => g != null).ToList();
            }
        }

        /// <summary>
        /// The rooms of the listed games.
        /// </summary>
        private List<HallRoom> listedRooms()
        {
            HashSet<ushort> gameIds = new HashSet<ushort>(listedGames().Select(g => g.GameId));
            lock (Rooms)
            {
                return Rooms.Where(r => gameIds.Contains(r.GameId)).ToList();
            }
        }

        private GameListAnswer gameListAnswer()
        {
            return new GameListAnswer(listedGames());
        }

        private ServerListAnswer serverListAnswer()
        {
            return new ServerListAnswer(listedRooms(), Utils.StringToIp("127.0.0.1"), (uint)Port);
        }
    }
}
