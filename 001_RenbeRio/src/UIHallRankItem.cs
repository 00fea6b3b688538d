/*
 * Two cell views for rank lists: UIHallRankItem fills one HallRankUserInfo row on the main rank
 * panel, and UIHallRankRewardItem fills one row on the reward panel. Each receives its row through
 * ScrollCellContent and keeps it in mInfo. A main row opens another user's info panel when tapped,
 * and its reward icon opens the reward panel for the row's subType.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using Eldeto.Common;
using RenbeRio.Modules;
using System;


public class UIHallRankItem : MonoInject
{
    [InspectorName("Image_Rank")]
    [SerializeField]
    Image rankSprite;

    [InspectorName("Text_Rank")]
    [SerializeField]
    Text rankText;

    [InspectorName("ID")]
    [SerializeField]
    Text id;

    [InspectorName("Copy")]
    [SerializeField]
    Button btnCopy;

    [InspectorName("Image_ThirdHead")]
    [SerializeField]
    HelperWebImage webImage;

    [InspectorName("Image_Head")]
    [SerializeField]
    Image avatar;

    [InspectorName("Image_HeadFrame")]
    [SerializeField]
    Image logoFrame;

    [InspectorName("Name")]
    [SerializeField]
    Text nickName;

    [InspectorName("Image_Icon")]
    [SerializeField]
    Image icon;

    [InspectorName("Image_Icon")]
    [SerializeField]
    Button btnIcon;

    [InspectorName("Image_Icon")]
    [SerializeField]
    PropIconAdjuster commonIconAdjuster;

    [InspectorName("Text_Num")]
    [SerializeField]
    Text num;

    HallRankUserInfo mInfo;

    /// <summary>
    /// Handlers read mInfo at click time, so they act on whatever row this cell shows at that
    /// moment.
    /// </summary>
    void Start() {
        Singleton<HelperClick>.Instance.AddOnClickEvent(this.gameObject, (args) => {
            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.RANK, BuryingID.EM_ViewId.RANK, BuryingID.EM_ButtonId.RANK_click_user_info, "扩展参数：被查看的uid+昵称", id.text + "+" + nickName.text);

            // Tapping one's own row does nothing beyond the logged click.
            if (mInfo.userId == PermanentModel.CurrentUserId_uint)
                return;

            Singleton<UIViewManager>.Instance.ShowUI<OtherUserInfoView>("Panel_OtherUserInfo").SetCommonUserInfo(mInfo);
        });

        btnIcon.onClick.AddListener(() => {
            // The reward panel then shows RichRank reward data for this row's subType.
            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.RANK, BuryingID.EM_ViewId.RANK, BuryingID.EM_ButtonId.RANK_click_reward, "扩展参数：奖励排行的主id+次id", mInfo.subType + "_" + mInfo.subType);
            Singleton<UIViewManager>.Instance.ShowUI<JYHallRankRewardView>("Panel_RankReward").SetRankReward(mInfo.subType);
        });
    }

    void ScrollCellIndex(int index) {
        
    }

    void ScrollCellContent(HallRankUserInfo info) {
        mInfo = info;
        // Ranks of 3 or below, including 0, use a sprite named from the rank, so rank 2 gives
        // "Rank_2"; higher ranks show the number as text.
        if (info.secRankNo <= 3) {
            rankSprite.gameObject.SetActive(true);
            rankText.gameObject.SetActive(false);
            UtilAtlas.SetSpriteName(rankSprite, "Rank_" + info.secRankNo, "CommonLandAtlas");
        } else {
            rankSprite.gameObject.SetActive(false);
            rankText.gameObject.SetActive(true);
            rankText.text = info.secRankNo.ToString();
        }

        id.text = info.userId.ToString();
        nickName.text = info.nickName;
        num.text = info.money.ToString();

        // A frame value of 0 falls back to sprite "700" in PropAtlas.
        int logoFrameInt = info.logoFrame == 0 ? 700 : info.logoFrame;
        UtilAtlas.SetSpriteName(logoFrame, logoFrameInt.ToString(), "PropAtlas");

        int iAvatar = 0;
        // An empty or numeric logo picks a built-in avatar, with empty keeping index 0; any other
        // string is loaded by webImage. Example: "5" uses built-in avatar 5.
        if (string.IsNullOrEmpty(info.userLogo) || int.TryParse(info.userLogo, out iAvatar))
        {
            UtilGameObject.SetActiveself(avatar.gameObject, true);
            UtilGameObject.SetActiveself(webImage.gameObject, false);
            UtilAtlas.SetSpriteName(avatar, UtilAtlas.GetUserAvatarSpriteName(iAvatar), "UserHeadAtlas");
        }
        else
        {
            UtilGameObject.SetActiveself(avatar.gameObject, false);
            UtilGameObject.SetActiveself(webImage.gameObject, true);
            webImage.Replace(info.userLogo);
        }

        // No reward, or a count of zero or less, hides the icon and ends here.
        if (info.reward == null || info.reward.Num <= 0) {
            icon.gameObject.SetActive(false);
            return;
        }
        icon.gameObject.SetActive(true);
        PropItem reward = info.reward;
        // The icon stays visible for any positive reward but is clickable only for gold-icon
        // rewards.
        btnIcon.enabled = reward.Num > 0 && reward.rewardType == EM_RewardType.RewardIconGold; // 仅财富榜 金榜才有奖励
        switch (reward.rewardType) {
            case EM_RewardType.RewardIdPack: {
                UtilAtlas.SetSpriteName(icon, reward.spriteName, reward.atlasName);
                commonIconAdjuster.Adjust();
                break;
            }
            case EM_RewardType.RewardIconGold: {
                // Index 4 or more clamps to 3, so index 6 gives "rank_gold3"; a RichRank row with
                // subtype 1 always uses "rank_gold0".
                string spriteName = "rank_gold" + (info.UIReward.index >= 4 ? 3 : info.UIReward.index);
                if (info.rankType == EM_HallRankType.RichRank && info.subType == 1) {
                    spriteName = "rank_gold0";
                }
                UtilAtlas.SetSpriteName(icon, spriteName, "CommonLandAtlas");
                commonIconAdjuster.Adjust();
                break;
            }
            case EM_RewardType.PropType:
            case EM_RewardType.Coupon: {
                icon.gameObject.SetActive(true);
                // A propIdType of 0 falls back to sprite "700", as for the head frame.
                int idx = (int)reward.propIdType;
                if (idx == 0)
                    idx = 700;
                UtilAtlas.SetSpriteName(icon, idx.ToString(), "PropAtlas");
                commonIconAdjuster.Adjust();
                break;
            }
        }
    }
}

class UIHallRankRewardItem : MonoInject {
    [InspectorName("Image_Rank")]
    [SerializeField]
    Image rankSprite;

    [InspectorName("Text_Rank")]
    [SerializeField]
    Text rankText;

    [InspectorName("Text_Num")]
    [SerializeField]
    Text num;

    HallRankUserInfo mInfo;

    void ScrollCellIndex(int index) {
        
    }

    /// <summary>
    /// Shows rankNo rather than secRankNo. Amount text appears only for RichRank rows with a
    /// positive gold-icon reward, and subtype 2 prefixes it with a recharge-amount label.
    /// </summary>
    void ScrollCellContent(HallRankUserInfo info) {
        mInfo = info;

        rankText.text = info.rankNo.ToString();

        if (info.rankType != EM_HallRankType.RichRank) {
            num.text = string.Empty;
            return;
        }

        if (info.reward != null && info.reward.Num > 0 && info.reward.rewardType == EM_RewardType.RewardIconGold) {
            string rewardText = HelperFormat.GetMoneyWan(info.reward.Num, false, false);
            num.text = info.subType == 2 ? StringUtils.Contact("充值金额 x ", rewardText, "金币") : StringUtils.Contact(rewardText, "金币");
        }
        else {
            num.text = string.Empty;
        }
    }
}
