// Stand-in for the phone's pay apps in the native plugin (Alipay, WeChat Pay and the phone makers'
// stores): an order the game hands over stays open in its app until the payment service reports it
// paid (the billing stand-in, once a test's own call pays it) or the user leaves the app without
// paying (a test's own call); then the game's callback object gets the app's result by name, as
// the JSON the game's PaySDKInfo reads: the pay way and the app's code for paid or cancelled.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace PayApps
{
    public static class PaySdk
    {
        private class Payment
        {
            public int PayWay;
            public string ObjName;
            public string CallBack;
        }

        /// <summary>
        /// The game's pay way (0 Alipay, 1 WeChat, 4 Xiaomi, 5 Huawei, 6 Oppo, 7 Vivo) to its
        /// app's codes for paid and for cancelled.
        /// </summary>
        private static readonly Dictionary<int, int[]> sCodes = new Dictionary<int, int[]>
        {
            { 0, new[] { 9000, 6001 } },
            { 1, new[] { 0, -2 } },
            { 4, new[] { 0, -18004 } },
            { 5, new[] { 0, 30000 } },
            { 6, new[] { 0, 1004 } },
            { 7, new[] { 0, 30000 } },
        };

        private static readonly object sLock = new object();
        private static readonly Dictionary<string, Payment> sOpen = new Dictionary<string, Payment>();

        /// <summary>
        /// Opens the order in its app: Alipay's order string, or the JSON of a WeChat prepay or a
        /// store's order. An order no app takes is dropped, as a phone without that app does.
        /// </summary>
        public static void Buy(int payWay, string order, string objName, string callBack)
        {
            string orderId = orderIdOf(order);
            if (orderId == null || !sCodes.ContainsKey(payWay))
            {
                return;
            }
            lock (sLock)
            {
                sOpen[orderId] = new Payment { PayWay = payWay, ObjName = objName, CallBack = callBack };
            }
        }

        /// <summary>
        /// Whether an app holds the order open.
        /// </summary>
        public static bool IsOpen(string orderId)
        {
            lock (sLock)
            {
                return orderId != null && sOpen.ContainsKey(orderId);
            }
        }

        /// <summary>
        /// The payment service's word that the order is paid: the app holding it reports it paid.
        /// </summary>
        public static void Paid(string orderId)
        {
            finish(orderId, true);
        }

        /// <summary>
        /// The user leaves the pay apps without paying: each order they hold is reported cancelled.
        /// </summary>
        public static void Leave()
        {
            List<string> open;
            lock (sLock)
            {
                open = new List<string>(sOpen.Keys);
            }
            foreach (string orderId in open)
            {
                finish(orderId, false);
            }
        }

        private static void finish(string orderId, bool paid)
        {
            Payment payment;
            lock (sLock)
            {
                if (orderId == null || !sOpen.TryGetValue(orderId, out payment))
                {
                    return;
                }
                sOpen.Remove(orderId);
            }
            GameObject target = GameObject.Find(payment.ObjName);
            if (target == null)
            {
                return;
            }
            int code = sCodes[payment.PayWay][paid ? 0 : 1];
            target.SendMessage(payment.CallBack, string.Format("{{\"payType\":{0},\"errCode\":{1}}}", payment.PayWay, code), SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// Alipay's order string names the order in out_trade_no; a WeChat prepay names it in
        /// prepayid, a store's order in orderId.
        /// </summary>
        private static string orderIdOf(string order)
        {
            if (string.IsNullOrEmpty(order))
            {
                return null;
            }
            if (order.TrimStart().StartsWith("{"))
            {
                JObject json = JObject.Parse(order);
                return (string)json["prepayid"] ?? (string)json["orderId"];
            }
            foreach (string pair in order.Split('&'))
            {
                if (pair.StartsWith("out_trade_no="))
                {
                    return Uri.UnescapeDataString(pair.Substring("out_trade_no=".Length));
                }
            }
            return null;
        }
    }
}
