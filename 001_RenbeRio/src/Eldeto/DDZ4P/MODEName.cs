/*
 * Declares one mode name, mnPlay, whose value is 0.
 */
namespace Eldeto.DDZ4P
{
    public enum MODEName
    {
        mnPlay = 0
    }
}
