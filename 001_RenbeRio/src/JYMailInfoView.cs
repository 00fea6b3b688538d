/*
 * Shows one mail in detail and handles its confirm button. For attachment mail, the button sends a
 * reward request and starts a 5-second countdown. JYMailController relays the server reply as
 * GET_MAIL_REWARD to OnGetMailReward, which removes the mail locally and opens the reward panel.
 * Notice mail is instead deleted locally and its id recorded under KEY_DELETE. The countdown is
 * killed on reply, hide, close and destroy, and CloseUI always returns to the mail list panel.
 */
using System.Collections.Generic;
using UI.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Eldeto.Common;
using System;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;


public class JYMailInfoView : BaseView
{
    private JYMailInfoRef mailInfoRef;
    MailDataManager.MailItem mailItem;
    /// <summary>
    /// Handle of the running reply countdown. The button handler, OnGetMailReward and the lifecycle
    /// hooks all use it to cancel the countdown.
    /// </summary>
    uint id;
    static Action aps;
    public JYMailInfoView(string name) : base(name) { }
    public override void OnCreate()
    {
        base.OnCreate();
        mailInfoRef = mPrefab.GetComponent<JYMailInfoRef>();
        AddNotifyHandler<Json_GetMailRewardResp>(NotifyType.GET_MAIL_REWARD, OnGetMailReward);
        mailInfoRef.Button_Sure.onClick.AddListener(() =>
        {
            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.MAIL, BuryingID.EM_ViewId.MAILINFO, BuryingID.EM_ButtonId.MAILINFO_click_sure, string.Empty);

            if (mailItem is MailDataManager.MailAttachItem)
            {
                // If no reply arrives within 5 seconds, the button is re-enabled and a timeout
                // toast is shown. Until then the button stays disabled, so the request cannot be
                // sent again while waiting.
                id = HelperCountdown.Begin(5u, "Time", null, null, () =>
                {
                    mailInfoRef.Button_Sure.enabled = true;
                    HelperCountdown.Kill(id);
                    ToastMgr.Show(HelperConfig.Get("client_timeout"));
                });
                mailInfoRef.Button_Sure.enabled = false;
                CommModule.SendGetMailRewardReq(mailItem.Id);
            }
            else
            {
                MailDataManager.Instance.DeleteMailItem(mailItem.Id);
                // Records "<userId>_<mailId>" under KEY_DELETE once, building a list of deleted
                // notices in PlayerPrefs.
                var val = HallLogic.m_selfinfo.dwUserID + "_" + mailItem.Id;
                if (!HelperFile.IsContainsValueFromPlayerPrefs(Contants.KEY_DELETE, val))
                    HelperFile.AddStringToPlayerPrefs(Contants.KEY_DELETE, val);
                CloseUI();
            }
        });
    }

    public override void OnClose()
    {
        base.OnClose();
        DelNotifyHandler<Json_GetMailRewardResp>(NotifyType.GET_MAIL_REWARD, OnGetMailReward);
        HelperCountdown.Kill(id);

    }

    public override void OnActive(bool v)
    {
        base.OnActive(v);
        // When hidden, the view is handed to ShowPop and its pending countdown is cancelled. When
        // shown again, the button is re-enabled in case it was left disabled.
        if (v == false)
        {
            RenbeRio.Singleton<UIViewManager>.Instance.ShowPop(this);
            HelperCountdown.Kill(id);
        }
        else
        {
            mailInfoRef.Button_Sure.enabled = true;
        }
    }

    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey(false, CloseUI);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        HelperCountdown.Kill(id);
    }
    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Close":
                // Closing records the same click id as the confirm button before returning to the
                // list.
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.MAIL, BuryingID.EM_ViewId.MAILINFO, BuryingID.EM_ButtonId.MAILINFO_click_sure, string.Empty);
                CloseUI();
                break;
            case "Button_Sure":
                break;
        }
    }

    public void OnGetMailReward(Json_GetMailRewardResp msg)
    {
        mailInfoRef.Button_Sure.enabled = true;
        HelperCountdown.Kill(id);
        // A MailId of 0 marks a failed claim, and the server's error text is shown instead.
        if (msg.MailId != 0)
        {
            // Rewards are read before DeleteMailItem because GetRewardItem searches MailItems and
            // would return null once the mail is removed.
            var propItemList = GetRewardItem(msg.MailId);
            MailDataManager.Instance.DeleteMailItem(msg.MailId);
            CloseUI();
            RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<GetRewardView>("Panel_GetReward", false).SetReward(propItemList, string.Empty, () => { });
        }
        else
        {
            ToastMgr.Show("领取邮件奖励失败:" + msg.ErrorStr);
        }
    }
    
    /// <summary>
    /// Hides this panel and reopens the mail list panel.
    /// </summary>
    void CloseUI()
    {
        Show(false);
        RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<JYMailView>("Panel_Mail", false);
    }

    /// <summary>
    /// Scans MailItems in order for the attachment mail with the given id, skipping notices.
    /// Returns its PropItems, or null when no attachment mail matches.
    /// </summary>
    List<PropItem> GetRewardItem(int mailId)
    {
        for (int i = 0; i < MailDataManager.Instance.MailItems.Count; i++)
        {
            if (MailDataManager.Instance.MailItems[i] is MailDataManager.MailNoticeItem)
            {
                continue;
            }
            MailDataManager.MailAttachItem attachItem = MailDataManager.Instance.MailItems[i] as MailDataManager.MailAttachItem;
            if (attachItem is MailDataManager.MailAttachItem && attachItem.Id == mailId)
            {
                return attachItem.PropItems;
            }
        }
        return null;
    }
    public void SetData(MailDataManager.MailItem mailItem)
    {
        this.mailItem = mailItem;
        SetScrollRectRevert();
        SetMailDetailUI();
    }

    /// <summary>
    /// Mail with at least one attached item shows the reward scroll list with the claim label. Any
    /// other mail hides the list, centres the plain content text and uses the confirm label.
    /// </summary>
    void SetMailDetailUI()
    {
        mailInfoRef.Title.text = mailItem.Title;
        MailDataManager.MailAttachItem mailAttachItem = mailItem as MailDataManager.MailAttachItem;
        if (mailAttachItem != null && mailAttachItem.PropItems != null && mailAttachItem.PropItems.Count > 0)
        {
            mailInfoRef.ScrollRect.gameObject.SetActive(true);
            mailInfoRef.ScrollRectContent.gameObject.SetActive(false);
            mailInfoRef.Content_txt.text = mailAttachItem.Content;
            mailInfoRef.Text_sure.text = "领 取";
            mailInfoRef.ScrollRect.prefabSource.prefabName = "PropItem";
            mailInfoRef.ScrollRect.prefabSource.path = "Prefabs/UISlots/";
            mailInfoRef.ScrollRect.totalCount = mailAttachItem.PropItems.Count;
            mailInfoRef.ScrollRect.SetObjectsToFill<PropItem>(mailAttachItem.PropItems);
            mailInfoRef.ScrollRect.RefillCells();
        }
        else
        {
            //设置content的位置为中心
            mailInfoRef.Content.transform.localPosition = Vector3.zero;
            mailInfoRef.ScrollRect.gameObject.SetActive(false);
            mailInfoRef.ScrollRectContent.gameObject.SetActive(true);
            mailInfoRef.Content.text = mailItem.Content;
            mailInfoRef.Content_txt.text = string.Empty;
            mailInfoRef.Text_sure.text = "确 定";
        }
    }

    /// <summary>
    /// Clears cells left over from a previous mail before the new detail is drawn.
    /// </summary>
    void SetScrollRectRevert()
    {
        mailInfoRef.ScrollRect.ClearCells();
    }
}
