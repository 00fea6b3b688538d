/*
 * Kinds of PVP prop; the discount coupon is the only one.
 */
namespace RenbeRio.Helper
{
    public enum PVPProp
    {
        PVP_PROP_DISCOUNT_COUPON,
    }
}
