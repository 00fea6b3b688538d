/*
 * Holds the references the hall view needs: a MonoInject component whose public fields are parts
 * of the hall prefab, fetched from the prefab by JYHallView_New in OnCreate. Each InspectorName
 * attribute gives the prefab object name behind its field, and NotInjectField marks fields that
 * carry no such name. Field names often differ from the prefab names, so search the prefab by the
 * attribute value.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inject 部分必须！保持和prefab 中属性一一对应UI_HallView.prefab
/// </summary>
public class UIHallViewRef_New : MonoInject
{
    [InspectorName("GoldNum")]
    public GameObject GoldNum;
    /// <summary>
    /// CouponNum and CouponIcon map to the Quan-named objects (QuanNum, Icon_quan), not to
    /// Coupon-named ones.
    /// </summary>
    [InspectorName("QuanNum")]
    public GameObject CouponNum;
    [InspectorName("Icon_jinbi")]
    public GameObject GoldIcon;
    [InspectorName("Icon_quan")]
    public GameObject CouponIcon;
    [InspectorName("Top")]
    public UIUserSimpleInfo Top;
    [InspectorName("Btn_rank")]
    public GameObject BtnRank;
    [InspectorName("Btn_qd")]
    public GameObject BtnSign;
    [InspectorName("Btn_wechatOffical")]
    public GameObject Btn_wechatOffical;
    [InspectorName("Btn_share")]
    public GameObject Btn_share;
    /// <summary>
    /// Three fields name Button_wechat, typed as HelperSetGray, Button and Image, so one prefab
    /// object supplies three different components.
    /// </summary>
    [InspectorName("Button_wechat")]
    public RenbeRio.Helper.HelperSetGray WechatSetGray;
    [InspectorName("Button_wechat")]
    public Button Btn_Wechat;
    [InspectorName("Button_wechat")]

    public Image Btn_WechatImage;
    [InspectorName("fx_hd")]
    public Animation ActivityBtnAnim;
    [InspectorName("fx_email")]
    public Animation MailBtnAnim;

    [InspectorName("hongdian")]
    public GameObject ActivityRedPoint;
    /// <summary>
    /// MailRedPoint names fx_email, the same object MailBtnAnim names, so both read that object,
    /// one as a GameObject and one as an Animation.
    /// </summary>
    [InspectorName("fx_email")]
    public GameObject MailRedPoint;

    [InspectorName("Btn_email")]
    public Image MailImage;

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
    [InspectorName("Bind_flag")]
    public Transform Bind_flag;
    /// <summary>
    /// OnChild is tied to the Activities object as a HorizontalCenterOnChild, whereas the
    /// CenterOnChild field above carries no prefab name.
    /// </summary>
    [InspectorName("Activities")]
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
