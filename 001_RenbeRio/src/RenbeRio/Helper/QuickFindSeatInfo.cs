namespace RenbeRio.Helper
{
    /// <summary>
    /// The seat a quick find picked: whether one was found, its table and chair, and whether the
    /// avatar is shown on it.
    /// </summary>
    public struct QuickFindSeatInfo
    {
        public bool Found;
        public int Table;
        public int Chair;
        public bool ShowAvatar;
    }
}
