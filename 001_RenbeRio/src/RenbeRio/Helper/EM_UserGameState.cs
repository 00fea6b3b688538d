/*
 * Only None, value zero, is defined; any other number cast in stays unnamed.
 */
namespace RenbeRio.Helper
{
    public enum EM_UserGameState
    {
        None,
    }
}
