/*
 * Post head kinds: Json is zero, From is one.
 */
namespace RenbeRio.Helper
{
    public enum EM_HttpPostHead
    {
        Json,
        From,
    }
}
