namespace Eldeto.DDZ4P
{
    /// <summary>
    /// Kind of the game-data packet; carried as four bytes.
    /// </summary>
    public enum GAMEDataType
    {
    }
}
