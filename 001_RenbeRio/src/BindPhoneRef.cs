/*
 * Holds the phone and code inputs, buttons and label that JYBindPhoneView reads and updates.
 */
using UnityEngine;
using UnityEngine.UI;

public class BindPhoneRef : MonoInject
{
    public InputField Input_phone;
    public InputField Input_code;
    public Button GetCode_btn;
    public Button Sure_btn;

    public Text Text_getCode;


	
}
