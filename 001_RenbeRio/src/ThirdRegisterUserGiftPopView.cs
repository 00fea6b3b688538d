/*
 * Popup queue entry that shows the new-user gift dialog with the gold and coupon amounts given at
 * construction.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;

public class ThirdRegisterUserGiftPopView : PopUpView
{
    private readonly int mGoldNum;
    private readonly int mCouponNum;

    public ThirdRegisterUserGiftPopView(int goldNum, int couponNum, bool needPop) : base(needPop)
    {
        mGoldNum = goldNum;
        mCouponNum = couponNum;
        PopType = EM_PopSortType.ThirdRegisterUserGift;
    }

    public override bool ShowView()
    {
        // This entry does not check NeedPop, so it shows even when built with false.
        CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.POPUP, BuryingID.EM_ViewId.GETREWARD, BuryingID.EM_EventId.POPUP_third_register_gift);
        DialogMgr.ShowGetGoldAndCouponRewardView(mGoldNum, mCouponNum, HelperConfig.Get("newuser_gift"), null);
        return true;
    }
}
