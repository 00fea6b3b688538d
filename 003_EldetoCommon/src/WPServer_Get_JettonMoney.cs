/*
 * Pairs a chip-count request with its reply. The request is a 4-byte user ID then a 2-byte game
 * ID. The reply is three ints, result, chip count and strongbox amount, 12 bytes read in that
 * order.
 */
namespace Eldeto.Common
{
	//返回筹码数量请求包
	public class WPServer_Get_JettonMoney: BasePacker
	{
		public const int	_SIZE = sizeof(uint)+ sizeof(ushort);

		public uint			dwUserID;
		public ushort		wGameID;

		protected override void packMsgBody()
		{
			packField(dwUserID);
			packField(wGameID);
		}
	}

	//返回筹码请求
	public class WPServer_Res_JettonMoney: BasePacker
	{
		public const int	_SIZE = sizeof(int) + sizeof(int) + sizeof(int) ;
		public enum _RES
		{
            eFail       = -1,           // 失败
            eSuccess    = 0,            // 成功
		}
		
		public int			iRes;				// 返回结果
		public int			iJettonMoney;		// 筹码数量
		public int			iBankMoney;			// 保险柜数量
		
		protected override void unpackMsgBody()
		{
			base.unpackField(ref iRes);
			base.unpackField(ref iJettonMoney);
			base.unpackField(ref iBankMoney);
		}
		
		/// <summary>
		/// True only for iRes 0. The chip and strongbox values are read whatever the result.
		/// </summary>
		public bool Success
		{
			get
			{
				return iRes == (int)_RES.eSuccess;
			}
		}
	}
	
}
