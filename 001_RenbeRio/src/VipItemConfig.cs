/*
 * Config entry for the recharge config. Init sets the server and local XML names and the download
 * URL under the platform download path, and allows checking to continue after a failed download.
 * After a successful download it loads the local copy into ShopModel.TRechargeInfo and starts the
 * next check. On failure it shows the HTTP error and moves on only when ContinueWhenFailDownload
 * is set. A single check skips both.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Eldeto.Common;
using System.IO;
using UnityEngine;

internal class VipItemConfig : BaseConfigInfo
{
    public VipItemConfig()
    {

    }

    /// <summary>
    /// 返回当前本地版本号
    /// </summary>
    public override int LocalVersion
    {
        get
        {
            return 0;
        }
    }

    public override void Init()
    {
        ServerConfigName = "RechargeConfig.xml";
        LocalConfigName = "LocalRechargeConfig.xml";
        ContinueWhenFailDownload = true;

        Url = StringUtils.Contact(HelperFile.Platform_DownloadPathWithSlash, "RechargeConfig.xml");
    }

    /// <summary>
    /// 请求配置成功
    /// </summary>
    protected override void DownloadConfigSuccess()
    {
        base.DownloadConfigSuccess();

        LoadLocalConfig();

        StartNextCheck();

    }
    /// <summary>
    /// 请求配置失败
    /// </summary>
    /// <param name="result"></param>
    protected override void DownloadConfigFail(object result)
    {
        //如果是检查单个配置，直接跳出
        if (IsSingleCheck)
        {
            // A single check returns without showing an error or starting the next check.
            return;
        }
        if (ContinueWhenFailDownload)
        {
            // With ContinueWhenFailDownload set, the error is shown and the chain still advances.
            // Without it, only the error is shown and the chain stops here.
            Singleton<VersionManager>.Instance.ShowHttpError((HttpDownloadResultInfo)result, false, null, "确定");
            StartNextCheck();
        }
        else
        {
            Singleton<VersionManager>.Instance.ShowHttpError((HttpDownloadResultInfo)result, false, null, "确定");
        }
    }

    protected override void LoadLocalConfig()
    {
        var readStr = Singleton<ResourceManager>.Instance.LoadConfigTextFromPersistent(LocalConfigName);
        if (string.IsNullOrEmpty(readStr))
        {
            return;
        }

        // If deserialization yields null, the error is logged and the local file is kept. Only a
        // successful read deletes it.
        ShopModel.Singleton.TRechargeInfo = Singleton<HelperXml>.Instance.Deserialize<RechargeInfo>(readStr);
        if (ShopModel.Singleton.TRechargeInfo == null)
        {
            DebugLog.LogErr("LoadLocalRechargeConfig -->Fail To Deserialize Persistent RechargeConfig:{0}", readStr);
            return;
        }

        //成功读取本地之后，就删除本地的文件，只留基础文件
        var lastPath = Path.Combine(Application.persistentDataPath, LocalConfigName);
        HelperFile.DeleteFile(lastPath);
    }

}
