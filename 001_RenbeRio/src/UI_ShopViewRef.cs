/*
 * Inspector references for the shop panel's tabs, grids, toggles, exchange controls and currency
 * texts. It also provides two editor context-menu commands that resize the VIP grid cells and the
 * two tab buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Helper;
using Eldeto.Common;
using RenbeRio.Modules;

/// <summary>
/// 商城界面注册
/// </summary>
public class UI_ShopViewRef : MonoBehaviour
{
    //tab 按钮
    public Toggle RechargeToggle;
    public Toggle ShopToggle;

    public ScrollRect VipItemScrollRect;

    public ScrollRect ShopItemScrollRect;

    //网格容器
    public GridLayoutGroup VipItemGrid;
    public GridLayoutGroup ShopItemGrid;

    //自动兑换Toggle
    public GameObject BtnAutoExchange;  //这个option是自动兑换的btn，在btn上的文本会切换
    public GameObject BtnShowAgreement;   //这个是提示协议的Btn

    public Toggle AutoExchangeToggle;   //这个是真正的toggle
    public Toggle AgreementToggle;   //这个是真正的toggle

    //协议说明文本
    public Text LegalTip;

    public UIShopItem VipCardItem;

    public UIShopItem ExchangeGoldItem;

    public GameObject ExchangeGoldItemObj;

    public Text Exchange_CanExchangeNum;
    public Text Exchange_NeedGem;

    public InputField ExchangeInputField;

    public ButtonEnableEffect BtnExchangeGray;

    public RectTransform VipCardItemTrans;
    public RectTransform ExchangeGoldItemTrans;

    public RectTransform ExchangeGridTrans;

    public Text GoldIngot;
    public Text Gold;
    public Text Coupon;
    public Text RechargeTip;

    public GameObject Waiting;

    [ContextMenu("ResetGridSize")]
    void ResetGridSize()
    {
        // Sets each VIP grid cell to the grid's current width while keeping the cell height, so a
        // cell spans the grid.
        var rect = VipItemGrid.transform.GetComponent<RectTransform>();

        float width = rect.rect.width;
        VipItemGrid.cellSize = new Vector2(width, VipItemGrid.cellSize.y);

        var rect2 = ShopItemGrid.transform.GetComponent<RectTransform>();

        float width2 = rect2.rect.width;
    }

    [ContextMenu("ResetTabSize")]
    void ResetTabSize()
    {
        // Splits the tab bar at its midpoint. With anchors stretched over the parent, an 800-wide
        // bar gives a width of 400: the recharge tab spans 100 to 400 and the shop tab 400 to 700,
        // both from 48 below to 52 above the anchors.
        var parentRect = RechargeToggle.transform.parent.GetComponent<RectTransform>();

        // Abs keeps the half width positive even if the rect reports a negative width.
        float width = Mathf.Abs(parentRect.rect.width / 2f);

        var rect = RechargeToggle.GetComponent<RectTransform>();
        rect.offsetMax = new Vector2(-width, 52);
        rect.offsetMin = new Vector2(100, -48);

        var rect2 = ShopToggle.GetComponent<RectTransform>();
        rect2.offsetMax = new Vector2(-100, 52);
        rect2.offsetMin = new Vector2(width, -48);
    }
}
