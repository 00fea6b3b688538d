/*
 * Loads the activity list into ActivityModel. Init names the server and local files and builds the
 * download URL. The base class downloads when the server version is higher than LocalVersion, and
 * LoadLocalConfig parses the moved file into a dictionary of ActivityInfo keyed by string.
 */
using System.Collections.Generic;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using System.IO;
using UnityEngine;
using RenbeRio.Attribute;


class ActivityConfig : BaseConfigInfo
{
    public override void Init()
    {
        ServerConfigName = "ActivityConfig.txt";
        LocalConfigName = "LocalActivityConfig.txt";
        ContinueWhenFailDownload = true;
        CheckOrder = ConfigCheckOrder.ActivityConfig;
        Url = HelperFile.GetDownloadVersionPath(ServerConfigName);
    }

    protected override void LoadLocalConfig()
    {
        var strAllActivitis = ResourceManager.Instance.LoadConfigTextFromPersistent(LocalConfigName);
        if(string.IsNullOrEmpty(strAllActivitis))
        {
            return;
        }
        
        DebugLog.Log(strAllActivitis);
        // The local file is deleted before parsing, so text that fails to deserialize is gone from
        // disk and survives only in the error log.
        HelperFile.DeleteFile(Path.Combine(Application.persistentDataPath, LocalConfigName));
        ActivityModel.Singleton.AllActivities = HelperJson.ToObject<Dictionary<string,ActivityInfo>>(strAllActivitis);
        if (ActivityModel.Singleton.AllActivities==null)
        {
            DebugLog.LogErr("LoadLocalActivityConfig -->Fail To Deserialize Persistent ActivityConfig:{0}", strAllActivitis);
        }
    }

    /// <summary>
    /// Always 0, so any server version above 0 triggers a download; for example, server version 1
    /// gives 0 &lt; 1.
    /// </summary>
    public override int LocalVersion
    {
        get
        {
            return 0;
        }
    }
}
