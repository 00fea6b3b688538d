/*
 * Cut reasons: None is zero, Maintenance one, Other two.
 */
namespace RenbeRio.Helper
{
    public enum EM_GameServerCutReason
    {
        None,
        Maintenance,
        Other,
    }
}
