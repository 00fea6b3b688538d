/*
 * Four coupon task kinds, Sign zero through JumpRoom three.
 */
namespace RenbeRio.Helper
{
    public enum CouponTaskType
    {
        Sign,
        BindWechat,
        JumpGame,
        JumpRoom,
    }
}
