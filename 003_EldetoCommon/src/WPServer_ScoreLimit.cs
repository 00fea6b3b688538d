/*
 * Reads room score limits: a count wUserNum and a 1024-byte block that Items parses into
 * ST_GameScoreLimit records. Each record is a 2-byte server ID and two int limits, 10 bytes, so
 * the block holds at most 102 whole records.
 */
using System.Collections.Generic;

namespace Eldeto.Common
{
    /// <summary>
    /// 进入房间积分要求返回(1024)
    /// </summary>
    public class ST_GameScoreLimit : BasePacker
	{
		public const int _SIZE = 2 + 4 + 4;
		
		public ushort serverID;		//房间编号
		public int iLowLimit;		//各游戏房间低端限制
		public int iHighLimit;		//各游戏房间高端
		
		protected override void unpackMsgBody()
		{
			base.unpackField(ref serverID);
			base.unpackField(ref iLowLimit);
			base.unpackField(ref iHighLimit);
		}
		
		/// <summary>
		/// Prints the limits as a half-open range padded to width 6. For example, serverID 3 with
		/// limits 100 and 5000 shows "limit=[   100,   5000)".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}: serverId={1}, limit=[{2,6}, {3,6})", base.ToString(), serverID, iLowLimit, iHighLimit);
		}
	}	// ST_GameScoreLimit
	
	// 包名: SC
	public class WPServer_ScoreLimitList : BasePacker
    {
        public const int _SIZE = sizeof(ushort) + 1024 * sizeof(byte);

        public byte[] listInfo = new byte[1024];			//database out data

        public ushort wUserNum;
        public List<ST_GameScoreLimit> Items
        {
            get
            {
                return ItemsHelper.GetItems<ST_GameScoreLimit>(listInfo, wUserNum);
            }
        }

        protected override void unpackMsgBody()
        {
            base.unpackField(ref wUserNum);
            base.unpackField(listInfo);
        }

        /// <summary>
        /// Reparses the block through Items on every call.
        /// </summary>
        public override string ToString()
        {
            return FmtHelper.ToString(base.ToString(), Items, true);
        }
    }

    /// <summary>
    /// 进入房间积分要求返回(1024)
    /// </summary>
    public class WPServer_ScoreLimit:WPServer_ScoreLimitList
    {
        /// <summary>
        /// Redeclares _SIZE with the same 1026-byte value, which hides the inherited constant
        /// rather than changing it.
        /// </summary>
        public const int _SIZE = sizeof(ushort) + 1024 * sizeof(byte);
    }
}
