/*
 * Base for each downloadable config. A subclass's Init sets the file names, URL, CheckOrder and
 * failure policy, and NeedDownloadConfig compares LocalVersion with the server's version to choose
 * between downloading and moving on. Download saves the file under persistentDataPath by its
 * server name. On success the file is moved to the local name, the subclass's LoadLocalConfig
 * parses it, and the next config in the chain is checked through VersionManager. With
 * IsSingleCheck set, only this one config is handled and the chain is never advanced from here.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;


/// <summary>
/// 多个配置的基本信息类
/// </summary>
public class BaseConfigInfo
{
    /// <summary>
    /// 下载到本地时配置文件的名称
    /// </summary>
    public string ServerConfigName { get; protected set; }

    /// <summary>
    /// 拷贝服务器配置文件到本地后的名称
    /// </summary>
    public string LocalConfigName { get; protected set; }

    /// <summary>
    /// 下载配置失败后时是否继续后续下载
    /// </summary>
    public bool ContinueWhenFailDownload { get; protected set; }

    /// <summary>
    /// 本地配置文件的版本
    /// </summary>
    public virtual int LocalVersion { get; protected set; }

    /// <summary>
    /// 服务器配置文件的URL
    /// </summary>
    public string Url { get; protected set; }

    /// <summary>
    /// Passed to VersionManager so it can pick the config that follows this one.
    /// </summary>
    public ConfigCheckOrder CheckOrder { get; protected set; }

    public bool IsSingleCheck { get; set; }

    public virtual void Init()
    {
    }

    protected virtual void LoadLocalConfig()
    {
    }

    protected virtual void LoadServerConfig()
    {
    }

    public virtual
 bool NeedDownloadConfig(int serverIndex)
    {
        // Only a strictly higher server version downloads: local 2 with server 3 downloads, while
        // local 3 with server 3 moves on.
        if (LocalVersion < serverIndex)
        {
            // 服务器的版本号较大则需要更新
            // 启动下载配置
            Download();
            return true;
        }
        else
        {
            if (IsSingleCheck == false)
            {
                StartNextCheck();// 如果是顺序检测，则开始检测下个配置
            }
            return false;
        }
    }

    public void StartNextCheck()
    {
        VersionManager.Instance.StartNextConfigCheck(CheckOrder);
    }

    public virtual void Download()
    {
        HelperHttp.HttpDownloadInfo downInfo = new HelperHttp.HttpDownloadInfo();
        downInfo.ClearAllSubFiles = false;
        downInfo.DownloadPathDirectory = UnityEngine.Application.persistentDataPath;
        // The same path is rebuilt in DownloadConfigSuccess, so both places rely on
        // ServerConfigName being unchanged between download and success.
        downInfo.DownloadPathFullName = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, ServerConfigName);
        //启动下载
        RenbeRio.Singleton<HelperHttp>.Instance.StartDownloadFileByAysnc(downInfo, Url, DownloadConfigSuccess, DownloadConfigFail);
    }

    /// <summary>
    /// 配置文件下载成功后进行处理
    /// </summary>
    protected virtual void DownloadConfigSuccess()
    {
        // 将下载到本地的内容替换成persistentDataPath目录下的(local)文件
        RenbeRio.Helper.HelperFile.MoveFile(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, ServerConfigName), System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, LocalConfigName), true);
        // Removes any file left at the server-name path, so only the local-name copy remains for
        // LoadLocalConfig.
        RenbeRio.Helper.HelperFile.DeleteFile(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, ServerConfigName));
        // 加载本地的内容到内存
        LoadLocalConfig();

        if (IsSingleCheck == false)
        {
            StartNextCheck();// 启动下一个子游戏检测
        }
    }

    protected virtual void DownloadConfigFail(object result)
    {
        // A single check ends here whatever ContinueWhenFailDownload says; in a chained check, a
        // false value stops the chain at this config.
        if (IsSingleCheck == true)
        {
            return;
        }
        if (ContinueWhenFailDownload == true)
        {
            StartNextCheck();// 如果失败后可以继续检测则继续开始检测
        }
    }
}
