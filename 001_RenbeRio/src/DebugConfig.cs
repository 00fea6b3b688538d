/*
 * Downloads the debug settings and parses them into PermanentModel.DebugInfo through the base
 * download flow.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using System.IO;
using UnityEngine;
using RenbeRio.Attribute;

class DebugConfig : BaseConfigInfo
{
    public override void Init()
    {
        ServerConfigName = "DebugConfig.txt";
        LocalConfigName = "LocalDebugConfig.txt";
        ContinueWhenFailDownload = true;
        CheckOrder = ConfigCheckOrder.DebugConfig;
        Url = HelperFile.GetDownloadVersionPath(ServerConfigName);
    }

    protected override void LoadLocalConfig()
    {
        var strDebugConfig = ResourceManager.Instance.LoadConfigTextFromPersistent(LocalConfigName);
        if (string.IsNullOrEmpty(strDebugConfig))
        {
            return;
        }        

        PermanentModel.DebugInfo = HelperJson.ToObject<DebugConfigInfo>(strDebugConfig);
        if (PermanentModel.DebugInfo == null)
        {
            DebugLog.LogErr("LoadLocalDebugConfig -->Fail To Deserialize Persistent DebugConfig:{0}", strDebugConfig);
            // Returning before the delete keeps the local file on disk when parsing fails; only a
            // successful parse removes it.
            return;
        }
        HelperFile.DeleteFile(Path.Combine(Application.persistentDataPath, LocalConfigName));
    }

    /// <summary>
    /// Always 0, so any positive server version triggers a download.
    /// </summary>
    public override int LocalVersion
    {
        get
        {
            return 0;
        }
    }
}
