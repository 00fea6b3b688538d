/*
 * Describes the match-rooms config download: server and local file names, continuing the check
 * chain after a failed download, and a URL built from the server file name. LocalVersion is fixed
 * at 0, so any positive server version triggers a download.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using RenbeRio.Attribute;

class MatchRoomsConfig : BaseConfigInfo
{
    public override void Init()
    {
        ServerConfigName = "MatchRoomsConfig.txt";
        LocalConfigName = "LocalMatchRoomsConfig.txt";
        ContinueWhenFailDownload = true;
        Url = HelperFile.GetDownloadVersionPath(ServerConfigName);
    }

    protected override void LoadLocalConfig()
    {
        var strMatchRoomsInfo = ResourceManager.Instance.LoadConfigTextFromPersistent(LocalConfigName);
        if (string.IsNullOrEmpty(strMatchRoomsInfo))
        {
            return;
        }
    }

    public override int LocalVersion
    {
        get
        {
            return 0;
        }
    }
}
