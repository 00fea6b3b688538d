/*
 * Exchange item kinds: NormalItem is zero, VipCard is one.
 */
namespace RenbeRio.Helper
{
    public enum EM_ExchangeItemType
    {
        NormalItem,
        VipCard,
    }
}
