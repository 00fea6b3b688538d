/*
 * Shows the reward list for one richer-rank subtype, reusing the UIRankView_Ref layout of the rank
 * panel with HallRankRewardItem cells. SetRankReward only reads RichRank data already held by
 * HallRankManager and sends no request, so the list shows whatever was last loaded for that
 * subtype.
 */
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;
using DG.Tweening;
using UnityEngine.EventSystems;
using SUNLOGIC;
using RenbeRio.Helper;
using LitJson;

namespace RenbeRio.Modules
{
class JYHallRankRewardView : BaseView {
    private UIRankView_Ref mRef;

    public JYHallRankRewardView(string name)
        : base(name) {
    }

    public override void OnCreate() {
        mRef = mPrefab.GetComponent<UIRankView_Ref>();
        Controller = JYRankController.Instance;

        mRef.ScrollRect.prefabSource.path = "Prefabs/UISlots/";
        mRef.ScrollRect.prefabSource.prefabName = "HallRankRewardItem";
    }

    /// <summary>
    /// Always uses RichRank data; subType picks which week's list is shown.
    /// </summary>
    public void SetRankReward(int subType) {
        RefreshView(EM_HallRankType.RichRank, subType);
    }

    public override void OnClick(GameObject obj, BaseEventData eventData) {
        switch (obj.name) {
            case "Button_Close":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.RANK, BuryingID.EM_ViewId.RANK_REWARD, BuryingID.EM_ButtonId.RANK_REWARD_click_close);
                Show(false);
                break;
        }
    }

    private void RefreshView(EM_HallRankType type, int subType)
    {
        // A missing or empty list clears the cells and stops; otherwise all cells are refilled
        // from the top, each starting at zero scale.
        if (HallRankManager.Instance.RankData[type][subType] != null && HallRankManager.Instance.RankData[type][subType].Count > 0)
        { 
            mRef.ScrollRect.totalCount = HallRankManager.Instance.RankData[type][subType].Count;
        }
        else
        {
            mRef.ScrollRect.totalCount = 0;
            mRef.ScrollRect.RefillCells(0, null);
            return;
        }

        mRef.ScrollRect.SetObjectsToFill(HallRankManager.Instance.RankData[type][subType]);
        mRef.ScrollRect.RefillCells(0, item => {
            item.localScale = Vector3.zero;
        });

        this.Refresh(null, mRef.ScrollRect.gameObject);
    }
}
}
