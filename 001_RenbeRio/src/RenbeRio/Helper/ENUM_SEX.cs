/*
 * Two values: MALE is zero and FEMALE is one.
 */
namespace RenbeRio.Helper
{
    public enum ENUM_SEX
    {
        MALE,
        FEMALE,
    }
}
