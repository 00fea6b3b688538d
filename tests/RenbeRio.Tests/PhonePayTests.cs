using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Eldeto.Common;
using GameServer;
using Host;
using PayApps;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What one phone purchase run showed, handed back from the run's own application domain.
    /// </summary>
    [Serializable]
    public sealed class PhonePayResult
    {
        public bool HallUp;
        public bool RechargeWayShown;
        public bool ShopItemDrawn;
        public string ExchangeCountAfterAdd;
        public int IngotsLeft;
        public int AccountIngotsLeft;
        public long ExchangeGold;
        public bool LackShown;
        public string ListAfterLack;
        public string ListAfterShopTab;
        public string ListAfterRechargeTab;
        public int ExchangeResults;
        public bool AppHoldsOrder;
        public long GoldGainedUnpaid;
        public long GoldGained;
        public int PurseGained;
        public int ClientOkays;
        public bool VipUpdateShown;
        public int VipGrade;
        public bool CancelledOrderLeft;
        public long GoldGainedCancelled;
        public int ClientOkaysAfterCancel;
        public string Output;
    }

    /// <summary>
    /// The host's loop on a phone with the hall, shop web and billing stand-ins in the run's own
    /// application domain (the pay apps hear of a payment from the billing stand-in there); the
    /// shop's web addresses in the run's config name the shop web stand-in.
    /// </summary>
    public sealed class PhonePayRun : MarshalByRefObject
    {
        public const uint UserId = 700200u;

        /// <summary>
        /// From the hall, the shop button, the 6-yuan recharge item and the recharge way view's Alipay
        /// button: the order stays unpaid in the pay app until the run pays it; then a second order,
        /// left unpaid in the app. Before that, the shop tab's 100-ingot item for its gold, then
        /// again with too few ingots.
        /// </summary>
        public PhonePayResult Buy(string urlPrefix, string persistent)
        {
            StringWriter output = new StringWriter();
            PhonePayResult result = new PhonePayResult();
            HallAccount account = new HallAccount("player1", "secret", UserId, "Player", 1000);
            BillingService billing = new BillingService();
            using (HallServer hall = new HallServer(new[] { account }))
            using (ShopWebServer web = new ShopWebServer(hall, billing))
            {
                account.GoldIngots = 150;
                hall.AddBuiltInGames();
                hall.VipRecharges.Add(6000);
                hall.VipLevels.Add(new VipDataManager.VipItem { id = 1, msg = "VIP1", props = new List<PropItem>() });
                hall.Start();
                web.Catalogue.ExchangeGoldRate = 1000;
                web.Catalogue.RechargeItems.Add(new RechargeItem { ProductId = "ingot_6", GoodName = "6元", Count = 6, Price = 6 });
                web.Catalogue.ShopItems.Add(new ShopItem { ProductId = "gold_100", ItemId = "10001", GoodName = "十万金币", Count = 100000, Price = 100 });
                web.Catalogue.ShopItems.Add(new ShopItem { ProductId = "gold_exchange", ItemId = "20001", GoodName = "金币", Count = 1000, Price = 10 });
                web.Start();

                HostSettings settings = HostRuns.Settings(urlPrefix, hall.Port, persistent, account.Name, account.Password);
                settings.FillDefaults();
                settings.ResourcesPath = ShopResources(settings.ResourcesPath, Path.Combine(Path.GetDirectoryName(persistent), "Resources"), web.Url);
                HostLoop host = new HostLoop(settings, output);
                host.Start();
                result.HallUp = host.RunUntil(() => host.HallIsUp, 60);
                if (result.HallUp)
                {
                    EngineLoop.Platform = RuntimePlatform.Android;
                    List<string> orders = new List<string>();
                    NotifyHandler<IOrderInfo> onOrder = o => orders.Add(((AlipayOrder)o).orderstr.Split('&')[0].Substring("out_trade_no=".Length));
                    NotifyHandler<NotifyType> onOkay = t => result.ClientOkays++;
                    NotifyHandler<WebResult> onExchange = r => result.ExchangeResults++;
                    BaseController.AddNotifyHandler(NotifyType.SHOP_EXCHANGE_WEB_RESULT, onExchange);
                    BaseController.AddNotifyHandler(NotifyType.SHOP_ORDER_SUCCESS, onOrder);
                    BaseController.AddNotifyHandler(NotifyType.SHOP_ANDROID_CLIENT_OKAY, onOkay);

                    // The player first closes the sign-in view the hall pops up at login.
                    if (host.RunUntil(() => HostLoop.PanelIsShowing("Panel_Sign"), 5))
                    {
                        HostRuns.Tap(host, "Panel_Sign", "Button_Close");
                        host.RunUntil(() => !HostLoop.PanelIsShowing("Panel_Sign"), 5);
                    }
                    long gold = HallLogic.m_selfinfo.Gold;
                    HostRuns.Tap(host, "Panel_Hall", "Btn_shop");
                    host.RunUntil(() => HostLoop.PanelIsShowing("Panel_VipRecharge"), 30);
                    HostRuns.TapObject(host, GameObject.Find(LobbyScene.PanelRootPath + "/Panel_VipRecharge").GetComponent<UI_ShopViewRef>().ShopToggle.gameObject);
                    result.ShopItemDrawn = host.RunUntil(() => GameObject.Find("gold_100") != null, 30);
                    // The gold exchange item's plus button, with the ingots for more than one.
                    HostRuns.Tap(host, "Panel_VipRecharge", "Button_Add");
                    result.ExchangeCountAfterAdd = GameObject.Find(LobbyScene.PanelRootPath + "/Panel_VipRecharge").GetComponent<UI_ShopViewRef>().ExchangeInputField.text;
                    HostRuns.TapObject(host, GameObject.Find("gold_100"));
                    host.RunUntil(() => HostLoop.PanelIsShowing("Panel_ConfirmLand"), 10);
                    HostRuns.Tap(host, "Panel_ConfirmLand", "UI/Content/Buttons/Button_Right");
                    host.RunUntil(() => HallLogic.m_selfinfo.Gold != gold && PermanentModel.SelfInfo.GoldIngots != 150, 30);
                    result.ExchangeGold = HallLogic.m_selfinfo.Gold - gold;
                    // Too few ingots: the lack dialog, whose confirm goes back to the recharge tab.
                    HostRuns.TapObject(host, GameObject.Find("gold_100"));
                    result.LackShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_ConfirmLand") && GameObject.Find(LobbyScene.PanelRootPath + "/Panel_ConfirmLand/UI/Content/Text").GetComponent<Text>().text == HelperConfig.Get("vip_goldingot_lack"), 10);
                    HostRuns.Tap(host, "Panel_ConfirmLand", "UI/Content/Buttons/Button_Right");
                    host.RunUntil(() => false, 1);
                    // The confirm shows the recharge list; then one tap on each tab switches the lists.
                    UI_ShopViewRef shop = GameObject.Find(LobbyScene.PanelRootPath + "/Panel_VipRecharge").GetComponent<UI_ShopViewRef>();
                    result.ListAfterLack = ShownList(shop);
                    HostRuns.TapObject(host, shop.ShopToggle.gameObject);
                    result.ListAfterShopTab = ShownList(shop);
                    HostRuns.TapObject(host, shop.RechargeToggle.gameObject);
                    result.ListAfterRechargeTab = ShownList(shop);
                    // The shop closed and opened again on the recharge tab builds the recharge list anew.
                    HostRuns.Tap(host, "Panel_VipRecharge", "Button_Close");
                    host.RunUntil(() => !HostLoop.PanelIsShowing("Panel_VipRecharge"), 5);
                    HostRuns.Tap(host, "Panel_Hall", "Btn_shop");
                    host.RunUntil(() => HostLoop.PanelIsShowing("Panel_VipRecharge"), 30);
                    result.IngotsLeft = PermanentModel.SelfInfo.GoldIngots;
                    result.AccountIngotsLeft = account.GoldIngots;
                    gold = HallLogic.m_selfinfo.Gold;
                    int purse = account.Money;
                    host.RunUntil(() => GameObject.Find("ingot_6") != null, 30);
                    HostRuns.TapObject(host, GameObject.Find("ingot_6"));
                    result.RechargeWayShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_RechargeWay"), 10);

                    // The first order is left unpaid in the pay app.
                    HostRuns.Tap(host, "Panel_RechargeWay", "UI/BG_Content/Button_Alipay");
                    host.RunUntil(() => orders.Count == 1 && PaySdk.IsOpen(orders[0]), 30);
                    PaySdk.Leave();
                    host.RunUntil(() => false, 1);
                    result.CancelledOrderLeft = orders.Count == 1 && !PaySdk.IsOpen(orders[0]);
                    result.GoldGainedCancelled = HallLogic.m_selfinfo.Gold - gold;
                    result.ClientOkaysAfterCancel = result.ClientOkays;

                    // The second is paid by the run, once the app has held it a while.
                    HostRuns.Tap(host, "Panel_RechargeWay", "UI/BG_Content/Button_Alipay");
                    result.AppHoldsOrder = host.RunUntil(() => orders.Count == 2 && PaySdk.IsOpen(orders[1]), 30);
                    host.RunUntil(() => false, 1);
                    result.GoldGainedUnpaid = HallLogic.m_selfinfo.Gold - gold;
                    billing.Pay(orders[1]);
                    host.RunUntil(() => HallLogic.m_selfinfo.Gold != gold && HostLoop.PanelIsShowing("Panel_VipUpdate"), 30);
                    billing.Pay(orders[1]);
                    host.RunUntil(() => false, 1);
                    result.GoldGained = HallLogic.m_selfinfo.Gold - gold;
                    result.PurseGained = account.Money - purse;
                    result.VipUpdateShown = HostLoop.PanelIsShowing("Panel_VipUpdate");
                    result.VipGrade = PermanentModel.SelfInfo.CurVipLv;

                    BaseController.DelNotifyHandler(NotifyType.SHOP_ORDER_SUCCESS, onOrder);
                    BaseController.DelNotifyHandler(NotifyType.SHOP_ANDROID_CLIENT_OKAY, onOkay);
                    BaseController.DelNotifyHandler(NotifyType.SHOP_EXCHANGE_WEB_RESULT, onExchange);
                }
                HostRuns.Shutdown(host);
                result.Output = output.ToString();
            }
            return result;
        }

        // Which of the shop view's two lists is on screen.
        private static string ShownList(UI_ShopViewRef shop)
        {
            return (shop.VipItemScrollRect.gameObject.activeInHierarchy ? "recharge" : "") + (shop.ShopItemScrollRect.gameObject.activeInHierarchy ? "shop" : "");
        }

        /// <summary>
        /// A copy of the project's config whose shop web addresses, live and sandbox alike, name the
        /// shop web stand-in.
        /// </summary>
        private static string ShopResources(string source, string target, string webUrl)
        {
            string config = Path.Combine(target, "Config");
            Directory.CreateDirectory(config);
            foreach (string file in Directory.GetFiles(Path.Combine(source, "Config")))
            {
                File.Copy(file, Path.Combine(config, Path.GetFileName(file)));
            }
            StringBuilder partIds = new StringBuilder();
            foreach (string line in File.ReadAllLines(Path.Combine(config, "PartIdConfig.txt")))
            {
                string key = line.Split('=')[0].Trim();
                string job = key.EndsWith("_vip_url") ? "/vip" : key.EndsWith("_exchange_url") ? "/exchange" : key.EndsWith("_order_url") ? "/order" : null;
                partIds.AppendLine(job == null ? line : key + " = " + webUrl + job);
            }
            File.WriteAllText(Path.Combine(config, "PartIdConfig.txt"), partIds.ToString());
            return target;
        }
    }

    /// <summary>
    /// The pay app's result in an application domain of its own, where no analytics connection was
    /// ever made.
    /// </summary>
    public sealed class PayCallBackRun : MarshalByRefObject
    {
        public bool CallBack(string result)
        {
            HelperThirdPay.CallBack(result);
            return true;
        }
    }

    public class PhonePayTests
    {
        /// <summary>
        /// The pay app's result records its analytics event with no analytics connection; the
        /// domain then unloads without the analytics client starting a thread as it goes.
        /// </summary>
        [Fact]
        public void PayResult_WithNoAnalyticsConnection_LetsTheDomainUnload()
        {
            Assert.True(HostRuns.InOwnDomain<PayCallBackRun, bool>(r => r.CallBack("{\"payType\":0,\"errCode\":6001}")));
        }

        /// <summary>
        /// A phone purchase through the shop's views: the pay app holds the order unpaid and nothing
        /// is paid until the test pays it; then the order's gold comes once, the pay app's result
        /// reaches the recharge way view (SHOP_ANDROID_CLIENT_OKAY), and the recharge raises the VIP
        /// grade, whose push shows the VIP view. An order left unpaid in the app comes back
        /// cancelled and pays nothing. The shop tab's item, tapped and confirmed, takes its ingots for
        /// its gold (the gold exchange item's plus button counts one up first); with too few ingots
        /// the lack dialog shows and nothing is sent, and its confirm shows the recharge list; then
        /// one tap on a tab switches the lists, and the shop opened
        /// again shows the recharge list's item.
        /// </summary>
        [Fact]
        public void PhonePurchase_UnpaidUntilPaid_PaysItsGoldOnceAndRaisesTheVip()
        {
            PhonePayResult shown = HostRuns.WithDownload<PhonePayRun, PhonePayResult>((r, url, persistent) => r.Buy(url, persistent));

            Assert.True(shown.HallUp, shown.Output);
            Assert.True(shown.RechargeWayShown, shown.Output);
            Assert.True(shown.ShopItemDrawn, shown.Output);
            Assert.Equal("1", shown.ExchangeCountAfterAdd);
            Assert.Equal(100000, shown.ExchangeGold);
            Assert.True(shown.LackShown, shown.Output);
            Assert.Equal("recharge", shown.ListAfterLack);
            Assert.Equal("shop", shown.ListAfterShopTab);
            Assert.Equal("recharge", shown.ListAfterRechargeTab);
            Assert.Equal(50, shown.IngotsLeft);
            Assert.Equal(50, shown.AccountIngotsLeft);
            Assert.Equal(1, shown.ExchangeResults);
            Assert.True(shown.AppHoldsOrder, shown.Output);
            Assert.Equal(0, shown.GoldGainedUnpaid);
            Assert.Equal(6000, shown.GoldGained);
            Assert.Equal(6000, shown.PurseGained);
            Assert.Equal(1, shown.ClientOkays);
            Assert.True(shown.VipUpdateShown, shown.Output);
            Assert.Equal(1, shown.VipGrade);
            Assert.True(shown.CancelledOrderLeft, shown.Output);
            Assert.Equal(0, shown.GoldGainedCancelled);
            Assert.Equal(0, shown.ClientOkaysAfterCancel);
        }
    }
}
