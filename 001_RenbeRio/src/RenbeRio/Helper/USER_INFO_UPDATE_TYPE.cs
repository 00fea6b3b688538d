namespace RenbeRio.Helper
{
    /// <summary>
    /// Bits of Update_UserNewVIPInfo_Res.iUpdateflag: gold and gold ingots as in its UPDATE_FLAG,
    /// and 0x1, the bit UPDATE_FLAG leaves free, for a recharge in cash.
    /// </summary>
    public static class USER_INFO_UPDATE_TYPE
    {
        public const int eUpdateFields_FortuneCash = 0x1;
        public const int eUpdateFields_GoldIngots = (int)Eldeto.Common.Update_UserNewVIPInfo_Res.UPDATE_FLAG.enGoldIngot;
        public const int eUpdateFields_Gold = (int)Eldeto.Common.Update_UserNewVIPInfo_Res.UPDATE_FLAG.enGold;
    }
}
