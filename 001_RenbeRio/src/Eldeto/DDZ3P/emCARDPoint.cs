namespace Eldeto.DDZ3P
{
    /// <summary>
    /// Row of a point in the bit-packed card form: the 2 is 0, the ace 12, the jokers 13 and 14.
    /// </summary>
    public enum emCARDPoint
    {
        cp2 = 0,
        cp6 = 4,
        cp10 = 8,
        cpJa = 13
    }
}
