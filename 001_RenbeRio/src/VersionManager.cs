/*
 * Works out at startup whether the installed app needs a full reinstall, resource patches, or
 * nothing, and then carries that update out. OnCreate loads or rebuilds the local version record,
 * and Init fetches the server's version file. VersionCheck then turns the two records into a
 * HotFixMode. That mode either shows a full-app download dialog or queues patches, which are
 * downloaded one after another, unpacked on a worker thread and recorded one by one into the
 * encrypted local record. Every step is asynchronous and hands control back through
 * JYInitController.Singleton.VersionCheck, so the methods here are re-entered several times during
 * one startup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;
using static RenbeRio.Helper.HelperHttp;

/// <summary>
/// A singleton that holds both version records and all progress state, so there is one update run
/// per process. Its callbacks read and write the fields below between calls.
/// </summary>
public class VersionManager : Singleton<VersionManager>
{
    #region Properties

    public VersionInfo LocalVersionInfo { get; private set; }

    public VersionInfo ServerVersionInfo { get; private set; }

    /// <summary>
    /// Records which full-app prompt was last shown. DownloadApkFailRetry reads it to choose its
    /// dialog, and any other mode makes that method show nothing.
    /// </summary>
    private HotFixMode mHotFixMode = HotFixMode.Normal;

    /// <summary>
    /// The position in mNeedDownLoad of the patch being downloaded. It only moves forward when a
    /// patch succeeds, so a retry through DownloadPatch resumes at the failed patch.
    /// </summary>
    int mDownLoadIndex;
    /// <summary>
    /// The sum of Size over the queued patches; UpdatePatchesProgress divides by it. The ResSize
    /// sum on the next line is only written to the log.
    /// </summary>
    long mPatchesTotalSize;
    long mPatchesResTotalSize;

    /// <summary>
    /// Once true, GetHotFixMode skips the app-version comparisons and goes straight to
    /// CheckPatches. This stops a declined optional update from being offered again in the same
    /// run.
    /// </summary>
    public bool HasCheckedFullApp;
    /// <summary>
    /// Keys into the obscured prefs store that UpdateApp's alternative-update branch reads: a bool
    /// flag and the app version it was saved for.
    /// </summary>
    public const string KEY_NO_UPDATE_TIP_AGAIN = "KEY_NO_UPDATE_TIP_AGAIN";
    const string KEY_NO_UPDATE_TIP_AGAIN_VERSION = "KEY_NO_UPDATE_TIP_AGAIN_VERSION";
    /// <summary>
    /// The total Size of the patches already finished. It is added to the current patch's byte
    /// count so that progress and speed cover the whole batch.
    /// </summary>
    long mDownloadPathchesTotalSize;
    string LocalVersionFileName;
    string ServerVersionFileName;
    string mLocalVersionPath;
    string mServerVersionPath;

    /// <summary>
    /// The baseline for speed readings: the time and byte count at the last sample.
    /// GetDownloadingProgress measures against it, and the progress callbacks move it forward only
    /// when a new speed was computed.
    /// </summary>
    DateTime mLastDownloaDateTime;
    double mLastDownload;
    /// <summary>
    /// A scale applied to patch progress; at 1 the patch download fills the whole bar.
    /// </summary>
    float mDownloadTotalPercent = 1f;

    public static VersionSetting mVersionSetter;

    /// <summary>
    /// Loaded on first use from "Version_Setting" under "Config/". The Unity object bool test also
    /// treats a destroyed asset as missing, so such an asset is loaded again.
    /// </summary>
    public static VersionSetting VersionSetter
    {
        get
        {
            if (!mVersionSetter)
            {
                var prefab = Singleton<ResourceManager>.Instance.Load("Version_Setting", "Config/", false);
                mVersionSetter = prefab as VersionSetting;
            }
            return mVersionSetter;
        }
    }

    /// <summary>
    /// The patches to fetch in this run, in the server's order. UpdateResource rebuilds it, and the
    /// download and unpack steps read it by index.
    /// </summary>
    List<DownLoadInfo> mNeedDownLoad = new List<DownLoadInfo>();

    StartupView mView;

    /// <summary>
    /// Set once the check has reached a state where startup may go on. The public VersionCheck uses
    /// it to skip a second mode computation and only finalize the local record.
    /// </summary>
    public bool VersionChecked = false;

    /// <summary>
    /// Picks the beta prefix in the outer sandbox environment and the normal prefix otherwise. A
    /// missing setting yields an empty string, which makes Init stop and return false.
    /// </summary>
    public string DownloadUrlPrefix
    {
        get
        {
            if (VersionSetter == null)
            {
                DebugLog.LogErr("VersionSetter is null");
                return string.Empty;
            }
            if (GameConfig.Instance.VersionEnvType == EM_VersionType.Outer_Sanbox)
            {
                return VersionSetter.UrlPrefix_BETA;
            }
            return VersionSetter.UrlPrefix;
        }
    }

    /// <summary>
    /// Fetched from the view manager on every access, so each progress call works on the current
    /// "Panel_Init" view.
    /// </summary>
    StartupView InitView
    {
        get
        {
            return Singleton<UIViewManager>.Instance.GetOrCreate<StartupView>("Panel_Init");
        }
    }

    /// <summary>
    /// The two file paths must be set before LoadLocalVersion runs, because it saves to
    /// mLocalVersionPath. The local record therefore exists before Init or any check.
    /// </summary>
    protected override void OnCreate()
    {
        this.LocalVersionFileName = "LocalVersionInfo.txt";
        this.ServerVersionFileName = "ServerVersionInfo.txt";

        mLocalVersionPath = Path.Combine(Application.persistentDataPath, this.LocalVersionFileName);
        mServerVersionPath = Path.Combine(Application.persistentDataPath, this.ServerVersionFileName);
        this.VersionChecked = false;
        LoadLocalVersion();
    }

    #endregion

    #region Init

    /// <summary>
    /// Returns true as soon as the server file download has started. The real outcome comes later
    /// through DownloadConfigSuccess or DownloadConfigFail. It returns false only if the view
    /// setup, the URL prefix or the path lookup fails.
    /// </summary>
    public bool Init()
    {
        string DownloadServerVersionUrl = string.Empty;
        try
        {
            this.InitView.SetProgressVisable(false);
            if (string.IsNullOrEmpty(this.DownloadUrlPrefix))
            {
                return false;
            }
            DownloadServerVersionUrl = HelperFile.GetDownloadVersionPath("VersionInfo.txt");
        }
        catch (Exception e)
        {
            DebugLog.LogException("Init Error: ", e);
            return false;
        }

        // Runs before the server file is fetched, so that bundled archives are unpacked before any
        // patch check looks at the platform folder.
        CheckStreamingAssets();

        HttpDownloadInfo info = new HttpDownloadInfo();
        info.ClearAllSubFiles = false;
        info.DownloadPathDirectory = Application.persistentDataPath;
        info.DownloadPathFullName = this.mServerVersionPath;
        this.DownloadServerConfig(info, DownloadServerVersionUrl);
        return true;
    }

    /// <summary>
    /// Copies each .zip in the streaming folder into persistent storage and unpacks it into the
    /// platform folder, deleting the copy. It then empties the streaming folder, so later launches
    /// find nothing to unpack. It returns false if the folder is missing or any step throws.
    /// </summary>
    bool CheckStreamingAssets()
    {
        try
        {
            string sourcePath = HelperFile.GetStreamingPath();

            DirectoryInfo root = new DirectoryInfo(sourcePath);
            if (!root.Exists)
                return false;
            FileSystemInfo[] fileinfo = root.GetFileSystemInfos();
            foreach (FileSystemInfo f in fileinfo)
            {
                if (f.FullName.EndsWith(".zip"))
                {
                    string persistentPath = Application.persistentDataPath;
                    string filePath = Path.Combine(persistentPath, f.Name);
                    string depressPath = Path.Combine(persistentPath, HelperFile.GetRuntimePlatform());
                    File.Copy(f.FullName, filePath);
                    HelperCompress.DeCompress(filePath, depressPath);
                    HelperFile.DeleteFile(filePath);
                }
            }
            // This runs only after every archive has been handled; an exception earlier jumps to
            // the catch and leaves the folder as it was.
            HelperFile.DeleteAllFilesOfDirectory(sourcePath);
            return true;
        }
        catch (Exception e)
        {
            DebugLog.LogException("CheckStreamingAssets Fail", e);
            return false;
        }
    }

    /// <summary>
    /// Keeps LocalVersionInfo matched to the installed build's version code and writes it back
    /// encrypted. It runs at creation and again after each server-file outcome, so later calls
    /// start from the record already in memory.
    /// </summary>
    void LoadLocalVersion()
    {
        DebugLog.Log("LocalVersionInfo is null ? {0}", LocalVersionInfo == null);
        var versionCode = HelperPlatform.GetVersionCode();

        // On the first call there is no record yet, so a default is built from the running build
        // with resource version 0 and one FullAppInfo for this build.
        if (LocalVersionInfo == null)
        {
            LocalVersionInfo = new VersionInfo();
            LocalVersionInfo.Version = Application.version;
            LocalVersionInfo.Channel = HelperPlatform.GetChannelName();
            LocalVersionInfo.ClientMsgVersion = 20160701;
            LocalVersionInfo.Target = HelperFile.GetRuntimePlatform();
            LocalVersionInfo.MinCapableVersion = 0;
            LocalVersionInfo.InternalAppVersion = versionCode;
            LocalVersionInfo.InternalResVersion = 0;
            LocalVersionInfo.CompileVersion = 0;
            LocalVersionInfo.ResIndex = 0;
            FullAppInfo full = new FullAppInfo();
            full.Version = Application.version;
            full.InternalAppVersion = versionCode;
            LocalVersionInfo.FullAppInfos.Add(full);
        }
        try
        {
            string resourceInfoStr = Singleton<ResourceManager>.Instance.LoadConfigTextFromPersistent(this.LocalVersionFileName);
            // With no saved file, the in-memory record, whether default or existing, becomes the
            // saved one.
            if (string.IsNullOrEmpty(resourceInfoStr))
            {
                HelperJson.SaveEncyptJson(LocalVersionInfo, mLocalVersionPath);
            }
            else
            {
                VersionInfo localTmep = HelperJson.DecyptToObject<VersionInfo>(resourceInfoStr);

                if (localTmep == null)
                {
                    DebugLog.LogErr("VersionManager-->Fail To Deserialize Persistent Local ResourceInfo:{0}", resourceInfoStr);
                    return;
                }
                DebugLog.Log("HelperPlatform.GetVersionCode() = {0},localTmep.InternalAppVersion = {1}", versionCode, localTmep.InternalAppVersion);


                // Example: installed code 12 and saved 10 means a new build was installed, so old
                // platform and Images files are wiped and the in-memory record keeps code 12.
                // Saved 12 adopts the saved record. Saved 14 goes to the rebuild below.
                if (versionCode > localTmep.InternalAppVersion)
                {
                    //全更，清空之前文件
                    var dir = Path.Combine(Application.persistentDataPath, HelperFile.GetRuntimePlatform().ToLower());
                    HelperFile.DeleteAllFilesOfDirectory(dir);
                    var dir3 = Path.Combine(Application.persistentDataPath, "Images");
                    HelperFile.DeleteAllFilesOfDirectory(dir3);
                    LocalVersionInfo.InternalAppVersion = versionCode;
                }
                else if (versionCode == localTmep.InternalAppVersion)
                {
                    LocalVersionInfo = localTmep;
                }
                else
                {
                    // A saved record newer than the installed build is replaced by a fresh default
                    // at resource version 0.
                    LocalVersionInfo = new VersionInfo();
                    LocalVersionInfo.Channel = HelperPlatform.GetChannelName();
                    LocalVersionInfo.ClientMsgVersion = 20160701;
                    LocalVersionInfo.Target = HelperFile.GetRuntimePlatform();
                    LocalVersionInfo.MinCapableVersion = 0;
                    LocalVersionInfo.InternalAppVersion = versionCode;
                    LocalVersionInfo.InternalResVersion = 0;
                    LocalVersionInfo.CompileVersion = 0;
                    LocalVersionInfo.ResIndex = 0;
                    FullAppInfo full = new FullAppInfo();
                    full.Version = Application.version;
                    full.InternalAppVersion = versionCode;
                    LocalVersionInfo.FullAppInfos.Add(full);
                }
                // The display version always follows the running build, whichever branch was
                // taken.
                LocalVersionInfo.Version = Application.version;
                HelperJson.SaveEncyptJson(LocalVersionInfo, mLocalVersionPath);
            }
        }
        catch (Exception e)
        {
            DebugLog.LogException("LoadLocalVersion exp", e);
        }
    }

    #endregion

    #region Check

    /// <summary>
    /// Example: a ResUpdateMode result starts the patch download and returns false. When the
    /// patches are unpacked, JYInitController calls in again; the mode is then Normal, so the
    /// record is finalized and the method returns true.
    /// </summary>
    public bool VersionCheck()
    {
        DebugLog.Log("VersionCheck : {0}", VersionChecked);
        if (VersionChecked)
        {
            //服务器配置检测完毕，刷新本地版本
            this.UpdateLocalVersionAfterChecked();
            return true;
        }
        //1.检查是否需要强制下载全量包
        var mode = GetHotFixMode();
        DebugLog.Log("VersionCheck : {0}", mode);
        this.VersionCheck(mode);

        if (VersionChecked)
        {
            this.UpdateLocalVersionAfterChecked();
        }
        return VersionChecked;
    }

    /// <summary>
    /// A CompileVersion of 0 means no patch has been applied through DeCompressFinish. The server
    /// record is then written as the local file and reloaded through LoadLocalVersion. The server
    /// file and the apk folder are removed in either case.
    /// </summary>
    private void UpdateLocalVersionAfterChecked()
    {
        //兼容没有走补丁的情况      CompileVersion字段更新是 安装补丁，拷贝补丁文件夹，解压完成更新
        if (this.LocalVersionInfo.CompileVersion == 0)
        {
            // Saved encrypted in place of the local file, so the LoadLocalVersion call just after
            // it decrypts the server data as the stored record.
            HelperJson.SaveEncyptJson(this.ServerVersionInfo, mLocalVersionPath);
            this.LoadLocalVersion();
        }
        HelperFile.DeleteFile(this.mServerVersionPath);
        // Clears any downloaded installer once the check has passed.
        HelperFile.DeleteAllFilesOfDirectory(HelperFile.Path_apk);
    }

    /// <summary>
    /// Only Normal, TestMode and Error return true. Every other mode starts an asynchronous step
    /// whose callback calls JYInitController.Singleton.VersionCheck again.
    /// </summary>
    bool VersionCheck(HotFixMode mode)
    {
        switch (mode)
        {
            case HotFixMode.Normal:
                this.VersionChecked = true;
                break;
            case HotFixMode.ResUpdateMode:
                // The download starts before VersionChecked is set to false; its completion
                // re-enters the check later.
                UpdateResource();
                this.VersionChecked = false;
                break;
            case HotFixMode.TestMode:
                this.VersionChecked = false;
                Debug.LogWarning("服务器版本低于本地版本!");
                VersionChecked = true;
                break;
            case HotFixMode.Error:
                //本地先检查本地版本错误，直接进入游戏!
                this.VersionChecked = true;
                break;
            case HotFixMode.HasFullApp_ForceUpdate:
                mHotFixMode = HotFixMode.HasFullApp_ForceUpdate;
                ShowForceUpdateTip();
                this.VersionChecked = false;
                break;
            case HotFixMode.HasFullApp_AlternativeUpdate:
                var cacheVer = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(KEY_NO_UPDATE_TIP_AGAIN_VERSION);
                var couldShow = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(KEY_NO_UPDATE_TIP_AGAIN, false);
                DebugLog.Log("HasFullApp_AlternativeUpdate : show Tip = {0}, versionCache {1}---MinCapableVersion {2}", couldShow, cacheVer,
                    ServerVersionInfo.MinCapableVersion);
                // The tip is skipped only if the flag is set, the saved version is at least the
                // server's MinCapableVersion and the saved version equals the installed app
                // version. Example: saved 20, minimum 18, installed 20 skips it; installed 21
                // shows it.
                if (couldShow && cacheVer >= ServerVersionInfo.MinCapableVersion && cacheVer == LocalVersionInfo.InternalAppVersion)
                {
                    this.HasCheckedFullApp = true;
                    this.VersionChecked = false;
                    JYInitController.Singleton.VersionCheck();
                    return this.VersionChecked;
                }
                mHotFixMode = HotFixMode.HasFullApp_AlternativeUpdate;
                ShowAlternativeUpdateTip();
                this.VersionChecked = false;
                break;
        }
        return this.VersionChecked;
    }

    /// <summary>
    /// Repeats Init's server-file download without the URL-prefix check or the streaming-asset
    /// step, and returns to DownloadServerConfig's callbacks.
    /// </summary>
    bool DownloadTestModeVersionInfo()
    {
        this.InitView.SetProgressVisable(false);
        string DownloadServerVersionUrl = HelperFile.GetDownloadVersionPath("VersionInfo.txt");
        HttpDownloadInfo info = new HttpDownloadInfo();
        info.ClearAllSubFiles = false;
        info.DownloadPathDirectory = Application.persistentDataPath;
        info.DownloadPathFullName = this.mServerVersionPath;
        DownloadServerConfig(info, DownloadServerVersionUrl);
        return true;
    }

    /// <summary>
    /// Uses the server's UpdateLog as the message when present, shown left-aligned. Otherwise it
    /// uses a size message built from ServerVersionInfo.Size.
    /// </summary>
    void ShowForceUpdateTip()
    {
        string leftBtn; string rightBtn; string title; string content;
        var leftAlign = false;
        leftBtn = HelperConfig.Get("btn_quit");
        rightBtn = HelperConfig.Get("btn_update");
        title = HelperConfig.Get("title_updateTip");
        if (!string.IsNullOrEmpty(this.ServerVersionInfo.UpdateLog))
        {
            // Turns literal backslash-n pairs from the server text into real line breaks.
            content = this.ServerVersionInfo.UpdateLog.Replace("\\n", "\n");

            leftAlign = true;
        }
        else
        {
            float size = -1;
            if (this.ServerVersionInfo != null)
            {
                size = this.ServerVersionInfo.Size;
            }
            // Example: a Size of 51200 becomes 50.0 in the message.
            var curSize = size / 1024;
            content = HelperConfig.Get("hotfix_force_update", curSize.ToString("F1"));
        }
        ShowForceUpdateAppDialog(content, title, leftBtn, rightBtn, leftAlign);
    }

    /// <summary>
    /// The OK action starts UpdateApp. The cancel action removes the apk folder and quits, so there
    /// is no way to keep playing.
    /// </summary>
    void ShowForceUpdateAppDialog(string content, string title, string leftBtnDes, string rightBtnDes,
     bool leftAlign)
    {
        string message = content;
        System.Action okCallback = () =>
        {
            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.TIP, BuryingID.EM_ButtonId.TIP_force_update_apk_click_ok, "强更包更新提示:选择更新");
            this.UpdateApp(this.ServerVersionInfo.InternalAppVersion);
        };
        System.Action cancelCallback = () =>
        {
            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.TIP, BuryingID.EM_ButtonId.TIP_force_update_apk_click_cancle, "强更包更新提示:选择退出游戏");
            HelperFile.DeleteAllFilesOfDirectory(HelperFile.Path_apk);
            Application.Quit();
        };
        string btnTitle = title;
        string leftCustomButtonTitle = leftBtnDes;
        string rightCustomButtonTitle = rightBtnDes;
        TextAnchor align = leftAlign ? TextAnchor.MiddleLeft : TextAnchor.MiddleCenter;

        DialogMgr.ShowConfirmViewTwoBtn(message, okCallback, cancelCallback, title: btnTitle,
            leftBtnDes: leftCustomButtonTitle, rightBtnDes: rightCustomButtonTitle,
            canResponse: true, okAutoClose: true, anchor: align);
    }

    /// <summary>
    /// The same message choice as the forced tip, but with play-now and update-now button labels
    /// and a different size message key.
    /// </summary>
    void ShowAlternativeUpdateTip()
    {
        string leftBtn;
        string rightBtn;
        string title;
        string content;
        var leftAlign = false;
        leftBtn = HelperConfig.Get("btn_play_rightnow");
        rightBtn = HelperConfig.Get("btn_update_rightnow");
        title = HelperConfig.Get("title_updateTip");
        content = string.Empty;
        if (!string.IsNullOrEmpty(this.ServerVersionInfo.UpdateLog))
        {
            content = this.ServerVersionInfo.UpdateLog.Replace("\\n", "\n");
            leftAlign = true;
        }
        else
        {
            float size = -1;
            if (this.ServerVersionInfo != null)
            {
                size = this.ServerVersionInfo.Size;
            }
            var curSize = size / 1024;
            content = HelperConfig.Get("hotfix_alternative_update", curSize.ToString("F1"));
        }
        var view = ShowAlternativeUpdateAppDialog(content, title, leftBtn, rightBtn, leftAlign);
    }

    ConfirmView ShowAlternativeUpdateAppDialog(string content, string title, string leftBtnDes, string rightBtnDes,
        bool leftAlign)
    {
        //检测可选包的客户端版本比当前游戏新，弹框提示可选升级
        CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.NONE, BuryingID.EM_EventId.HOTFIX_ALTERNATE_APK_TIP, BuryingID.EM_ViewId.NONE, "可选包更新提示");
        ConfirmView resultView;
        string message = content;
        System.Action okCallback = () =>
        {
            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.TIP, BuryingID.EM_ButtonId.TIP_alternate_update_apk_click_ok, "可选包更新提示:选择更新");
            this.UpdateApp(this.ServerVersionInfo.InternalAppVersion);
        };
        // Declining marks the full-app check done and re-runs the check, which then only looks at
        // patches through CheckPatches.
        System.Action cancelCallback = () =>
        {
            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.TIP, BuryingID.EM_ButtonId.TIP_alternate_update_apk_click_goto_play, "可选包更新提示:选择继续游戏");
            this.HasCheckedFullApp = true;
            this.VersionChecked = false;
            JYInitController.Singleton.VersionCheck();
        };

        string btnTitle = title;
        string leftCustomButtonTitle = leftBtnDes;
        string rightCustomButtonTitle = rightBtnDes;
        TextAnchor align = leftAlign ? TextAnchor.MiddleLeft : TextAnchor.MiddleCenter;

        resultView =
            DialogMgr.ShowConfirmViewTwoBtn(message, okCallback, cancelCallback, title: btnTitle,
                leftBtnDes: leftCustomButtonTitle, rightBtnDes: rightCustomButtonTitle,
                canResponse: true, okAutoClose: true, anchor: align);
        return resultView;
    }

    #endregion

    #region 被动配置相关

    /// <summary>
    /// Moves one step along ConfigCheckOrder by taking the value whose integer is one higher, so
    /// the declared order of the enum sets the chain. Example: after GameLists comes the next
    /// declared value, DebugConfig if it follows. Start and any value past Finish do nothing, and
    /// Finish hands control to VersionCheckFinish.
    /// </summary>
    public void StartNextConfigCheck(ConfigCheckOrder last)
    {
        var next = ConfigCheckOrder.Start;
        try
        {
            // The cast only changes the integer, so the result can be a value that matches no
            // case.
            next = (ConfigCheckOrder)((int)last + 1);
        }
        catch (Exception e)
        {
            DebugLog.LogErr("StartNextConfigCheck Error: LastConfigCheckOrder {0},{1}", last, e.Message);
            return;
        }
        switch (next)
        {
            case ConfigCheckOrder.Start:
                break;
            case ConfigCheckOrder.GameLists:
                this.ConfigCheck<SubGameListConfig>(false, false);
                break;
            case ConfigCheckOrder.DebugConfig:
                this.ConfigCheck<DebugConfig>(false, false);
                break;
            case ConfigCheckOrder.ActivityConfig:
                this.ConfigCheck<ActivityConfig>(false, false);
                break;
            case ConfigCheckOrder.CouponTaskConfig:
                this.ConfigCheck<CouponTaskConfig>(false, false);
                break;
            case ConfigCheckOrder.Finish:
                JYInitController.Singleton.VersionCheckFinish();
                break;
        }
    }

    /// <summary>
    /// Runs one config check with the single-check flag set. Values that have no case here, such as
    /// Start or Finish, do nothing.
    /// </summary>
    public void StartSingleConfigCheck(ConfigCheckOrder check)
    {
        switch (check)
        {
            case ConfigCheckOrder.GameLists:
                this.ConfigCheck<SubGameListConfig>(false, true);
                break;
            case ConfigCheckOrder.DebugConfig:
                this.ConfigCheck<DebugConfig>(false, true);
                break;
            case ConfigCheckOrder.ActivityConfig:
                this.ConfigCheck<ActivityConfig>(false, true);
                break;
            case ConfigCheckOrder.CouponTaskConfig:
                this.ConfigCheck<CouponTaskConfig>(false, true);
                break;
        }
    }

    /// <summary>
    /// Creates and initializes the config object, then either skips it by going to its next check
    /// or starts its download. Exceptions are only logged, so a failing config neither throws nor
    /// moves the chain on from here.
    /// </summary>
    public void ConfigCheck<T>(bool jumpToNextCheck, bool singleCheck) where T : BaseConfigInfo
    {
        try
        {
            T info = CreateConfigInfo<T>();
            if (jumpToNextCheck)
            {
                info.StartNextCheck();
                return;
            }
            info.IsSingleCheck = singleCheck;
            info.Download();
        }
        catch (Exception e)
        {
            DebugLog.LogErr("ConfigCheck Error: {0},{1},{2}", typeof(T), e.Message, e.StackTrace);
        }
    }

    /// <summary>
    /// Activator.CreateInstance needs a public parameterless constructor on T. Init is called
    /// before the object is returned.
    /// </summary>
    public T CreateConfigInfo<T>() where T : BaseConfigInfo
    {
        var obj = Activator.CreateInstance(typeof(T)) as T;
        if (obj != null) obj.Init();
        return obj;
    }

    #endregion

    #region UpdateApp

    /// <summary>
    /// The result of comparing the local and server records; VersionCheck(HotFixMode) maps each
    /// value to an action.
    /// </summary>
    public enum HotFixMode
    {
        Normal,
        HasFullApp_ForceUpdate,
        HasFullApp_AlternativeUpdate,
        ResUpdateMode,
        TestMode,
        Error,
    }

    /// <summary>
    /// Example: local app version 5 with server minimum 6 gives ForceUpdate. Local 5 with server 7
    /// and minimum 4 gives AlternativeUpdate, or ForceUpdate if the server's flag is set. Equal
    /// versions go to CheckPatches, and a local version above the server's gives TestMode.
    /// </summary>
    public HotFixMode GetHotFixMode()
    {
        if (LocalVersionInfo == null)
        {
            return HotFixMode.Error;
        }
        if (ServerVersionInfo == null)
        {
            return HotFixMode.Error;
        }
        //检测是否强制更新: 本地当前安装版本-->服务器支持最晚的版本
        DebugLog.Log("GetHotFixMode HasCheckedFullApp = {0}", HasCheckedFullApp);
        // After the player declines or skips the full app, only the patch check is done.
        if (!HasCheckedFullApp)     //已经检测过全量包，不再检测
        {
            if (LocalVersionInfo.InternalAppVersion < ServerVersionInfo.MinCapableVersion) //版本落后，需要强更
            {
                return HotFixMode.HasFullApp_ForceUpdate;
            }
            //检测可选更新
            if (LocalVersionInfo.InternalAppVersion < ServerVersionInfo.InternalAppVersion)     //版本落后，可选择更新
            {
                DebugLog.Log("LocalVersionInfo.InternalAppVersion = {0},ServerVersionInfo.InternalAppVersion ={1} ",
                             LocalVersionInfo.InternalAppVersion, ServerVersionInfo.InternalAppVersion);
                if (ServerVersionInfo.ForceUpdate)            //强制更新
                    return HotFixMode.HasFullApp_ForceUpdate;
                return HotFixMode.HasFullApp_AlternativeUpdate;
            }

            if (LocalVersionInfo.InternalAppVersion == ServerVersionInfo.InternalAppVersion)
            {
                return CheckPatches();
            }
        }
        else
        {
            return CheckPatches();
        }
        return HotFixMode.TestMode;
    }

    /// <summary>
    /// Finds the server's entry for the installed app version. A resource version there above the
    /// local one means patches are due. No matching entry means Normal.
    /// </summary>
    private HotFixMode CheckPatches()
    {
        //检测补丁
        FullAppInfo localAppInfo = ServerVersionInfo.GetFullAppInfoByVersion(LocalVersionInfo.InternalAppVersion);
        if (localAppInfo == null)
        {
            return HotFixMode.Normal;
        }
        if (localAppInfo.InternalResVersion > LocalVersionInfo.InternalResVersion)
        {
            return HotFixMode.ResUpdateMode;
        }

        return HotFixMode.Normal;
    }

    /// <summary>
    /// 下载更新App
    /// </summary>
    void UpdateApp(int serverVersion)
    {
        // The installer is named from the package name and the server's version without the
        // compile part, and is placed in the apk folder, which the download clears first.
        var apkName = PermanentModel.PkgName + "_" + ServerVersionInfo.ShowVersionWithoutCompileVer + ".apk";
        var path = HelperFile.Path_apk + apkName;
        var info = new HttpDownloadInfo();
        info.ClearAllSubFiles = true;
        info.DownloadPathDirectory = HelperFile.Path_apk;
        info.DownloadPathFullName = path;
        // Resets the speed baseline, so the first reading measures from the start of this
        // download.
        this.mLastDownloaDateTime = DateTime.Now;
        mLastDownload = 0;

        string url = ReplaceUrlForOuterBeta(this.ServerVersionInfo.Url);

        Singleton<HelperHttp>.Instance.StartDownloadFileByAysnc(info, url,
            () =>
            {
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.NONE, BuryingID.EM_EventId.HOTFIX_DOWNLOAD_APK_SUCCESS, BuryingID.EM_ViewId.NONE, "");
                DebugLog.Log("下载成功，调用安装");
                InstallApp(path, apkName);
            },
            DownloadApkFail,
            string.Empty,
            UpdateAppProgress);
    }

    /// <summary>
    /// A failed install offers a retry, which calls this method again with the same file, or quit.
    /// A successful install hands off to the installer and quits the app.
    /// </summary>
    private void InstallApp(string path, string apkName)
    {
        var result = HelperPlatform.InstallApk(path, apkName);
        if (!result)
        {
            System.Action action = () => { InstallApp(path, apkName); };
            System.Action cancelAction = () => { Application.Quit(); };
            DialogMgr.ShowConfirmViewTwoBtn(HelperConfig.Get("hotfix_install_fail"), action, cancelAction, string.Empty, "退出");
            DebugLog.LogErr("Install failed：{0}", path);
        }
        else
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// 下载进度
    /// </summary>
    /// <param name="download"></param>
    /// <param name="total"></param>
    void UpdateAppProgress(long download, long total)
    {
        // Shows the plain download/total ratio. Speed text comes from GetDownloadingProgress, and
        // the baseline moves only when a new speed was computed.
        this.InitView.SetProgressVisable(true);
        var percent = ((double)download / total);
        string downloadStr = string.Empty,
            speedStr = string.Empty,
            progressStr = string.Empty;
        bool updateTime = false;
        GetDownloadingProgress(download, total, out downloadStr, out speedStr, out progressStr, out updateTime);
        this.InitView.UpdateProgress((float)percent, downloadStr, speedStr, progressStr);

        if (updateTime)
        {
            mLastDownloaDateTime = DateTime.Now;
            mLastDownload = download;
        }
    }

    #endregion

    #region 热更资源

    public bool IsOuterOnlineEnv
    {
        get
        {
            return GameConfig.Instance.VersionEnvType == EM_VersionType.Outer_Online;
        }
    }

    /// <summary>
    /// 资源更新
    /// </summary>
    void UpdateResource()
    {
        // The queue and index are reset before the null check, so even an early return leaves no
        // stale patches.
        mDownLoadIndex = 0;
        mNeedDownLoad.Clear();
        if (LocalVersionInfo == null || ServerVersionInfo == null)
        {
            UnityEngine.Debug.LogError("LocalVersionInfo == null || ServerVersionInfo == null");
            return;
        }
        try
        {
            // These server values are copied before the patch list is read, so they are in the
            // record whenever the record is next saved.
            LocalVersionInfo.ClientMsgVersion = ServerVersionInfo.ClientMsgVersion;
            LocalVersionInfo.MinCapableVersion = ServerVersionInfo.MinCapableVersion;
            FullAppInfo localAppInfo = ServerVersionInfo.GetFullAppInfoByVersion(LocalVersionInfo.InternalAppVersion);
            if (localAppInfo == null)
            {
                DebugLog.LogErr("UpdateResource Error :LocalVersionInfo FullAppInfo is null !{0}", LocalVersionInfo.InternalAppVersion);
                return;
            }
            for (int i = 0; i < localAppInfo.Patches.Count; i++)
            {
                PatchInfo item = localAppInfo.Patches[i];
                // Every patch of the installed build newer than the local resource version is
                // queued. Example: local 3 with patches 2, 4 and 5 queues 4 and 5 in the server's
                // order.
                if (item.InternalResVersion.CompareTo(LocalVersionInfo.InternalResVersion) > 0)
                {
                    string Path = Application.persistentDataPath;
                    // Substitutes the platform and channel path into the server's placeholder
                    // before the beta rewrite.
                    string url = item.Url.Replace("{$PLATFORM}", HelperFile.Platform_ChannelPathWithoutSlash);
                    url = ReplaceUrlForOuterBeta(url);
                    string patchPath = System.IO.Path.Combine(Path, item.Name);
                    // A patch name that resolves outside persistent storage stops the whole queue
                    // build, and no download starts.
                    if (!IsPathInsideDirectory(Path, patchPath))
                    {
                        DebugLog.LogErr("UpdateResource Error :Patch name is outside of download directory !{0}", item.Name);
                        return;
                    }
                    mNeedDownLoad.Add(new DownLoadInfo(Path, patchPath, url, item.InternalResVersion, item));
                    DebugLog.Log(item.Name);
                    mPatchesTotalSize += item.Size;
                    mPatchesResTotalSize += item.ResSize;
                }
            }
        }
        catch (Exception e)
        {
            DebugLog.Log("UpdateResource Error :{0},{1}", e.Message, e.StackTrace);
            return;
        }
        DebugLog.Log("PatchInfo : total size:{0}, total resSize:{1},Patch amount:{2}", this.mPatchesTotalSize, this.mPatchesResTotalSize,
            this.mNeedDownLoad.Count);
        this.DownloadPatch(DownloadPatchSucess, DownloadPatchFail);
    }

    /// <summary>
    /// Resolves both paths and appends a separator to the base, so that a sibling such as base2
    /// does not count as being inside base. The comparison is ordinal, so case must match exactly.
    /// </summary>
    private static bool IsPathInsideDirectory(string baseDir, string fullPath)
    {
        string root = System.IO.Path.GetFullPath(baseDir);
        if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) &&
            !root.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString()))
        {
            root += System.IO.Path.DirectorySeparatorChar;
        }
        string target = System.IO.Path.GetFullPath(fullPath);
        return target.StartsWith(root, StringComparison.Ordinal);
    }

    /// <summary>
    /// Progress for the whole batch. Example: patches of 10 and 30 units, with the first done and
    /// the second at 10, give (10+10)/40 = 0.5.
    /// </summary>
    void UpdatePatchesProgress(long download, long total)
    {
        this.InitView.SetProgressVisable(true);
        var curDownLoadPercent = (download + mDownloadPathchesTotalSize) / (float)mPatchesTotalSize;
        var percent = curDownLoadPercent * mDownloadTotalPercent;
        // The index passes the count only after the last success, when the tip text switches to
        // the loading message.
        bool inDownload = this.mDownLoadIndex < this.mNeedDownLoad.Count;
        bool updateTime = false;
        if (inDownload)
        {
            string downloadStr = string.Empty,
            speedStr = string.Empty,
            progressStr = string.Empty;
            var totalDownloadSize = mDownloadPathchesTotalSize + download;
            GetDownloadingProgress(totalDownloadSize, this.mPatchesTotalSize, out downloadStr, out speedStr, out progressStr, out updateTime);
            this.InitView.UpdateProgress((float)percent, downloadStr, speedStr, progressStr);

        }
        else
        {
            var resFinishTips = HelperConfig.Get("hotfix_res_progress_load");
            this.InitView.SetTipText(resFinishTips);
        }

        if (updateTime)
        {
            this.mLastDownloaDateTime = DateTime.Now;
            // Stores the cumulative byte count, because GetDownloadingProgress is given the
            // cumulative total and measures speed against it.
            this.mLastDownload = download + mDownloadPathchesTotalSize;
        }
    }

    /// <summary>
    /// Shows the loading tip after each unpacked patch.
    /// </summary>
    void SetDepressPatchesProgress(int index)
    {
        this.InitView.SetProgressVisable(true);
        var percent = 0.9f + index * 0.1f / mNeedDownLoad.Count;
        var key = "hotfix_res_progress_load";
        this.InitView.SetTipText(HelperConfig.Get(key));
    }

    /// <summary>
    /// Shows the success tip after all patches are unpacked.
    /// </summary>
    void SetViewProgress()
    {
        this.InitView.SetProgressVisable(true);
        this.InitView.SetTipText(HelperConfig.Get("hotfix_res_progress_success"));
    }

    #region 配置操作


    /// <summary>
    /// Writes the server version file into persistent storage. Progress reporting is off for this
    /// small file.
    /// </summary>
    private void DownloadServerConfig(HttpDownloadInfo info, string url)
    {
        InitView.SetProgressText(HelperConfig.Get("hotfix_check"));

        Singleton<HelperHttp>.Instance.StartDownloadFileByAysnc(info,
            url, DownloadConfigSuccess, DownloadConfigFail, string.Empty, null);
    }

    /// <summary>
    /// An empty or unreadable server file leaves ServerVersionInfo unchanged, so a null there later
    /// makes GetHotFixMode return Error. The local record is reloaded before the check runs.
    /// </summary>
    private void DownloadConfigSuccess()
    {
        var fileCon = Singleton<ResourceManager>.Instance.LoadConfigTextFromPersistent(this.ServerVersionFileName);
        if (!string.IsNullOrEmpty(fileCon))
        {
            DebugLog.Log("DownloadConfigSuccess ServerVersionInfo = {0}", fileCon);
            ServerVersionInfo = fileCon.ToObject<VersionInfo>();
            if (ServerVersionInfo == null)
            {
                DebugLog.LogErr("VersionManager Init-->Fail To Deserialize Persistent ServerVersionInfo:{0}", fileCon);
            }
            else
            {
                DebugLog.Log("DownloadConfigSuccess Deserialize ServerVersionInfo =  = {0}", ServerVersionInfo.ShowVersion);
            }
        }
        // 检测本地版本
        LoadLocalVersion();
        JYInitController.Singleton.VersionCheck();

    }

    /// <summary>
    /// The local record is reloaded first, so it is ready whatever the failure.
    /// </summary>
    private void DownloadConfigFail(object result)
    {
        LoadLocalVersion();
        switch (((HttpDownloadResultInfo)result).Result)
        {
            case HttpDownloadResult.NoNetwork:
                this.ShowHttpError(((HttpDownloadResultInfo)result), true, () =>
                {
                    // The retry re-runs Init only while no server record exists, so a record that
                    // arrived in the meantime is not fetched twice.
                    if (this.ServerVersionInfo == null)
                    {
                        Init();
                    }
                });
                break;
            case HttpDownloadResult.NotStartHttp:
                this.ShowHttpError(((HttpDownloadResultInfo)result), true, () =>
                {
                    if (this.ServerVersionInfo == null)
                    {
                        Init();
                    }
                });
                break;
            case HttpDownloadResult.TimeOut:
                this.ShowHttpError(((HttpDownloadResultInfo)result), true, () =>
                {
                    if (this.ServerVersionInfo == null)
                    {
                        Init();
                    }
                });
                break;
            case HttpDownloadResult.ConnectionTimeOut:
                this.ShowHttpError(((HttpDownloadResultInfo)result), true, () =>
                {
                    if (this.ServerVersionInfo == null)
                    {
                        Init();
                    }
                });
                break;
            case HttpDownloadResult.WebNotFound:
            case HttpDownloadResult.WebException:
                {
                    // A missing page or a web error offers only a quit button.
                    this.ShowHttpError(((HttpDownloadResultInfo)result), true, Application.Quit, HelperConfig.Get("btn_quit"));
                }
                break;
            case HttpDownloadResult.Exception:
                this.ShowHttpError(((HttpDownloadResultInfo)result), true, () =>
                {
                    if (this.ServerVersionInfo == null)
                    {
                        Init();
                    }
                });
                break;
            case HttpDownloadResult.Success:
                break;
            case HttpDownloadResult.MD5Fail:
                this.ShowHttpError(((HttpDownloadResultInfo)result), true, () =>
                {
                    if (this.ServerVersionInfo == null)
                    {
                        Init();
                    }
                });
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// NoNetwork, TimeOut and ConnectionTimeOut change the button label to retry. Success shows
    /// nothing. With showDialog false only a toast appears, and OkAction is not used.
    /// </summary>
    public void ShowHttpError(HttpDownloadResultInfo result,
        bool showDialog, System.Action OkAction, string btnDes = "确定")
    {
        switch (result.Result)
        {
            case HttpDownloadResult.NoNetwork:
                btnDes = HelperConfig.Get("btn_connnect"); //"重试"
                break;
            case HttpDownloadResult.TimeOut:
                btnDes = HelperConfig.Get("btn_connnect"); //"重试"
                break;
            case HttpDownloadResult.ConnectionTimeOut:
                btnDes = HelperConfig.Get("btn_connnect"); //"重试"
                break;
            case HttpDownloadResult.Success:
                return;
        }
        if (showDialog)
            DialogMgr.ShowConfirmViewOneBtn(result.Info, OkAction, string.Empty, btnDes);
        else
            ToastMgr.Show(result.Info);
    }

    #endregion

    #region 下载更新包

    /// <summary>
    /// Retries also come here: mDownLoadIndex is not reset, so downloading resumes at the patch
    /// that failed.
    /// </summary>
    private void DownloadPatch(System.Action successCb,
        System.Action<object> failCb)
    {
        DebugLog.Log("下载更新包 DownloadPatch");
        // With no network the failure callback receives the same two-item array as a failed
        // download, holding the result and the current DownLoadInfo.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            HttpDownloadResultInfo resultInfo;
            resultInfo = new HttpDownloadResultInfo();
            resultInfo.Result = HttpDownloadResult.NoNetwork;
            resultInfo.StatusCode = 9;
            var args = new object[] { resultInfo, mNeedDownLoad[mDownLoadIndex] };
            DebugLog.Log("DownloadPatch  NetworkReachability.NotReachable");
            if (failCb != null)
            {
                DebugLog.Log("DownloadPatch  NetworkReachability.NotReachable  failCb != null");
                failCb(args);
            }
            return;
        }
        DebugLog.Log("DownloadPatch  Has network");
        //下载速度初始化
        mLastDownload = 0;
        mDownloadPathchesTotalSize = 0;
        mLastDownloaDateTime = DateTime.Now;
        DownLoadEachPatch(successCb, failCb);
    }

    /// <summary>
    /// Downloads the patch at mDownLoadIndex. Each success starts the next patch, so patches
    /// download one at a time in queue order. The patch's hash code goes to the downloader with the
    /// request.
    /// </summary>
    void DownLoadEachPatch(System.Action successCb, System.Action<object> failCb)
    {
        HttpDownloadInfo info = new HttpDownloadInfo();
        info.ClearAllSubFiles = false;
        info.DownloadPathDirectory = this.mNeedDownLoad[mDownLoadIndex].Dir;
        info.DownloadPathFullName = this.mNeedDownLoad[mDownLoadIndex].Path;
        Debug.LogError(this.mDownLoadIndex);
        Singleton<HelperHttp>.Instance.StartDownloadFileByAysnc(info, this.mNeedDownLoad[mDownLoadIndex].Url,
            () =>
            {
                // The patch size is added before the index moves, so the sum always covers the
                // patches before the index.
                mDownloadPathchesTotalSize += this.mNeedDownLoad[mDownLoadIndex].Patch.Size;
                mDownLoadIndex += 1;
                Debug.LogError("success = " + mDownLoadIndex);
                if (mDownLoadIndex >= mNeedDownLoad.Count)
                {
                    successCb();
                }
                else
                {
                    DownLoadEachPatch(successCb, failCb);
                }
            }, result => failCb(new object[] { result, mNeedDownLoad[mDownLoadIndex] }), mNeedDownLoad[mDownLoadIndex].HashCode,
            UpdatePatchesProgress
        );
    }

    #endregion

    #region 补丁解压

    /// <summary>
    /// Sets the bar to full, then unpacks every patch on a worker thread into the platform folder.
    /// Each result is applied on the main thread, and the final callback either offers a retry or
    /// re-runs the check.
    /// </summary>
    void DownloadPatchSucess()
    {
        CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.NONE, BuryingID.EM_EventId.HOTFIX_DOWNLOAD_PATCH_ALL_SUCCESS, BuryingID.EM_ViewId.NONE, "");
        var message = HelperConfig.Get("hotfix_res_progress_download3");
        this.InitView.UpdateProgress(100, string.Empty, string.Empty, message);

        string path = Path.Combine(Application.persistentDataPath, HelperFile.GetRuntimePlatform());
        bool decompressFailed = false;
        // The flag is written by the worker and read in the completion callback, which then
        // chooses between the retry dialog and the success path.
        Singleton<AsyncModel>.Instance.RunAsyncWithCB(() =>
        {
            for (int i = 0; i < this.mNeedDownLoad.Count; i++)
            {
                try
                {
                    HelperCompress.DeCompress(mNeedDownLoad[i].Path, path);
                    HelperFile.DeleteFile(mNeedDownLoad[i].Path);

                    // The loop variable is copied because the posted action runs later on the main
                    // thread; without the copy it could see a later value of i.
                    int index = i;
                    Singleton<AsyncModel>.Instance.SubmitTaskToMainThread(() =>
                    {
                        this.DeCompressFinish(index);
                        DebugLog.Log("DeCompress Sucess:{0}", this.mNeedDownLoad[index].InternalResVersion); 
                    }, 0);

                }
                catch (Exception e)
                {
                    DebugLog.LogException("patch error fail", e);
                    decompressFailed = true;
                    break;
                }
            }
            return true;

        }, (args) =>
        {
            // On retry, UpdateResource rebuilds the queue from the local record as
            // DeCompressFinish has updated it.
            if (decompressFailed)
            {
                DialogMgr.ShowConfirmViewTwoBtn(HelperConfig.Get("hotfix_download_fail_retry"), this.UpdateResource, Application.Quit, HelperConfig.Get("title_updateFail"));
                return;
            }

            CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.NONE, BuryingID.EM_EventId.HOTFIX_DOWNLOAD_PATCH_ALL_SUCCESS, BuryingID.EM_ViewId.NONE, "");
            // Removing the server file means the next check works from the updated local record
            // and a fresh fetch.
            HelperFile.DeleteFile(this.mServerVersionPath);
            this.SetViewProgress();
            JYInitController.Singleton.VersionCheck();
            DebugLog.Log("HotFix Update Finished!");
        });
    }

    /// <summary>
    /// Applies one unpacked patch to the local record and saves it at once, so the record never
    /// claims a patch that was not unpacked. An exception is logged and reported, and the progress
    /// tip is still shown.
    /// </summary>
    void DeCompressFinish(int index)
    {
        try
        {
            //1.更新版本号文件
            LocalVersionInfo.InternalResVersion = this.mNeedDownLoad[index].InternalResVersion;
            // A patch carries the app version it belongs to, which can move the local app version
            // to a newer compatible build.
            LocalVersionInfo.InternalAppVersion = this.mNeedDownLoad[index].Patch.FullAppVersion;
            LocalVersionInfo.ResIndex = this.mNeedDownLoad[index].Patch.ResIndex;
            //服务器资源下载版本依据 = 非兼容/补丁包中兼容 才覆盖
            LocalVersionInfo.ResCompileVersion = this.mNeedDownLoad[index].Patch.CompileResVersion;
            LocalVersionInfo.CompileVersion = ServerVersionInfo.CompileVersion;
            LocalVersionInfo.ClientMsgVersion = ServerVersionInfo.ClientMsgVersion;
            LocalVersionInfo.MinCapableVersion = ServerVersionInfo.MinCapableVersion;
            FullAppInfo localAppInfo = LocalVersionInfo.GetFullAppInfoByVersion(LocalVersionInfo.InternalAppVersion);
            // When the patch moved the app version to one with no local entry, the list is rebuilt
            // from the server's entry for that version.
            if (localAppInfo == null)
            {
                //服务器下设置为兼容模式后   InternalAppVersion会大于本地记录的版本
                LocalVersionInfo.FullAppInfos.Clear();
                localAppInfo = new FullAppInfo();
                {
                    FullAppInfo fullAppInfo = ServerVersionInfo.GetFullAppInfoByVersion(LocalVersionInfo.InternalAppVersion);
                    localAppInfo.CompileVersion = fullAppInfo.CompileVersion;
                    LocalVersionInfo.CompileVersion = fullAppInfo.CompileVersion;
                    localAppInfo.Version = fullAppInfo.Version;
                }
                LocalVersionInfo.FullAppInfos.Add(localAppInfo);
            }
            localAppInfo.InternalResVersion = this.mNeedDownLoad[index].InternalResVersion;
            localAppInfo.InternalAppVersion = this.mNeedDownLoad[index].Patch.FullAppVersion;
            localAppInfo.ResIndex = this.mNeedDownLoad[index].Patch.ResIndex;
            localAppInfo.Patches.Add(this.mNeedDownLoad[index].Patch);
            // Saving after every patch means an interrupted batch resumes from the last one
            // applied.
            HelperJson.SaveEncyptJson(LocalVersionInfo, mLocalVersionPath);
            // The config table cache is cleared so that tables are read again from the new
            // resources.
            HelperConfig.ClearConfig();     //更新资源需要清除表格缓存
            DebugLog.Log("DeCompressFinish " + index);
        }
        catch (Exception e)
        {
            CommonManager.EventBuryingPoint<string>(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.NONE, BuryingID.EM_EventId.HOTFIX_DEPRESS_PATCH_SINGLE_FAIL, BuryingID.EM_ViewId.NONE, "扩展参数：解压失败exp信息", e.Message);
            DebugLog.LogException("DeCompressFinish Error!", e);
        }
        SetDepressPatchesProgress(index);
    }

    /// <summary>
    /// No network gives a retry dialog that downloads the installer again. The other failures go to
    /// the website-or-quit choice, and Success and unlisted results do nothing.
    /// </summary>
    void DownloadApkFail(object type)
    {


        HttpDownloadResultInfo info = (HttpDownloadResultInfo)type;
        DebugLog.LogErr("Doanload apk fail:{0}", info);

        CommonManager.EventBuryingPoint<HttpDownloadResult>(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.NONE, BuryingID.EM_EventId.HOTFIX_DOWNLOAD_APK_FAIL, BuryingID.EM_ViewId.NONE, "扩展参数：下载全量包apk失败原因", info.Result);
        switch (info.Result)
        {
            case HttpDownloadResult.NoNetwork:
                ShowHttpError(info, true, () =>
                {
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.TIP, BuryingID.EM_ButtonId.TIP_retry_update_apk_because_no_net_click_ok, "没有网络导致下载失败：重新下载");
                    this.UpdateApp(this.ServerVersionInfo.InternalAppVersion);
                });
                break;
            case HttpDownloadResult.NotStartHttp:
                this.DownloadApkFailRetry();
                break;
            case HttpDownloadResult.TimeOut:
                this.DownloadApkFailRetry();
                break;
            case HttpDownloadResult.Exception:
                this.DownloadApkFailRetry();
                break;
            case HttpDownloadResult.MD5Fail:
                this.DownloadApkFailRetry();
                break;
            case HttpDownloadResult.WebNotFound:
                this.DownloadApkFailRetry();
                break;
            case HttpDownloadResult.Success:
                break;
            case HttpDownloadResult.WebException:
                this.DownloadApkFailRetry();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The buttons depend on which prompt started the download. The optional update allows going on
    /// playing, while the forced update only allows the website or quitting, which deletes the apk
    /// folders.
    /// </summary>
    void DownloadApkFailRetry()
    {
        //下载失败，让用户选择到网页下载包
        var leftBtn = HelperConfig.Get("btn_cancle");
        var rightBtn = HelperConfig.Get("btn_confirm");
        string title; string content;

        title = HelperConfig.Get("title_updateFail");
        content = HelperConfig.Get("hotfix_download_fail_retry");

        // The website link comes from the config, with a separate key for the game-city channel.
        // After opening the link the app quits.
        if (mHotFixMode == HotFixMode.HasFullApp_AlternativeUpdate)
        {
            content = HelperConfig.Get("hotfix_http_goto_down");
            rightBtn = HelperConfig.Get("btn_goto");
            DialogMgr.ShowConfirmViewTwoBtn(content, () =>
            {
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.TIP, BuryingID.EM_ButtonId.TIP_alternate_update_apk_fail_retry_click_goto_website, "可选包更新失败：选择去官网下载更新包");
                string url = HelperConfig.Get("download_url");
                if (UtilPartUrl.IsGameCityChannel)
                {
                    url = HelperConfig.Get("download_gamecity_web_url");
                }
                Application.OpenURL(url);
                Application.Quit();
            }, () =>
            {

                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.TIP, BuryingID.EM_ButtonId.TIP_alternate_update_apk_fail_retry_click_cancle, "可选包更新失败：选择继续游戏");
                // Mirrors the decline path of the optional prompt, so the re-run check goes
                // straight to patches.
                HasCheckedFullApp = true;
                VersionChecked = false;
                JYInitController.Singleton.VersionCheck();
            }, title, leftBtn, rightBtn);
        }
        else if (this.mHotFixMode == HotFixMode.HasFullApp_ForceUpdate)
        {
            content = HelperConfig.Get("hotfix_http_goto_down");
            leftBtn = HelperConfig.Get("btn_quit");
            DialogMgr.ShowConfirmViewTwoBtn(content, () =>
            {
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.TIP, BuryingID.EM_ButtonId.TIP_force_update_apk_fail_retry_click_goto_website, "选择去官网下载更新包");
                string url = HelperConfig.Get("download_url");
                if (UtilPartUrl.IsGameCityChannel)
                {
                    url = HelperConfig.Get("download_gamecity_web_url");
                }
                Application.OpenURL(url);
                Application.Quit();
            }, () =>
            {

                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.TIP, BuryingID.EM_ButtonId.TIP_force_update_apk_fail_retry_click_cancle, "选择退出游戏，不去官网下载更新包");
                HelperFile.DeleteAllFilesOfDirectory(Path.Combine(Application.persistentDataPath, "apk/"));
                HelperFile.DeleteAllFilesOfDirectory(HelperFile.Path_apk);
                Application.Quit();
            }, title, leftBtn, rightBtn);
        }
    }

    /// <summary>
    /// Expects the two-item array built by DownloadPatch and DownLoadEachPatch: the download result
    /// first, then the DownLoadInfo of the failed patch.
    /// </summary>
    void DownloadPatchFail(object type)
    {
        object[] args = (object[])type;

        HttpDownloadResultInfo info = (HttpDownloadResultInfo)args[0];
        DownLoadInfo donInfo = (DownLoadInfo)args[1];
        DebugLog.LogErr("Doanload patch fail:{0},{1}", donInfo.Url, info);

        CommonManager.EventBuryingPoint<HttpDownloadResult>(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.NONE, BuryingID.EM_EventId.HOTFIX_DOWNLOAD_PATCH_SINGLEL_FAIL, BuryingID.EM_ViewId.NONE, "扩展参数：下载补丁包失败原因", info.Result);
        // Every listed failure offers a retry that resumes at the failed patch. NoNetwork and
        // TimeOut use the labelled error dialog, and the rest use a retry-or-quit dialog.
        switch (info.Result)
        {
            case HttpDownloadResult.NoNetwork:
                ShowHttpError(info, true, () =>
                {
                    this.DownloadPatch(this.DownloadPatchSucess, this.DownloadPatchFail);
                });
                break;
            case HttpDownloadResult.NotStartHttp:
                DialogMgr.ShowConfirmViewTwoBtn(HelperConfig.Get("hotfix_download_fail_retry"), () =>
                {
                    this.DownloadPatch(this.DownloadPatchSucess, this.DownloadPatchFail);
                }, Application.Quit, HelperConfig.Get("title_updateFail"));
                break;
            case HttpDownloadResult.TimeOut:
                ShowHttpError(info, true, () =>
                {
                    this.DownloadPatch(this.DownloadPatchSucess, this.DownloadPatchFail);
                });
                break;
            case HttpDownloadResult.Exception:
                DialogMgr.ShowConfirmViewTwoBtn(HelperConfig.Get("hotfix_download_fail_retry"), () =>
                {
                    this.DownloadPatch(this.DownloadPatchSucess, this.DownloadPatchFail);
                }, Application.Quit, HelperConfig.Get("title_updateFail"));
                break;
            case HttpDownloadResult.MD5Fail:
                DialogMgr.ShowConfirmViewTwoBtn(HelperConfig.Get("hotfix_download_fail_retry"), () =>
                {
                    this.DownloadPatch(this.DownloadPatchSucess, this.DownloadPatchFail);
                }, Application.Quit, HelperConfig.Get("title_updateFail"));
                break;
            case HttpDownloadResult.WebNotFound:
                DialogMgr.ShowConfirmViewTwoBtn(HelperConfig.Get("hotfix_download_fail_retry"), () =>
                {
                    this.DownloadPatch(this.DownloadPatchSucess, this.DownloadPatchFail);
                }, Application.Quit, HelperConfig.Get("title_updateFail"));
                break;
            case HttpDownloadResult.Success:
                break;
            case HttpDownloadResult.WebException:
                DialogMgr.ShowConfirmViewTwoBtn(HelperConfig.Get("hotfix_download_fail_retry"), () =>
                {
                    this.DownloadPatch(this.DownloadPatchSucess, this.DownloadPatchFail);
                }, Application.Quit, HelperConfig.Get("title_updateFail"));
                break;
            default:
                break;
        }
    }

    #endregion

    #region 外部测试替换域名

    /// <summary>
    /// 如果是外部测试服更新地址去域名，加入/beta
    /// </summary>
    /// <returns></returns>
    public string ReplaceUrlForOuterBeta(string url)
    {
        // Only in the outer sandbox environment is the normal prefix replaced with the beta one,
        // and only if the URL does not already contain the beta prefix.
        if (GameConfig.Instance.VersionEnvType == EM_VersionType.Outer_Sanbox)
        {
            if (VersionSetter != null)
            {
                if (!url.Contains(VersionSetter.UrlPrefix_BETA))
                {
                    url = url.Replace(VersionSetter.UrlPrefix, VersionSetter.UrlPrefix_BETA);
                }
            }
        }
        return url;
    }
    #endregion

    #region 下载进度

    /// <summary>
    /// Formats the current and total sizes, and the speed since the last baseline, into localized
    /// strings. updateTime tells the caller to move the baseline.
    /// </summary>
    private void GetDownloadingProgress(double download, double total
        , out string downloadStr, out string speedStr, out string progressStr, out bool updateTime)
    {
        updateTime = false;
        string totalStr = string.Empty;
        string curStr = string.Empty;
        // 1048576 is 1024×1024. Example: a total of 5242880 prints 5.00M; a total of 512000 prints
        // 500K.
        if (total > 1048576)
        {
            totalStr = (total / 1048576f).ToString("F2") + "M";
            curStr = (download / 1048576f).ToString("F2") + "M";
        }
        else
        {
            totalStr = (total / 1024f).ToString("####") + "K";
            curStr = (download / 1024f).ToString("####") + "K";
        }
        // A DateTime that was never assigned holds year 1, so this shows zero speed until a
        // download has set the baseline.
        if (this.mLastDownloaDateTime.Year < 2000)
        {
            speedStr = "0K/s";
            speedStr = HelperConfig.Get("hotfix_res_progress_download2", speedStr);
        }
        else
        {
            var time = DateTime.Now - this.mLastDownloaDateTime;
            // Readings closer than 500 ms apart give an empty speed and leave the baseline alone,
            // which keeps the figure from jumping.
            if (time.TotalMilliseconds < 500)
            {
                speedStr = string.Empty;
            }
            else
            {
                updateTime = true;
                // Example: 2097152 more bytes over 1000 ms gives 2097152 bytes per second, which
                // prints as 2.00M/s.
                double speed = ((download - mLastDownload) / time.TotalMilliseconds) * 1000;
                if (speed > 1048576)
                {
                    speedStr = (speed / 1048576f).ToString("F2") + "M";
                    speedStr += "/s";
                }
                else
                {
                    speedStr = ((float)(speed / 1024f)).ToString("####") + "K/s";
                }
                speedStr = HelperConfig.Get("hotfix_res_progress_download2", speedStr);
            }
        }
        downloadStr = HelperConfig.Get("hotfix_res_progress_download1", curStr, totalStr);
        progressStr = HelperConfig.Get("hotfix_res_progress_download3");
    }

    #endregion

    #endregion
}
