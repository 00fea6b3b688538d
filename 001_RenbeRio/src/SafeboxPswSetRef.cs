/*
 * Holds references to the two password fields and the tip text of the safe box password setup
 * panel.
 */
using UnityEngine.UI;
using UnityEngine;
using RenbeRio;
using RenbeRio.Helper;

public class SafeboxPswSetRef : MonoInject
{
    public InputField PwdInputField;
    public InputField SureInputField;
    public Text Tip;
}
