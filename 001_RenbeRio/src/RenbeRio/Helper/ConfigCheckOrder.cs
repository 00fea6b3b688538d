namespace RenbeRio.Helper
{
    /// <summary>
    /// The config files are checked one after another in this order.
    /// </summary>
    public enum ConfigCheckOrder
    {
        Start,
        GameLists,
        DebugConfig,
        ActivityConfig,
        CouponTaskConfig,
        Finish,
    }
}
