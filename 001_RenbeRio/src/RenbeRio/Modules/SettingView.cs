/*
 * Drives the settings panel. OnCreate picks which buttons to show for the current channel and
 * wires the music and sound-effect buttons to flip the AudioManager mute flags. Each time the
 * panel becomes active, Awake re-syncs the sliders, the lobby music, the avatar, the frame, the ID
 * text and the version text. OnClick dispatches on the clicked object's name: it logs an analytics
 * event, then navigates, opens a dialog or starts an update check. The update check is
 * asynchronous: CheckVersion sets mWaitingUpdateResp and starts downloading the server version
 * file, and DownloadConfigSuccess or DownloadConfigFail handles the outcome. On success the file
 * is parsed, deleted and compared with the local version by GetHotFixMode, which decides between
 * refreshing configs in place and reloading the Loading scene.
 */
using Eldeto.Common;
using System;
using System.IO;
using RenbeRio.Helper;
using RenbeRio;
using RenbeRio.Modules;
using RenbeRio.Manager;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CodeStage.AntiCheat.ObscuredTypes;
using SPG.PartUrl;
using static Eldeto.Common.Utils;

namespace RenbeRio.Modules
{
    public class SettingView : ZalnoDex
    {
        private Toggle mMusicToggle;
        private Toggle mSoundToggle;
        private Text mVersionText;

        /// <summary>
        /// Assigned in OnCreate and dereferenced by almost every other method, so OnCreate must run
        /// before OnActive or OnClick.
        /// </summary>
        private SettingRef setRef;
        /// <summary>
        /// True from the moment CheckVersion starts until a download callback or Awake clears it.
        /// While it is true, further Update_btn taps are ignored.
        /// </summary>
        private bool mWaitingUpdateResp = false;

        public SettingView(string name) : base(name)
        {

        }

        public override void OnCreate()
        {
            setRef = mPrefab.GetComponent<SettingRef>();

            // On the game city channel the About button is hidden, and the service button follows
            // DebugInfo.ShowService (hidden when DebugInfo is null). On every other channel both
            // buttons are shown.
            if(UtilPartUrl.IsGameCityChannel)
            {
                UtilGameObject.SetActiveself(setRef.BtnAbout, false);
                if (PermanentModel.DebugInfo != null)
                {
                    UtilGameObject.SetActiveself(setRef.BtnService, PermanentModel.DebugInfo.ShowService);
                }else
                {
                    UtilGameObject.SetActiveself(setRef.BtnService, false);
                }
            }
            else
            {
                UtilGameObject.SetActiveself(setRef.BtnAbout, true);
                UtilGameObject.SetActiveself(setRef.BtnService, true);
            }

            //背景音乐
            setRef.Button_Music.onClick.AddListener(() =>
            {
                // The stored flag is flipped first and then read back, so the slider, the logged
                // event and the music all follow the new state. The slider is set to 0 when muted
                // and 1 when unmuted, so it acts as an on/off indicator rather than a volume.
                AudioManager.Instance.IsBgMusicMute = !AudioManager.Instance.IsBgMusicMute;
                setRef.Slider_Music.value = AudioManager.Instance.IsBgMusicMute ? 0 : 1;
                if (AudioManager.Instance.IsBgMusicMute)
                {
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SET, BuryingID.EM_ViewId.SETTING, BuryingID.EM_ButtonId.SETTING_close_music);
                    AudioManager.Instance.StopLobbyMusic();
                }
                else
                {
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SET, BuryingID.EM_ViewId.SETTING, BuryingID.EM_ButtonId.SETTING_open_music);
                    AudioManager.Instance.PlayLobbyMusic();
                }
            });
            
            //音效
            setRef.Button_SFX.onClick.AddListener(() =>
            {
                // Unlike the music button, this only changes the flag and the slider and logs the
                // event; no playback is started or stopped here.
                AudioManager.Instance.IsEffectMute = !AudioManager.Instance.IsEffectMute;
                setRef.Slider_SFX.value = AudioManager.Instance.IsEffectMute ? 0 : 1;
                if (AudioManager.Instance.IsEffectMute)
                {
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SET, BuryingID.EM_ViewId.SETTING, BuryingID.EM_ButtonId.SETTING_close_effect);
                }
                else
                {
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SET, BuryingID.EM_ViewId.SETTING, BuryingID.EM_ButtonId.SETTING_open_effect);
                }
            });
        }

        public override void OnActive(bool v)
        {
            // Only activation triggers a refresh; deactivation does nothing in this view.
            if (v)
            {
                Awake();
            }
        }

        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey(true);
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            // Each case must match a prefab object name exactly; any other name falls through and
            // does nothing.
            switch (obj.name)
            {
                case "About_btn":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SET, BuryingID.EM_ViewId.SETTING, BuryingID.EM_ButtonId.SETTING_click_about);
                    // This view is pushed onto UIViewManager before the About panel is shown. The
                    // VIP and real-name cases use the same Push-then-ShowUI order.
                    Singleton<UIViewManager>.Instance.Push(this);
                    Singleton<UIViewManager>.Instance.ShowUI<AboutView>("Panel_About");
                    break;
                case "Update_btn":
                    {
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SET, BuryingID.EM_ViewId.SETTING, BuryingID.EM_ButtonId.SETTING_click_update);
                        // This returns rather than breaks while an earlier check is still pending.
                        // The click has already been logged above, so repeated taps are still
                        // counted.
                        if(mWaitingUpdateResp)
                        {
                            return;
                        }
                        // CheckVersion returns false only when no download was started (empty
                        // prefix or an exception while building the URL), and that is when the
                        // retry prompt appears. True only means the request began; the result
                        // arrives later through the callbacks.
                        if(!CheckVersion())
                        {
                            DialogMgr.ShowConfirmViewOneBtn(HelperConfig.Get("hotfix_about_fail_retry"));
                        }
                    }
                    break; 
                case "Exit_btn":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SET, BuryingID.EM_ViewId.SETTING, BuryingID.EM_ButtonId.SETTING_click_exitlogin);
                    // LogOut is passed as the confirm callback, so the logout happens only if the
                    // user confirms the dialog.
                    DialogMgr.ShowConfirmViewTwoBtnColorReverse(HelperConfig.Get("logout"), CommonManager.LogOut);
                    break;
                case "Special_btn":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SET, BuryingID.EM_ViewId.SETTING, BuryingID.EM_ButtonId.SETTING_click_vip);
                    Singleton<UIViewManager>.Instance.Push(this);
                    Singleton<UIViewManager>.Instance.ShowUI<JYVipView>("Panel_Vip");
                    break;
                case "Button_Close":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SET, BuryingID.EM_ViewId.SETTING, BuryingID.EM_ButtonId.SETTING_click_close);
                    Show(false);
                    break;
                case "Gm_btn":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SET, BuryingID.EM_ViewId.SETTING, BuryingID.EM_ButtonId.SETTING_click_kefu);
                    DialogMgr.ShowConfirmViewOneBtn(HelperConfig.Get("service"));
                    break;
                case "RealName_btn":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SET, BuryingID.EM_ViewId.SETTING, BuryingID.EM_ButtonId.SETTING_click_realname);
                    // The real-name panel opens only for users still flagged IsNotRealName;
                    // already-verified users get a toast instead.
                    if(HallLogic.m_selfinfo.IsNotRealName)
                    {
                        Singleton<UIViewManager>.Instance.Push(this);
                        Singleton<UIViewManager>.Instance.ShowUI<JYRealNameView>("Panel_RealName");
                    }
                    else
                    {
                        ToastMgr.Show(HelperConfig.Get("authentication_al_realname"));
                    }
                    break;
            }
        }

        private void Awake()
        {
            // Clearing the flag on every activation lets a reopened panel start a new check even
            // if an earlier response never cleared it.
            mWaitingUpdateResp = false;
            //背景音乐音效
            setRef.Slider_Music.value = AudioManager.Instance.IsBgMusicMute ? 0 : 1;
            setRef.Slider_SFX.value = AudioManager.Instance.IsEffectMute ? 0 : 1;

            // Music is started or stopped again on each activation to match the stored flag, in
            // case playback state drifted while the panel was closed.
            if (AudioManager.Instance.IsBgMusicMute)
            {
                AudioManager.Instance.StopLobbyMusic();
            }
            else
            {
                AudioManager.Instance.PlayLobbyMusic();
            }

            SetAvatarFrame();
            // The user ID is written into RealName_txt wrapped in full-width parentheses.
            setRef.RealName_txt.text = "（ID：" + PermanentModel.SelfInfo.UserID.ToString() + "）";
            SetAvatar();

            setRef.Version_txt.text = StringUtils.Contact("版本号：", Singleton<VersionManager>.Instance.LocalVersionInfo.ShowVersion);
        }

        private void SetAvatar()
        {
            // The third-party avatar URL is used only when IsBindWechat is set and the URL is
            // non-empty; every other case falls back to the atlas avatar. The two avatar objects
            // are toggled so that exactly one of them is visible.
            if (HallLogic.m_selfinfo.IsBindWechat)
            {
                if (string.IsNullOrEmpty(HallLogic.m_selfinfo.ThirdAvatarUrl))
                {
                    SetCommonAvatar();
                }
                else
                {
                    UtilGameObject.SetActiveself(setRef.Avatar.gameObject, false);
                    UtilGameObject.SetActiveself(setRef.Button_ThirdAvatar.gameObject, true);
                    setRef.Button_ThirdAvatar.Replace(HallLogic.m_selfinfo.ThirdAvatarUrl);
                }
            }
            else
            {
                SetCommonAvatar();
            }
        }

        private void SetCommonAvatar()
        {
            UtilGameObject.SetActiveself(setRef.Avatar.gameObject, true);
            UtilGameObject.SetActiveself(setRef.Button_ThirdAvatar.gameObject, false);
            //Head Icon
            UtilAtlas.SetSpriteName(setRef.Avatar, UtilAtlas.GetUserAvatarSpriteName(), "UserHeadAtlas");
        }

        private void SetAvatarFrame()
        {
            string FrameNum = string.Empty;
            // A frame id of 0 is turned into the sprite name "70" + "0" = "700". Any other id is
            // used as it is, for example 12 gives "12". Both are looked up in PropAtlas.
            if(HallLogic.m_selfinfo.AvatarFrameId==0)
            {
                FrameNum = "70" + HallLogic.m_selfinfo.AvatarFrameId;
            }
            else
            {
                FrameNum = HallLogic.m_selfinfo.AvatarFrameId.ToString();
            }
            UtilAtlas.SetSpriteName(setRef.Frame_Avatar, FrameNum.ToString(), "PropAtlas");
        }

        /// <summary>
        /// Maps a toggle state to the mute flag (on means unmuted) and starts or stops the lobby
        /// music to match.
        /// </summary>
        private void OnMusicVolumeChanded(bool isOn)
        {
            AudioManager.Instance.IsBgMusicMute = !isOn;
            if (isOn)
            {
                AudioManager.Instance.PlayLobbyMusic();
            }
            else
            {
                AudioManager.Instance.StopLobbyMusic();
            }
        }

        /// <summary>
        /// Only the effect mute flag changes; no sound is stopped.
        /// </summary>
        private void OnSoundVolumeChanged(bool isOn)
        {
            AudioManager.Instance.IsEffectMute = !isOn;
        }

        public void OnHelp()
        {
        }

        public void OnFeedBack()
        {
        }

        /// <summary>
        /// Downloads VersionInfo.txt from HelperFile.GetDownloadVersionPath into the same local
        /// file, using the same callbacks as CheckVersion. It does not set mWaitingUpdateResp or
        /// check the prefix, and it returns true unconditionally.
        /// </summary>
        private bool CheckTestModeVersion()
        {
            string localServerInfoConfig_StreamingAssets = Path.Combine(Application.persistentDataPath, "ServerVersionInfo_check.txt");

            string url = HelperFile.GetDownloadVersionPath("VersionInfo.txt");

            HelperHttp.HttpDownloadInfo httpDownloadInfo = new HelperHttp.HttpDownloadInfo();
            httpDownloadInfo.ClearAllSubFiles = false;
            httpDownloadInfo.DownloadPathDirectory = Application.persistentDataPath;
            httpDownloadInfo.DownloadPathFullName = localServerInfoConfig_StreamingAssets;

            HelperHttp.Instance.StartDownloadFileByAysnc(httpDownloadInfo, url, DownloadConfigSuccess, DownloadConfigFail);

            return true;

        }


        /// <summary>
        /// The flag is set before any setup, so a second tap is blocked even while the request is
        /// being prepared. Each early return clears the flag again. The prefix is only tested for
        /// emptiness; the URL itself is built from Platform_DownloadVersionPathWithSlash plus
        /// "VersionInfo.txt".
        /// </summary>
        private bool CheckVersion()
        {
            mWaitingUpdateResp = true;
            // DownloadConfigSuccess later reads this file by the same name and deletes it.
            string localServerInfoConfig_StreamingAssets = Path.Combine(Application.persistentDataPath, "ServerVersionInfo_check.txt");
            string url = string.Empty;
            string downloadUrlPrefix = Singleton<VersionManager>.Instance.DownloadUrlPrefix;
            try
            {
                if(string.IsNullOrEmpty(downloadUrlPrefix))
                {
                    mWaitingUpdateResp = false;
                    return false;
                }
                url = StringUtils.Contact(HelperFile.Platform_DownloadVersionPathWithSlash, "VersionInfo.txt");
            }
            catch(Exception ex)
            {
                DebugLog.LogException("Get url Error: ", ex);
                mWaitingUpdateResp = false;
                return false;
            }


            HelperHttp.HttpDownloadInfo httpDownloadInfo = new HelperHttp.HttpDownloadInfo();
            httpDownloadInfo.ClearAllSubFiles = false;
            httpDownloadInfo.DownloadPathDirectory = Application.persistentDataPath;
            httpDownloadInfo.DownloadPathFullName = localServerInfoConfig_StreamingAssets;

            // The success callback takes no arguments; the failure callback receives a result
            // object that DownloadConfigFail casts to HttpDownloadResultInfo.
            HelperHttp.Instance.StartDownloadFileByAysnc(httpDownloadInfo, url, DownloadConfigSuccess, DownloadConfigFail);

            return true;
        }

        private void DownloadConfigSuccess()
        {
            VersionInfo versionInfoFromServer = null;

            string localServerInfoConfig_Persistent = Path.Combine(Application.persistentDataPath, "ServerVersionInfo_check.txt");
            string content = ResourceManager.Instance.LoadConfigTextFromPersistent("ServerVersionInfo_check.txt");
            // Empty content or a failed deserialization both show the failure toast, delete the
            // file and return. These early returns skip the reset at the end, so
            // mWaitingUpdateResp stays true until Awake clears it on the next activation.
            if (!string.IsNullOrEmpty(content))
            {
                versionInfoFromServer = HelperJson.ToObject<VersionInfo>(content);
                if(versionInfoFromServer == null)
                {
                    DebugLog.LogErr("Fail To Deserialize Persistent ServerVersionInfo_check:{0}", content);
                    ToastMgr.Show(HelperConfig.Get("hotfix_about_fail"));
                    HelperFile.DeleteFile(localServerInfoConfig_Persistent);
                    return;
                }
            }
            else
            {
                ToastMgr.Show(HelperConfig.Get("hotfix_about_fail"));
                HelperFile.DeleteFile(localServerInfoConfig_Persistent);
                return;
            }
            // The downloaded file is deleted on every path, so a later check never reads a stale
            // copy.
            HelperFile.DeleteFile(localServerInfoConfig_Persistent);

            VersionManager.HotFixMode hotFixMode = GetHotFixMode(Singleton<VersionManager>.Instance.LocalVersionInfo, versionInfoFromServer);
            switch(hotFixMode)
            {
                // When versions match, these four config sets are rechecked in place and the
                // "newest" toast is shown; the scene is not reloaded.
                case VersionManager.HotFixMode.Normal:
                    Singleton<VersionManager>.Instance.StartSingleConfigCheck(ConfigCheckOrder.GameLists);
                    Singleton<VersionManager>.Instance.StartSingleConfigCheck(ConfigCheckOrder.DebugConfig);
                    Singleton<VersionManager>.Instance.StartSingleConfigCheck(ConfigCheckOrder.ActivityConfig);
                    Singleton<VersionManager>.Instance.StartSingleConfigCheck(ConfigCheckOrder.CouponTaskConfig);
                    ToastMgr.Show(HelperConfig.Get("hotfix_about_newest"));
                    break;
                case VersionManager.HotFixMode.TestMode:
                    ToastMgr.Show("当前版本高于服务端版本");
                    break;
                // All three update modes run the same steps: clear "KEY_NO_UPDATE_TIP_AGAIN",
                // disconnect, require a version check before login, reset ReturnToLoginType, and
                // load the Loading scene.
                case VersionManager.HotFixMode.HasFullApp_ForceUpdate:
                    {
                        ObscuredPrefs.SetBool("KEY_NO_UPDATE_TIP_AGAIN", false);
                        CommModule.Disconnect();
                        VersionModel.Singleton.NeedCheckVersion_BeforeLoginMustCheck = true;
                        LoginModel.Singleton.ReturnToLoginType = EM_ReturnToLoginType.None;
                        HelperScene.LoadScenes("Loading");
                    }
                    break;
                case VersionManager.HotFixMode.HasFullApp_AlternativeUpdate:
                    {
                        ObscuredPrefs.SetBool("KEY_NO_UPDATE_TIP_AGAIN", false);
                        CommModule.Disconnect();
                        VersionModel.Singleton.NeedCheckVersion_BeforeLoginMustCheck = true;
                        LoginModel.Singleton.ReturnToLoginType = EM_ReturnToLoginType.None;
                        HelperScene.LoadScenes("Loading");
                    }
                    break;
                case VersionManager.HotFixMode.ResUpdateMode:
                    {
                        ObscuredPrefs.SetBool("KEY_NO_UPDATE_TIP_AGAIN", false);
                        CommModule.Disconnect();
                        VersionModel.Singleton.NeedCheckVersion_BeforeLoginMustCheck = true;
                        LoginModel.Singleton.ReturnToLoginType = EM_ReturnToLoginType.None;
                        HelperScene.LoadScenes("Loading");
                    }
                    break;
                // GetHotFixMode as written never returns Error; this case would only leave the
                // flag to be cleared below.
                case VersionManager.HotFixMode.Error:
                    break;
            }
            mWaitingUpdateResp = false;
        }

        private void DownloadConfigFail(object result)
        {
            // The cast assumes the downloader always passes an HttpDownloadResultInfo.
            HttpDownloadResultInfo resultInfo = (HttpDownloadResultInfo)result;
            switch(resultInfo.Result)
            {
                // Every listed network, timeout, MD5 or exception result offers a two-button
                // dialog whose confirm action calls CheckVersion again. Success and unlisted
                // results show nothing.
                case HttpDownloadResult.NoNetwork:
                case HttpDownloadResult.NotStartHttp:
                case HttpDownloadResult.TimeOut:
                case HttpDownloadResult.Exception:
                case HttpDownloadResult.MD5Fail:
                case HttpDownloadResult.WebNotFound:
                case HttpDownloadResult.ConnectionTimeOut:
                case HttpDownloadResult.WebException:
                    DialogMgr.ShowConfirmViewTwoBtn(HelperConfig.Get("hotfix_about_fail_isretry"), () => { CheckVersion(); });
                        break;
                case HttpDownloadResult.Success:
                    break;
                default:
                    break;
            }

            // The flag is cleared right after the dialog opens, so the retry's CheckVersion can
            // set it again.
            mWaitingUpdateResp = false;
        }

        /// <summary>
        /// Checks run in order. Local InternalAppVersion below server MinCapableVersion forces an
        /// update: local 10 with minimum 12 gives ForceUpdate. If the local app version is only
        /// below the server app version (local 10, server 11, minimum 9), server.ForceUpdate
        /// chooses between ForceUpdate and AlternativeUpdate. With equal app versions, a lower
        /// local res version (3 against 5) gives ResUpdateMode, otherwise Normal. A local app
        /// version above the server's (12 against 11) reaches TestMode.
        /// </summary>
        public VersionManager.HotFixMode GetHotFixMode(VersionInfo local, VersionInfo server)
        {
            if (local.InternalAppVersion < server.MinCapableVersion)
            {
                return VersionManager.HotFixMode.HasFullApp_ForceUpdate;
            }

            if(local.InternalAppVersion < server.InternalAppVersion)
            {
                if (server.ForceUpdate)
                {
                    return VersionManager.HotFixMode.HasFullApp_ForceUpdate;
                }
                else
                {
                    return VersionManager.HotFixMode.HasFullApp_AlternativeUpdate;
                }
            }
            else if(local.InternalAppVersion == server.InternalAppVersion)
            {
                if (local.InternalResVersion < server.InternalResVersion)
                {
                    return VersionManager.HotFixMode.ResUpdateMode;
                }
                else if (local.InternalResVersion >= server.InternalResVersion)
                {
                    return VersionManager.HotFixMode.Normal;
                }
            }
            return VersionManager.HotFixMode.TestMode;
        }

    }
}
