namespace Eldeto.DDZ4P
{
    /// <summary>
    /// Table phases in the order a round runs; the code compares them with &lt; and &gt;, and the
    /// packets carry them as four bytes.
    /// </summary>
    public enum emGameStateDDZ
    {
        gsNull = 0,
        gsBegin = 1,
        gsCall = 2,
        gsDouble = 3,
        gsSelPlayMode = 4,
        gsPlaying = 5,
        gsEnd = 6
    }
}
