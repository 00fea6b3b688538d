/*
 * Keeps the sub-game list in SubGameManager.SubGamesConfig, whose VersionIndex serves as this
 * config's local version. Init reads the stored local file at once, so the version is known before
 * NeedDownloadConfig compares it with the server's. The download URL is built from a different
 * file name than the one the file is saved under.
 */
using System;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using System.IO;
using UnityEngine;
using RenbeRio.Attribute;

public class SubGameListConfig : BaseConfigInfo
{
    public override int LocalVersion
    {
        get
        {
            // Reports 0 until a list has been parsed, so the first check downloads whenever the
            // server version is positive.
            return RenbeRio.Singleton<SubGameManager>.Instance.SubGamesConfig == null ? 0 : RenbeRio.Singleton<SubGameManager>.Instance.SubGamesConfig.VersionIndex;
        }
    }

    public override void Init()
    {
        ServerConfigName = "ServerGameListsConfig.txt";
        LocalConfigName = "LocalGameListsConfig.txt";
        Url = HelperFile.GetDownloadVersionPath("GameListsConfig.txt");
        ContinueWhenFailDownload = true;
        CheckOrder = ConfigCheckOrder.GameLists;
        // Unlike the other configs, LoadLocalConfig here never deletes the local file, so every
        // Init can read it again.
        LoadLocalConfig();
    }

    protected override void LoadLocalConfig()
    {
        var strLocalGameLists = ResourceManager.Instance.LoadConfigTextFromPersistent(LocalConfigName);
        if (string.IsNullOrEmpty(strLocalGameLists))
        {
            DebugLog.LogErr("LoadLocalConfig fail(SubGameListConfig), txt is empty");
            return;
        }

        try
        {
            DebugLog.Log("GameListsConfig.txt = {0}", strLocalGameLists);
            RenbeRio.Singleton<SubGameManager>.Instance.SubGamesConfig = HelperJson.ToObject<SubGameConfig>(strLocalGameLists);
        }
        catch (Exception ex)
        {
            // If deserializing throws, the assignment is skipped and SubGamesConfig keeps whatever
            // it held before.
            DebugLog.LogException("Deserialize LocalGamelistConfig Fail", ex);
        }

        if (RenbeRio.Singleton<SubGameManager>.Instance.SubGamesConfig == null)
        {
            DebugLog.LogErr("LoadLocalGamelistConfig -->Fail To Deserialize Persistent SubGamesConfig:{0}", strLocalGameLists);
        }
    }
}
