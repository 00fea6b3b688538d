/*
 * Downloads the coupon task config and parses it into JYCouponTaskModel's couponConfig. It follows
 * the base flow: compare versions, download, move to the local name, then LoadLocalConfig.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using System.IO;
using UnityEngine;
using RenbeRio.Attribute;

public class CouponTaskConfig : BaseConfigInfo
{
    public override void Init()
    {
        ServerConfigName = "CouponTaskConfig.txt";
        LocalConfigName = "LocalCouponTaskConfig.txt";
        ContinueWhenFailDownload = true;
        CheckOrder = ConfigCheckOrder.CouponTaskConfig;
        Url = HelperFile.GetDownloadVersionPath(ServerConfigName);
    }

    protected override void LoadLocalConfig()
    {
        var strcouponTaskConfig = ResourceManager.Instance.LoadConfigTextFromPersistent(LocalConfigName);
        if(string.IsNullOrEmpty(strcouponTaskConfig))
        {
            return;
        }
        
        DebugLog.Log(strcouponTaskConfig);
        // 释放本地的
        HelperFile.DeleteFile(Path.Combine(Application.persistentDataPath, LocalConfigName));

        // 解析下载到本地persistent目录下的文件
        JYCouponTaskModel.Singleton.couponConfig = HelperJson.ToObject<JYCouponTaskModel.CouponTasks>(strcouponTaskConfig);
        // The file has already been deleted above, so on failure couponConfig stays null and the
        // text survives only in the log.
        if (JYCouponTaskModel.Singleton.couponConfig == null)
        {
            DebugLog.LogErr("LoadLocalCouponTask -->Fail To Deserialize Persistent CouponTaskConfig:{0}", strcouponTaskConfig);
        }
    }

    /// <summary>
    /// Fixed at 0, so every positive server version triggers a download.
    /// </summary>
    public override int LocalVersion
    {
        get
        {
            return 0;
        }
    }
}
