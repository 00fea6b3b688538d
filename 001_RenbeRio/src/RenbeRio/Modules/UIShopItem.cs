/*
 * Binds one shop grid cell to either a recharge item or an exchange item. Each SetData overload
 * records the product id and shop type, sets the icon, name and bonus marker, then writes the
 * extra line. Recharge items show a price and a VIP bonus ratio, while exchange items hide the
 * price and show an extra line chosen by item type.
 */
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;

using RenbeRio.Helper;

namespace RenbeRio.Modules {
    public class UIShopItem : MonoBehaviour
    {
        public string ProductId;

        public EM_ShopType ShopType;

        public Text NameDes;
        public Text Extra;
        public Image Icon;

        public GameObject Bonus;

        public Text PriceRecharge;
        public GameObject ExchangeIcon;

        public void SetData(RechargeItem data)
        {
            ShopType = EM_ShopType.Recharge;

            ProductId = data.ProductId;

            // Recharge icons come from ExchangeAtlas and are resized to native size. Exchange
            // icons below use RechargeAtlas and keep their size.
            Icon.SetSpriteName(data.Icon, "ExchangeAtlas");
            Icon.SetNativeSize();

            NameDes.text = data.ExchangeTotal + "金币";

            Bonus.SetActiveself(true);
            PriceRecharge.gameObject.SetActiveself(true);
            PriceRecharge.SetText("￥" + data.Price);

            int vipLevel = PermanentModel.SelfInfo.CurVipLv;

            // VIP level 0 shows only the base ratio. Higher levels show the level and the base
            // plus VIP ratio, so a base of 5 and a VIP ratio of 10 give 15.
            if (vipLevel == 0)
            {
                Extra.SetText(HelperConfig.Get("vip_item_recharge_extra0"), ShopModel.Singleton.VipBaseExtraRatio);
            }
            else
            {
                Extra.SetText(HelperConfig.Get("vip_item_recharge_extra"), vipLevel,
                    ShopModel.Singleton.VipExtraRatio + ShopModel.Singleton.VipBaseExtraRatio);
            }
        }

        public void SetData(ShopItem data, bool isFixedItem)
        {
            ShopType = EM_ShopType.Shop;

            ProductId = data.ProductId;

            Icon.SetSpriteName(data.Icon, "RechargeAtlas");

            NameDes.text = data.GoodName;

            Bonus.SetActiveself(true);

            PriceRecharge.gameObject.SetActiveself(false);
            // Only NormalItem and VipCard set Extra; any other type keeps the text from the
            // previous binding.
            switch (data.EMVipItemType)
            {
                case EM_ExchangeItemType.NormalItem:

                    // Fixed items show the percentage bonus, and other normal items show the flat
                    // extra amount.
                    if (isFixedItem)
                    {
                        Extra.SetText(HelperConfig.Get("vip_item_exchange_add_percent"), data.ExtraPercentent);
                    }
                    else
                    {
                        Extra.SetText(HelperConfig.Get("vip_item_exchange"), data.Extra);
                    }

                    break;

                case EM_ExchangeItemType.VipCard:
                    Extra.text = data.Des;
                    break;
            }
        }
    }
}
