/*
 * Inspector references for the sign-in panel, including a separate seventh-day JYSignItem.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Helper;

public class JYSignRef : MonoInject
{
    public Transform Grid;
    public Button SignIn_btn;
    public Text Vip_txt;

    public JYSignItem Seven;


    public Image Vip_icon;
    public Text Vip_spTxt;
}
