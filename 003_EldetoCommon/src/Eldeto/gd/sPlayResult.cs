/*
 * Unpacks the server's reply to a card play: one field read into FailReason, which FailInfo turns
 * into text by indexing FAIL_INFO, with "UNKNOWN ERROR" for any value past the table's five
 * entries.
 */
namespace Eldeto.gd
{
	using Eldeto.Common;
	

	// 出牌 返回
	public class sPlayResult : BasePacker
	{
		public const int _SIZE = 1; 

		private PlayFailResult _FailReason;  // PlayFailResult casted byte
		public PlayFailResult FailReason
		{
			get { return _FailReason; }
		}

		public string FailInfo
		{
			get
			{
				if ((byte)_FailReason >= FAIL_INFO.Length)
				{
					return "UNKNOWN ERROR";
				}
				return FAIL_INFO[(byte)_FailReason];
			}
		}

		private readonly string[] FAIL_INFO = new string[]
		{
			"玩家打出手中不存在的牌",
			"玩家出牌不合理(牌型不一致/出牌比之前的牌小)",
			"玩家在非出牌阶段出牌",
			"还没轮到该玩家出牌",
			"牌数据非法",
		};

		protected override void unpackMsgBody()
		{
			this.unpackField(ref _FailReason);
		}
	}

}
