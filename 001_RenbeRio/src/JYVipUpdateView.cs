/*
 * Shows the VIP level-up panel: each time it is activated it draws the badge for the player's
 * current VIP level and fills a grid with that level's reward props. OnCreate wires the use button
 * once, then OnActive(true) runs Init followed by SetUpdateData. CreateVIPUpdateList keeps the
 * reward slot instances across activations, reusing and hiding them instead of destroying them.
 * Both user-driven close paths set DontShowPopUpView before hiding, and Init clears it again on
 * every show.
 */
using System;
using System.Collections.Generic;
using RenbeRio;
using RenbeRio.Config;
using RenbeRio.Event;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Eldeto.Common;
using Eldeto.Common.Network;
using Eldeto.Common.Network.Controllers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class JYVipUpdateView : BaseView
{
    private JYVipUpdateRef mRef;

    /// <summary>
    /// Slot prefab loaded once in OnCreate and cloned for each reward shown; propItemList holds
    /// every clone made so far, in grid order, so later activations can reuse them.
    /// </summary>
    private GameObject propItem;
    private List<GameObject> propItemList = new List<GameObject>();

    public JYVipUpdateView(string name) : base(name)
    {
    }

    public override void OnCreate()
    {
        mRef = mPrefab.GetComponent<JYVipUpdateRef>();

        if (propItem == null)
        {
            propItem = RenbeRio.Singleton<ResourceManager>.Instance.LoadPrefab("RewardItem", "Prefabs/UISlots/");
        }

        // In a game scene the button does nothing; otherwise this panel closes and the avatar
        // frame panel opens, with its own follow-up pop view turned off.
        mRef.Use_btn.onClick.AddListener(() =>
        {
            if (HelperScene.CurrentIsGameScene())
            {
                return;
            }

            DontShowPopUpView = true;
            Show(false);

            RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<JYAvatarFrameView>("Panel_AvatarFrame")
                .SetShowPopViewWhenBeClosed(false);
        });
    }


    private void Init()
    {
        DontShowPopUpView = false;

        UtilAtlas.SetSpriteName(mRef.Vip_img, "vip_" + PermanentModel.SelfInfo.CurVipLv, "CommonLandAtlas");
        mRef.Vip_img.SetNativeSize();
    }


    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "BG_Mask":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.VIP, BuryingID.EM_ViewId.VIPUPDATE,
                    BuryingID.EM_ButtonId.VIPUPDATE_click_close);
                DontShowPopUpView = true;
                Show(false);
                break;
        }
    }

    public override void OnActive(bool v)
    {
        if (v)
        {
            Init();
            SetUpdateData();
        }
    }

    public void SetUpdateData()
    {
        VipDataManager.VipItem info = BaseSingleton<VipDataManager>.Instance.GetItemById(PermanentModel.SelfInfo.CurVipLv);
        
        mRef.Use_btn.gameObject.SetActive(!HelperScene.CurrentIsGameScene() && PermanentModel.SelfInfo.IsBindWechat);
        mRef.Use_btn.gameObject.SetActive(!HelperScene.CurrentIsGameScene());

        CreateVIPUpdateList(info.props);
    }

    /// <summary>
    /// 生成道具列表
    /// </summary>
    /// <param name="propItems"></param>
    public void CreateVIPUpdateList(List<PropItem> propItems)
    {
        GameObject itemTemplate = null;
        // Pooled slots are reused by index, and new ones are only instantiated past the end of the
        // pool. Example: with 5 pooled slots and 3 props, slots 0 to 2 are refilled and
        // SetMoreHide(3) hides slots 3 and 4; with 2 pooled slots and 4 props, two are reused and
        // two are created.
        for (int i = 0; i < propItems.Count; i++)
        {
            if (i < propItemList.Count)
            {
                propItemList[i].SetActive(true);
                itemTemplate = propItemList[i];
            }
            else
            {
                itemTemplate = GameObject.Instantiate(propItem, mRef.Grid.transform);
                itemTemplate.transform.localScale = Vector3.one;
                itemTemplate.transform.localPosition = Vector3.zero;
                propItemList.Add(itemTemplate);
            }
            JYPropItem rewardItem = itemTemplate.GetComponent<JYPropItem>();
            rewardItem.SetCommonRewardInfo(propItems[i]);
        }
        SetMoreHide(propItems.Count);
    }

    /// <summary>
    /// 隐藏多余的道具
    /// </summary>
    private void SetMoreHide(int index)
    {
        // Starts at the count just shown, so an empty prop list hides every pooled slot.
        for (int i = index; i < propItemList.Count; i++)
        {
            propItemList[i].SetActive(false);
        }
    }
}
