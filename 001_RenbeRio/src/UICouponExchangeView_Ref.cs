/*
 * Holds the coupon exchange panel's list, grid, tabs and waiting indicator, and updates its gold
 * and coupon counters.
 */
using UnityEngine;
using UnityEngine.UI;
public class UICouponExchangeView_Ref : MonoInject
{
    [InspectorName("ScrollView")] public LoopHorizontalScrollRect ScrollRect;
    public Transform Grid;
    [InspectorName("GoldTab")] public Toggle GoldToggle;
    [InspectorName("EntityRewardTab")] public Toggle EntityRewardToggle;
    [InspectorName("PhoneFeeTab")] public Toggle PhoneFeeToggle;

    [InspectorName("Text_Gold")] [SerializeField] UGUITextChangeEffect GoldNum;
    [InspectorName("Text_Coupon")] [SerializeField] UGUITextChangeEffect CouponNum;
    [InspectorName("Waiting")] [SerializeField] public GameObject Waiting;
    /// <summary>
    /// Finds each counter's Text on first use. Without a tween, both arguments are the target. With
    /// a tween, the number currently shown is the first argument and the target the second, so text
    /// 1200 and coupon 1500 give (1200, 1500). Empty text, or text that long.TryParse rejects, such
    /// as "1,200", falls back to (1500, 1500).
    /// </summary>
    public void UpdateCurrency(long gold, long coupon, bool hasTween)
    {
        if (CouponNum.NumText == null)
            CouponNum.NumText = CouponNum.GetComponent<Text>();
        if (GoldNum.NumText == null)
            GoldNum.NumText = GoldNum.GetComponent<Text>();
        if (!hasTween)
        {
            CouponNum.SetChangeText(coupon, coupon);
            GoldNum.SetChangeText(gold, gold);
            return;
        }

        if (!string.IsNullOrEmpty(CouponNum.NumText.text))
        {
            long resultCoupon = 0;
            CouponNum.SetChangeText((long.TryParse(CouponNum.NumText.text, out resultCoupon) ? (long)resultCoupon : coupon), coupon);
        }
        else
        {
            CouponNum.SetChangeText(coupon, coupon);
        }

        if (!string.IsNullOrEmpty(GoldNum.NumText.text))
        {
            long resultGold = 0;
            GoldNum.SetChangeText(long.TryParse(GoldNum.NumText.text, out resultGold) ? (long)resultGold : gold, gold);
        }
        else
        {
            GoldNum.SetChangeText(gold, gold);
        }

    }
}
