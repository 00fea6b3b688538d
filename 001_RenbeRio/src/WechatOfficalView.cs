/*
 * Carousel panel of step images with dot indicators. On activation, InitOfficalImages resets the
 * scroll rect, reads the image count from NumberConfig, builds the dots, refills the looping
 * scroll rect, subscribes CenterImage to the centering event and centers the first child by hand.
 * Each time a child is centered, CenterImage selects the matching dot, sets the step title and
 * description from the item's Index, and restarts a 5-second timer that asks the scroll rect to
 * scroll. On deactivation the timer is killed, the cells are cleared, the handler is removed and
 * ShowPop is called. mTimer is shared between CenterImage and OnActive.
 */
using Eldeto.Common;
using System;
using System.Collections.Generic;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using RenbeRio.Manager;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WechatOfficalView : BaseView
{
    private LoopHorizontalScrollRect mScrollRect;
    private HorizontalLayoutGroup mDotGrid;
    private ToggleGroup mDotToggleGroup;
    private HorizontalCenterOnChild mOnChild;

    /// <summary>
    /// Dot toggles grow to the largest count seen and are reused across activations; entries are
    /// never removed from the list.
    /// </summary>
    private List<Toggle> mDotsToggles = new List<Toggle>();

    private Text mStep;
    private Text mStepDes;

    /// <summary>
    /// Handle of the pending timer. Every Wait is preceded by a Kill, so at most one timer is
    /// pending at a time.
    /// </summary>
    private uint mTimer;

    public WechatOfficalView(string name) : base(name)
    {

    }

    public override void OnCreate()
    {
        mScrollRect = this.FindChild<LoopHorizontalScrollRect>("UI/Steps");
        mDotGrid = this.FindChild<HorizontalLayoutGroup>("UI/ScrollDot");
        mDotToggleGroup = this.FindChild<ToggleGroup>("UI/ScrollDot");
        mOnChild = mScrollRect.GetComponent<HorizontalCenterOnChild>();

        mStep = this.FindChild<Text>("UI/Text_Step");
        mStepDes = this.FindChild<Text>("UI/Text_+");

        Text des = this.FindChild<Text>("UI/Text");
        des.SetText(HelperConfig.Get("offical_des"));
    }

    public override void OnActive(bool v)
    {
        if (v)
            InitOfficalImages();
        else
        {
            // The timer is killed before the cells are cleared, so its callback cannot scroll an
            // emptied rect. Unsubscribing stops later centering events from reaching CenterImage.
            HelperTimer.Kill(mTimer);
            mScrollRect.ClearCells();
            mOnChild.onCenter -= CenterImage;
            Singleton<UIViewManager>.Instance.ShowPop(this);
        }
    }

    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Copy":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.WECHAT_OFFICIAL, BuryingID.EM_ViewId.WECHATOFFICAL, BuryingID.EM_ButtonId.WECHATOFFICAL_click_copy);
                HelperPlatform.CopyToClipboard("示例公众号");
                ToastMgr.Show("复制成功");
                break;
            case "Button_Close":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.WECHAT_OFFICIAL, BuryingID.EM_ViewId.WECHATOFFICAL, BuryingID.EM_ButtonId.WECHATOFFICAL_click_close);
                Show(false);
                break;
        }
    }

    private void InitOfficalImages()
    {
        // The content is reset to the origin before refilling, so the first cell starts in view.
        mScrollRect.content.anchoredPosition = Vector2.zero;
        UtilGameObject.SetActiveself(mScrollRect.gameObject, true);
        int count = HelperConfig.Load("NumberConfig").GetInt("wechat_offical_num");
        InitDots(count);
        mScrollRect.totalCount = count;
        // No data list is passed; totalCount alone sets how many cells are built.
        mScrollRect.SetObjectsToFill<object>(null);
        mScrollRect.RefillCells();

        // Removing the handler before adding it keeps a single subscription even if the panel is
        // activated repeatedly.
        mOnChild.onCenter -= CenterImage;
        mOnChild.onCenter += CenterImage;
        mOnChild.ResetCenterChild(true, true);

        // Calling CenterImage directly for child 0 sets the step text, the dot and the timer
        // before any scroll event happens.
        CenterImage(mScrollRect.content.GetChild(0).gameObject, 0, count);
    }

    private void CenterImage(GameObject centerChild, int index, int total)
    {
        // With zero or one image, the dots, text and timer are left unchanged.
        if (total <= 1)
            return;

        UIOfficialImageItem_Ref item = centerChild.GetComponent<UIOfficialImageItem_Ref>();
        if (item == null)
            return;
        if (total > 1)
            mDotsToggles[item.Index].isOn = true;

        string step = string.Empty;
        string des = string.Empty;

        // Indices 0 to 4 read offical_des1 to offical_des5, and index 5 has an empty description.
        // Any other index leaves both texts empty.
        switch (item.Index)
        {
            case 0:
                step = "步骤一";
                des = HelperConfig.Get("offical_des1");
                break;
            case 1:
                step = "步骤二";
                des = HelperConfig.Get("offical_des2");
                break;
            case 2:
                step = "步骤三";
                des = HelperConfig.Get("offical_des3");
                break;
            case 3:
                step = "步骤四";
                des = HelperConfig.Get("offical_des4");
                break;
            case 4:
                step = "步骤五";
                des = HelperConfig.Get("offical_des5");
                break;
            case 5:
                step = "步骤六";
                des = string.Empty;
                break;
        }
        mStep.text = step;
        mStepDes.text = des;

        HelperTimer.Kill(mTimer);
        // After 5 seconds, and only if no centering is in progress, the scroll rect is given the
        // centered item's Index and RectTransform. On completion, OnEndScroll(true) is called and
        // Centering is set to true.
        mTimer = HelperTimer.Wait(5f, () =>
        {
            if (!mOnChild.Centering)
            {
                mScrollRect.CarouselSrollToCell(item.Index, item.GetComponent<RectTransform>(), () =>
                {
                    mOnChild.OnEndScroll(true);
                    mOnChild.Centering = true;
                });
            }
        });
    }

    private void InitDots(int totalCount)
    {
        UtilGameObject.SetActiveself(mDotGrid.gameObject, true);

        // The loop covers the larger of the existing and required counts. For example, with 3
        // existing dots and a total of 5, indices 3 and 4 are created from the pool. With 5
        // existing dots and a total of 3, indices 3 and 4 are hidden.
        for (int i = 0, length = Mathf.Max(mDotsToggles.Count, totalCount); i < length; ++i)
        {
            if (i >= mDotsToggles.Count)
            {
                GameObject dotObj = ResourcePools.Instance.GetObjectFromPool("Dot", "Prefabs/UISlots/", true, 1);
                dotObj.transform.SetParent(mDotGrid.transform);
                dotObj.transform.localPosition = Vector3.zero;
                dotObj.transform.localScale = Vector3.one;
                // Each dot is named after its index.
                dotObj.name = i.ToString();
                UtilGameObject.SetActiveself(dotObj, true);

                Toggle dotToggle = dotObj.GetComponent<Toggle>();
                dotToggle.group = mDotToggleGroup;
                mDotsToggles.Add(dotToggle);
            }
            else if (i >= totalCount)
            {
                UtilGameObject.SetActiveself(mDotsToggles[i].gameObject, false);
            }
            // Only the first dot is switched on, including on passes over hidden dots.
            mDotsToggles[i].isOn = i == 0;
        }
    }
}
