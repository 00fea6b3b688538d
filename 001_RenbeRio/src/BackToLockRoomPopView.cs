/*
 * Popup queue entry that sends the player back to a locked room on the given game server, and logs
 * a tracking event with that server id first.
 */
using RenbeRio;
using RenbeRio.Modules;

public class BackToLockRoomPopView : PopUpView
{
    private readonly int mGoldNum;
    private readonly int mCouponNum;
    private readonly int mServerId;
    public BackToLockRoomPopView(bool needPop, int serverId) : base(needPop)
    {
        mServerId = serverId;
        PopType = EM_PopSortType.BackToLockRoom;
    }
    public override bool ShowView()
    {
        if (!NeedPop)
        {
            PopUpViewManager.Instance.Remove(EM_PopSortType.BackToLockRoom);
            PopUpViewManager.Instance.ShowNext();
            return false;
        }
        // The server id goes in as the tracking event's extra parameter, and the return call uses
        // the same id.
        CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.POPUP, BuryingID.EM_ViewId.NONE, BuryingID.EM_EventId.POPUP_lock_in_room, BuryingID.EM_ViewId.NONE, "扩展参数：游戏服id", mServerId);
        CommonManager.BackToLockRoom(mServerId);
        return true;
    }
}
