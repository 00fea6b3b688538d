/*
 * Keeps the client-side catalogue of server rooms. DictNormalRoom maps a server id to its
 * ServerRoom, and DictGameRoom maps a game id to the set of server ids under it. SafeAddRoom,
 * AddNewRoom and UpdateRoomScoreLimit keep these two dictionaries consistent, and the
 * GetXxxByGameId lookups read rooms through the game index. A separate per-game random-match
 * table, loaded by InitDicRandomMatchRoomInfos, supplies room kinds and summed user counts. The
 * older ArrayList grids, indexed by rule and field type, are sorted by user count with proxy rooms
 * moved to the front. ClearLevelSvrLst empties all of these.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Diagnostics;

namespace Eldeto.Common
{
    public class RoomManager : BaseSingleton<RoomManager>
    {
        /// <summary>
        /// The key is the room's server_id; 0 is rejected as a key.
        /// </summary>
        internal Dictionary<int, ServerRoom> DictNormalRoom = new Dictionary<int, ServerRoom>();
        /// <summary>
        /// Each server id in a set here is expected to exist in DictNormalRoom, because the lookups
        /// below use the indexer.
        /// </summary>
        internal Dictionary<int, HashSet<int>> DictGameRoom = new Dictionary<int, HashSet<int>>(); 
        /// <summary>
        /// In this class it is only read by GetRoomById and emptied by ClearGameRoomDic.
        /// </summary>
        internal Dictionary<int, ServerRoom> DictPrivateRoom = new Dictionary<int, ServerRoom>();
        /// <summary>
        /// Null until InitDicRandomMatchRoomInfos runs, and until then every random-match query
        /// returns null or does nothing.
        /// </summary>
        private Dictionary<int, Json_RMRoomList> DicRandomMatchRoomInfos;
        #region 以前的代码
        internal System.Collections.ArrayList MatchServerlist = new ArrayList();
        /// <summary>
        /// Six lists, indexed in the same way as the first dimension of AllNormalRooms; the clear
        /// and sort loops assume exactly six.
        /// </summary>
        public System.Collections.ArrayList[] AllPrivateRooms =
        new ArrayList[] { new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList() };
        /// <summary>
        /// A grid of 6 by 4 lists, indexed by the EM_NNRuleID and EM_FIELD_TYPE values cast to int;
        /// the loops below hard-code both sizes.
        /// </summary>
        public System.Collections.ArrayList[][] AllNormalRooms = 
        new ArrayList[][]
        { 
            new ArrayList[] { new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList() },
            new ArrayList[] { new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList() },
            new ArrayList[] { new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList() },
            new ArrayList[] { new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList() },
            new ArrayList[] { new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList() },
            new ArrayList[] { new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList() }
        };


        /// <summary>
        /// Returns the users of the first room in the cell only, which after SortLevelSvrLst is a
        /// proxy room if the cell has one, or else the busiest room.
        /// </summary>
        public int GetUsersCount(EM_NNRuleID rule, EM_FIELD_TYPE ft)
        {
            Debugger.LogTime("GetUsersCount({0}, {1})", rule, ft);

            // These checks cover null or empty lists; an enum value outside the array bounds still
            // throws IndexOutOfRangeException.
            if (AllNormalRooms[(int)rule] == null 
                || AllNormalRooms[(int)rule][(int)ft] == null 
                || AllNormalRooms[(int)rule][(int)ft].Count <= 0)
            {
                return 0;
            }
            ServerRoom room = ( ServerRoom ) AllNormalRooms[(int)rule][(int)ft][0] ;
            return ( room != null ? room.users : 0);
        }

        public bool IsRoomExists(EM_NNRuleID rule, EM_FIELD_TYPE ft)
        {
            // Unlike GetUsersCount, this indexes the grid directly without null checks.
            return AllNormalRooms[(int)rule][(int)ft].Count > 0;
        }

        public bool IsRoomExists(EM_NNRuleID rule, EM_FIELD_TYPE ft, ushort gameId)
        {
            if (AllNormalRooms [ (int)rule ] [ (int)ft ].Count <= 0)
            {
                return false;
            }
            // A linear scan of the cell that stops at the first room with a matching GameID.
            foreach ( ServerRoom room in AllNormalRooms[ (int)rule ] [ (int)ft ])
            {
                if ( room != null && room.GameID == gameId )
                {
                    return true ;
                }
            }
            return false ;
        }

        internal void PrintRoomsAvailable()
        {
            Debugger.Log(">>> SERVER_ROOMs_AVAILABLE:");
            foreach (ServerRoom room in DictNormalRoom.Values)
            {
                Debugger.Log("    {0}", room);
            }
        }
        #endregion
        /// <summary>
        /// Rooms that are null or have server_id 0 are rejected. A known id updates the stored
        /// object in place, so existing references stay valid, while keeping the score limits
        /// UpdateRoomScoreLimit set. An unknown id stores the given object.
        /// </summary>
        internal void SafeAddRoom(ServerRoom room)
        {
            if (room == null || room.server_id == 0)
            {
                Debugger.LogTimeErr("ServerRoom is <NULL> !");
                return;
            }

            if (DictNormalRoom.ContainsKey(room.server_id))
            {
                ServerRoom oldRoom = DictNormalRoom[room.server_id];
                HashSet<int> oldGameSet;
                // When the room moves to another game, its id is removed from the old game's set;
                // the call at the end adds it to the new set.
                if (oldRoom.GameID != room.GameID && DictGameRoom.TryGetValue(oldRoom.GameID, out oldGameSet))
                {
                    oldGameSet.Remove(room.server_id);
                }
                int iLowLimit = oldRoom.iLowLimit;
                int iHighLimit = oldRoom.iHighLimit;
                // CopyFrom may overwrite the limits, so they are saved first and written back
                // after the copy.
                oldRoom.CopyFrom(room);
                oldRoom.iLowLimit = iLowLimit;
                oldRoom.iHighLimit = iHighLimit;
            }
            else
            {
                DictNormalRoom.Add(room.server_id, room);
            }

            // Runs for both new and updated rooms; the HashSet ignores the id if it is already
            // present.
            AddNewRoomToGameDic(room.GameID, room.server_id);
        }

        /// <summary>
        /// Dictionary.Add throws if the id already exists; the only caller shown,
        /// UpdateRoomScoreLimit, checks ContainsKey first.
        /// </summary>
        internal ServerRoom AddNewRoom(int serverId)
        {
            if (serverId == 0)
            {
                Debugger.LogTimeErr("AddNewRoom error : serverId is 0 ! {0}" + new System.Diagnostics.StackTrace());
                return null;
            }

            var newRoom = new ServerRoom(serverId);
            DictNormalRoom.Add(serverId, newRoom);
            // Registers under the GameID of a freshly constructed room. If SafeAddRoom later sets
            // a different GameID, it moves the server id to that game.
            AddNewRoomToGameDic(newRoom.GameID, newRoom.server_id);

            return newRoom;
        }

        internal void UpdateRoomScoreLimit(int serverId, int iLow, int iHigh)
        {
            // Score limits can arrive before the room itself. A placeholder room is then created,
            // and SafeAddRoom later fills it without overwriting these limits.
            ServerRoom room = DictNormalRoom.ContainsKey(serverId) ? DictNormalRoom[serverId] : AddNewRoom(serverId);
            room.iLowLimit = iLow;
            room.iHighLimit = iHigh;
        }

        /// <summary>
        /// A single list is cleared and refilled on every call, so a result the caller holds
        /// changes on the next call.
        /// </summary>
        private List<ServerRoom> mRoomListOfGame = new List<ServerRoom>();
        public List<ServerRoom> GetNormalRoomsByGameId(ushort gameId)
        {
            mRoomListOfGame.Clear();
            if (DictGameRoom.ContainsKey(gameId))
            {
                foreach (int svrId in DictGameRoom[gameId])
                {
                    // The indexer throws KeyNotFoundException if a game set still lists an id
                    // missing from DictNormalRoom; the null check only covers stored null values.
                    ServerRoom room = DictNormalRoom[svrId];
                    if (room != null)
                    {
                        mRoomListOfGame.Add(room);
                    } 
                }
            }
            return mRoomListOfGame;
        }

        /// <summary>
        /// Like mRoomListOfGame, this dictionary is reused and cleared on each call.
        /// </summary>
        private Dictionary<EM_RoomType, List<ServerRoom>> mRoomTypeDicOfGame = new Dictionary<EM_RoomType, List<ServerRoom>>();
        public Dictionary<EM_RoomType, List<ServerRoom>> GetRoomsTypeDicByGameId(ushort gameId)
        {
            mRoomTypeDicOfGame.Clear();
            if (DictGameRoom.ContainsKey(gameId))
            {
                 foreach (int svrId in DictGameRoom[gameId])
                {
                    ServerRoom room = DictNormalRoom[svrId];
                    if (room != null)
                    {
                        // Groups the game's rooms by RoomType, creating a one-room list the first
                        // time a type is seen.
                        if (mRoomTypeDicOfGame.ContainsKey(room.RoomType))
                        {
                            mRoomTypeDicOfGame[room.RoomType].Add(room);
                        }
                        else
                        {
                            mRoomTypeDicOfGame[room.RoomType] = new List<ServerRoom>() { room };
                        }
                    } 
                }
            }

            return mRoomTypeDicOfGame;
        }

        /// <summary>
        /// Creates the game's set on first use; adding an id that is already present has no effect.
        /// </summary>
        internal void AddNewRoomToGameDic(ushort gameId, int serverId)
        {
            if (DictGameRoom.ContainsKey(gameId))
            {
                DictGameRoom[gameId].Add(serverId);
            }
            else
            {
                DictGameRoom.Add(gameId, new HashSet<int>() { serverId });
            }
        }

        /// <summary>
        /// Scans every game set and returns the node of the first game containing the id, or null
        /// if none does.
        /// </summary>
        public GameNode GetGameInfoByServerId(int serverId)
        {
            foreach (var pair in DictGameRoom)
            {
                if (pair.Value.Contains(serverId))
                {
                    return SCMGameList.Singleton.GetNode((ushort)pair.Key);
                }
            }
            return null;
        }

        public ServerNodeFlag GetServerRoomType(int serverId)
        {
            if (DictNormalRoom.ContainsKey(serverId))
            {
                // Returns the room's SNF; a server id that is not in DictNormalRoom gives null.
                return DictNormalRoom[serverId].SNF;
            }

            return null;
        }

        /// <summary>
        /// Normal rooms are looked up first; private rooms are tried only when no normal room
        /// exists for the id.
        /// </summary>
        public ServerRoom GetRoomById(int roomId)
        {
            ServerRoom room = null;

            DictNormalRoom.TryGetValue(roomId, out room);
            if (room == null)
            {
                DictPrivateRoom.TryGetValue(roomId, out room);
            }

            return room;
        }

        /// <summary>
        /// Keeps the caller's dictionary by reference and edits it in place. Kinds with no server
        /// ids are removed, and every other entry is stamped with its kind, its game's JudgeMoney
        /// and the outer key as GameId. Empty kinds are collected first because a dictionary cannot
        /// be changed during its own foreach.
        /// </summary>
        public void InitDicRandomMatchRoomInfos(Dictionary<int, Json_RMRoomList> dic)
        {
            DicRandomMatchRoomInfos = dic;
            
            if (null == DicRandomMatchRoomInfos || DicRandomMatchRoomInfos.Count <= 0)
            {
                return;
            }
            // One list is shared across games and cleared after each game's removals.
            List<EM_RoomKind> lstEmpty = null;
            foreach (KeyValuePair<int, Json_RMRoomList> item in DicRandomMatchRoomInfos)
            {                
                foreach (KeyValuePair<EM_RoomKind, RandomMatchRoomInfo> item2 in item.Value.RMRoomsDic)
                {
                    if (null == item2.Value.ServerIds || item2.Value.ServerIds.Count <= 0)
                    {
                        if (null == lstEmpty)
                        {
                            lstEmpty = new List<EM_RoomKind>();
                        }
                        lstEmpty.Add(item2.Key);
                    }
                    else
                    {
                        item2.Value.Kind = item2.Key;
                        item2.Value.JudgeMoney = item.Value.JudgeMoney;
                        item2.Value.GameId = item.Key;
                    }
                }

                if (null != lstEmpty)
                {
                    for (int i = 0; i < lstEmpty.Count; i++)
                    {
                        item.Value.RMRoomsDic.Remove(lstEmpty[i]);
                    }
                    lstEmpty.Clear();
                }
            }
        }
        /// <summary>
        /// Sets each kind's UserCount to the sum over its server ids. For example, ids [101, 102]
        /// with rooms {101: 5, 103: 7} give 5, because ids missing from rooms count as 0. ServerIds
        /// is never null here, since initialization removed kinds without ids.
        /// </summary>
        internal void UpdateUserCnt(int gameId, Dictionary<int, int> rooms)
        {
            if (null == DicRandomMatchRoomInfos || DicRandomMatchRoomInfos.Count <= 0)
            {
                return;
            }

            Json_RMRoomList item;
            if (DicRandomMatchRoomInfos.TryGetValue(gameId, out item))
            {                
                if (null == item.RMRoomsDic || item.RMRoomsDic.Count <= 0)
                {
                    return;
                }
                foreach (KeyValuePair<EM_RoomKind, RandomMatchRoomInfo> item2 in item.RMRoomsDic)
                {
                    int count = 0;
                    for (int i = 0; i < item2.Value.ServerIds.Count; i++)
                    {
                        if (rooms.ContainsKey(item2.Value.ServerIds[i]))
                        {
                            count += rooms[item2.Value.ServerIds[i]];
                        }
                    }
                    item2.Value.UserCount = count;
                }
            }
        }
        /// <summary>
        /// Returns the first kind in the given game whose server list contains the id, or null if
        /// the table, the game or the kind is missing.
        /// </summary>
        public RandomMatchRoomInfo GetRMRoomInfoByServerId(int serverId,int gameId)
        {
            if (null == DicRandomMatchRoomInfos || DicRandomMatchRoomInfos.Count <= 0 )
            {
                return null;
            }

            Json_RMRoomList item;
            if (DicRandomMatchRoomInfos.TryGetValue(gameId, out item))
            {                
                if (null == item.RMRoomsDic || item.RMRoomsDic.Count <= 0)
                {
                    return null;
                }
            
                foreach (KeyValuePair<EM_RoomKind, RandomMatchRoomInfo> item2 in item.RMRoomsDic)
                {
                    if (null != item2.Value.ServerIds && item2.Value.ServerIds.Contains(serverId))
                    {
                        return item2.Value;
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Works out the game from DictGameRoom instead of taking it as an argument; node is
        /// assigned even when the result is null.
        /// </summary>
        public RandomMatchRoomInfo GetRMRoomInfoByServerId(int serverId,out GameNode node)
        {
            node = GetGameInfoByServerId(serverId);
            if (null == DicRandomMatchRoomInfos || DicRandomMatchRoomInfos.Count <= 0 || node == null)
            {
                return null;
            }

            Json_RMRoomList item;
            if (DicRandomMatchRoomInfos.TryGetValue(node.gameID, out item))
            {
                if (null == item.RMRoomsDic || item.RMRoomsDic.Count <= 0)
                {
                    return null;
                }

                foreach (KeyValuePair<EM_RoomKind, RandomMatchRoomInfo> item2 in item.RMRoomsDic)
                {
                    if (null != item2.Value.ServerIds && item2.Value.ServerIds.Contains(serverId))
                    {
                        return item2.Value;
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Returns NONE when the server belongs to no random-match kind.
        /// </summary>
        public EM_RoomKind GetRoomKindByServerId(int serverId,out GameNode node)
        {
            RandomMatchRoomInfo item = GetRMRoomInfoByServerId(serverId, out node);
            if (null == item)
            {
                return EM_RoomKind.NONE;
            }
            return item.Kind;
        }
        /// <summary>
        /// Returns the stored dictionary itself, not a copy, or null when the game has no entry.
        /// </summary>
        public SortedDictionary<EM_RoomKind, RandomMatchRoomInfo> GetRMGameInfoByGameId(int gameId)
        {
            if (null == DicRandomMatchRoomInfos || DicRandomMatchRoomInfos.Count <= 0 || !DicRandomMatchRoomInfos.ContainsKey(gameId))
            {
                return null;
            }
            return DicRandomMatchRoomInfos[gameId].RMRoomsDic;
        }
        internal void SortDicNormalRoomAndPrint()
        {
            // Sorting and printing run only when info logging is on; rooms are ordered by GameID,
            // then orderId.
            if (!Debugger.LogInfo) return;

            var sortedRooms = from item in DictNormalRoom 
                              orderby item.Value.GameID, item.Value.orderId 
                              select item;

            foreach (KeyValuePair<int, ServerRoom> pair in sortedRooms)
            {
                ServerRoom room = pair.Value;
                Debugger.Log(room);
            }
        }

        /// <summary>
        /// Each set is emptied before the game dictionary is cleared. DicRandomMatchRoomInfos is
        /// cleared in place, which also empties the dictionary the caller passed to
        /// InitDicRandomMatchRoomInfos.
        /// </summary>
        private void ClearGameRoomDic()
        {
            DictNormalRoom.Clear();
            DictPrivateRoom.Clear();

            foreach (HashSet<int> hashSet in DictGameRoom.Values)
            {
                hashSet.Clear();
            }
            DictGameRoom.Clear();

            if (DicRandomMatchRoomInfos != null)
            {
                DicRandomMatchRoomInfos.Clear();
            }
        }

        /// <summary>
        /// Empties the 6 by 4 grid and the six private lists, then every dictionary.
        /// </summary>
        internal void ClearLevelSvrLst()
        {
            //等级+进入方式 房间
            for (int I = 0; I < 6; I++)
            {
                for (int J = 0; J < 4; J++)
                {
                    AllNormalRooms[I][J].Clear();
                }
                AllPrivateRooms[I].Clear();
            }

            ClearGameRoomDic();
        }

        /// <summary>
        /// Sorts each cell by user count, highest first, then moves rooms whose dwIP equals
        /// Pub.PROXY_SERVER_IP_DW to the front in their sorted order. For example, users [3, 10, 7]
        /// with 7 on the proxy address become [10, 7, 3] and then [7, 10, 3]. ArrayList.Sort is not
        /// stable, so rooms with equal counts may appear in any order.
        /// </summary>
        internal void SortLevelSvrLst()
        {
            RoomUserCntComparer cmp = new RoomUserCntComparer();
            ArrayList arrTemp;
            for (int I = 0; I < 6; I++)
            {
                for (int J = 0; J < 4; J++)
                {
                    AllNormalRooms[I][J].Sort(cmp);
                }
                arrTemp = new ArrayList();      //如果2个相同的代理ip 约战和快速进入都需要同时出现在前面,因此排序后再处理


                for (int J = 0; J < 4; J++)
                {
                    arrTemp.Clear();
                    foreach (object obj in AllNormalRooms[I][J])
                    {
                        ServerRoom room = (ServerRoom)obj;
                        if (room.dwIP == Pub.PROXY_SERVER_IP_DW)
                        {
                            arrTemp.Add(room);
                        }
                    }

                    foreach (object obj in arrTemp)
                    {
                        AllNormalRooms[I][J].Remove(obj);
                    }
                    AllNormalRooms[I][J].InsertRange(0, arrTemp);
                }
            }
        }

        /// <summary>
        /// Uses the same sort-then-move-proxies-forward steps as SortLevelSvrLst, applied to each
        /// of the six private lists.
        /// </summary>
        internal void SortPrivateRoomLst()
        {
            RoomUserCntComparer cmp = new RoomUserCntComparer();
            ArrayList arrTemp;
            for (int I = 0; I < 6; I++)
            {
                AllPrivateRooms[I].Sort(cmp);
                arrTemp = new ArrayList();      //如果2个相同的代理ip 约战和快速进入都需要同时出现在前面,因此排序后再处理
                arrTemp.Clear();
                foreach (object obj in AllPrivateRooms[I])
                {
                    ServerRoom room = (ServerRoom)obj;
                    if (room.dwIP == Pub.PROXY_SERVER_IP_DW)
                    {
                        arrTemp.Add(room);
                    }
                }
                foreach (object obj in arrTemp)
                {
                    AllPrivateRooms[I].Remove(obj);
                }
                AllPrivateRooms[I].InsertRange(0, arrTemp);
            }
        }

        private class RoomUserCntComparer : IComparer
        {
            #region IComparer 成员
            /// <summary>
            /// Negating the difference sorts in descending order: a with 3 users and b with 10
            /// gives 7, so a is placed after b.
            /// </summary>
            public int Compare(object a, object b)
            {
                ServerRoom _a = a as ServerRoom;
                ServerRoom _b = b as ServerRoom;
                return -(_a.users - _b.users);
            }
            #endregion
        }
    }
}
