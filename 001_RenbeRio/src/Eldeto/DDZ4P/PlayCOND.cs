namespace Eldeto.DDZ4P
{
    /// <summary>
    /// Play acts; the value is the one-based act PlayerNodeShow.ShowPlayerAct draws.
    /// </summary>
    public enum PlayCOND
    {
        Play_Act_PASS = 2
    }
}
