/*
 * Two alignments; Center is zero, the value of an unset field.
 */
namespace RenbeRio.Helper
{
    public enum AlignType
    {
        Center,
        Right,
    }
}
