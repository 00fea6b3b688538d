using System.Collections.Generic;
using RenbeRio.Helper;
using UnityEngine;

namespace RenbeRio.Modules
{
    public class ShopModel : BaseModel
    {
        /// <summary>
        /// Created eagerly when the class is first touched, so the constructor's config load runs
        /// at that moment. Inside this class, Singleton&lt;ResourceManager&gt; means the generic
        /// type, not this field.
        /// </summary>
        public static readonly ShopModel Singleton = new ShopModel();

        #region Property

        /// <summary>
        /// Stays null when the VIP config text is null or empty, so readers must null-check it.
        /// </summary>
        public VipPrevilegeInfo VipPrevilleage = null;

        public PayTypeInfo CurSelectPayTypeInfo { get; set; }
        public ShopItem CurSelectShopItem { get; set; }
        public RechargeItem CurSelectRechargeItem { get; set; }

        /// <summary>
        /// Returns false while no recharge info has been assigned.
        /// </summary>
        public bool ShowAutoExchangeTip
        {
            get
            {
                if (TRechargeInfo != null)
                {
                    return TRechargeInfo.ShowAutoExchange;
                }
                return false;
            }
        }

        /// <summary>
        /// These four ratios fall back to 0 when TRechargeInfo is null. With a ratio of 0, the
        /// bonus amounts computed in RechargeItem and ShopItem are 0.
        /// </summary>
        public int VipBaseExtraRatio => TRechargeInfo?.BaseSendRate ?? 0;
        public int VipExtraRatio => TRechargeInfo?.VipSendRate ?? 0;
        public int VipBaseExchangeExtraRatio => TRechargeInfo?.BaseExchangeSendRate ?? 0;
        public int VipExchangeExtraRatio => TRechargeInfo?.VipExchangeSendRate ?? 0;


        /// <summary>
        /// The fallback of 1000 applies only when TRechargeInfo is null. If the info exists but
        /// ExchangeGoldRate was never set, its field default of 0 is returned, and every
        /// ExchangeGoodsNum becomes 0.
        /// </summary>
        public int GoldIngotRatio => TRechargeInfo?.ExchangeGoldRate ?? 1000;

        /// <summary>
        /// Assigned from outside this class. All the ratio properties and lookups read it on each
        /// access, so replacing it changes every computed amount at once.
        /// </summary>
        public RechargeInfo TRechargeInfo;
        public bool IsReqVipData = false;
        public string iOSOrderId = string.Empty;

        #endregion

        private ShopModel()
        {
            InitVipPrevilleageInfo();
        }

        private void InitVipPrevilleageInfo()
        {
            // A null or empty result is handled below. Otherwise the text is parsed as JSON into
            // VipPrevilegeInfo.
            var json = Singleton<ResourceManager>.Instance.LoadConfigText("VipPrevilegeConfig.txt");
            if (string.IsNullOrEmpty(json))
            {
                VipPrevilleage = null;
                return;
            }
            VipPrevilleage = HelperJson.ToObject<VipPrevilegeInfo>(json);
        }

        #region Method

        /// <summary>
        /// Returns null both when no recharge info is loaded and when no item matches. Callers
        /// cannot tell the two cases apart.
        /// </summary>
        public RechargeItem GetRechargeItemById(string productId)
        {
            if (TRechargeInfo == null)
            {
                return null;
            }
            return TRechargeInfo.GetRechargeItemById(productId);
        }

        public ShopItem GetShopItemById(string productId)
        {
            if (TRechargeInfo == null)
            {
                return null;
            }
            return TRechargeInfo.GetShopItemById(productId);
        }

        /// <summary>
        /// A new list with the same two entries is built on each call, so a caller may change it
        /// without affecting later calls.
        /// </summary>
        public List<PayTypeInfo> GetAppPayTypes()
        {
            return new List<PayTypeInfo>()
            { 
                new PayTypeInfo() { PayWay = PayTypeInfo.PayType.Alipay },
                new PayTypeInfo() { PayWay = PayTypeInfo.PayType.WeChat }
            };
        }
        #endregion
    }

    public class TBuyResult
    {
        public bool Success;
        public string Info = string.Empty;
    }

    public class TBatchBuy
    {
        public string Name = string.Empty;
        public int GoodsId;
        public int GoodsNum;
        public int UnitPrice;
    }

    /// <summary>
    /// Filled by JSON deserialization, so the field names must match the config's keys.
    /// </summary>
    public class VipPrevilegeInfo
    {
        public string VipLVT;
        public string IconT;
        public string ColorT;
        public string CanChangeNameForFreeT;
        public string CustomNameT;
        public string LotteryCountT;
        public string NoTimeLimitLCT;
        public string ExpAddRatioT;
        public string ExpBonusT;
        public string CanKickUserT;
        public string CanSetTablePswT;

        public List<VipItem> VipItems;

    }

    public class VipItem
    {
        public string VipLV;
        public string Icon;
        public string ColorName;
        public string Color;
        public bool CanChangeNameForFree;
        public bool CustomName;
        public int LotteryCount;
        public int NoTimeLimitLC;
        public int ExpAddRatio;
        public bool ExpBonus;
        public bool CanKickUser;
        public bool CanSetTablePsw;
    }

    [SerializeField]
    public class RechargeInfo
    {
        public string SortId;
        public string ChannelId;
        public string Channel;
        public bool ShowAutoExchange = false;
        public int VipSendRate = 0;
        public int BaseSendRate = 0;
        public int VipExchangeSendRate = 0;
        public int BaseExchangeSendRate = 0;

        public int ExchangeGoldRate = 0;

        public List<RechargeItem> RechargeItems = new List<RechargeItem>();

        public List<ShopItem> ShopItems = new List<ShopItem>();

        /// <summary>
        /// Linear scan using exact string equality. With duplicate ProductIds, the first item wins.
        /// The early return on an empty list gives the same result the loop would.
        /// </summary>
        public RechargeItem GetRechargeItemById(string productId)
        {
            if (RechargeItems.Count == 0)
            {
                return null;
            }
            for (var i = 0; i < RechargeItems.Count; i++)
            {
                if (RechargeItems[i].ProductId == productId)
                {
                    return RechargeItems[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetRechargeItemById, run over ShopItems.
        /// </summary>
        public ShopItem GetShopItemById(string productId)
        {
            if (ShopItems.Count == 0)
            {
                return null;
            }
            for (var i = 0; i < ShopItems.Count; i++)
            {
                if (ShopItems[i].ProductId == productId)
                {
                    return ShopItems[i];
                }
            }
            return null;
        }
    }

    [SerializeField]
    public class RechargeItem
    {
        public string Icon;
        public string ProductId;
        public string ItemId;
        public string GoodName;
        public int Count;
        public int Price;
        public bool Hot;
        public string Des;
        /// <summary>
        /// The rate acts as a percentage, because multiplying by 10 and then 0.001 divides by 100.
        /// For example, Count 6 with GoldIngotRatio 1000 gives ExchangeGoodsNum 6000. An active VIP
        /// with rates 5 + 10 gets 6000 × 15 / 100 = 900. An outdated VIP gets only the base rate:
        /// 6000 × 10 / 100 = 600. The cast to long drops any fraction.
        /// </summary>
        public long ExchangeExtra => PermanentModel.SelfInfo.VipIsOutdate ? (long)(ExchangeGoodsNum * ShopModel.Singleton.VipBaseExtraRatio * 10f * 0.001f) : (long)(ExchangeGoodsNum * (ShopModel.Singleton.VipExtraRatio + ShopModel.Singleton.VipBaseExtraRatio) * 10f * 0.001f);
        public long ExchangeTotal => ExchangeGoodsNum + ExchangeExtra;
        /// <summary>
        /// The base amount is the purchase Count scaled by the gold-ingot ratio. Both extra and
        /// total build on this value.
        /// </summary>
        public int ExchangeGoodsNum => Count * ShopModel.Singleton.GoldIngotRatio;
    }

    [SerializeField]
    public class ShopItem
    {
        public int VipItemType;
        public string Icon;
        public string ProductId;
        public string ItemId;
        public string GoodName;
        public int Count;
        public int Price;
        public bool Hot;
        public string Des;
        /// <summary>
        /// A plain cast of the raw integer, with no range check.
        /// </summary>
        public EM_ExchangeItemType EMVipItemType => (EM_ExchangeItemType)VipItemType;
        /// <summary>
        /// Same percentage formula as RechargeItem.ExchangeExtra, but applied to Count directly and
        /// using the exchange rates. For example, Count 200 at rates 5 + 10 gives 30.
        /// </summary>
        public long Extra => PermanentModel.SelfInfo.VipIsOutdate ? (long)(Count * ShopModel.Singleton.VipBaseExchangeExtraRatio * 10f * 0.001f) : (long)(Count * (ShopModel.Singleton.VipExchangeExtraRatio + ShopModel.Singleton.VipBaseExchangeExtraRatio) * 10f * 0.001f);
        /// <summary>
        /// The percentage used by Extra, with the same choice based on whether the VIP has expired.
        /// </summary>
        public long ExtraPercentent => PermanentModel.SelfInfo.VipIsOutdate ? ShopModel.Singleton.VipBaseExchangeExtraRatio : (ShopModel.Singleton.VipExchangeExtraRatio + ShopModel.Singleton.VipBaseExchangeExtraRatio);
        public long Total => Count + Extra;
    }

    public class WebResult
    {
        public object Args;
        public string Resp;
        public EM_HttpResult Result;
        public string Status;
        public bool WebStatusIsSuccess;

        /// <summary>
        /// Args and WebStatusIsSuccess are left out of the text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Resp: {0}, Result: {1}, Status: {2}", Resp, Result, Status);
        }
    }
}
