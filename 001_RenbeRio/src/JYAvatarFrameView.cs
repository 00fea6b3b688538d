/*
 * Lists the avatar frames held by AvatarFrameDataManager, lets the player pick one, and asks for a
 * change through CommModule.ChangeLogoFrame. OnCreate wires the Use button and subscribes to the
 * redraw, list and change-result notifications, and OnClose removes those subscriptions.
 * CreateItemList fills a reusable pool of item objects and attaches click handlers. It then calls
 * RefreshSelect, which marks the frame the player is wearing, with frame id 0 treated as 700. The
 * picked frame is kept in curSelectData. The Use button stays disabled until the change result
 * arrives or a 5-second countdown ends with a timeout toast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eldeto.Common;
using SLua;
using RenbeRio;
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Helper;
using RenbeRio.Modules;
using ICSharpCode.SharpZipLib.Zip;

using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using Eldeto.Common;

public class JYAvatarFrameView : BaseView
{
    public JYAvatarFrameRef avatarRef;

    /// <summary>
    /// Item prefab, loaded once and cloned for each list entry the pool lacks.
    /// </summary>
    private GameObject avatarItem;
    /// <summary>
    /// Pool of item objects that only grows; entries past the current item count are hidden, not
    /// destroyed.
    /// </summary>
    private List<GameObject> objList = new List<GameObject>();
    /// <summary>
    /// Frame shown in the detail panel; the Use button sends its Id.
    /// </summary>
    private AvatarFrameDataManager.AvatarFrameItem curSelectData;
    /// <summary>
    /// Handle of the Use-button timeout countdown, killed on result, deactivation, close and
    /// destroy.
    /// </summary>
    private uint id;

    /// <summary>
    /// 关闭面板时是否显示排行榜 默认显示 主要是针对 ios IP X 之后的 出现白边的问题
    /// </summary>
    private bool mShowPopViewWhenClose = true;

    public JYAvatarFrameView(string name) : base(name)
	{

	}

    public override void OnCreate()
    {
        base.OnCreate();
        this.Controller = JYAvatarFrameController.Singleton;
        avatarRef = mPrefab.GetComponent<JYAvatarFrameRef>();
        if (avatarItem == null)
            avatarItem = Singleton<ResourceManager>.Instance.LoadPrefab("AvatarFrameItem", "Prefabs/UISlots/", string.Empty);

        // Disables the button and starts a 5-second countdown, whose end re-enables it and shows a
        // timeout toast, then requests the change; OnChangeAvatarFrameResult re-enables it earlier
        // when the reply comes.
        avatarRef.Use_btn.onClick.AddListener(() =>
            {
                CommonManager.ButtonBuryingClickAccount(
                    BuryingID.EM_ModuleId.USER_INFO,
                    BuryingID.EM_ViewId.AVATARFRAME,
                    BuryingID.EM_ButtonId.AVATARFRAME_click_use, "");

                id = HelperCountdown.Begin(5,
                    "Time",
                    null,
                    null,
                    () =>
                    {
                        avatarRef.Use_btn.enabled = true;
                        HelperCountdown.Kill(id);
                        ToastMgr.Show(HelperConfig.Get("client_timeout"));
                    });
                avatarRef.Use_btn.enabled = false;

                CommModule.ChangeLogoFrame((PropTypeId)curSelectData.Id);
            });

        // Each subscription here is removed in OnClose, so the pairs must stay in sync.
        AddNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);
        AddNotifyHandler<Json_AvatarFrameResp>(NotifyType.GET_AVATAR_FRAME_LIST, OnGetAvatarList);
        AddNotifyHandler<WPServer_ChangeLogo_Resp>(NotifyType.CHANGE_AVATAR_FRAME, OnChangeAvatarFrameResult);
    }

    public override void OnActive(bool v)
    {
        if (v)
        {
            avatarRef.Use_btn.enabled = true;

            // With no data yet, nothing is built here; the GET_AVATAR_FRAME_LIST notification
            // builds the list when it arrives.
            if (AvatarFrameDataManager.Instance.items == null)
            {
                return;
            }

            CreateItemList();
            SetAvatar();
        }
        else
        {
            // Returns to the pop view on hide unless SetShowPopViewWhenBeClosed(false) was called.
            if (mShowPopViewWhenClose)
            {
                Singleton<UIViewManager>.Instance.ShowPop(this);
            }
            HelperCountdown.Kill(id);
        }
    }

    public override void OnClose()
    {
        base.OnClose();

        DelNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);
        DelNotifyHandler<Json_AvatarFrameResp>(NotifyType.GET_AVATAR_FRAME_LIST, OnGetAvatarList);
        DelNotifyHandler<WPServer_ChangeLogo_Resp>(NotifyType.CHANGE_AVATAR_FRAME, OnChangeAvatarFrameResult);

        HelperCountdown.Kill(id);
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        HelperCountdown.Kill(id);
    }

    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey(true, null);
    }

    public override void OnClick(GameObject obj, UnityEngine.EventSystems.BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Close":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO, 
                    BuryingID.EM_ViewId.AVATARFRAME, 
                    BuryingID.EM_ButtonId.AVATARFRAME_close_avatarframe,
                    "");
                Show(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 设置在关闭面板的时候关闭排行榜
    /// </summary>
    /// <param name="showPopViewWhenClose"></param>
    public void SetShowPopViewWhenBeClosed(bool showPopViewWhenClose = true)
    {
        mShowPopViewWhenClose = showPopViewWhenClose;
    }

    private void SetAvatar()
    {
        // The third-party avatar is used only when WeChat is bound and its URL is non-empty; every
        // other case falls back to the sprite avatar.
        if (HallLogic.m_selfinfo.IsBindWechat)
        {
            if (string.IsNullOrEmpty(HallLogic.m_selfinfo.ThirdAvatarUrl))
            {
                SetCommonAvatar();
            }
            else
            {
                UtilGameObject.SetActiveself(avatarRef.Avatar.gameObject, false);
                UtilGameObject.SetActiveself(avatarRef.Button_ThirdAvatar.gameObject, true);
                avatarRef.Button_ThirdAvatar.Replace(HallLogic.m_selfinfo.ThirdAvatarUrl);
            }
        }
        else
        {
            SetCommonAvatar();
        }
    }

    private void SetCommonAvatar()
    {
        UtilGameObject.SetActiveself(avatarRef.Avatar.gameObject, true);
        UtilGameObject.SetActiveself(avatarRef.Button_ThirdAvatar.gameObject, false);
        avatarRef.Avatar.SetSpriteName(UtilAtlas.GetUserAvatarSpriteName(), "UserHeadAtlas");
    }

    public void CreateItemList()
    {
        string path = "AvatarFrameItem";

        if (AvatarFrameDataManager.Instance.items == null)
        {
            return;
        }

        GameObject _obj = null;
        // Item i reuses pooled object i when it exists, reactivating it, or else clones a new one
        // under Grid. Names are set only at creation, so a reused object keeps the Id of the item
        // it was first made for.
        for (int i = 0; i < AvatarFrameDataManager.Instance.items.Count; i++)
        {
            if (i < objList.Count)
            {
                _obj = objList[i];
                objList[i].SetActive(true);
            }
            else
            {
                _obj = UnityEngine.Object.Instantiate<GameObject>(avatarItem, avatarRef.Grid);
                _obj.transform.localScale = Vector3.one;
                _obj.transform.localPosition = Vector3.zero;
                _obj.name = AvatarFrameDataManager.Instance.items[i].Id.ToString();
                objList.Add(_obj);
            }
            _obj.GetComponent<JYAvatarFrameItem>().SetInfo(AvatarFrameDataManager.Instance.items[i], i);
        }

        // Hides surplus pool entries: with 8 pooled objects and 5 items, objects 5 to 7 are
        // hidden.
        SetMoreHide(AvatarFrameDataManager.Instance.items.Count);

        // Click handlers are registered on every pooled object, hidden ones included, each time
        // the list is built.
        for (int i = 0; i < objList.Count; i++)
        {
            GameObject objclick = objList[i];
            Singleton<RenbeRio.Helper.EventSystems.HelperClick>.Instance.AddOnClickEvent(objclick.GetComponent<JYAvatarFrameItem>().Btn.gameObject, (args) =>
                {
                    SetSelectInfo(objclick.GetComponent<JYAvatarFrameItem>().data);
                    SetSelectState(objclick);

                    curSelectData = objclick.GetComponent<JYAvatarFrameItem>().data;

                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO,
                        BuryingID.EM_ViewId.AVATARFRAME,
                        BuryingID.EM_ButtonId.AVATARFRAME_click_frame,
                        curSelectData.Id.ToString());

                    // When the New marker is shown, the frame Id is stored in PlayerPrefs under a
                    // key for this user, the marker is hidden, and red points are refreshed. The
                    // stored Id keeps a later click from repeating this.
                    if (objclick.GetComponent<JYAvatarFrameItem>().Avatar_New.gameObject.activeInHierarchy)
                    {
                        string key = HallLogic.m_selfinfo.dwUserID + "_" + Contants.KEY_AVATAR_USED;
                        if (!HelperFile.IsContainsValueFromPlayerPrefs(key, curSelectData.Id.ToString()))
                        {
                            HelperFile.AddStringToPlayerPrefs(key, curSelectData.Id.ToString());
                            objclick.GetComponent<JYAvatarFrameItem>().Avatar_New.SetActive(false);
                            HallController.Singleton.DoTask(TaskType.REFRESH_RED_POINT);
                        }
                    }

                });
        }

        // Selection is recomputed from the worn frame, which overrides any earlier click
        // selection.
        RefreshSelect();
    }

    public void SetScrollView(int index)
    {
        // Items are laid out three per row, and the view scrolls only when the index's row is past
        // 3. Example: index 14 gives row 5, and with 30 children there are 10 rows, so the
        // position is 1 - 0.5 = 0.5. Index 9 gives row 3 and leaves the view unchanged.
        if (Mathf.Abs( Mathf.Ceil(index / 3.0f)) > 3)
        {
            float all = Mathf.Abs(Mathf.Ceil(avatarRef.Grid.childCount / 3.0f));
            float current = Mathf.Abs(Mathf.Ceil(index / 3.0f));

            float num = current / all;
            avatarRef.Grid.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = (1 - num);
        }
    }

    private void RefreshSelect()
    {
        string UseFrameId = string.Empty;
        for (int i = 0; i < objList.Count; i++)
        {
            // Frame id 0 means the default frame, whose item Id is 700.
            if (HallLogic.m_selfinfo.AvatarFrameId == 0)
            {
                UseFrameId = "700";
            }
            else
            {
                UseFrameId = HallLogic.m_selfinfo.AvatarFrameId.ToString();
            }

            // Hidden pool entries keep old data and are skipped.
            if (!objList[i].activeSelf) continue;

            // If no active item matches, curSelectData keeps its previous value.
            if (objList[i].GetComponent<JYAvatarFrameItem>().data.Id == int.Parse(UseFrameId))
            {
                objList[i].GetComponent<JYAvatarFrameItem>().SetSelect(true);
                curSelectData = objList[i].GetComponent<JYAvatarFrameItem>().data;
                SetSelectInfo(curSelectData);
            }
            else
            {
                objList[i].GetComponent<JYAvatarFrameItem>().SetSelect(false);
            }
        }

    }

    private void SetSelectState(GameObject obj)
    {
        for (int i = 0; i < objList.Count; i++)
        {
            if (objList[i] == obj)
                objList[i].GetComponent<JYAvatarFrameItem>().SetSelect(true);
            else
                objList[i].GetComponent<JYAvatarFrameItem>().SetSelect(false);
        }
    }

    private void SetSelectInfo(AvatarFrameDataManager.AvatarFrameItem data)
    {
        if (data == null) return;

        string path = data.Id.ToString();
        // Ids 0 and 700 both show the default frame sprite "700" as permanent, with no VIP icon
        // unless the level check below turns it on.
        if (data.Id == 0 || data.Id == 700)
        {
            path = "700";
            avatarRef.Vip_level.gameObject.SetActive(false);
            avatarRef.Use_date.text = "永久";
        }
        else
        {
            // data.date must be an integer string, because int.Parse throws otherwise; values
            // above 1000 show as permanent, and others show as "N天".
            if (int.Parse(data.date) > 1000)
            {
                avatarRef.Use_date.text = "永久";
            }
            else
            {
                avatarRef.Use_date.text = StringUtils.Contact(data.date, "天");
            }
        }

        // A digits-only level shows the "vip_<level>" icon and the achievement label; any other
        // level text is shown as-is in Config.
        if (IsNumber(data.level))
        {
            avatarRef.Vip_level.gameObject.SetActive(true);
            avatarRef.Vip_level.SetSpriteName("vip_" + data.level, "CommonLandAtlas");
            avatarRef.Vip_level.SetNativeSize();

            avatarRef.Config.gameObject.SetActive(false);
            avatarRef.ConfigAchi.gameObject.SetActive(true);
        }
        else
        {
            avatarRef.Vip_level.gameObject.SetActive(false);

            avatarRef.Config.gameObject.SetActive(true);
            avatarRef.Config.text = data.level;
            avatarRef.ConfigAchi.gameObject.SetActive(false);
        }

        int currentFrameId = HallLogic.m_selfinfo.AvatarFrameId;
        if (currentFrameId == 0)
        {
            currentFrameId = int.Parse("700");
        }
        // Using marks the worn frame, and UnUse marks a frame not owned (isOwn 0). Use appears
        // only for an owned frame (isOwn 1) that isn't worn.
        avatarRef.Using.SetActive(data.Id == currentFrameId);
        avatarRef.UnUse.SetActive(data.isOwn == 0);
        avatarRef.Use_btn.gameObject.SetActive(data.isOwn == 1 && !(data.Id == currentFrameId));

        avatarRef.Avatar_frame.SetSpriteName(path, "PropAtlas");

        string name = "avatar_frame_" + data.Id;
        avatarRef.Des.text = data.name;
    }

    public static bool IsNumber(string s)
    {
        // Null or empty input is false; the pattern allows any number of ASCII digits.
        if (string.IsNullOrEmpty(s)) return false;

        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^[0-9]*$");
        return reg.IsMatch(s);
    }

    //隐藏多余的item
    private void SetMoreHide(int index)
    {
        // index is the first pool position to hide, which is the live item count.
        for (int i = index; i < objList.Count; i++)
        {
            objList[i].SetActive(false);
        }
    }

    private void OnReDrawView(bool returnToHall)
    {
        // Redraws only while showing; a hidden view rebuilds on its next activation.
        if (!IsShowing()) return;

        CreateItemList();
    }

    private void OnGetAvatarList(Json_AvatarFrameResp msg)
    {
        if (!IsShowing()) return;
        CreateItemList();
        SetAvatar();
    }

    /// <summary>
    /// Re-enables the button and kills the timeout before the showing check, so both happen even
    /// when hidden. A default ChangeType reply then ends here without a toast.
    /// </summary>
    private void OnChangeAvatarFrameResult(WPServer_ChangeLogo_Resp msg)
    {
        avatarRef.Use_btn.enabled = true;
        HelperCountdown.Kill(id);
        if (!IsShowing() || msg.ChangeType == default(EM_ChangeLogoType)) return;

        ToastMgr.Show(msg.Success ? "修改头像框成功" : "修改头像框失败");

        if (msg.Success)
        {
            // The rebuild runs RefreshSelect, which reads HallLogic.m_selfinfo.AvatarFrameId to
            // mark the worn frame.
            CreateItemList();
        }
    }
}
