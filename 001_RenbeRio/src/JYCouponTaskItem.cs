/*
 * Draws one row of the coupon task list and makes its button a shortcut to that task.
 * ScrollCellContent stores the row's CouponTaskStruct in data, sets the texts, turns on one of
 * four icons and grays the button for some Sign and BindWechat states. The click listener is added
 * once in Start and reads data only at click time, so each refill changes what the same button
 * does. A click logs the button, hides JYCouponTaskView and then opens the view or jump that
 * matches taskType.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.UI;

public class JYCouponTaskItem : MonoInject
{
    public Text Title;           //标题
    public Text Content;         //内容
    public Button Btn_Task;
    public Text Task_txt;
    public HelperSetGray helperSetGray;
    public SeltanoTextOutLine outline;
    [InspectorName("Coupon")] public GameObject CouponIcon;
    [InspectorName("Wechat")] public GameObject WechatIcon;
    [InspectorName("Sign")] public GameObject SignIcon;
    [InspectorName("Game")] public GameObject GameIcon;

    /// <summary>
    /// Set by ScrollCellContent and read by the click listener; it stays null until the first fill.
    /// </summary>
    private CouponTaskStruct data;
    private void Start()
    {
        // Added once. The lambda reads the field data when clicked, so filling the row with
        // another task retargets the button without adding listeners. A task type outside the four
        // cases does nothing.
        Btn_Task.onClick.AddListener(() =>
        {
            switch (data.taskType)
            {
                case CouponTaskType.BindWechat:
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.COUPON, BuryingID.EM_ViewId.COUPONTASK, BuryingID.EM_ButtonId.COUPONTASK_click_bindwechat, string.Empty);
                    Singleton<UIViewManager>.Instance.Get<JYCouponTaskView>().Show(false, false);
                    Singleton<UIViewManager>.Instance.ShowUI<WechatBindView>("Panel_BindWechat");
                    break;
                case CouponTaskType.Sign:
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.COUPON, BuryingID.EM_ViewId.COUPONTASK, BuryingID.EM_ButtonId.COUPONTASK_click_sign, string.Empty);
                    Singleton<UIViewManager>.Instance.Get<JYCouponTaskView>().Show(false, false);
                    Singleton<UIViewManager>.Instance.ShowUI<JYSignView>("Panel_Sign");
                    break;
                // Both jump cases clear CanPop before Show(false, false) closes the task view, so
                // the flag is already off when the view closes. The id goes to CommonManager as a
                // string, e.g. roomId 1203 becomes "1203".
                case CouponTaskType.JumpRoom:
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.COUPON, BuryingID.EM_ViewId.COUPONTASK, BuryingID.EM_ButtonId.COUPONTASK_click_goto_room, string.Empty, data.roomId);
                    Singleton<PopUpViewManager>.Instance.CanPop = false;
                    Singleton<UIViewManager>.Instance.Get<JYCouponTaskView>().Show(false, false);
                    CommonManager.JumpRoom(data.roomId.ToString());
                   
                    break;
                case CouponTaskType.JumpGame:
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.COUPON, BuryingID.EM_ViewId.COUPONTASK, BuryingID.EM_ButtonId.COUPONTASK_click_goto_game, string.Empty, data.gameId);
                    Singleton<PopUpViewManager>.Instance.CanPop = false;
                    Singleton<UIViewManager>.Instance.Get<JYCouponTaskView>().Show(false, false);
                    CommonManager.JumpGame(data.gameId.ToString());
                    break;
            }
        });
    }

    private void ScrollCellIndex(int index)
    {

    }
    /// <summary>
    /// Draws the row for one CouponTaskStruct, the element type of the list JYCouponTaskView hands
    /// to the scroll view. The button is first reset to enabled, with the #BA6010FF outline and
    /// btnMsg text, so a gray state from an earlier fill of this object does not carry over.
    /// </summary>
    private void ScrollCellContent(CouponTaskStruct data)
    {
        this.data = data;
        Title.text = data.title;
        Content.text = data.msg;
        Task_txt.text = data.btnMsg;
        SetButtonState(false);
        GetColor("#BA6010FF");
        // Exactly one of the four icons ends up active. Sign and BindWechat rows may gray out and
        // move to the last sibling, the same rule JYCouponTaskModel.RefreshTaskData uses to move
        // them to the end of the list. JumpRoom and JumpGame share the game icon, and any other
        // type shows the coupon icon.
        switch (data.taskType)
        {
            case CouponTaskType.Sign:
                UtilGameObject.SetActiveself(GameIcon, false);
                UtilGameObject.SetActiveself(CouponIcon, false);
                UtilGameObject.SetActiveself(WechatIcon, false);
                UtilGameObject.SetActiveself(SignIcon, true);
                // Sign rows gray out when IsSignToday returns false; the button text switches to
                // btnAMsg and the row moves to the bottom.
                if (!CommonManager.IsSignToday())
                {
                    SetButtonState(true);
                    GetColor("#545454FF");
                    Task_txt.text = data.btnAMsg;
                    this.transform.SetAsLastSibling();
                }
                break;
            case CouponTaskType.BindWechat:
                UtilGameObject.SetActiveself(GameIcon, false);
                UtilGameObject.SetActiveself(CouponIcon, false);
                UtilGameObject.SetActiveself(WechatIcon, true);
                UtilGameObject.SetActiveself(SignIcon, false);
                // BindWechat rows gray out once the player's IsBindWechat is true.
                if (PermanentModel.SelfInfo.IsBindWechat)
                {
                    SetButtonState(true);
                    GetColor("#545454FF");
                    Task_txt.text = data.btnAMsg;
                    this.transform.SetAsLastSibling();
                }
                break;            
            case CouponTaskType.JumpRoom:
            case CouponTaskType.JumpGame:                
                UtilGameObject.SetActiveself(GameIcon, true);
                UtilGameObject.SetActiveself(CouponIcon, false);
                UtilGameObject.SetActiveself(WechatIcon, false);
                UtilGameObject.SetActiveself(SignIcon, false);
                break;
            default:
                UtilGameObject.SetActiveself(GameIcon, false);
                UtilGameObject.SetActiveself(CouponIcon, true);
                UtilGameObject.SetActiveself(WechatIcon, false);
                UtilGameObject.SetActiveself(SignIcon, false);
                break;
        }
    }
    /// <summary>
    /// Gray also disables the Button component, so a grayed row ignores clicks rather than only
    /// looking inactive.
    /// </summary>
    private void SetButtonState(bool isGray)
    {
        helperSetGray.Gray = isGray;
        Btn_Task.enabled = !isGray;
    }

    /// <summary>
    /// Despite its name, it sets rather than returns. It parses an HTML colour string in #RRGGBBAA
    /// form, such as #545454FF, and writes it to the outline's effectColor.
    /// </summary>
    void GetColor(string col)
    {
        Color outline_1;
        ColorUtility.TryParseHtmlString(col, out outline_1);
        outline.effectColor = outline_1;
    }
}
