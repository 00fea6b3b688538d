/*
 * Popup queue entry that tells the player their account was logged in on another device, using a
 * one-button confirm dialog with configured text.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;

public class DuplicateAccountPopView : PopUpView
{

    public DuplicateAccountPopView(bool needPop) : base(needPop)
    {
        PopType = EM_PopSortType.DuplicateAccount;
    }

    public override bool ShowView()
    {
        if (!NeedPop)
        {
            PopUpViewManager.Instance.Remove(EM_PopSortType.DuplicateAccount);
            PopUpViewManager.Instance.ShowNext();
            return false;
        }
        CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.POPUP, BuryingID.EM_ViewId.NONE, BuryingID.EM_EventId.POPUP_login_duplicate_other_device);
        // The message text is looked up from configuration by key.
        DialogMgr.ShowConfirmViewOneBtn(HelperConfig.Get("dupli_user_positive"), null);
        return true;
    }
}
