/*
 * Holds the Inspector-assigned scene references for the login panel. JYAccountLoginView and
 * JYLoginView fetch this component from their prefab, and the account view drives its input
 * fields, saved-account dropdown and record widgets.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Modules;

public class LoginViewPanel : MonoBehaviour
{
    public Text Title;
    public GameObject AccountRecord;
    public InputField IdInputField;
    public InputField PswInputField;
    public Button BtnLogin;
    public ButtonEnableEffect BtnLoginEffect;
    public GameObject Back;

    public CustomDropdown RecorDropdown;

    public GameObject Arrow;

    public Toggle LoginTypeToggle;

    public Toggle AutoLoginToggle;

    //wechat
    public GameObject WeChatLogin;
    public RectTransform WeChatLoginTrans;
    public RectTransform RegisterTrans;
    public RectTransform LoginObjTrans;
    public Transform LogoTrans;

    //渠道登录
    public GameObject LoginThird;
}
