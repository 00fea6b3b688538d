/*
 * Recharge order kinds: Normal is zero, Verify is one.
 */
namespace RenbeRio.Helper
{
    public enum EM_RechargeOrderType
    {
        Normal,
        Verify,
    }
}
