/*
 * Popup queue entry that opens the red packet panel with the item given at construction, or skips
 * to the next popup when not needed.
 */
using RenbeRio;
using RenbeRio.Modules;
using Eldeto.Common;

public class RedPacketPopView : PopUpView
{
    private RedPacketItem mItem;

	public RedPacketPopView(RedPacketItem item, bool needPop = true) : base(needPop)
	{
		PopType = EM_PopSortType.RedPacket;
		mItem = item;
	}

    public override bool ShowView()
    {
        if (!NeedPop)
        {
            PopUpViewManager.Instance.Remove(EM_PopSortType.RedPacket);
            PopUpViewManager.Instance.ShowNext();
            return false;
        }
        CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.POPUP, BuryingID.EM_ViewId.REDPACKET, BuryingID.EM_EventId.POPUP_redpacket);
        // The stored item is handed to the panel right after the panel is shown.
        UIViewManager.Instance.ShowUI<RedPacketView>("Panel_RedPacket").InitData(mItem);
        return true;
    }
}
