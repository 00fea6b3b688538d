/*
 * Five version kinds, Inner_Develope zero through Outer_Sanbox four.
 */
namespace RenbeRio.Helper
{
    public enum EM_VersionType
    {
        Inner_Develope,
        Innner_Beta,
        Outer_Beta,
        Outer_Online,
        Outer_Sanbox,
    }
}
