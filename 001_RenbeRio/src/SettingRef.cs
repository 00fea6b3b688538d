using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 设置界面引用
/// </summary>
public class SettingRef : MonoInject
{
    /// <summary>
    /// 音效滑动条
    /// </summary>
    public Slider Slider_SFX;

    /// <summary>
    /// 音乐滑动条
    /// </summary>
    public Slider Slider_Music;

    /// <summary>
    /// 版本号
    /// </summary>
    public Text Version_txt;

    /// <summary>
    /// 头像图片
    /// </summary>
    public Image Avatar;

    /// <summary>
    /// 账号名
    /// </summary>
    public Text Account_txt;

   

    /// <summary>
    /// 实名信息
    /// </summary>
    public Text RealName_txt;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public Button Button_Close;

    /// <summary>
    /// 音效开关按钮
    /// </summary>
    public Button Button_SFX;

    /// <summary>
    /// 音乐开关按钮
    /// </summary>
    public Button Button_Music;

    /// <summary>
    /// 关于按钮
    /// </summary>
    [InspectorName("About")]
    public GameObject BtnAbout;

    /// <summary>
    /// 客服按钮
    /// </summary>
    [InspectorName("Gm")]
    public GameObject BtnService;

    /// <summary>
    /// 头像框
    /// </summary>
    public Image Frame_Avatar;

    /// <summary>
    /// 第三方平台头像
    /// </summary>
    public HelperWebImage Button_ThirdAvatar;
}
