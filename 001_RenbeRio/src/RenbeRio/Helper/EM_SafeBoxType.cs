/*
 * Safe box currencies, read through ISafeBox.SafeBoxType; Gold is zero.
 */
namespace RenbeRio.Helper
{
    public enum EM_SafeBoxType
    {
        Gold,
        Jetton,
    }
}
