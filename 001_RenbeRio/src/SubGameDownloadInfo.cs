/*
 * Describes one part of a lobby or game download, tagged with an order value. Each subclass builds
 * its HttpDownloadInfo only when HelperFlag.flag_contain accepts the result with that subclass's
 * own value; otherwise DownloadInfo stays null.
 */
using RenbeRio.Helper;

/// <summary>
/// 下载信息
/// </summary> 
public class SubGameDownloadInfo
{
    public HelperHttp.HttpDownloadInfo DownloadInfo;
    public EM_GameDownloadOrder Order;

    public SubGameDownloadInfo() { }

    /// <summary>
    /// Init does nothing here, and none of the subclasses below override it.
    /// </summary>
    public virtual void Init()
    {
    }
}

public class LobbyCommonDownloadInfo : SubGameDownloadInfo
{
    public LobbyCommonDownloadInfo(int result, string url, long size, string dir, string path)
    {
        Order = EM_GameDownloadOrder.LobbyCommonDownloadInfo;
        // The three subclasses test the same result against 1, 2 and 4 respectively, and build
        // identical download records from their arguments when the test passes.
        if (HelperFlag.flag_contain(result, 1))
        {
            DownloadInfo = new HelperHttp.HttpDownloadInfo() { ClearAllSubFiles = false, DownloadPathDirectory = dir, DownloadPathFullName = path, Size = size, Url = url };
        }
    }
}

public class LobbyIndependentDownloadInfo : SubGameDownloadInfo
{
    public LobbyIndependentDownloadInfo(int result, string url, long size, string dir, string path)
    {
        Order = EM_GameDownloadOrder.LobbyIndependentDownloadInfo;
        if (HelperFlag.flag_contain(result, 2))
        {
            DownloadInfo = new HelperHttp.HttpDownloadInfo() { ClearAllSubFiles = false, DownloadPathDirectory = dir, DownloadPathFullName = path, Size = size, Url = url };
        }
    }
}

public class GameDownloadInfo : SubGameDownloadInfo
{
    public GameDownloadInfo(int result, string url, long size, string dir, string path)
    {
        Order = EM_GameDownloadOrder.GameDownloadInfo;
        if (HelperFlag.flag_contain(result, 4))
        {
            DownloadInfo = new HelperHttp.HttpDownloadInfo() { ClearAllSubFiles = false, DownloadPathDirectory = dir, DownloadPathFullName = path, Size = size, Url = url };
        }
    }
}
