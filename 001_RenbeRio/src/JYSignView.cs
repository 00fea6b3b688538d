/*
 * Drives the daily sign-in panel. It lays out reward slots from SignDataManager's list, sends the
 * sign-in request from its button and shows the reward when the SIGN_IN reply arrives. A 5-unit
 * countdown started on each click is the one timer: it re-enables the button on timeout, and the
 * reply or closing the view kills it through the shared id. curSignData holds the entry the button
 * acts on and the VIP text comes from. It is refreshed by SetButtonState, which therefore has to
 * run before SetVip and before the reply's VIP message.
 */
using Eldeto.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using BuryingID;
using BuryingPoint;

public class JYSignView : BaseView
{
    //ui 引用
    JYSignRef signRef;
    /// <summary>
    /// Prefab template for a grid slot. It is loaded once and then cloned by CreateItems.
    /// </summary>
    GameObject signItem;
    /// <summary>
    /// Pool of instantiated grid slots. CreateItems reuses them by index across refreshes instead
    /// of creating new ones.
    /// </summary>
    List<GameObject> signItems = new List<GameObject>();
    /// <summary>
    /// First list entry whose isSign is neither 0 nor 2. The button, the VIP text and the reward
    /// popup all read it.
    /// </summary>
    Eldeto.Common.SignDataManager.SignItem curSignData;

    public JYSignView(string name) : base(name) { }

    ButtonEnableEffect mButtonEnableEffect;
    /// <summary>
    /// Handle of the running timeout countdown. Every path that ends a request or the view kills it
    /// through this handle.
    /// </summary>
    uint id;
    public override void OnCreate()
    {
        base.OnCreate();
        signRef = mPrefab.GetComponent<JYSignRef>();
        // The prefab is loaded only when the field is still empty.
        if (signItem == null)
        {
            signItem = ResourceManager.Instance.LoadPrefab("SignItem", "Prefabs/UISlots/", "");
        }
        mButtonEnableEffect = signRef.SignIn_btn.GetComponent<ButtonEnableEffect>();
        // The button is disabled until the reply, the timeout callback or OnActive turns it back
        // on. This keeps a second request from being sent while one is pending.
        signRef.SignIn_btn.onClick.AddListener(() =>
        {
            CommonManager.ButtonBuryingClickAccount(EM_ModuleId.SIGN, EM_ViewId.SIGN, EM_ButtonId.SIGN_click_sign, "");
            id = HelperCountdown.Begin(5, "Time", null, null, () =>
            {
                //放弃加载
                signRef.SignIn_btn.enabled = true;
                HelperCountdown.Kill(id);
                ToastMgr.Show(HelperConfig.Get("client_timeout"));
            });

            signRef.SignIn_btn.enabled = false;
            // Accounts without a bound Wechat are sent to the bind panel and this view hides, so
            // no request is sent.
            if (!PermanentModel.SelfInfo.IsBindWechat)
            {
                ToastMgr.Show(HelperConfig.Get("noBindWechat"));
                Singleton<UIViewManager>.Instance.ShowUI<WechatBindView>("Panel_BindWechat");
                Show(false);
                return;
            }
            // Falls back to a fresh lookup when SetButtonState found no entry earlier.
            if (curSignData == null)
            {
                curSignData = GetCurData();
            }
            CommModule.SendSignInReq(curSignData.awardId);
        });
        SetButtonState();
        this.AddNotifyHandler<Json_SignInResp>(NotifyType.SIGN_IN, OnSign);
        this.AddNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);
    }

    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey();
    }

    /// <summary>
    /// Redraws only while visible. A hidden view rebuilds itself in OnActive when shown again.
    /// </summary>
    void OnReDrawView(bool returnToHall)
    {
        if (!IsShowing())
        {
            return;
        }
        Init();
    }

    /// <summary>
    /// Handles the SIGN_IN reply. The button and the countdown are reset before the visibility
    /// check, so a late reply still clears the pending state.
    /// </summary>
    void OnSign(Json_SignInResp msg)
    {
        DialogMgr.HideWaiting();
        signRef.SignIn_btn.enabled = true;
        HelperCountdown.Kill(id);
        if (!IsShowing())
        {
            return;
        }
        if (msg.Success)
        {
            // On success the view hides, with DontShowPopUpView set first. Wealth is refreshed and
            // the slots and button are updated from the server state.
            DontShowPopUpView = true;
            Show(false);
            HallController.Singleton.DoTask(TaskType.UPDATE_WEALTH);
            RefreshObj(msg);
            SetButtonState();
            // This write comes after SetButtonState, so it overrides the isSign value that
            // SetButtonState just stored.
            PlayerPrefs.SetInt(CommonManager.Key_IsSignToday(), 3);
            var tempdata = GetSignDataById(msg.dayFlag);
            List<PropItem> rewards = new List<PropItem>();
            if (tempdata != null)
            {
                string replaceStr = string.Empty;
                // The first run of digits in awardName is swapped for the amount the server
                // granted. For example, "500 coins" with amount 800 becomes "800 coins". If there
                // are no digits, the label stays empty. Replace swaps every occurrence of that
                // digit string.
                Match result = Regex.Match(tempdata.awardName, @"\d+");
                if (result.Success)
                {
                    replaceStr = tempdata.awardName.Replace(result.ToString(), msg.amount.ToString());
                }
                PropItem temp = new PropItem((EM_RewardType)tempdata.awardType,
                    (PropTypeId)tempdata.propId, replaceStr, string.Empty, 0, string.Empty, string.Empty);

                rewards.Add(temp);
            }
            // VIP levels 0 and 1 show the reward alone. Higher levels add "VIP<level> " plus
            // curSignData.vipPower.
            if (PermanentModel.SelfInfo.CurVipLv == 0)
            {
                Singleton<UIViewManager>.Instance.ShowUI<GetRewardView>("Panel_GetReward").SetReward(rewards);
            }
            else if(PermanentModel.SelfInfo.CurVipLv == 1)
            {
                Singleton<UIViewManager>.Instance.ShowUI<GetRewardView>("Panel_GetReward").SetReward(rewards);
            }
            else
            {
                Singleton<UIViewManager>.Instance.ShowUI<GetRewardView>("Panel_GetReward").SetReward(rewards, "VIP" + PermanentModel.SelfInfo.CurVipLv + " " + curSignData.vipPower);
            }
        }
        else
        {
            ToastMgr.Show("签到失败：" + msg.ErrorStr);
        }
    }

    /// <summary>
    /// Linear search by dayFlag. It returns null when no entry matches.
    /// </summary>
    SignDataManager.SignItem GetSignDataById(int id)
    {
        for (int i = 0; i < SignDataManager.Instance.signItems.Count; i++)
        {
            if (SignDataManager.Instance.signItems[i].dayFlag == id)
            {
                return SignDataManager.Instance.signItems[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 刷新item状态
    /// </summary>
    private void RefreshObj(Json_SignInResp msg)
    {
        // Day 7 or later affects only the separate seventh-day slot, whose mask follows
        // CommonManager.IsSignToday.
        if (msg.dayFlag >= 7)
        {
            SignDataManager.SignItem temp = GetSevenUpData();
            signRef.Seven.Mask.SetActive(!CommonManager.IsSignToday());
        }
        else
        {
            for (int i = 0; i < signItems.Count; i++)
            {
                // Masks the slot for the day just signed and any slot with isSign 2. Every other
                // slot is unmasked.
                if (signItems[i].GetComponent<JYSignItem>().signItem.dayFlag == msg.dayFlag || signItems[i].GetComponent<JYSignItem>().signItem.isSign == 2)
                {
                    signItems[i].GetComponent<JYSignItem>().Mask.SetActive(true);
                }
                else
                {
                    signItems[i].GetComponent<JYSignItem>().Mask.SetActive(false);
                }
            }
        }
    }

    public override void OnClose()
    {
        base.OnClose();
        this.DelNotifyHandler<Json_SignInResp>(NotifyType.SIGN_IN, OnSign);
        this.DelNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);
        HelperCountdown.Kill(id);
    }

    /// <summary>
    /// When shown, the view resets its click state and drops a queued sign popup so the panel is
    /// not popped twice. It then rebuilds in the order sort, seventh slot, VIP, grid. When hidden,
    /// it hands itself back to UIViewManager.ShowPop and stops the countdown.
    /// </summary>
    public override void OnActive(bool v)
    {
        if (v)
        {
            DontShowPopUpView = false;
            //重置点击状态
            signRef.SignIn_btn.enabled = true;
            // An empty or missing list stops the rebuild. Sort and GetSevenUpData need at least
            // one entry.
            if (SignDataManager.Instance.signItems == null || SignDataManager.Instance.signItems.Count <= 0)
            {
                return;
            }
            var temp = Singleton<PopUpViewManager>.Instance.GetPopUpView(EM_PopSortType.Sign);
            if (temp != null && temp.NeedPop == true)
            {
                Singleton<PopUpViewManager>.Instance.Remove(EM_PopSortType.Sign);
            }
            Sort();
            SetSevenUpData();
            SetVip();
            CreateItems();
        }
        else
        {
            Singleton<UIViewManager>.Instance.ShowPop(this);
            HelperCountdown.Kill(id);
        }
    }
    /// <summary>
    /// Same rebuild as OnActive, but it recomputes the button state first and leaves the popup
    /// queue alone.
    /// </summary>
    void Init()
    {
        SetButtonState();
        DontShowPopUpView = false;
        //重置点击状态
        signRef.SignIn_btn.enabled = true;
        if (SignDataManager.Instance.signItems == null || SignDataManager.Instance.signItems.Count <= 0)
        {
            return;
        }
        Sort();
        SetSevenUpData();
        SetVip();
        CreateItems();
    }
    /// <summary>
    /// isSign 1 makes the button interactable and shows its "SignIn" child. isSign 3 shows
    /// "AlSignIn". The value is also saved under the today key in PlayerPrefs.
    /// </summary>
    void SetButtonState()
    {
        curSignData = GetCurData();
        if (curSignData == null)
        {
            return;
        }
        mButtonEnableEffect.SetInteractable(curSignData.isSign == 1);
        PlayerPrefs.SetInt(CommonManager.Key_IsSignToday(), curSignData.isSign);
        signRef.SignIn_btn.transform.Find("SignIn").gameObject.SetActive(curSignData.isSign == 1);
        signRef.SignIn_btn.transform.Find("AlSignIn").gameObject.SetActive(curSignData.isSign == 3);
    }
    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Close":
                CommonManager.ButtonBuryingClickAccount(EM_ModuleId.SIGN, EM_ViewId.SIGN, EM_ButtonId.SIGN_close, "");
                Show(false);
                break;

            // Both VIP buttons push this view onto the stack before opening the VIP panel, so it
            // can be returned to afterwards.
            case "Jy_btn":
            case "Vip_Btn":
                CommonManager.ButtonBuryingClickAccount(EM_ModuleId.SIGN, EM_ViewId.SIGN, EM_ButtonId.SIGN_click_vip, "");

                Singleton<UIViewManager>.Instance.Push(this);
                Singleton<UIViewManager>.Instance.ShowUI<JYVipView>("Panel_Vip");
                break;
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        HelperCountdown.Kill(id);
    }

    /// <summary>
    /// Fills the grid with every entry except the last, which appears in the separate seventh slot.
    /// With 7 entries, 6 slots are filled. Existing pooled objects are reactivated by index and new
    /// ones are instantiated under Grid at unit scale and zero position.
    /// </summary>
    void CreateItems()
    {
        GameObject tempItem = null;
        for (int i = 0; i < SignDataManager.Instance.signItems.Count - 1; i++)
        {
            if (i < signItems.Count)
            {
                tempItem = signItems[i];
                signItems[i].SetActive(true);
            }
            else
            {
                tempItem = GameObject.Instantiate(signItem, signRef.Grid);
                tempItem.transform.localScale = Vector3.one;
                tempItem.transform.localPosition = Vector3.zero;
                signItems.Add(tempItem);
            }
            tempItem.GetComponent<JYSignItem>().SetInfo(SignDataManager.Instance.signItems[i]);
        }
    }
    /// <summary>
    /// Orders the shared list ascending by dayFlag, so index 0 is the first day and the last index
    /// holds the highest day.
    /// </summary>
    void Sort()
    {
        SignDataManager.Instance.signItems.Sort((r, l) =>
        {
            if (r.dayFlag > l.dayFlag)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        });
    }
    /// <summary>
    /// Depends on Sort having run, so the last element is the highest dayFlag.
    /// </summary>
    SignDataManager.SignItem GetSevenUpData()
    {
        return SignDataManager.Instance.signItems[SignDataManager.Instance.signItems.Count - 1];
    }
    void SetVip()
    {
        // Level 0 shows a text prompt instead of an icon. Other levels load sprite "vip_<level>"
        // from CommonLandAtlas and take their text from curSignData.
        if (PermanentModel.SelfInfo.CurVipLv == 0)
        {
            signRef.Vip_icon.gameObject.SetActive(false);
            signRef.Vip_spTxt.gameObject.SetActive(true);
            signRef.Vip_spTxt.text = "查看vip特权";
            return;
        }
        signRef.Vip_icon.gameObject.SetActive(true);
        signRef.Vip_spTxt.gameObject.SetActive(false);
        signRef.Vip_txt.text = curSignData.vipPower;
        UtilAtlas.SetSpriteName(signRef.Vip_icon, "vip_" + PermanentModel.SelfInfo.CurVipLv, "CommonLandAtlas");
        signRef.Vip_icon.SetNativeSize();
    }
    SignDataManager.SignItem GetCurData()
    {
        for (int i = 0; i < SignDataManager.Instance.signItems.Count; i++)
        {
            if (SignDataManager.Instance.signItems[i].isSign != 2 && SignDataManager.Instance.signItems[i].isSign != 0)
            {
                return SignDataManager.Instance.signItems[i];
            }
        }
        return null;
    }
    void SetSevenUpData()
    {
        SignDataManager.SignItem temp = GetSevenUpData();
        if (temp != null)
        {
            signRef.Seven.Day_txt.text = GetDay(temp.dayFlag);
            signRef.Seven.Num_txt.text = temp.awardName;
            // The seventh slot is masked when its isSign is 2 or 3.
            signRef.Seven.Mask.SetActive(temp.isSign == 2 || temp.isSign == 3);
        }
    }
    /// <summary>
    /// Maps day numbers 1 to 7 to their labels. Any other value yields an empty string.
    /// </summary>
    string GetDay(int dayFlag)
    {
        string tempstr = string.Empty;
        switch (dayFlag)
        {
            case 1:
                tempstr = "第一天";
                break;

            case 2:
                tempstr = "第二天";
                break;

            case 3:
                tempstr = "第三天";
                break;

            case 4:
                tempstr = "第四天";
                break;

            case 5:
                tempstr = "第五天";
                break;

            case 6:
                tempstr = "第六天";
                break;

            case 7:
                tempstr = "第七天";
                break;
        }
        return tempstr;
    }
}
