/*
 * Nests room settings two levels deep: game ids map to a room list holding judgeMoney and rooms
 * keyed by EM_RoomKind.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Eldeto.Common
{
    public class Json_RandomMatchRoomListExResp
    {
        [JsonProperty(PropertyName = "games")]
        internal Dictionary<int, Json_RMRoomList> RandomMatchGamesDic;
    }
    //房间类型
    public class Json_RMRoomList
    {
        [JsonProperty(PropertyName = "judgeMoney")]
        internal int JudgeMoney;

        /// <summary>
        /// SortedDictionary orders rooms by the enum's underlying value, so iteration runs from the
        /// lowest EM_RoomKind up, whatever order the JSON lists them in.
        /// </summary>
        [JsonProperty(PropertyName = "rooms")]
        internal SortedDictionary<EM_RoomKind, RandomMatchRoomInfo> RMRoomsDic;

    }

    public class RandomMatchRoomInfo
    {
        [JsonProperty(PropertyName = "name")]
        public string Name;

        [JsonProperty(PropertyName = "baseScore")]
        public int BaseScore;

        [JsonProperty(PropertyName = "minSitScore")]
        public int MinSitScore;

        [JsonProperty(PropertyName = "maxSitScore")]
        public int MaxSitScore;

        [JsonProperty(PropertyName = "chooseSeat")]
        public bool ChooseSeat;

        [JsonProperty(PropertyName = "serverIDs")]
        public List<int> ServerIds;
        
        /// <summary>
        /// These four fields have no JsonProperty; they keep their defaults unless the JSON carries
        /// the same names or other code assigns them.
        /// </summary>
        public EM_RoomKind Kind;
        public int UserCount;

        public int JudgeMoney;

        public int GameId;

    }


}
