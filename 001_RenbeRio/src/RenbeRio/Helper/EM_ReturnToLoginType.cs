/*
 * Return-to-login reasons; None, zero, is the unset value.
 */
namespace RenbeRio.Helper
{
    public enum EM_ReturnToLoginType
    {
        None,
        LoginDuplicated,
        GetUserDataError,
        LoginOut,
        Other,
    }
}
