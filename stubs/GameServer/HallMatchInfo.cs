// Stand-in for the game's hall server: what it tells its players of its match rooms. After the
// login it pushes, for each match room listed, the match's description (JSON type 3), its simple
// info (type 2: the fee, the start rule, the period and the open time, with the ids of its
// description and its award rule) and its award places (type 1), all keyed by the room's server
// id, which the client keeps for the match room list's cells and the match room's view.
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallRoom
    {
        /// <summary>
        /// A match room's entry fee in gold; 0 is a free match.
        /// </summary>
        public int MatchFee;

        /// <summary>
        /// When a match starts (the start rule), when it opens, how often, and what it is.
        /// </summary>
        public string MatchStart;
        public string MatchTime;
        public string MatchPeriod;
        public string MatchDes;

        /// <summary>
        /// The awards of the match's places, each with the places it is for (minRank to maxRank).
        /// </summary>
        public readonly List<AwardInfo> MatchAwards = new List<AwardInfo>();
    }

    public partial class HallServer
    {
        private void sendMatchInfo(NetworkStream stream)
        {
            List<HallRoom> matchRooms = listedRooms().Where(r => r.MatchRoom).ToList();
            if (matchRooms.Count == 0)
            {
                return;
            }
            Dictionary<string, Json_MatchDes> des = new Dictionary<string, Json_MatchDes>();
            Dictionary<string, MatchSimpleInfo> infos = new Dictionary<string, MatchSimpleInfo>();
            Dictionary<string, Json_MatchRoomAwardInfo> awards = new Dictionary<string, Json_MatchRoomAwardInfo>();
            foreach (HallRoom room in matchRooms)
            {
                string key = room.ServerId.ToString();
                des[key] = new Json_MatchDes { Id = room.ServerId, Des = room.MatchDes };
                infos[key] = new MatchSimpleInfo
                {
                    // The match is of the kind its first place wins.
                    MatchType = room.MatchAwards.Count == 0 ? EM_MatchType.Unknown : (EM_MatchType)room.MatchAwards[0].AwardType,
                    MatchFee = room.MatchFee,
                    MatchTime = room.MatchTime,
                    Confition = room.MatchStart,
                    Period = room.MatchPeriod,
                    AwardId = room.ServerId,
                    InfoId = room.ServerId,
                };
                awards[key] = new Json_MatchRoomAwardInfo
                {
                    RankItems = room.MatchAwards.GroupBy(a => new { a.minRank, a.maxRank })
                        .Select(g => new MatchRankAwardInfo { min = g.Key.minRank, max = g.Key.maxRank, AwardItems = g.ToList() }).ToList(),
                };
            }
            sendJson(stream, EM_JsonMsgType.MatchDes, des);
            sendJson(stream, EM_JsonMsgType.MatchSimpleInfo, infos);
            sendJson(stream, EM_JsonMsgType.MatchAwardInfo, awards);
        }
    }
}
