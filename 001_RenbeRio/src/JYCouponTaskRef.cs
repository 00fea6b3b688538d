/*
 * Holds the recharge button, the looping task list and the coupon count text that JYCouponTaskView
 * uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class JYCouponTaskRef : MonoInject
{
    public Button Btn_recharge;
    public LoopVerticalScrollRect ScrollView;
    public Text Coupon_value;


}
