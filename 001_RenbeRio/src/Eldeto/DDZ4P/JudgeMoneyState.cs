namespace Eldeto.DDZ4P
{
    /// <summary>
    /// Results of CommonManager.JudgeMoneyInGame.
    /// </summary>
    public enum JudgeMoneyState
    {
        Nomal = 0,
        None = 1,
        TooLess = 2,
        TooNumerous = 3
    }
}
