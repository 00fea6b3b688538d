// Stand-in for the game's shop web service (web_vip_outer_vip_url, web_exchange_url and
// web_order_url in PartIdConfig, and their outer/sandbox forms): listens on 127.0.0.1 and answers
// the JSON posts of ShopController from the hall stand-in's accounts. /vip gives the recharge and
// shop items as XML; /exchange takes gold ingots for a shop item's gold; /order makes an order
// (type 0) whose payment the billing stand-in holds, or checks an App Store receipt (type 1);
// /notify is the payment service's notice. Gold is paid only for an order the billing stand-in
// reports paid, and once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RenbeRio.Helper;
using RenbeRio.Modules;

namespace GameServer
{
    public class ShopWebServer : WebServer
    {
        private class ShopOrder
        {
            public string Id;
            public uint UserId;
            public string ProductId;
            public int Gold;
            public bool Credited;
        }

        private readonly HallServer mHall;
        private readonly BillingService mBilling;
        private readonly Dictionary<string, ShopOrder> mOrders = new Dictionary<string, ShopOrder>();
        private int mOrderNo;

        /// <summary>
        /// The recharge items (Price in yuan, Count in gold ingots worth ExchangeGoldRate gold
        /// each) and the shop items (Price in gold ingots, Count in gold); the base send rates add
        /// their percentage of gold.
        /// </summary>
        public readonly RechargeInfo Catalogue = new RechargeInfo();

        public ShopWebServer(HallServer hall, BillingService billing, int port = 0)
            : base("shop web", port)
        {
            mHall = hall;
            mBilling = billing;
            mBilling.Paid += settle;
        }

        /// <summary>
        /// The service's address; its jobs are under /vip, /exchange, /order and /notify.
        /// </summary>
        public string Url
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        public override void Dispose()
        {
            mBilling.Paid -= settle;
            base.Dispose();
        }

        protected override string Answer(HttpListenerRequest request, string body, HttpListenerResponse response)
        {
            JObject req = request.HttpMethod == "POST" ? JsonConvert.DeserializeObject(body) as JObject : null;
            if (req == null)
            {
                response.StatusCode = 400;
                return "";
            }
            return answer(request.Url.AbsolutePath.TrimEnd('/'), req);
        }

        private string answer(string path, JObject req)
        {
            if (path == "/vip")
            {
                StringWriter xml = new StringWriter();
                lock (Catalogue)
                {
                    new XmlSerializer(typeof(RechargeInfo)).Serialize(xml, Catalogue);
                }
                return xml.ToString();
            }
            if (path == "/notify")
            {
                settle((string)req["orderId"]);
                return JsonConvert.SerializeObject(status(0, ""));
            }
            uint uid = (uint?)req["uid"] ?? 0;
            HallAccount account = mHall.AccountOf(uid);
            if (account == null || !mHall.TakeWebSn(uid, (string)req["sn"]))
            {
                return JsonConvert.SerializeObject(status(1, "请求已失效，请重试"));
            }
            switch (path)
            {
                case "/exchange":
                    return JsonConvert.SerializeObject(exchange(account, (string)req["productId"], (int?)req["number"] ?? 0));
                case "/order":
                    if ((string)req["type"] == ((int)EM_RechargeOrderType.Verify).ToString())
                    {
                        return JsonConvert.SerializeObject(verify(account, (string)req["orderId"], (string)req["exparams"]));
                    }
                    return JsonConvert.SerializeObject(order(account, (string)req["productId"], (string)req["payChannel"]));
            }
            return JsonConvert.SerializeObject(status(2, "没有这项服务"));
        }

        private static Dictionary<string, object> status(int status, string msg)
        {
            return new Dictionary<string, object> { { "Status", status }, { "Msg", msg } };
        }

        private Dictionary<string, object> exchange(HallAccount account, string productId, int number)
        {
            ShopItem item;
            int gold;
            lock (Catalogue)
            {
                item = Catalogue.GetShopItemById(productId);
                gold = item == null ? 0 : (item.Count + item.Count * Catalogue.BaseExchangeSendRate / 100) * number;
            }
            if (item == null || number <= 0)
            {
                return status(3, "没有这件商品");
            }
            if (!mHall.ExchangeIngots(account, item.Price * number, gold))
            {
                return status(4, "金锭不足");
            }
            return status(0, "兑换成功");
        }

        private Dictionary<string, object> order(HallAccount account, string productId, string payChannel)
        {
            RechargeItem item;
            ShopOrder order = new ShopOrder();
            lock (Catalogue)
            {
                item = Catalogue.GetRechargeItemById(productId);
                if (item == null)
                {
                    return status(3, "没有这件商品");
                }
                int goods = item.Count * Catalogue.ExchangeGoldRate;
                order.Gold = goods + goods * Catalogue.BaseSendRate / 100;
            }
            order.Id = DateTime.Now.ToString("yyyyMMdd") + Interlocked.Increment(ref mOrderNo).ToString("D6");
            order.UserId = account.UserId;
            order.ProductId = productId;
            lock (mOrders)
            {
                mOrders[order.Id] = order;
            }
            mBilling.Open(order.Id);
            log("order {0} {1}: {2} for {3} yuan, {4} gold", account.UserId, order.Id, productId, item.Price, order.Gold);

            object content;
            // The pay apps' channel codes: 2F Alipay, 2E/2H WeChat; the stores take an order id.
            switch (payChannel)
            {
                case "2F":
                    content = string.Format("out_trade_no={0}&total_amount={1}.00&subject={2}", order.Id, item.Price, Uri.EscapeDataString(item.GoodName ?? ""));
                    break;
                case "2E":
                case "2H":
                    content = new Dictionary<string, object>
                    {
                        { "appid", "" }, { "partnerid", "" }, { "sign", "" }, { "prepayid", order.Id },
                        { "noncestr", Guid.NewGuid().ToString("N") }, { "timestamp", ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString() },
                    };
                    break;
                default:
                    content = new Dictionary<string, object> { { "OrderId", order.Id } };
                    break;
            }
            Dictionary<string, object> resp = status(0, "");
            resp["Object"] = new Dictionary<string, object> { { "payChannel", payChannel }, { "htmlContent", content } };
            return resp;
        }

        /// <summary>
        /// Checks an App Store receipt against the order: a receipt the billing stand-in gave for
        /// it pays the order (once), anything else leaves it unpaid.
        /// </summary>
        private Dictionary<string, object> verify(HallAccount account, string orderId, string receipt)
        {
            ShopOrder order;
            lock (mOrders)
            {
                if (orderId == null || !mOrders.TryGetValue(orderId, out order) || order.UserId != account.UserId)
                {
                    return status(5, "没有这个订单");
                }
            }
            if (receipt == null || mBilling.OrderOfReceipt(receipt) != orderId)
            {
                return status(6, "订单未支付");
            }
            settle(orderId);
            return status(0, "充值成功");
        }

        /// <summary>
        /// Pays the order's gold when the billing stand-in reports the order paid and it was not
        /// paid out before.
        /// </summary>
        private void settle(string orderId)
        {
            ShopOrder order;
            lock (mOrders)
            {
                if (orderId == null || !mOrders.TryGetValue(orderId, out order) || order.Credited || !mBilling.IsPaid(orderId))
                {
                    return;
                }
                order.Credited = true;
            }
            HallAccount account = mHall.AccountOf(order.UserId);
            if (account != null)
            {
                mHall.CreditRecharge(account, order.Gold);
            }
        }

        private void log(string fmt, params object[] args)
        {
            if (Log != null)
            {
                Log.WriteLine("[shop web] " + fmt, args);
            }
        }
    }
}
