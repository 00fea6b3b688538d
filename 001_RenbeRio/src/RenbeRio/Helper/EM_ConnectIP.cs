/*
 * Eight members; None, zero, is the value of an unset field.
 */
namespace RenbeRio.Helper
{
    public enum EM_ConnectIP
    {
        None,
        Inner_226,
        Inner_227,
        Inner_207,
        Inner_136_227,
        Inner_107_227,
        Outer_90,
        Outer_101,
    }
}
