/*
 * Declares experience data for a user update, with NOW_EXPERIENCE nested as the current-value
 * block inside WP_WPServer_UpdateExperience; neither class overrides pack or unpack.
 */
using  Eldeto.Common;

namespace Eldeto.Common{
	//////////////////////////////////////////////////////////////////////////
	public class NOW_EXPERIENCE : BasePacker
	{ 
		public uint				dwBeginExperience;				//经验值
		public ushort			wThisExperience;				//本次增加经验值
		public ushort			wCurrExperience;				//当前经验值
		public byte				byDegreeID;						//更新后经验等级
	};
	/// <summary>
	/// 给客户端更新用户的经验值
	/// </summary>
	public class WP_WPServer_UpdateExperience : BasePacker
	{
		public uint				_userID;		    //玩家ID
		public int				eExperienceFee;	    //负值：支付报名费；正值：赢取奖励	
		public NOW_EXPERIENCE	nowItem;			//当前经验值	
	};
}
