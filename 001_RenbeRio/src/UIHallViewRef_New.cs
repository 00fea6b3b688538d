using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inject 部分必须！保持和prefab 中属性一一对应UI_HallView.prefab
/// </summary>
public class UIHallViewRef_New : MonoInject
{
    /// <summary>
    /// The attribute string must match the prefab object name, not the field name. E.g. CouponNum
    /// binds to "QuanNum", so renaming the field is harmless but changing the string is not.
    /// </summary>
    [Helpers.InspectorNameAttribute("GoldNum")]
    public GameObject GoldNum;
    [Helpers.InspectorNameAttribute("QuanNum")]
    public GameObject CouponNum;
    [Helpers.InspectorNameAttribute("Icon_jinbi")]
    public GameObject GoldIcon;
    [Helpers.InspectorNameAttribute("Icon_quan")]
    public GameObject CouponIcon;
    [Helpers.InspectorNameAttribute("Top")]
    public UIUserSimpleInfo Top;
    [Helpers.InspectorNameAttribute("Btn_rank")]
    public GameObject BtnRank;
    [Helpers.InspectorNameAttribute("Btn_qd")]
    public GameObject BtnSign;
    [Helpers.InspectorNameAttribute("Btn_wechatOffical")]
    public GameObject Btn_wechatOffical;
    [Helpers.InspectorNameAttribute("Btn_share")]
    public GameObject Btn_share;
    /// <summary>
    /// These three fields share one name, each reading a different component type (HelperSetGray,
    /// Button, Image) from it.
    /// </summary>
    [Helpers.InspectorNameAttribute("Button_wechat")]
    public RenbeRio.Helper.HelperSetGray WechatSetGray;
    [Helpers.InspectorNameAttribute("Button_wechat")]
    public Button Btn_Wechat;
    [Helpers.InspectorNameAttribute("Button_wechat")]

    public Image Btn_WechatImage;
    [Helpers.InspectorNameAttribute("fx_hd")]
    public Animation ActivityBtnAnim;
    /// <summary>
    /// fx_email is bound twice, once as an Animation and once as a GameObject. The GameObject is
    /// named as the mail red point.
    /// </summary>
    [Helpers.InspectorNameAttribute("fx_email")]
    public Animation MailBtnAnim;

    [Helpers.InspectorNameAttribute("hongdian")]
    public GameObject ActivityRedPoint;
    [Helpers.InspectorNameAttribute("fx_email")]
    public GameObject MailRedPoint;

    [Helpers.InspectorNameAttribute("Btn_email")]
    public Image MailImage;

    /// <summary>
    /// Marked NotInjectField, so these fields are kept out of the name-to-prefab matching described
    /// above.
    /// </summary>
    [NotInjectField]
    public RectTransform ScrollRect;
    [NotInjectField]
    public GridLayoutGroup ActivitiesGrid;
    [NotInjectField]
    public GridLayoutGroup GamesGrid;
    [NotInjectField]
    public RectTransform GamesGridTrans;

    [NotInjectField]
    public GameObject ScreenGridPrefab;
    [NotInjectField]
    public CenterOnChild CenterOnChild;
    [NotInjectField]
    public Transform GameItemScrollDot;
    [InspectorNameAttribute("Bind_flag")]
    public Transform Bind_flag;
    [Helpers.InspectorNameAttribute("Activities")]
    public HorizontalCenterOnChild OnChild;
    [NotInjectField]
    public GameObject Main;

    [NotInjectField]
    public LoopHorizontalScrollRect ActivityScrollRect;
    [NotInjectField]
    public HorizontalLayoutGroup ActivityDotGrid;
    [NotInjectField]
    public ToggleGroup ActivityDotToggleGroup;

    [InspectorName("Btn_succour")]
    public Button Btn_succour;

    [InspectorName("Avatar_New")]
    public GameObject Avatar_New;
}
