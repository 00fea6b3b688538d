namespace Eldeto.DDZ3P
{
    /// <summary>
    /// Table phases of the three-player game in the order a round runs.
    /// </summary>
    public enum GameStateType
    {
        GameStart = 0,
        Begin = 1,
        CallScore = 2,
        Redouble = 3,
        PlayCard = 4,
        GameEnd = 5
    }
}
