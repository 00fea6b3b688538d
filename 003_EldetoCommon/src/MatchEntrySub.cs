namespace Eldeto.Common
{
    /// <summary>
    /// Sign-up state of one match entry.
    /// </summary>
    public class MatchEntrySub
    {
        public int signUpNum;
    }
}
