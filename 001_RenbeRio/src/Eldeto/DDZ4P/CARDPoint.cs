namespace Eldeto.DDZ4P
{
    /// <summary>
    /// Server point index: 3 is 0 up to 2 at 12, the jokers 13 and 14; cpInvalid marks an empty
    /// index.
    /// </summary>
    public enum CARDPoint
    {
        cp3 = 0,
        cpInvalid = 15
    }
}
