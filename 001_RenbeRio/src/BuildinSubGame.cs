/*
 * Models a sub-game built into the main package: download paths are emptied, any version counts as
 * current, and NeedDownloadGame always returns false.
 */
using UnityEngine;

/// <summary>
/// 内建子游戏（不分包）
/// </summary>
public class BuildinSubGame : BaseSubGame
{
    public BuildinSubGame(SubGameInfo info,SubGameInfo serverGameInfo) : base(info,serverGameInfo)
    {
        DownloadInfo.ClearAllSubFiles = false;
        DownloadInfo.DownloadPathDirectory = string.Empty;
        DownloadInfo.DownloadPathFullName = string.Empty;
        DownloadToPath = string.Empty;
    }

    protected override bool CheckVersion(int localVersion, int serverVersion)
    {
        return true;
    }

    public override bool NeedDownloadGame()
    {
        return false;
    }
}
