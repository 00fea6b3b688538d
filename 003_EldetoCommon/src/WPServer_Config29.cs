/*
 * Builds a table-configuration message: the constructor fills the score limit, at most one
 * IP-restriction flag and a zero-padded password, and packMsgBody writes the fields in declaration
 * order into a 32-byte body.
 */
namespace Eldeto.Common
{
	public class WPServer_Config29 : BasePacker
	{
		public 	const int		_PSW_LEN = 17;							//密码长度
		/// <summary>
		/// 32 = 4-byte int + 1 + 2 + 1 + 1 + 2 + 1 + 1 + 1 + 1 + 17 password bytes, matching the
		/// pack order.
		/// </summary>
		public 	const int		_SIZE = 32;	//长度
		public int		lMinScore;			/// 用户分数限制
		public byte		bUpdateGamePSW;		/// 更新游戏密码
		public ushort	wDifScore;			/// 积分差距
		public byte		bMaxCut;			/// 掉线率
		public byte		bLimitIP_3;			/// 是否禁止相同IP三段坐下
		public ushort	wMinNetSpeed;		/// 最低网速
		public byte		bLimitIP;			/// 是否禁止相同IP四段坐下
		public byte		bAllowInvite;		/// 是否允许邀请
		public byte		bMaxRunAway;		/// 逃跑率
		public byte		bAllowPrivateChat;	/// 是否允许私聊
		public byte[]	gamePSW	= new byte[_PSW_LEN];//密码
		public WPServer_Config29(int iMinScore, byte byIPLimit, byte[] psw)
		{
			lMinScore = iMinScore;
			// Only 3 or 4 sets a flag; any other value leaves both IP limits at 0.
			if(3 == byIPLimit)
				bLimitIP_3 = 1;
			else if(4 == byIPLimit)
				bLimitIP = 1;
			bUpdateGamePSW	= 1;
			int nLen = psw.Length;
			// A password of 17 or more bytes is cut to 16, so gamePSW[16] stays 0; for example, 20
			// bytes in copies 16.
			if(nLen>=_PSW_LEN)
				nLen = 16;
			for(int i=0;i<nLen;++i)
				gamePSW[i] = psw[i];
		}
		public WPServer_Config29()
		{
		}
		public string GamePSW
		{
			get
			{
				return Utils.BytesToString(gamePSW);
			}
		}
		protected override void packMsgBody()
		{
			packField(lMinScore);
			packField(bUpdateGamePSW);
			packField(wDifScore);
			packField(bMaxCut);
			packField(bLimitIP_3);
			packField(wMinNetSpeed);
			packField(bLimitIP);
			packField(bAllowInvite);
			packField(bMaxRunAway);
			packField(bAllowPrivateChat);
			packField(gamePSW);
		}
	}
}
