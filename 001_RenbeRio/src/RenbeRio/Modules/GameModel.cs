/*
 * Holds the player's current server, game, table, seat and watcher state, plus the
 * heartbeat-recovery flag, in one static instance that BaseGameController reads and resets.
 */
using Helper;
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine;

namespace RenbeRio.Modules
{
	/// <summary>
	/// 游戏房间数据
	/// </summary>
	class GameModel: BaseGameModel
	{
		/// <summary>
		/// Created once when the class is first used; there is no public constructor call elsewhere
		/// in this class.
		/// </summary>
		public static readonly GameModel Singleton = new GameModel();

        /// <summary>
        /// 是否正在处理心跳丢失消息
        /// </summary>
	    public bool IsHandlingHeartMissedMsg { get; set; }
                
		/// <summary>
		/// 玩家当前的房间ID
		/// </summary>
		public int ServerId { get; private set; }

        /// <summary>
        /// 玩家当前房间类型
        /// </summary>
	    public int GameId { get; private set; }

		/// <summary>
		/// 玩家当前的桌子ID
		/// </summary>
		public int TableId { get; private set; }

		/// <summary>
		/// 玩家当前的位置ID
		/// </summary>
		public int SeatId { get; private set; }

		/// <summary>
		/// 如果是旁观者，需要设置这个
		/// </summary>
		public User IsWatcher;

		/// <summary>
		/// 玩家当前的状态
		/// </summary>
        public EM_UserGameState UserGameState = EM_UserGameState.None;
        

		/// <summary>
		/// Clears only the watcher and the user state. The server, game, table and seat ids keep
		/// their values until InitRoomData or InitData is called.
		/// </summary>
		public void Reset()
		{
			IsWatcher = null;
			UserGameState = EM_UserGameState.None;
		}

		public void InitData(int tableId, int seatId)
		{
			TableId = tableId;
			SeatId = seatId;
		}

	    public void InitRoomData(int gameId, int serverId)
	    {
	        ServerId = serverId;
            GameId = gameId;
	    }

	    public bool HasNet
	    {
	        // Read live from Unity on every access, so it reflects reachability at that moment.
	        get { return Application.internetReachability != NetworkReachability.NotReachable; }
	    }
	}
}

namespace RenbeRio.Modules
{
    public class BaseGameModel : BaseModel
    {
        public static bool IsMatchGaming { get; set; }
    }
}
