/*
 * Holds references to the safe box panel's UI elements: the save tab, the withdraw tab and the
 * change-password tab, plus a password field and three tab toggles. It declares no methods.
 */
using UnityEngine.UI;
using UnityEngine;
using RenbeRio;
using RenbeRio.Helper;
using Eldeto.Common;

public class SafeBoxLandRef : MonoInject
{
    public Text Balance_txt;
    public Text Gold_txt;
    public InputField SaveInputField;
    public Button Clear_btn;
    public Button Save_btn;

    //取
    public Text QBalance_txt;
    public Text QGold_txt;
    public InputField GetInputField;
    public Button QClear_btn;
    public Button Get_btn;

    //修改密码
    public InputField OldInputField;
    public InputField NewInputField;
    public InputField SureInputField;
    public Button Modify_btn;

    //标题
    public InputField PwdInputField;

    public Toggle Saving;
    public Toggle WithDrawal;
    public Toggle ModifyPwd;
}
