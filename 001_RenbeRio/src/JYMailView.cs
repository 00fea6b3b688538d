/*
 * Shows the mail list panel and keeps it in step with the mail data held by MailDataManager. It
 * listens for redraw, list-arrival and red-point notifications, and rebuilds the scroll list from
 * MailItems when shown or when data arrives. A null MailItems means the list has not arrived yet
 * and shows the waiting indicator; an empty list shows the no-mail tip instead. Read state comes
 * from the same PlayerPrefs keys that JYMailItem writes.
 */
using System;
using System.Threading;
using UI.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using Eldeto.Common;
using System.Linq;
using RenbeRio;
using RenbeRio.Modules;
using RenbeRio.Helper;

public class JYMailView : BaseView
{
    public JYMailView(string name) : base(name) { }
    public JYMailRef mailRef;

    GameObject mailItem;

    public override void OnCreate()
    {
        base.OnCreate();
        DebugLog.Log("MainThread:{0}", Thread.CurrentThread.ManagedThreadId);
        mailRef = mPrefab.GetComponent<JYMailRef>();
        Controller = JYMailController.Singleton;
        AddNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);

        AddNotifyHandler<bool>(NotifyType.REFRESH_RED_POINT, OnRefreshRedPoint);

        AddNotifyHandler(NotifyType.GET_MAIL_LIST, OnGetMailList);

        // A null list means the data has not arrived yet; OnGetMailList hides the indicator later.
        if (MailDataManager.Instance.MailItems == null)
        {
            mailRef.Waiting.SetActive(true);
        }
        else
        {
            mailRef.Waiting.SetActive(false);
        }
    }

    public override void OnClose()
    {
        base.OnClose();
        DelNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);
        DelNotifyHandler(NotifyType.GET_MAIL_LIST, OnGetMailList);
        DelNotifyHandler<bool>(NotifyType.REFRESH_RED_POINT, OnRefreshRedPoint);
    }

    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey(true);
    }

    //UI接收重绘消息
    void OnReDrawView(bool returnToHall)
    {
        if (!IsShowing())
        {
            return;
        }
        CreateMailList();
    }

    public void OnGetMailList(NotifyType type)
    {
        // The indicator is hidden before the visibility check, so it clears even when the list
        // arrives while the panel is hidden.
        mailRef.Waiting.SetActive(false);
        if (!IsShowing())
        {
            return;
        }
        RefreshMailList();
    }


    void RefreshMailList()
    {
        CreateMailList();
        // Requests a read-point refresh again after drawing; CreateMailList already requested one
        // when the list is non-empty.
        JYMailController.Singleton.DoTask(TaskType.REFRESH_READ_POINT);

    }

    public override void OnActive(bool v)
    {
        base.OnActive(v);
        if (v)
        {
            RefreshMailList();
        }
        else
        {
            RenbeRio.Singleton<UIViewManager>.Instance.ShowPop(this);
        }
    }

    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Close":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.MAIL, BuryingID.EM_ViewId.MAIL, BuryingID.EM_ButtonId.MAIL_click_close, string.Empty);
                Show(false);
                break;
        }
    }

    void CreateMailList()
    {
        var prefabName = "MailItem";
        // With no mail, the red point is hidden. An empty but non-null list still goes through
        // SetMailList, so the scroll view ends with zero cells; a null list leaves the scroll view
        // untouched.
        if (MailDataManager.Instance.MailItems == null || MailDataManager.Instance.MailItems.Count <= 0)
        {
            mailRef.RedPoint.SetActive(false);
            if (MailDataManager.Instance.MailItems != null)
                SetMailList(prefabName);
            return;
        }
        JYMailController.Singleton.DoTask(TaskType.REFRESH_READ_POINT);

        Sort();

        SetMailList(prefabName);
    }

    /// <summary>
    /// totalCount is set from the same list passed to SetObjectsToFill, before RefillCells builds
    /// cells from the named prefab under Prefabs/UISlots/.
    /// </summary>
    void SetMailList(string prefabName)
    {
        mailRef.ScrollRect.prefabSource.prefabName = prefabName;
        mailRef.ScrollRect.prefabSource.path = "Prefabs/UISlots/";
        mailRef.ScrollRect.totalCount = MailDataManager.Instance.MailItems.Count;
        mailRef.ScrollRect.SetObjectsToFill<MailDataManager.MailItem>(MailDataManager.Instance.MailItems);
        mailRef.ScrollRect.RefillCells();
    }

    /// <summary>
    /// Sets each mail's isRead from whether its KEY_EMAIL-suffixed key is stored under KEY_MAIL.
    /// The list order is not changed.
    /// </summary>
    void Sort()
    {
        for (int i = 0; i < MailDataManager.Instance.MailItems.Count; i++)
        {
            string val = HallLogic.m_selfinfo.dwUserID + "_" + MailDataManager.Instance.MailItems[i].Id + Contants.KEY_EMAIL;
            if (HelperFile.IsContainsValueFromPlayerPrefs(Contants.KEY_MAIL, val))
                MailDataManager.Instance.MailItems[i].isRead = true;
            else
                MailDataManager.Instance.MailItems[i].isRead = false;
        }
    }

    /// <summary>
    /// Returns true when the id parsed from a stored key matches any current mail. Null or empty
    /// input gives false.
    /// </summary>
    bool IsReadKey(string id)
    {
        if (string.IsNullOrEmpty(id))
        {
            return false;
        }

        var val = GetId(id);
        for (int i = 0; i < MailDataManager.Instance.MailItems.Count; i++)
        {
            if (val == MailDataManager.Instance.MailItems[i].Id)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Strips the user id and the underscore, then parses the digits before the first "m". For
    /// example, user 1001 and "1001_45" followed by text starting with "m" give 45. A key with no
    /// "m" after the prefix makes Substring throw.
    /// </summary>
    int GetId(string id)
    {
        string a = id.Substring(HallLogic.m_selfinfo.dwUserID.ToString().Length + 1);
        int b = a.IndexOf("m");
        a = a.Substring(0, b);
        return Int32.Parse(a);
    }

    void OnRefreshRedPoint(bool isShow)
    {
        // The no-mail tip shows when MailItems is null or empty.
        mailRef.RedPoint.SetActive(isShow);
        if (MailDataManager.Instance.MailItems == null)
        {
            mailRef.NoMailTip.SetActive(true);
        }
        else
        {
            mailRef.NoMailTip.SetActive(MailDataManager.Instance.MailItems.Count <= 0);
        }
    }


}
