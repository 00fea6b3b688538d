using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Eldeto.Common;
using GameServer;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using Xunit;
using static RenbeRio.Tests.HallTests;

namespace RenbeRio.Tests
{
    /// <summary>
    /// A hall stand-in with an account holding gold ingots and coupons, the shop web stand-in with
    /// its recharge and shop items, the billing stand-in, and a client logged in to the hall whose
    /// PartIdConfig names the shop web stand-in.
    /// </summary>
    public sealed class ShopOrderFixture : IDisposable
    {
        public const int RealRewardId = 7;

        public readonly HallAccount Account = new HallAccount("carol", "pa55word", 800789u, "Carol", 5000);
        public readonly HallServer Server;
        public readonly BillingService Billing = new BillingService();
        public readonly ShopWebServer Web;

        public ShopOrderFixture()
        {
            Account.GoldIngots = 300;
            Server = new HallServer(new[] { Account });
            Server.HallStateOf(Account.UserId).Coupons = 2000;
            Server.ExchangeItems.Add(new ExchangeItem { UniqueId = RealRewardId, ExchangeType = EM_ExchangeType.RealReward, Name = "保温杯", Des = "保温杯", Price = 1500 });
            Server.Start();

            // The shop's web addresses in the project's PartIdConfig, live and sandbox alike, name
            // the stand-in's fixed port.
            UseShopWeb();
            Web = new ShopWebServer(Server, Billing, new Uri(UtilPartUrl.WebVipOuterUrl).Port);
            Web.Catalogue.ExchangeGoldRate = 1000;
            Web.Catalogue.BaseExchangeSendRate = 10;
            Web.Catalogue.RechargeItems.Add(new RechargeItem { ProductId = "ingot_6", GoodName = "6元", Count = 6, Price = 6 });
            Web.Catalogue.ShopItems.Add(new ShopItem { ProductId = "gold_100", ItemId = "10001", GoodName = "十万金币", Count = 100000, Price = 100 });
            Web.Start();

            HallFixture.LogIn(Server, Account);
        }

        internal static string ProjectResources()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, Path.Combine("001_RenbeRio", "Resources"));
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            throw new DirectoryNotFoundException("001_RenbeRio/Resources above " + AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Loads the project's PartIdConfig into HelperConfig's cache (another class may have
        /// loaded another), and a version setting when no launch has set one.
        /// </summary>
        public void UseShopWeb()
        {
            string resources = EngineLoop.ResourcesPath;
            ForgetPartIdConfig();
            EngineLoop.ResourcesPath = ProjectResources();
            try
            {
                Assert.NotNull(HelperConfig.Load("PartIdConfig"));
                HelperConfig.Load("InfoConfig");
            }
            finally
            {
                EngineLoop.ResourcesPath = resources;
            }
            if (VersionManager.mVersionSetter == null)
            {
                VersionManager.mVersionSetter = ScriptableObject.CreateInstance<VersionSetting>();
            }
        }

        private static void ForgetPartIdConfig()
        {
            Resources.UnloadAsset(Resources.Load<TextAsset>("Config/PartIdConfig"));
            RenbeRio.Singleton<ResourceManager>.Instance.ClearResourceAssetsCache();
            HelperConfig.ClearConfig();
        }

        /// <summary>
        /// The payment service's notice for the order, as a pay app's server sends it.
        /// </summary>
        public void Notify(string orderId)
        {
            using (WebClient client = new WebClient())
            {
                client.UploadString(Web.Url + "/notify", "{\"orderId\":\"" + orderId + "\"}");
            }
        }

        public void Dispose()
        {
            ForgetPartIdConfig();
            CommModule.Disconnect();
            Web.Dispose();
            Server.Stop();
        }
    }

    public class ShopOrderTests : IClassFixture<ShopOrderFixture>
    {
        private readonly ShopOrderFixture fixture;

        public ShopOrderTests(ShopOrderFixture fixture)
        {
            this.fixture = fixture;
            NetMsgQueue.Clear();
            ControllerOf("ShopController");
            fixture.UseShopWeb();
        }

        /// <summary>
        /// The shop's items as JYShopView loads them when it is shown (INIT).
        /// </summary>
        private static void LoadShop()
        {
            if (ShopModel.Singleton.GetShopItemById("gold_100") != null)
            {
                return;
            }
            bool loaded = false;
            NotifyHandler<WebResult> onInit = r => loaded = true;
            BaseController.AddNotifyHandler(NotifyType.SHOP_INIT, onInit);
            try
            {
                Assert.True(ShopController.Singleton.DoTask(TaskType.INIT));
                RunFramesUntil(() => loaded, "the shop's items");
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.SHOP_INIT, onInit);
            }
            Assert.NotNull(ShopModel.Singleton.GetShopItemById("gold_100"));
        }

        /// <summary>
        /// Runs a shop task with a web serial, as the views do (HelperWebSN.GetSN), and collects
        /// the notification it ends in.
        /// </summary>
        private static T WithSn<T>(NotifyType result, Action<string> task) where T : class
        {
            List<T> got = new List<T>();
            NotifyHandler<T> handler = r => got.Add(r);
            BaseController.AddNotifyHandler(result, handler);
            try
            {
                // A serial another class's hall handed out at its login may still be cached: spend
                // it, so the task's serial comes from this fixture's hall.
                HelperWebSN.GetSN(sn => { });
                HelperWebSN.GetSN(task);
                RunFramesUntil(() => got.Count == 1, result.ToString());
            }
            finally
            {
                BaseController.DelNotifyHandler(result, handler);
            }
            return got[0];
        }

        [Fact]
        public void ShopExchange_IngotsBuyTheItemsGoldAndTooFewIngotsAreRefused()
        {
            LoadShop();
            ShopItem item = ShopModel.Singleton.GetShopItemById("gold_100");
            int ingots = fixture.Account.GoldIngots;
            int purse = fixture.Account.Money;
            long gold = HallLogic.m_selfinfo.Gold;
            Assert.Equal(ingots, HallLogic.m_selfinfo.iGoldIngots);

            // SHOP_EXCHANGE with a count of two (the shop tab's cells send one): 100 ingots each,
            // for 100000 gold and the shop's 10% each.
            // The ingots left come as PermanentController's UPDATE_GOLDINGOT, which JYShopView
            // listens to.
            ControllerOf("PermanentController");
            List<_MS_MSG_GoldIngots_Resp> left = new List<_MS_MSG_GoldIngots_Resp>();
            NotifyHandler<_MS_MSG_GoldIngots_Resp> onIngots = m => left.Add(m);
            BaseController.AddNotifyHandler(NotifyType.UPDATE_GOLDINGOT, onIngots);
            try
            {
                WebResult done = WithSn<WebResult>(NotifyType.SHOP_EXCHANGE_WEB_RESULT, sn => ShopController.Singleton.DoTask(TaskType.SHOP_EXCHANGE, new object[] { sn, item, 2 }));
                Assert.True(done.WebStatusIsSuccess, done.ToString());
                RunFramesUntil(() => HallLogic.m_selfinfo.Gold != gold && left.Count == 1, "the exchange's wealth change");
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.UPDATE_GOLDINGOT, onIngots);
            }
            Assert.Equal(ingots - 200, left[0].iGoldIngots);
            Assert.Equal(ingots - 200, HallLogic.m_selfinfo.iGoldIngots);
            Assert.Equal(gold + 220000, HallLogic.m_selfinfo.Gold);
            Assert.Equal(ingots - 200, fixture.Account.GoldIngots);
            Assert.Equal(purse + 220000, fixture.Account.Money);

            // The 100 ingots left do not pay for two more: the service's refusal is what the view
            // shows, and nothing moves.
            WebResult refused = WithSn<WebResult>(NotifyType.SHOP_EXCHANGE_WEB_RESULT, sn => ShopController.Singleton.DoTask(TaskType.SHOP_EXCHANGE, new object[] { sn, item, 2 }));
            Assert.Equal(EM_HttpResult.Success, refused.Result);
            Assert.False(refused.WebStatusIsSuccess);
            Assert.Equal("金锭不足", refused.Status);
            Assert.Equal(ingots - 200, fixture.Account.GoldIngots);
            Assert.Equal(purse + 220000, fixture.Account.Money);
        }

        [Fact]
        public void RechargeOrder_CreditsNothingUnpaidAndTheTestsPaymentOnce()
        {
            LoadShop();
            // JYShopView.ClickBuyItem picks the item, RechargeWayView the pay app.
            ShopModel.Singleton.CurSelectRechargeItem = ShopModel.Singleton.GetRechargeItemById("ingot_6");
            ShopModel.Singleton.CurSelectPayTypeInfo = new PayTypeInfo { PayWay = PayTypeInfo.PayType.Alipay };
            int purse = fixture.Account.Money;
            long gold = HallLogic.m_selfinfo.Gold;

            IOrderInfo order = WithSn<IOrderInfo>(NotifyType.SHOP_ORDER_SUCCESS, sn => ShopController.Singleton.DoTask(TaskType.SHOP_BUY_ORDER, sn, PayTypeInfo.PayType.Alipay));
            AlipayOrder alipay = Assert.IsType<AlipayOrder>(order);
            Assert.Same(ShopModel.Singleton.CurSelectPayTypeInfo, alipay.payinfo);
            string orderId = alipay.orderstr.Split('&')[0].Substring("out_trade_no=".Length);
            Assert.False(fixture.Billing.IsPaid(orderId));

            // A notice for an order the billing service has not seen paid pays nothing.
            fixture.Notify(orderId);
            Assert.Equal(purse, fixture.Account.Money);

            // The test pays: the service's notice pays 6 ingots' worth of gold, once.
            Assert.NotNull(fixture.Billing.Pay(orderId));
            RunFramesUntil(() => HallLogic.m_selfinfo.Gold != gold, "the recharge's gold");
            Assert.Equal(gold + 6000, HallLogic.m_selfinfo.Gold);
            Assert.Equal(purse + 6000, fixture.Account.Money);
            fixture.Notify(orderId);
            fixture.Billing.Pay(orderId);
            Assert.Equal(purse + 6000, fixture.Account.Money);
        }

        [Fact]
        public void AppleOrder_StaysWithItsVerifyCountUnpaidAndIsDroppedOncePaid()
        {
            LoadShop();
            ShopModel.Singleton.CurSelectRechargeItem = ShopModel.Singleton.GetRechargeItemById("ingot_6");
            ShopModel.Singleton.CurSelectPayTypeInfo = new PayTypeInfo { PayWay = PayTypeInfo.PayType.ApplePay };
            int purse = fixture.Account.Money;
            long gold = HallLogic.m_selfinfo.Gold;

            // JYShopView on the App Store channel orders with ApplePay.
            iOSOrder order = Assert.IsType<iOSOrder>(WithSn<IOrderInfo>(NotifyType.SHOP_ORDER_SUCCESS, sn => ShopController.Singleton.DoTask(TaskType.SHOP_BUY_ORDER, sn, PayTypeInfo.PayType.ApplePay)));
            Assert.Equal(order.OrderId, ShopModel.Singleton.iOSOrderId);

            // The purchase kept for verifying (the App Store's side is not in the code), with a
            // receipt the billing service never gave; login's check sends it.
            AppleOrder kept = new AppleOrder { orderId = order.OrderId, uid = fixture.Account.UserId, productId = order.productid, price = 6, receipt = "not-paid" };
            AppleOrderRecoverer.AddOrder(kept);
            try
            {
                AppleOrderRecoverer.CheckProcessingOrder();
                RunFramesUntil(() => kept.verifyTotalTimes == 1, "the unpaid receipt's verify count");
                Assert.Contains(kept, AppleOrderRecoverer.orderList);
                Assert.Equal(purse, fixture.Account.Money);

                kept.receipt = fixture.Billing.Pay(order.OrderId);
                RunFramesUntil(() => HallLogic.m_selfinfo.Gold != gold, "the recharge's gold");
                AppleOrderRecoverer.CheckProcessingOrder();
                RunFramesUntil(() => !AppleOrderRecoverer.orderList.Contains(kept), "the verified order dropped");
                Assert.Equal(purse + 6000, fixture.Account.Money);
                Assert.Equal(gold + 6000, HallLogic.m_selfinfo.Gold);
            }
            finally
            {
                AppleOrderRecoverer.ClearOrders(true, true);
            }
        }

        [Fact]
        public void AppleOrder_EmptyOrdersFile_ReadsAsNoOrdersAndIsWrittenAnew()
        {
            // The orders file as an interrupted write leaves it: there, but empty.
            string path = (string)typeof(AppleOrderRecoverer).GetField("filePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, string.Empty);
            AppleOrderRecoverer.orderList = null;
            try
            {
                Assert.False(AppleOrderRecoverer.Synchronize());

                // A later purchase is kept in the file and read back by the next start.
                AppleOrderRecoverer.AddOrder(new AppleOrder { orderId = "ios-empty-file", uid = fixture.Account.UserId, productId = "ingot_6", price = 6, receipt = "not-paid" }, true);
                AppleOrderRecoverer.orderList = null;
                Assert.True(AppleOrderRecoverer.Synchronize());
                Assert.Equal("ios-empty-file", Assert.Single(AppleOrderRecoverer.orderList).orderId);
            }
            finally
            {
                AppleOrderRecoverer.ClearOrders(true, true);
            }
        }

        [Fact]
        public void RealReward_TakesTheCouponsAndGoesToTheAddress()
        {
            ModuleController exchange = ControllerOf("CouponExchangeController");
            HallUserState state = fixture.Server.HallStateOf(fixture.Account.UserId);
            int coupon = HallLogic.m_selfinfo.Coupon;
            List<Json_ExchanegProductResultResp> results = new List<Json_ExchanegProductResultResp>();
            NotifyHandler<Json_ExchanegProductResultResp> onResult = r => results.Add(r);
            BaseController.AddNotifyHandler(NotifyType.GET_EXCHANGE_PRODUCT_RESULT, onResult);
            try
            {
                // CouponExchangeInputInfoView: id, name, phone, address.
                Assert.True(exchange.DoTask(TaskType.EXCHANGE_REALREWARD, ShopOrderFixture.RealRewardId, "王小明", "13900000000", "北京市海淀区某路1号"));
                RunFramesUntil(() => results.Count == 1 && HallLogic.m_selfinfo.Coupon != coupon, "the exchange and its wealth change");
                Assert.True(results[0].Success, results[0].ErrorStr);
                Assert.Equal(coupon - 1500, HallLogic.m_selfinfo.Coupon);
                Assert.Equal(500, state.Coupons);

                // A second one needs 1500 coupons more than the 500 left.
                Assert.True(exchange.DoTask(TaskType.EXCHANGE_REALREWARD, ShopOrderFixture.RealRewardId, "王小明", "13900000000", "北京市海淀区某路1号"));
                RunFramesUntil(() => results.Count == 2, "the refused exchange");
                Assert.False(results[1].Success);
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.GET_EXCHANGE_PRODUCT_RESULT, onResult);
            }
            Json_Req_ExchangeProduct delivery = Assert.Single(fixture.Server.RealRewardDeliveries);
            Assert.Equal("王小明", delivery.Name);
            Assert.Equal("13900000000", delivery.Phone);
            Assert.Equal("北京市海淀区某路1号", delivery.Address);
            ExchangeRecordItem record = Assert.Single(state.ExchangeRecords);
            Assert.Equal(EM_ExchangeRecordStatus.Exchanging, (EM_ExchangeRecordStatus)record.Status);
        }
    }
}
