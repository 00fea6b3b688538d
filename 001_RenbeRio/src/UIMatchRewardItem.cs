/*
 * Scroll cell for one row of a match reward table. ScrollCellIndex stripes the background, and
 * ScrollCellContent shows either a rank icon or a rank text, then the award sprite and an amount
 * scaled by the hall's reward rate.
 */
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Helper;
using RenbeRio.Modules;

internal class UIMatchRewardItem : MonoBehaviour
{
    public Image Reward;

    public Text RewardCount;

    public Image RankImg;

    public Text RankText;

    public Image BG;

    public int Index;

    public void ScrollCellIndex(int index)
    {
        // Even indices get the light color and odd ones the dark, e.g. 0 light, 1 dark, 2 light.
        BG.color = index % 2 == 0 ? Contants.LightColor : Contants.DarkColor;
        Index = index;
    }

    public void ScrollCellContent(AwardInfo unit)
    {
        // The icon is used only for a single-rank row in the top three marked firstAward, e.g.
        // minRank = maxRank = 2 loads rank_2.
        bool showRankIcon = unit.maxRank - unit.minRank == 0 && unit.minRank <= 3 && unit.firstAward;
        SetRankImage(showRankIcon, unit);
        SetAwardInfo(unit);
    }

    private void SetAwardInfo(AwardInfo award)
    {
        // A rate of zero or less is treated as 1, so the raw count is shown.
        float rate = JYHallModel.Singleton.MatchRoomRewardRate <= 0 ? 1 : JYHallModel.Singleton.MatchRoomRewardRate;
        // Example: count 3 at rate 1.5 is 4.5, floored to 4.
        int awardCount = Mathf.FloorToInt(award.count * rate);
        // Real awards show only their description, and phone fee shows the scaled count followed
        // by the description. Any other award type leaves the previous sprite and text.
        switch (award.AwardType)
        {
            case EM_AwardType.Gold:
                Reward.SetSpriteName("matchAward_gold", "MatchRoomAtlas");
                RewardCount.text = "×" + awardCount;
                break;
            case EM_AwardType.Coupon:
                Reward.SetSpriteName("matchAward_coupon", "MatchRoomAtlas");
                RewardCount.text = "×" + awardCount;
                break;
            case EM_AwardType.RealAward:
                Reward.SetSpriteName("matchAward_phone", "MatchRoomAtlas");
                RewardCount.text = award.des;
                break;
            case EM_AwardType.PhoneFee:
                Reward.SetSpriteName("matchAward_phonefee", "MatchRoomAtlas");
                RewardCount.text = awardCount + award.des;
                break;
        }
    }

    const string mRankStr = "第{0:rank}-{1:rank}名";
    const string mRankStr2 = "第{0:rank}名";
    private void SetRankImage(bool showRankIcon, AwardInfo unit)
    {
        if (showRankIcon)
        {
            RankImg.gameObject.SetActiveself(true);
            RankImg.SetSpriteName("rank_" + unit.maxRank, "MatchRoomAtlas");
            RankText.gameObject.SetActiveself(false);
        }
        else
        {
            RankImg.gameObject.SetActiveself(false);
            // Rank text shows only for firstAward rows; a single rank uses the one-value format,
            // and a range passes minRank then maxRank.
            RankText.gameObject.SetActiveself(unit.firstAward);
            if (unit.maxRank - unit.minRank == 0)
            {
                RankText.SetText(mRankStr2, unit.maxRank);
            }
            else
            {
                RankText.SetText(mRankStr, unit.minRank, unit.maxRank);
            }
        }
    }
}
