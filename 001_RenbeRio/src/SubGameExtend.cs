/// <summary>
/// Extension method that copies fields from one SubGameInfo into another, either unconditionally or
/// only when both have the same inner version.
/// </summary>
public static class SubGameExtend
{
    /// <summary>
    /// 把source的信息赋值给target
    /// </summary>
    public static void Copy(this SubGameInfo target, SubGameInfo source, bool resetTargetVersion,bool ignoreVersion)
    {
        if (source == null)
        {
            return;
        }
        if (target == null)
        {
            // The new object is assigned only to the local parameter, so a caller passing a null
            // target gets nothing back.
            target = new SubGameInfo();
        }
        if (ignoreVersion || (target.InnerVersion == source.InnerVersion ))
        {
            target.IsAssetBundle = source.IsAssetBundle;
            target.PkgName = source.PkgName;
            target.URL = source.URL;
            target.Version = source.Version;
            target.GameId = source.GameId;
            target.HasDownload = source.HasDownload;
            target.CNName = source.CNName;
            target.Size = source.Size;
            target.InnerVersion = source.InnerVersion;
            target.GameSceneName = source.GameSceneName;
            target.GameName = source.GameName;
            // The reset runs after the copy, so the target gets every source field except the
            // version, which becomes "0.0", and the inner version, which becomes 0.
            if (resetTargetVersion)
            {
                target.Version = "0.0";
                target.InnerVersion = 0;
            }
        }
    }
}
