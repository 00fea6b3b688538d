/*
 * Login view modes: NoAccoutRecord is zero, ChangeAccount is one.
 */
namespace RenbeRio.Helper
{
    public enum EM_LoginViewType
    {
        NoAccoutRecord,
        ChangeAccount,
    }
}
