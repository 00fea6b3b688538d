namespace Eldeto.DDZ3P
{
    /// <summary>
    /// Colour column in the bit-packed card form, 0 to 3.
    /// </summary>
    public enum emCOLORType
    {
        clSpade = 0
    }
}
