/*
 * Holds the rename panel's widgets; tapping the input field logs the click and clears the
 * placeholder text when it is not already empty.
 */
using RenbeRio.Modules;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;

public class JYReNameRef : MonoInject
{
    public InputField ReNameInputField;

    public Button Sure_btn;

    public Text Tip;

    public GameObject Waiting;

    public Button BG_Mask;
    public Text Placeholder;
    public void OnClickInputField()
    {
        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO, BuryingID.EM_ViewId.RENAME, BuryingID.EM_ButtonId.RENAME_click_bg);
        if (!string.IsNullOrEmpty(Placeholder.text)) { Placeholder.text = string.Empty; }
    }
}
