/*
 * Keeps one process-wide table of game server nodes keyed by game ID, reached through the static
 * Singleton. Nodes go in through AddNode and come back singly from GetNode, or as fresh lists from
 * GetServers and GetServersExcept; Clear empties the table. AddNode never replaces an existing ID,
 * so rebuilding the table from a newer server list means calling Clear first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eldeto.Common
{
    /// <summary>
    /// 因为LIST命令字，每次发送连接后都会返回服务器列表
    /// 为了维护服务器列表的一致性
    /// 将该列表列为单例
    /// </summary>
    public class SCMGameList
    {
        private Dictionary<UInt16, GameNode> gamesDic = new Dictionary<UInt16, GameNode>();

        public static SCMGameList Singleton = new SCMGameList();

        private SCMGameList()
        {
        }

        //增加节点
        public void AddNode(GameNode node)
        {
            // A node whose gameID is already present is ignored, not replaced: adding two nodes
            // with ID 5 keeps the first one.
            if (!gamesDic.ContainsKey(node.gameID))
            {
                gamesDic.Add(node.gameID, node);
            }
        }

        //查询节点
        public GameNode GetNode(UInt16 gameId)
        {
            if (gamesDic.ContainsKey(gameId))
            {
                return gamesDic[gameId];
            }

            return null;
        }


        /// <summary>
        /// 表示所有服务器节点，除去排出的服务器ID
        /// </summary>
        /// <param name="excepts"></param>
        /// <returns></returns>
        public List<GameNode> GetServersExcept(params UInt16[] excepts)
        {
            List<GameNode> result = new List<GameNode>();

            foreach (KeyValuePair<UInt16, GameNode> kvp in gamesDic)
            {
                // A null excepts array matches nothing and yields an empty list. Calling with no
                // arguments passes an empty array and yields every node. Example: for nodes 1, 2
                // and 3, excepts {2} gives nodes 1 and 3.
                if (excepts != null && !excepts.Contains(kvp.Key))
                {
                    result.Add(kvp.Value);
                }
            }

            return result;
        }

        /// <summary>
        /// 表示所有的服务器节点
        /// </summary>
        /// <returns></returns>
        public List<GameNode> GetServers()
        {
            // Returns a new list, so changing it leaves the table alone, but it holds the same
            // node objects.
            List<GameNode> result = new List<GameNode>();

            foreach (GameNode gn in gamesDic.Values)
            {
                result.Add(gn);
            }

            return result;
        }

        public void Clear()
        {
            gamesDic.Clear();
        }

        public override string ToString()
        {
            return string.Format("SCMGameList >>> game count :{0}", gamesDic.Count);
        }
    }


    public class TaskTimeout
    {
    }
}
