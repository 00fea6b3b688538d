namespace RenbeRio.Helper
{
    /// <summary>
    /// A safe box of one currency: what it is called, what is deposited and what the player holds.
    /// </summary>
    public interface ISafeBox
    {
        EM_SafeBoxType SafeBoxType { get; }
        string CurrencyName { get; }
        long Deposit { get; }
        long MoneyOfPlayer { get; }
    }
}
