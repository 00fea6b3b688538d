namespace Eldeto.DDZ4P
{
    /// <summary>
    /// Value sent with MODEName.mnPlay: the byte the mode buttons pass to sendSelectMode.
    /// </summary>
    public enum MODEValue
    {
        mvOpenPlay = 1
    }
}
