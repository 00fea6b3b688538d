namespace Eldeto.Common
{
    /// <summary>
    /// Main ids of the messages a table sends: hall requests and the card game's own.
    /// </summary>
    public enum GameServerToClient
    {
        HALL = 4,
        DDZ = 18
    }
}
