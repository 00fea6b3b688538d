/*
 * Shows a reward icon that can fly to a point on screen. SetTargetTweenPosition stores the target,
 * the fly flag and a completion callback, and picks the icon sprite from the reward item. DoFly
 * then either calls the callback at once, or moves the object to the target, destroys it and calls
 * the callback.
 */
using System;
using DG.Tweening;
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;

public class FlyEffect : MonoBehaviour
{
    public Image Icon;


    public PropIconAdjuster CommonIconAdjuster;


    private Vector3 mTarget;
    private Action mTweenOnComplete;
    /// <summary>
    /// Defaults to flying, so an effect whose flag is never changed still tweens.
    /// </summary>
    private bool mFly = true;

    public void SetTargetTweenPosition(bool fly, PropItem item, Vector3 target, Action tweenOnComplete)
    {
        mFly = fly;
        mTarget = target;
        mTweenOnComplete = tweenOnComplete;
        // The item's own sprite is the default. The Exp, PropType and VIP cases replace it with a
        // sprite in PropAtlas named by an enum's integer value, and other reward types keep it
        // without any adjuster call.
        Icon.SetSpriteName(item.spriteName,item.atlasName);
        switch (item.rewardType)
        {
            case EM_RewardType.Diamond:
                Icon.SetSpriteName(item.spriteName, item.atlasName);
                CommonIconAdjuster.Adjust();
                break;
           
            case EM_RewardType.Exp:
                Icon.SetSpriteName(((int)item.rewardType).ToString(),"PropAtlas");
                // Exp icons get a size limit cut to 86% of the adjuster's normal limit.
                CommonIconAdjuster.AdjustWithLimitParam(CommonIconAdjuster.LimitVect*0.86f);
                break;

            case EM_RewardType.PropType:
                Icon.SetSpriteName(((int)item.propIdType).ToString(), "PropAtlas");
                CommonIconAdjuster.Adjust();
                break;

            case EM_RewardType.VIP:
                Icon.SetSpriteName(((int)item.propIdType).ToString(), "PropAtlas");
                CommonIconAdjuster.Adjust();
                break;

        }
        
    }

    private void DoFly()
    {
        if (!mFly)
        {
            if (mTweenOnComplete != null)
            {
                mTweenOnComplete();
            }
        }
        else
        {
            // Moves in world space over 0.5 seconds, fast at first and slowing into the target.
            transform.DOMove(mTarget, 0.5f).SetEase(Ease.OutQuart).OnComplete(() =>
            {
                // Unity destroys the object only at the end of the frame, so the callback below
                // still runs.
                Destroy(gameObject);
                if (mTweenOnComplete != null)
                {
                    mTweenOnComplete();
                }
            });
        }
    }
}
