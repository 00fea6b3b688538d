/*
 * Two shop kinds: Shop is zero, Recharge is one.
 */
namespace RenbeRio.Helper
{
    public enum EM_ShopType
    {
        Shop,
        Recharge,
    }
}
