public partial class GamingData
{
    /// <summary>
    /// WatchMark 的取值：观战为 2
    /// </summary>
    public static class WatchType
    {
        public const int WATCH = 2;
    }
}
