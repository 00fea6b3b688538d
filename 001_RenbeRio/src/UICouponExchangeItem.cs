/*
 * Draws one exchangeable item in the coupon exchange list and opens its detail panel on click.
 * ScrollCellContent keeps the item, shows the couponExc_ sprite for its UniqueId when the atlas
 * has one, and writes the name and price. A click stores that item as CouponExchangeModel's
 * current selection and then opens the detail view.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;

public class UICouponExchangeItem : MonoInject
{
    [InspectorName("Icon")] [SerializeField] private Image Icon;
    [InspectorName("Icon_Web")] [SerializeField] private HelperWebImage WebIcon;    
    [InspectorName("Text_Coupon")] [SerializeField] private Text Price;
    [InspectorName("Text_Des")] [SerializeField] private Text Des;
    [InspectorName("Button_Exchange")] [SerializeField] private Button BtnExchange;
    //兑换物品信息
    private ExchangeItem mExchangeItem;

    void Start()
    {
        BtnExchange.onClick.AddListener(OnClickExchange);
    }

    private void ScrollCellIndex(int index)
    {
        
    }

    /// <summary>
    /// When ExchangeAtlas has no sprite of that name, the icon is hidden rather than left showing
    /// an earlier item's sprite.
    /// </summary>
    void ScrollCellContent(ExchangeItem item)
    {
        mExchangeItem = item;
        string spritename = StringUtils.Contact("couponExc_",item.UniqueId);
        var sprite= UtilAtlas.GetSprite(spritename, "ExchangeAtlas");
        if (sprite!=null)
        {
            UtilGameObject.SetActiveself(Icon.gameObject,true);
            Icon.sprite = sprite;
            Icon.SetNativeSize();
        }
        else
        {
            UtilGameObject.SetActiveself(Icon.gameObject, false);
        }
        Des.text = item.Name;
        Price.text = item.Price.ToString();
    }

    void OnClickExchange()
    {
        // The selection is set before ShowUI so it is in place when the detail panel opens.
        CouponExchangeModel.Singleton.CurSelectedExchangeItem = mExchangeItem;
        Singleton<UIViewManager>.Instance.ShowUI<CouponExchangeItemDetailView>("Panel_ExchangeItemDetail");
    }
}
