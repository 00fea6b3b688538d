namespace RenbeRio.Modules
{
    /// <summary>
    /// The tab a match room view opens on.
    /// </summary>
    public enum MatchRoomTab
    {
        Info,
    }
}
