/*
 * Confirms binding a WeChat account that is already tied to another user ID. WechatBindView opens
 * this view and calls InitData with the tokens and profile from the failed bind reply.
 * Button_Confirm resends them as a BIND_WECHAT task with the "verify" argument, and
 * OnBindWechatResp handles the outcome; it is subscribed only while the view is active.
 */
using RenbeRio.Helper;
using RenbeRio.Modules;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Inspector references for the bind-result prefab, each field labelled through InspectorName.
/// </summary>
internal class UIWechatBindResultRef : MonoInject
{
    [InspectorName("Text")]
    public Text HasBindTip;
    [InspectorName("Text_tip")]
    public Text ClearTip;
    [InspectorName("Avatar")]
    public HelperWebImage WebImage;
    [InspectorName("Text_nickname")]
    public Text Nickname;
    [InspectorName("Text_curId")]
    public Text CurId;
}

/// <summary>
/// 微信绑定结果界面
/// </summary>
public class WechatBindResultView : RenbeRio.BaseView
{
    private WechatTokens mTokens;
    private WechatUserInfos mInfos;
    private Text mText;

    public WechatBindResultView(string name) : base(name) 
    {

    }

    public override void OnCreate()
    {
        Controller = RenbeRio.Modules.UserInfoController.Singleton;
        mText = FindChild<Text>("UI/Content/Text");
    }

    public override void OnClose()
    {
        DelNotifyHandler<Json_BindWechatResp>(RenbeRio.NotifyType.BIND_WECHAT_RESP, OnBindWechatResp);
    }

    public override void OnActive(bool v)
    {
        // Subscribing on activation and unsubscribing on deactivation and close means replies that
        // arrive while this view is hidden never reach it, unlike WechatBindView, which subscribes
        // in OnCreate.
        if (v)
        {
            AddNotifyHandler<Json_BindWechatResp>(RenbeRio.NotifyType.BIND_WECHAT_RESP, OnBindWechatResp);
        }
        else
        {
            DelNotifyHandler<Json_BindWechatResp>(RenbeRio.NotifyType.BIND_WECHAT_RESP, OnBindWechatResp);
        }
    }

    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Cancle":
                RenbeRio.Singleton<UIViewManager>.Instance.StackClean();
                this.Show(false, false, null);
                break;
            case "Button_Confirm":
                ConfimBindWechat();
                break;
        }
    }

    public void InitData(WechatTokens tokens, WechatUserInfos infos)
    {
        mTokens = tokens;
        mInfos = infos; ;
        // mInfos must be non-null here. The text fills bind_alreay with the WeChat nickname, the
        // user id it is bound to and the current player's UserID.
        RenbeRio.Helper.ExtentionText.SetText(mText, RenbeRio.Helper.HelperConfig.Get("bind_alreay", mInfos.nickName, mInfos.bindUserId, PermanentModel.SelfInfo.UserID));
    }

    private void ConfimBindWechat()
    {
        if (mTokens == null)
        {
            return;
        }
        var isPass = DoTask(RenbeRio.TaskType.BIND_WECHAT, "verify", mTokens.openId, mTokens.access_token, mTokens.refresh_token, 2);
        // Tokens are cleared only when DoTask reports that the task passed, so a second tap before
        // the reply sends nothing. A rejected task keeps them for another try.
        if (isPass)
        {
            mTokens = null;
            RenbeRio.Modules.DialogMgr.ShowWaiting(5, null);
        }
    }

    #region  EventHandler
    private void OnBindWechatResp(Json_BindWechatResp msg)
    {
        if (!IsShowing())
        {
            return;
        }
        DialogMgr.HideWaiting();
        if (msg.Success)
        {
            ToastMgr.Show("绑定微信成功");
            Show(false, false);
            DialogMgr.ShowGetGoldAndCouponRewardView(msg.Data.Rewards.GoldNum, msg.Data.Rewards.CouponNum);
        }
        else
        {
            if (msg.HasBindOtherJavAccount)//绑定其他账号
            {
                // On another other-account failure, the view hides first and InitData then
                // refreshes the tokens and text on the hidden view. Without complete data, only
                // the error is toasted.
                Show(false, false, null);
                if (msg.Data == null || msg.Data.Tokens == null || msg.Data.UserInfos == null)
                {
                    ToastMgr.Show(msg.ErrorStr);
                    return;
                }
                InitData(msg.Data.Tokens, msg.Data.UserInfos);

            }
            else
            {
                Show(false, false);
                RenbeRio.Modules.ToastMgr.Show(msg.ErrorStr);
            }
        }
    }
    #endregion


}
