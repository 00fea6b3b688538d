namespace Eldeto.DDZ4P
{
    /// <summary>
    /// Bid acts; the value is the one-based act PlayerNodeShow.ShowPlayerAct draws.
    /// </summary>
    public enum CallCOND
    {
        Call_Act_Pass = 1
    }
}
