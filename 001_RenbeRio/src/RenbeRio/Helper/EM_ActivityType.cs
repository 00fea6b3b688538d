/*
 * Eight activity kinds; None is zero, so an unset value reads None.
 */
namespace RenbeRio.Helper
{
    public enum EM_ActivityType
    {
        None,
        Web,
        JumpGame,
        JumpRoom,
        Recharge,
        Share,
        BindWechat,
        WechatOffical,
    }
}
