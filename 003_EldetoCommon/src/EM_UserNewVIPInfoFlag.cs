namespace Eldeto.Common
{
    /// <summary>
    /// Bits of Update_UserNewVIPInfo_Res.iUpdateflag that a recharge sets: gold and gold ingots as
    /// in its UPDATE_FLAG, and 0x1, the bit UPDATE_FLAG leaves free, for the cash (RMB) paid.
    /// </summary>
    public enum EM_UserNewVIPInfoFlag
    {
        emUserNewVIPInfoFlag_RMB = 0x1,
        emUserNewVIPInfoFlag_GoldIngot = Update_UserNewVIPInfo_Res.UPDATE_FLAG.enGoldIngot,
        emUserNewVIPInfoFlag_Gold = Update_UserNewVIPInfo_Res.UPDATE_FLAG.enGold,
    }
}
