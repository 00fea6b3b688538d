/*
 * Gives alternative names to update flags, each taking its value from UPDATE_FLAG so both names
 * stand for the same number when read as int.
 */
namespace Eldeto.Common
{
    public partial class Update_UserNewVIPInfo_Res
    {
        /// <summary>
        /// HallModule 所用的更新标志名，与 UPDATE_FLAG 同值
        /// </summary>
        public enum EM_Update_UserNewVIPInfo_Flag : int
        {
            UPDATE_GOLDINGOTS = UPDATE_FLAG.enGoldIngot,
            UPDATE_NEW_VIP_LEVEL = UPDATE_FLAG.enVipLevel,
            UPDATE_NEW_VIP_FLAG = UPDATE_FLAG.enNewVIP,
            UPDATE_NEW_VIP_ACTIVE_FLAG = UPDATE_FLAG.enNewVIPActive,
            UPDATE_NEW_VIP_POINTS = UPDATE_FLAG.enNewVIPPoint,
            UPDATE_NEW_VIP_EXPIRE = UPDATE_FLAG.enNewVIPExpireTime,
            UPDATE_GOLD = UPDATE_FLAG.enGold,
            UPDATE_REALNAME = UPDATE_FLAG.enRealName,
        }
    }
}
