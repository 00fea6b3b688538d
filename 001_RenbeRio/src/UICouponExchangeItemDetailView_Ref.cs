/*
 * Fills the exchange item detail panel for one ExchangeItem. UpdateInfo picks the same couponExc_
 * atlas sprite as the list item, shows the gold area for gold items and the general area for all
 * other items, and fills only that area's texts. SetStock overwrites the limit text afterwards.
 * OnCreate sets the fixed gold description from config once.
 */
using UnityEngine;
using RenbeRio.Helper;
using UnityEngine.UI;
using RenbeRio.Modules;
using Eldeto.Common;

public class UICouponExchangeItemDetailView_Ref : MonoInject
{
    //通用详情区
    [InspectorName("Icon")] [SerializeField] private Image Icon;
    [InspectorName("Text_ItemName")] [SerializeField] private Text Name;
    [InspectorName("Text_Price")] [SerializeField] private Text Price;
    [InspectorName("Text_ExcLimitNum")] [SerializeField] private Text LimitNum;
    [InspectorName("Text_ItemDes")] [SerializeField] private Text Des;
    //特殊详情区
    [InspectorName("Text_GoldName")] [SerializeField] private Text GoldName;
    [InspectorName("GoldDetail_Price")] [SerializeField] private Text GoldItemPrice;
    [InspectorName("Text_GoldDes")] [SerializeField] private Text GoldDes;
    //界面区域
    [InspectorName("Right_OtherDetail")] [SerializeField] private GameObject OtherDetailArea;
    [InspectorName("Right_GoldDetail")] [SerializeField] private GameObject GoldDetailArea;

    public void OnCreate()
    {
        GoldDes.SetText(HelperConfig.Get("gold_exdes"));
    }

    public void UpdateInfo(ExchangeItem item)
    {
        string spritename = StringUtils.Contact("couponExc_", item.UniqueId);
        var sprite = UtilAtlas.GetSprite(spritename, "ExchangeAtlas");
        if (sprite != null)
        {
            UtilGameObject.SetActiveself(Icon.gameObject, true);
            Icon.sprite = sprite;
            Icon.SetNativeSize();
        }
        else
        {
            UtilGameObject.SetActiveself(Icon.gameObject, false);
        }

        // The two areas are switched as a pair, so exactly one of them is visible.
        UtilGameObject.SetActiveself(OtherDetailArea, item.ExchangeType != EM_ExchangeType.Gold);
        UtilGameObject.SetActiveself(GoldDetailArea, item.ExchangeType == EM_ExchangeType.Gold);
        // A type other than these three shows the general area but writes none of its texts.
        switch (item.ExchangeType)
        {
            case EM_ExchangeType.Gold:
                GoldItemPrice.text = item.Price.ToString();
                GoldName.text = item.Name;
                break;
            // The limit shows 0 until SetStock writes the real stock; the description comes from a
            // config key for each type.
            case EM_ExchangeType.PhoneFee:
                LimitNum.text = 0.ToString();
                Name.text = item.Name;
                Price.text = item.Price.ToString();
                Des.SetText(HelperConfig.Get("phonefee_exdes"));
                break;
            case EM_ExchangeType.RealReward:


                LimitNum.text = 0.ToString();
                Price.text = item.Price.ToString();
                Name.text = item.Name;
                Des.SetText(HelperConfig.Get("real_reward_exdes"));
                break;
        }
    }

    public void SetStock(int stock)
    {
        LimitNum.text = stock.ToString();
    }
}
