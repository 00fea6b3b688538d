/*
 * Drives the VIP panel. It shows the player's VIP level, the next level, the recharge still needed
 * and experience progress, and lets the player page through levels 1 to 7 to view each level's
 * reward lines and props. OnCreate loads the row prefabs, records the title start positions, and
 * requests the VIP list if VipDataManager has none yet. The GET_VIP_DATA reply redraws the panel
 * if it is showing, and OnActive redraws it directly when the list is already present. Each redraw
 * resets the titles, replays their tweens, and reuses pooled rows, hiding any extras.
 */
using DG.Tweening;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Eldeto.Common;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class JYVipView : BaseView
{

    public JYVipRef vipRef;
    /// <summary>
    /// Row prefabs, loaded once in OnCreate and cloned by CreateList and CreatePropItems.
    /// </summary>
    private GameObject vipItem;
    private GameObject commonPropItem;
    /// <summary>
    /// Row pools grow to the largest count seen and never shrink. Rows that are not needed are only
    /// deactivated.
    /// </summary>
    private List<GameObject> vipItemList = new List<GameObject>();
    private List<GameObject> commonItemList = new List<GameObject>();
    /// <summary>
    /// Resting positions of Left and Right, which ResetPos restores before each title animation.
    /// </summary>
    private Vector3 leftstartPos;
    private Vector3 rightstartPos;
    /// <summary>
    /// The level being browsed, 1 to maxVipLevel. After paging it can differ from the player's real
    /// level.
    /// </summary>
    private int curVipLevel;
    private const int maxVipLevel = 7;
    private Vector3 vipPos;
    private Vector3 nextVipPos;

    public JYVipView(string name) : base(name)
    {

    }

    public override void OnCreate()
    {
        base.OnCreate();
        vipRef = mPrefab.GetComponent<JYVipRef>();
        Controller = JYVipControll.Singleton;
        AddNotifyHandler<Json_VipResp>(NotifyType.GET_VIP_DATA, OnGetVipData);

        // A null list means the data has not arrived yet. The reply comes back through
        // GET_VIP_DATA, and OnGetVipData then draws the panel.
        if (BaseSingleton<VipDataManager>.Instance.vipItems == null)
        {
            CommModule.SendVipListReq();
        }

        if (vipItem == null)
        {
            vipItem = Singleton<ResourceManager>.Instance.LoadPrefab("VIPRewardTxt", "Prefabs/UISlots/");
        }

        if (commonPropItem == null)
        {
            commonPropItem = Singleton<ResourceManager>.Instance.LoadPrefab("CommonPropItem", "Prefabs/UISlots/");
        }

        // Captured before any SetTitleAni runs, so the prefab layout becomes the reset point.
        leftstartPos = vipRef.Left.transform.localPosition;
        rightstartPos = vipRef.Right.transform.localPosition;
        vipPos = vipRef.Left.transform.Find("CurVipLevel").localPosition;
        nextVipPos = vipRef.Next_vipIcon.transform.localPosition;
        vipRef.Pre_page.onClick.AddListener(PreButtonClick);
        vipRef.Next_page.onClick.AddListener(NextButtonClick);
        vipRef.Recharge_btn.onClick.AddListener(() =>
        {
            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.VIP, BuryingID.EM_ViewId.VIP, BuryingID.EM_ButtonId.VIP_click_recharge);
            Singleton<UIViewManager>.Instance.Push(this);
            Show(false);
            Singleton<UIViewManager>.Instance.ShowUI<JYShopView>("Panel_VipRecharge");
        });
    }

    protected override void RegistEscapeKey()
    {
        base.RegisterEscapeKey(true);
    }

    public override void OnActive(bool v)
    {
        if (v)
        {
            // Without the VIP list there is nothing to draw. OnGetVipData will draw once the reply
            // arrives.
            if (BaseSingleton<VipDataManager>.Instance.vipItems == null)
            {
                return;
            }
            InitData();
        }
        else
        {
            Singleton<UIViewManager>.Instance.ShowPop(this);
        }
    }

    public override void OnClose()
    {
        // Removes the handler added in OnCreate, so a closed view stops receiving GET_VIP_DATA.
        DelNotifyHandler<Json_VipResp>(NotifyType.GET_VIP_DATA, OnGetVipData);
    }

    void OnGetVipData(Json_VipResp msg)
    {
        // A reply that arrives while the panel is hidden is ignored. OnActive draws the panel on
        // the next open.
        if (!IsShowing())
        {
            return;
        }
        InitData();
    }

    private void InitData()
    {
        curVipLevel = PermanentModel.SelfInfo.CurVipLv;
        // Level 0 has no page, so a non-VIP player starts on page 1.
        if (curVipLevel == 0)
        {
            curVipLevel = 1;
        }
        SetVipInfo(curVipLevel);

    }

    private void PreButtonClick()
    {
        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.VIP, BuryingID.EM_ViewId.VIP, BuryingID.EM_ButtonId.VIP_click_prelevel);
        KillDOTween();
        // Paging wraps around: back from 1 goes to 7, and NextButtonClick goes from 7 to 1.
        curVipLevel--;
        if (curVipLevel <= 0)
        {
            curVipLevel = maxVipLevel;
        }
        SetVipInfo(curVipLevel);
    }

    private void NextButtonClick()
    {
        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.VIP, BuryingID.EM_ViewId.VIP, BuryingID.EM_ButtonId.VIP_click_nextlevel);
        KillDOTween();
        curVipLevel++;
        if (curVipLevel > maxVipLevel)
        {
            curVipLevel = 1;
        }
        SetVipInfo(curVipLevel);
    }

    /// <summary>
    /// The header, progress bar and recharge text always come from the player's own SelfInfo. Only
    /// the current-level sprite, through curVipLevel, and the reward lists, through vipLevel,
    /// follow the browsed page.
    /// </summary>
    public void SetVipInfo(int vipLevel)
    {
        ResetPos();
        UtilAtlas.SetSpriteName(vipRef.Left.transform.Find("CurVipLevel").GetComponent<Image>(), "vip_" + curVipLevel, "CommonLandAtlas", true);
        UtilAtlas.SetSpriteName(vipRef.Next_vipIcon, "vip_" + PermanentModel.SelfInfo.NextVipLv, "CommonLandAtlas", true);

        vipRef.NextVip_txt.text = PermanentModel.SelfInfo.NextVipLv.ToString();

        // At level 7, which equals maxVipLevel, the bar is filled and the needed amount shows 0.
        if (PermanentModel.SelfInfo.CurVipLv == 7)
        {
            SetNeedRecharge(0);
            vipRef.Progress_bg.value = 1;
            vipRef.CurVip_txt.text = (PermanentModel.SelfInfo.CurVipLv - 1).ToString();
        }
        else
        {
            SetNeedRecharge(PermanentModel.SelfInfo.UpVipNeedRecharge);
            // The cast to float avoids integer division, so 30 out of 120 gives 0.25. A MaxVipExp
            // of 0 gives NaN or infinity.
            vipRef.Progress_bg.value = ((float)PermanentModel.SelfInfo.CurVipExp) / PermanentModel.SelfInfo.MaxVipExp;
            vipRef.CurVip_txt.text = PermanentModel.SelfInfo.CurVipLv.ToString();
        }

        vipRef.Progress_txt.text = PermanentModel.SelfInfo.CurVipExp + "/" + PermanentModel.SelfInfo.MaxVipExp;

        // Resizes both level images to the native size of their newly set sprites.
        vipRef.Next_vipIcon.SetNativeSize();
        vipRef.Left.transform.Find("CurVipLevel").GetComponent<Image>().SetNativeSize();
        // Both titles slide to their end markers. Their second child then grows to 1.2, shrinks to
        // 0.8 and settles at 1.
        SetTitleAni(vipRef.Left.transform, vipRef.Left_endPos.transform.localPosition, new Vector3(1.2f, 1.2f, 1.2f), new Vector3(0.8f, 0.8f, 0.8f), new Vector3(1f, 1f, 1f));
        SetTitleAni(vipRef.Right.transform, vipRef.Right_endPos.transform.localPosition, new Vector3(1.2f, 1.2f, 1.2f), new Vector3(0.8f, 0.8f, 0.8f), new Vector3(1f, 1f, 1f));
        CreateList(vipLevel);
    }

    /// <summary>
    /// Builds a rich-text line with the amount inside a color tag. For example, 20 gives
    /// 再充值&lt;color=#F1E85BFF&gt;20&lt;/color&gt;元升级为.
    /// </summary>
    private void SetNeedRecharge(int needRecharge)
    {
        //再充值20元升级为VIP
        vipRef.Cur_to_Next.text = new StringBuilder().Append("再充值").Append("<color=#F1E85BFF>").Append(needRecharge).Append("</color>").Append("元升级为").ToString();
    }

    private void SetVipLevelPos(Transform tr, Vector3 pos)
    {
        tr.localPosition = pos;
    }

    private void ResetPos()
    {
        // Puts the titles back at their start and zero-scales their children, so the tweens can
        // grow them in from nothing.
        vipRef.Left.transform.localPosition = leftstartPos;
        vipRef.Right.transform.localPosition = rightstartPos;
        vipRef.Left.transform.Find("CurVipLevel").localScale = Vector3.zero;
        vipRef.Right.transform.Find("Txt").localScale = Vector3.zero;
    }

    /// <summary>
    /// Slides tr to endPos over 0.2 s, and only then sets the child's scale to 1. It then tweens
    /// the scale to fScale (0.1 s), cScale (0.2 s) and eScale (0.1 s). The sequence is local and
    /// not stored, so KillDOTween does not reach it.
    /// </summary>
    public void SetTitleAni(Transform tr, Vector3 endPos, Vector3 fScale, Vector3 cScale, Vector3 eScale)
    {
        Sequence seq = DOTween.Sequence();
        // Needs tr to have at least two children, because the second one is the one animated.
        Transform child = tr.GetChild(1);
        Tweener t1 = DOTween.To(() => tr.localPosition
            , (pos) => { tr.localPosition = pos; }
            , endPos, 0.2f).SetEase(Ease.Linear).OnComplete(() =>
            {
                child.localScale = Vector3.one;
            });
        Tweener t2 = DOTween.To(() => child.localScale
            , (scale) => { child.localScale = scale; }
            , fScale, 0.1f);
        Tweener t3 = DOTween.To(() => child.localScale
            , (scale) => { child.localScale = scale; }
            , cScale, 0.2f);
        Tweener t4 = DOTween.To(() => child.localScale
      , (scale) => { child.localScale = scale; }
      , eScale, 0.1f);
        seq.Append(t1)
            .Append(t2)
            .Append(t3)
            .Append(t4);
    }

    /// <summary>
    /// Same timing as the scale overload, but tweens the child Text's fontSize instead. Its
    /// completion callback restores Right's Txt scale, whatever tr is.
    /// </summary>
    public void SetTitleAni(Transform tr, Vector3 endPos, int fFontSize, int cFontSize, int eFontSize)
    {
        Sequence seq = DOTween.Sequence();
        Transform child = tr.GetChild(1);

        Tweener t1 = DOTween.To(() => tr.localPosition
            , (pos) => { tr.localPosition = pos; }
            , endPos, 0.2f).SetEase(Ease.Linear).OnComplete(() =>
            {
                vipRef.Right.transform.Find("Txt").localScale = new Vector3(1, 1, 1);
            });
        Tweener t2 = DOTween.To(() => child.GetComponent<Text>().fontSize
            , (size) => { child.GetComponent<Text>().fontSize = size; }
            , fFontSize, 0.1f);

        Tweener t3 = DOTween.To(() => child.GetComponent<Text>().fontSize
            , (size) => { child.GetComponent<Text>().fontSize = size; }
            , cFontSize, 0.2f);
        Tweener t4 = DOTween.To(() => child.GetComponent<Text>().fontSize
            , (size) => { child.GetComponent<Text>().fontSize = size; }
            , eFontSize, 0.1f);

        seq.Append(t1)
            .Append(t2)
            .Append(t3)
            .Append(t4);
    }

    public void CreateList(int vipId)
    {
        // An unknown id returns early, and the rows from the previous page stay as they were.
        VipDataManager.VipItem vip = BaseSingleton<VipDataManager>.Instance.GetItemById(vipId);
        if (vip == null)
        {
            return;
        }
        // Props are refreshed even when msg is empty.
        CreatePropItems(vip);
        if (!string.IsNullOrEmpty(vip.msg))
        {
            GameObject go = null;
            // msg holds reward lines separated by ';', one row each. For example, "A;B;C" gives
            // three rows and a grid three row-heights tall.
            string[] tmp = vip.msg.Split(';');
            float rectSize = tmp.Length * vipItem.GetComponent<RectTransform>().rect.height;
            // Sets the grid's height to the row count × the prefab row height.
            vipRef.Grid.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rectSize);
            for (int i = 0; i < tmp.Length; i++)
            {
                if (i < vipItemList.Count)
                {
                    vipItemList[i].SetActive(true);
                    go = vipItemList[i];
                }
                else
                {
                    go = GameObject.Instantiate(vipItem, vipRef.Grid);
                    // Only new rows are placed here: row i sits i row-heights below the prefab's
                    // own Y. Reused rows keep the position they got when they were created.
                    float posy = -1 * i * vipItem.GetComponent<RectTransform>().rect.height + vipItem.transform.localPosition.y;
                    go.transform.localPosition = new Vector3(0, posy, 0);
                    go.transform.localScale = Vector3.one;

                    vipItemList.Add(go);
                }
                // Passing i as the index staggers each row's animation 0.2 s after the previous
                // one.
                go.GetComponent<JYVIPRewardTxt>().SetValue(tmp[i], i);
            }
            // Rows beyond this level's count stay in the pool but are hidden.
            SetMoreHide(tmp.Length, vipItemList);
        }
    }

    /// <summary>
    /// Uses the same pooling as CreateList: reuse rows by index, create more when short, and hide
    /// the rest. Positioning is left to PropGrid, so new items start at zero.
    /// </summary>
    private void CreatePropItems(VipDataManager.VipItem vipInfo)
    {
        GameObject go = null;
        for (int i = 0; i < vipInfo.props.Count; i++)
        {
            if (i < commonItemList.Count)
            {
                commonItemList[i].SetActive(true);
                go = commonItemList[i];
            }
            else
            {
                go = GameObject.Instantiate(commonPropItem, vipRef.PropGrid.transform);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                commonItemList.Add(go);
            }
            go.GetComponent<JYCommonProp>().SetInfo(vipInfo.props[i], true);
        }
        SetMoreHide(vipInfo.props.Count, commonItemList);
    }

    private void SetMoreHide(int index, List<GameObject> list)
    {
        // Deactivates entries from index to the end. An index at or past the count does nothing.
        for (int i = index; i < list.Count; i++)
        {
            list[i].SetActive(false);
        }
    }


    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        // Clicks are routed by object name, and only Button_Close is handled here.
        switch (obj.name)
        {
            case "Button_Close":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.VIP, BuryingID.EM_ViewId.VIP, BuryingID.EM_ButtonId.VIP_click_close);
                Show(false);
                break;
        }
    }

    /// <summary>
    /// Stops the row and prop tweens before a page change, so reused rows start clean. The title
    /// sequences are not stopped here.
    /// </summary>
    private void KillDOTween()
    {
        for (int i = 0; i < vipItemList.Count; i++)
        {
            vipItemList[i].GetComponent<JYVIPRewardTxt>().KillAni();
        }
        for (int i = 0; i < commonItemList.Count; i++)
        {
            commonItemList[i].GetComponent<JYCommonProp>().KillAni();
        }

    }
}
