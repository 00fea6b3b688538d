namespace Eldeto.Common
{
    /// <summary>
    /// One row of a match rank list. It is only held in MatchData.RankList; no caller reads a
    /// field of it.
    /// </summary>
    public class MatchRank_Unit
    {
    }
}
