/*
 * Shows one reward item. SetInfo writes its description, chooses an icon sprite by reward type and
 * fits it with the icon adjuster. It can first start a scale bounce on the icon background, which
 * SetTitleAni builds and KillAni stops.
 */
using DG.Tweening;
using RenbeRio;
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏道具
/// </summary>
public class JYCommonProp : MonoInject
{
    public Text Des;
    public Image Icon;
    [InspectorName("Icon")]
    public PropIconAdjuster CommonIconAdjuster;
    public Transform Icon_bg;

    bool isPlayAni;

    Tweener t1;
    Tweener t2;
    Tweener t3;
    Tweener t4;
    /// <summary>
    /// The sequence and its tweens are kept so KillAni can stop them; each SetTitleAni call
    /// replaces them.
    /// </summary>
    Sequence seq;

    public void SetInfo(PropItem item, bool isPlayAni = false)
    {
        this.isPlayAni = isPlayAni;
        Des.text = item.Des;
        if (isPlayAni)
        {
            SetTitleAni(Icon_bg, new Vector3(0.8f, 0.8f, 0.8f), new Vector3(1.05f, 1.05f, 1.05f), new Vector3(0.95f, 0.95f, 0.95f), Vector3.one);
        }

        // Reward types not matched below leave the icon unchanged.
        switch (item.rewardType)
        {
            case EM_RewardType.ROOM_CARD:
                {
                    UtilAtlas.SetSpriteName(Icon, item.spriteName, item.atlasName);
                    CommonIconAdjuster.Adjust();
                    break;
                }

            case EM_RewardType.Coupon:
                {
                    // Coupons use their reward type number as the sprite name in PropAtlas and
                    // shrink the fit limit to 86%.
                    UtilAtlas.SetSpriteName(Icon, ((int)item.rewardType).ToString(), "PropAtlas");
                    CommonIconAdjuster.AdjustWithLimitParam(CommonIconAdjuster.LimitVect * 0.86f);
                    break;
                }

            case EM_RewardType.PropType:
            case EM_RewardType.CARD_MATCH_TICKET:
                {
                    // Props and match tickets use the numeric prop id as the sprite name; for
                    // example, prop id 5 selects sprite "5" in PropAtlas.
                    UtilAtlas.SetSpriteName(Icon, ((int)item.propIdType).ToString(), "PropAtlas");
                    CommonIconAdjuster.Adjust();
					break;
                }
        }
    }

    public void SetTitleAni(Transform tr, Vector3 sScale, Vector3 fScale, Vector3 cScale, Vector3 eScale)
    {
        seq = DOTween.Sequence();
        //动画1：缩小，变化根据自己喜好改
        t1 = DOTween.To(() => tr.localScale, (scale) => tr.localScale = scale, sScale, 0.2f).SetEase(Ease.Linear);
        //弹动（变化大小）
        t2 = DOTween.To(() => tr.localScale, (scale) => tr.localScale = scale, fScale, 0.1f);
        // With SetInfo's values the scale runs 0.8, 1.05, 0.95, 1 over 0.2+0.1+0.2+0.1 = 0.6
        // seconds. Only the first tween is set to linear.
        t3 = DOTween.To(() => tr.localScale, (scale) => tr.localScale = scale, cScale, 0.2f);
        t4 = DOTween.To(() => tr.localScale, (scale) => tr.localScale = scale, eScale, 0.1f);

        //动画1 动画2 动画3 顺序连续播放,默认是一起播放
        seq.Append(t1).Append(t2).Append(t3).Append(t4);
    }

    public void KillAni()
    {
        seq.Kill();
        t1.Kill();
        t2.Kill();
        t3.Kill();
        t4.Kill();
    }
}
