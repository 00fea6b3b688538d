/*
 * Fills one sign-in reward cell from a SignDataManager.SignItem. SetInfo keeps the item, picks the
 * icon sprite and sizing from the reward type, sets the day label through GetDay and the reward
 * name, and shows the mask for some sign states.
 */
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;
using RenbeRio.Helper;

public class JYSignItem : MonoInject
{
    public Image Icon;
    [InspectorName("Icon")]
    public PropIconAdjuster IconAdjuster;

    public Text Day_txt;
    public Text Num_txt;
    public GameObject Mask;
    public SignDataManager.SignItem signItem;

    public void SetInfo(SignDataManager.SignItem signItem)
    {
        this.signItem = signItem;
        // awardType is an int cast to EM_RewardType. Any other reward type leaves the icon and its
        // sizing as the previous call set them.
        switch ((EM_RewardType)signItem.awardType)
        {
            case EM_RewardType.Gold:
                // For gold, the sprite name is the reward type number itself, not a prop id.
                Icon.SetSpriteName(signItem.awardType.ToString(), "PropAtlas");
                // Gold icons are fitted into 86% of the adjuster's limit, so a 100x100 limit
                // becomes 86x86.
                IconAdjuster.AdjustWithLimitParam(IconAdjuster.LimitVect * 0.86f);
                break;
            case EM_RewardType.PropType:
            case EM_RewardType.祝福值:
                Icon.SetSpriteName(signItem.propId.ToString(), "PropAtlas");
                IconAdjuster.Adjust();
                break;
        }
        Day_txt.text = GetDay(signItem.dayFlag);
        Num_txt.text = signItem.awardName;
        // The mask shows only when isSign is 2 or 3. Any other value, 0 and 1 included, hides it.
        Mask.SetActive(signItem.isSign == 2 || signItem.isSign == 3);
    }

    private string GetDay(int dayFlag)
    {
        string day = string.Empty;
        // Maps 1 to 7 to a day-number label. Any other value, including 0 or a negative, falls
        // through and returns the empty string, which blanks Day_txt.
        switch (dayFlag)
        {
            case 1:
                day = "第一天";
                break;
            case 2:
                day = "第二天";
                break;
            case 3:
                day = "第三天";
                break;
            case 4:
                day = "第四天";
                break;
            case 5:
                day = "第五天";
                break;
            case 6:
                day = "第六天";
                break;
            case 7:
                day = "第七天";
                break;
        }
        return day;
    }
}
