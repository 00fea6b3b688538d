/*
 * DebugConfig through CouponTaskConfig are 2 to 4, here and in ConfigCheckOrder.
 */
namespace RenbeRio.Helper
{
    public enum EM_VersionUpdateType
    {
        GameLobby,
        ABGameConfig,
        DebugConfig,
        ActivityConfig,
        CouponTaskConfig,
    }
}
