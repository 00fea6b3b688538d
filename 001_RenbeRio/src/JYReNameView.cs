/*
 * Lets the player change their nickname. OnCreate wires a rename-result notification and the
 * input-field listeners. OnActive fills the field with the current nickname and picks a tip by VIP
 * level. The Sure_btn branch of OnClick checks the text locally, then sends CommModule.ReNameReq
 * and shows a waiting dialog. The server reply reaches OnReNameResp through the RENAME_RESULT
 * notification, which hides the waiting dialog and closes the view on success. The handler added
 * in OnCreate is removed in OnClose, so the two calls must stay paired.
 */
using Eldeto.Common;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class JYReNameView : RenbeRio.BaseView
{
    /// <summary>
    /// Component on the view's prefab that holds the input field, the mask, the placeholder and the
    /// tip text; it is fetched once in the constructor.
    /// </summary>
    public JYReNameRef renameRef;
    public JYReNameView(string name)
        : base(name)
    {

        renameRef = mPrefab.GetComponent<JYReNameRef>();
        Controller = UserInfoController.Singleton;
    }

    public override void OnCreate()
    {
        this.AddNotifyHandler<Json_RenameResp>(NotifyType.RENAME_RESULT, OnReNameResp);
        this.renameRef.ReNameInputField.onValueChanged.AddListener((string txt) =>
        {

            // Limits typing to 20 bytes, which is the same upper bound that the submit check
            // enforces.
            UserInputValidator.ValidateInputMaxByte(txt, this.renameRef.ReNameInputField, 20);
        });
        this.renameRef.ReNameInputField.onEndEdit.AddListener((string text) =>
        {
            // An empty field after editing turns the mask back on, and a click on the mask (the
            // BG_Mask branch) restores the placeholder prompt.
            if (string.IsNullOrEmpty(text))
                this.renameRef.BG_Mask.enabled = true;
        });
    }

    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey();
    }

    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Close":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO, BuryingID.EM_ViewId.RENAME, BuryingID.EM_ButtonId.RENAME_close_rename, string.Empty);
                Show(false);
                break;
            case "BG_Mask":
                if (string.IsNullOrEmpty(this.renameRef.ReNameInputField.text))
                    this.renameRef.Placeholder.text = HelperConfig.Get("rename_inputname");
                break;
            case "Sure_btn":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO, BuryingID.EM_ViewId.RENAME, BuryingID.EM_ButtonId.RENAME_click_sure, string.Empty);
                // Submitting the unchanged nickname is rejected before any length check or
                // request.
                if (this.renameRef.ReNameInputField.text == RenbeRio.Modules.PermanentModel.SelfInfo.Nickname)
                {
                    ToastMgr.Show(HelperConfig.Get("rename_same"));
                    return;
                }
                int length = StringUtils.GetStringByteCount_GBK(this.renameRef.ReNameInputField.text);
                // The length is the GBK byte count from StringUtils, not the character count: a
                // count of 3 is rejected, and 4 through 20 are sent.
                if (length < 4 || length > 20)
                {
                    ToastMgr.Show(HelperConfig.Get("rename_formatError"));
                    return;
                }
                CommModule.ReNameReq(this.renameRef.ReNameInputField.text);
                // The waiting dialog is given 10f as its timeout and is taken down in
                // OnReNameResp.
                DialogMgr.ShowWaiting(10f, null, true);
                break;
        }
    }

    public override void OnClose()
    {
        this.DelNotifyHandler<Json_RenameResp>(NotifyType.RENAME_RESULT, OnReNameResp);
    }

    public override void OnActive(bool v)
    {
        if(v)
        {
            this.renameRef.BG_Mask.enabled = false;
            this.renameRef.ReNameInputField.text = RenbeRio.Modules.PermanentModel.SelfInfo.Nickname;

            // Players with CurVipLv 0 or below get the non-VIP tip key, and everyone else gets the
            // other key.
            this.renameRef.Tip.text = HelperConfig.Get(RenbeRio.Modules.PermanentModel.SelfInfo.CurVipLv <= 0 ? "rename_notvip":"rename_seventLimit");
        }
        else
            this.renameRef.Placeholder.text = string.Empty;
    }

    public void OnReNameResp(Json_RenameResp resp)
    {
        DialogMgr.HideWaiting();
        // The waiting dialog is hidden before this check, so a reply that arrives after the view
        // has closed still clears it.
        if (!IsShowing())
            return;
        if (resp.Success)
        {
            ToastMgr.Show(HelperConfig.Get("rename_success"));
            Show(false);
        }            
        else
            ToastMgr.Show(resp.ErrorStr);
    }    
}
