namespace Eldeto.DDZ4P
{
    /// <summary>
    /// Sub ids of the requests sent under GameServerToClient.HALL.
    /// </summary>
    public enum HALL
    {
        GM_HALL_USER_CHAT = 86,
        GS_HALL_Find_Seat_RQ = 242
    }
}
