/*
 * Runs the shop's web requests and handles its server messages as a singleton module controller.
 * DoTask sends each task type to a worker method. The worker builds a hashtable body, serializes
 * it to JSON, posts it through AsyncModel, and parses the reply in the callback before notifying
 * listeners. Ordering, recharge-data loading and item exchange report through SHOP_*
 * notifications. Apple receipt verification carries the AppleOrder and verify type in
 * WebResult.Args, so its callback can update AppleOrderRecoverer's retry bookkeeping. The
 * constructor subscribes to server buy results, VIP info updates and push messages, and a VIP-up
 * push reloads the shop data.
 */
using UnityEngine;
using RenbeRio.Helper;
using System;
using RenbeRio.Controller;
using Newtonsoft.Json;
using Eldeto.Common;
using Newtonsoft.Json.Linq;
using RenbeRio.Model;

namespace RenbeRio.Modules
{
    /// <summary>
    /// 商店
    /// </summary>
    public class ShopController : ModuleController
    {
        /// <summary>
        /// 单例
        /// </summary>
        public static readonly ShopController Singleton = new ShopController();

        #region 网络请求

        /// <summary>
        /// These are waiting-dialog timeouts in seconds. TaskExchange passes the exchange value and
        /// DoOrder passes the order value to DialogMgr.ShowWaiting.
        /// </summary>
        float mReqVipConfigTimeOut = 20;
        float mReqExchangeTimeOut = 20;
        float mReqOrderTimeOut = 20;

        /// <summary>
        /// The constructor is private, so only Singleton exists and these message listeners are
        /// registered exactly once.
        /// </summary>
        private ShopController() : base()
        {
            AddListener<WPServer_ShopBuyResult>(NetMsgType.WPM_ID_SHOP_BUY_RESP, OnShopBuyResult);
            AddListener<WPServer_ShopBatchBuyResp>(NetMsgType.WPM2_ID_SHOP_BATCH_BUY_RESP, OnShopBatchBuyResult);
            AddListener<Update_UserNewVIPInfo_Res>(NetMsgType.WPM2_ID_UPDATE_USERNEWVIPINFO_RES, OnUpdateNewVipInfo);

            // VIP升级
            AddListener<Json_Get_PushMessageResp>(NetMsgType.JSON_GET_PUSH_MESSAGE_RESP, OnGetPushMessResp);
        }

        /// <summary>
        /// Posts an exchange of exchangeCount units of a shop item under the caller's serial sn.
        /// Success and failure both come back as one SHOP_EXCHANGE_WEB_RESULT notification carrying
        /// the WebResult.
        /// </summary>
        private void TaskExchange(ShopItem info, string sn, int exchangeCount)
        {
            DialogMgr.ShowWaiting(mReqExchangeTimeOut);
            // iPhone builds send "3F" and every other platform sends "2F".
            string payChannel = Application.platform == RuntimePlatform.IPhonePlayer ? "3F" : "2F";

            // The key names form the request JSON's field names, so renaming a key changes what
            // the web service receives.
            var obj = HelperHashTable.Hash(
                "uid", PermanentModel.CurrentUserId_uint,
                "sn", sn,
                "sortId", UtilPartUrl.SortId,
                "price", info.Price,
                "payChannel", payChannel,
                "number", exchangeCount,
                "productId", info.ProductId
                );//商品id
            string reqJson = JsonConvert.SerializeObject(obj);
            DebugLog.Log("{0}:exchange data req json = {1}", TAG, reqJson);
            // Starts from the default exchange URL. Only the Outer_Sanbox and Outer_Online
            // environments switch to the outer URL, and every other type keeps the default.
            string url = UtilPartUrl.WebExchangeUrl;
            switch (GameConfig.Instance.VersionEnvType)
            {
                case EM_VersionType.Outer_Sanbox:
                case EM_VersionType.Outer_Online:
                    url = UtilPartUrl.WebExchangepOuterUrl;
                    break;
            }
            DebugLog.Log("{0}:exchange data req url = {1}", TAG, url);
            // RunAsyncWithCB runs the first delegate, which makes the blocking HTTP post. It then
            // hands the returned WebResult to the second delegate.
            AsyncModel.Instance.RunAsyncWithCB<WebResult>(() =>
            {
                EM_HttpResult emResult;
                string resp = HelperHttp.Instance.HttpPostService(url, reqJson, out emResult, EM_HttpPostHead.Json);
                WebResult result = new WebResult() { Resp = resp, Result = emResult };
                return result;
            }, (postResult) =>
            {
                // A new serial is generated after every reply, successful or not, so a later
                // exchange does not reuse this sn.
                HelperWebSN.NewSN();
                if (postResult.Result == EM_HttpResult.Succeed)
                {
                    DebugLog.Log("{0}:exchange data resp json = {1}", TAG, postResult.Resp);
                    ParseExchangeResp(postResult);
                }
                else
                {
                    // Transport failures skip parsing, so listeners see the raw Result with
                    // WebStatusIsSuccess left unset.
                    Notify(NotifyType.SHOP_EXCHANGE_WEB_RESULT, postResult);
                }
            });
        }

        /// <summary>
        /// Expects a JSON object with a numeric Status and a Msg string. The Msg goes into
        /// WebResult.Status, and WebStatusIsSuccess is true only when Status is 0. For example,
        /// {"Status":0,"Msg":"ok"} gives WebStatusIsSuccess true and Status "ok".
        /// </summary>
        private void ParseExchangeResp(WebResult postResult)
        {
            try
            {
                JObject jObject = (JObject)JsonConvert.DeserializeObject(postResult.Resp);
                int status = (int)jObject["Status"];
                postResult.Status = (string)jObject["Msg"];
                postResult.WebStatusIsSuccess = status == 0;
            }
            catch (Exception ex)
            {
                // A reply that is not a JSON object or lacks Status throws during the casts above.
                // Resp is then replaced with "000" and Result marked ParseRespException, so
                // listeners must check Result before trusting WebStatusIsSuccess.
                DebugLog.LogException("DeSerialize Exchange WebJson Fail", ex);
                postResult.Resp = "000";
                postResult.Result = EM_HttpResult.ParseRespException;
            }

            // This notification runs after both the success path and the exception path.
            Notify(NotifyType.SHOP_EXCHANGE_WEB_RESULT, postResult);
        }

        /// <summary>
        /// Requests the recharge list for the player's current VIP level. It returns true as soon
        /// as the request is queued, long before the reply arrives.
        /// </summary>
        private bool TaskReqVipData()
        {
            // Cleared first, so a failed request leaves TRechargeInfo null instead of showing data
            // from an earlier VIP level.
            ShopModel.Singleton.TRechargeInfo = null; //重置
            var obj = HelperHashTable.Hash(
                "vip", PermanentModel.SelfInfo.CurVipLv,
                "sortId", UtilPartUrl.SortId,
                "payChannel", UtilPartUrl.ReqShopDataPayChannel
                );
            string reqJson = JsonConvert.SerializeObject(obj);
            DebugLog.Log("{0}:vip data req json = {1}", TAG, reqJson);

            // This URL is used for every environment type, unlike the exchange and order requests.
            string url = UtilPartUrl.WebVipOuterUrl;
            
            DebugLog.Log("{0}:vip data req url = {1}", TAG, url);
            // IsReqVipData stays true while the request is in flight. The callback resets it
            // before anything else.
            ShopModel.Singleton.IsReqVipData = true;
            AsyncModel.Instance.RunAsyncWithCB<WebResult>(() =>
            {
                EM_HttpResult emResult;
                string resp = HelperHttp.Instance.HttpPostService(url, reqJson, out emResult, EM_HttpPostHead.Json);
                WebResult result = new WebResult() { Resp = resp, Result = emResult };
                return result;
            }, (postResult) =>
            {
                ShopModel.Singleton.IsReqVipData = false;
                if (postResult.Result == EM_HttpResult.Succeed)
                {
                    DebugLog.Log("{0}:vip data resp json = {1}", TAG, postResult.Resp);
                    // The request body is JSON, but the successful reply is deserialized as XML
                    // into RechargeInfo.
                    ShopModel.Singleton.TRechargeInfo = HelperXml.Instance.Deserialize<RechargeInfo>(postResult.Resp);
                }
                // SHOP_INIT fires whether or not the request succeeded. Listeners tell the cases
                // apart by postResult.Result or a null TRechargeInfo.
                Notify(NotifyType.SHOP_INIT, postResult);
                DialogMgr.HideWaiting();
            }); 

            return true;
        }

        /// <summary>
        /// 充值请求订单
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="payType"></param>
        private void TaskReqOrder(string sn, PayTypeInfo.PayType payType)
        {
            string presentPrice = ShopModel.Singleton.CurSelectRechargeItem.Price.ToString("F2");
            bool isAutoExchange = ShopModel.Singleton.ShowAutoExchangeTip && PermanentModel.RechargeAutoExchange;

            
            isAutoExchange = true;
            
            // UtilPartUrl maps the chosen pay type to the channel code the order service expects.
            string payChannel = UtilPartUrl.PayType2PayChannel(payType);
            // type carries the Normal order type as a numeric string, and IsAutoChange is "2" when
            // auto exchange applies, otherwise "0". orderId and exparams are empty here;
            // TaskReqVerifyiOsOrder fills them for verification.
            var obj = HelperHashTable.Hash(
                "uid", PermanentModel.CurrentUserId_uint,
                "sn", sn,
                "payChannel", payChannel,
                "sortId", UtilPartUrl.SortId,
                "price", ShopModel.Singleton.CurSelectRechargeItem.Price,
                "clientIp", Network.player.ipAddress,
                "type", ((int)EM_RechargeOrderType.Normal).ToString(),
                "exparams", string.Empty,
                "orderId", string.Empty,
                "IsAutoChange", isAutoExchange ? "2" : "0",
                "OrderSource", string.Empty,
                "productId", ShopModel.Singleton.CurSelectRechargeItem.ProductId);//商品id
            string reqJson = JsonConvert.SerializeObject(obj);
            DoOrder(reqJson);
        }
        /// <summary>
        /// Posts a serialized order request. The Outer_Online version type uses the online order
        /// URL, and every other version type uses the sandbox order URL.
        /// </summary>
        private void DoOrder(string reqJson)
        {
            DialogMgr.ShowWaiting(mReqOrderTimeOut, null, false);

            string url = VersionManager.VersionSetter.VersionType == EM_VersionType.Outer_Online ? UtilPartUrl.WebOrderOuterUrl : UtilPartUrl.WebOrderOuterSandboxUrl;
            
            DebugLog.Log("{0}:order req url = {1},\nreqJson = {2}", TAG, url, reqJson);
            AsyncModel.Instance.RunAsyncWithCB<WebResult>(() =>
            {
                EM_HttpResult emResult;
                string resp = HelperHttp.Instance.HttpPostService(url, reqJson, out emResult, EM_HttpPostHead.Json);
                WebResult result = new WebResult() { Resp = resp, Result = emResult };
                return result;
            }, (postResult) =>
            {
                HelperWebSN.NewSN();
                // Only Succeed goes on to parsing. The named failure cases fall through to
                // default, where an analytics event is logged and SHOP_ORDER_FAIL is raised.
                switch (postResult.Result)
                {
                    case EM_HttpResult.Succeed:
                        ParseOrderResp(postResult);
                        break;
                    case EM_HttpResult.IllegalUrl:
                    case EM_HttpResult.TimeOut:
                    case EM_HttpResult.NetworkFail:
                    case EM_HttpResult.ServiceError:
                    case EM_HttpResult.ParseRespException:
                    default:
                        CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SHOP, BuryingID.EM_EventId.SHOP_order_fail_http_exp);
                        Notify(NotifyType.SHOP_ORDER_FAIL, postResult);
                        break;
                }
                // The waiting dialog is hidden after either branch, including when ParseOrderResp
                // raises no notification.
                DialogMgr.HideWaiting();
            });
        }

        /// <summary>
        /// Raises SHOP_ORDER_SUCCESS with fixed sample orders and makes no web request. Each branch
        /// builds the same order type as the matching Parse*Order method, and the Xiaomi branch
        /// also builds an AlipayOrder.
        /// </summary>
        void Debug_Order(PayTypeInfo.PayType channel, EM_RechargeOrderType type)
        {
            switch (channel)
            {
                case PayTypeInfo.PayType.WeChat:
                    string wechatOrder = "		{"
    + @"
    ""appid"": ""YOUR_WECHAT_APP_ID"","
    + @"
    ""noncestr"": ""052014121218411234354"","
    + @"
    ""package"": ""com.example.game"","
    + @"
    ""partnerid"": ""YOUR_WECHAT_PARTNER_ID"","
    + @"
    ""prepayid"": ""wx2017122014132101f0c037c80256789600"","
    + @"
    ""sign"": ""YOUR_WECHAT_SIGN"","
    + @"
    ""timestamp"": ""1513750401263""
}";
                    IOrderInfo wechat = JsonConvert.DeserializeObject<WeChatOrder>(wechatOrder);
                    wechat.payinfo = ShopModel.Singleton.CurSelectPayTypeInfo;
                    Notify(NotifyType.SHOP_ORDER_SUCCESS, wechat);
                    break;
                case PayTypeInfo.PayType.Alipay:
                    string alipayOrder = "app_id=YOUR_ALIPAY_APP_ID&biz_content=%7B%22body%22%3A%22%E5%95%86%E5%93%81%22%2C%22out_trade_no%22%3A%22052014121218411234354%22%2C%22product_code%22%3A%22QUICK_MSECURITY_PAY%22%2C%22subject%22%3A%22%E5%95%86%E5%93%81%22%2C%22timeout_express%22%3A%2230m%22%2C%22total_amount%22%3A%220.1%22%7D&charset=utf-8&format=JSON&method=alipay.trade.app.pay&notify_url=http%3A%2F%2F203.0.113.10%3A8306%2Fdeposit%2FalipayAppNotice&sign_type=RSA2&timestamp=2017-12-20+14%3A00%3A11&version=1.0&sign=\"YOUR_ALIPAY_SIGN";
                    IOrderInfo alipay = new AlipayOrder() { payinfo = ShopModel.Singleton.CurSelectPayTypeInfo, orderstr = alipayOrder };
                    Notify(NotifyType.SHOP_ORDER_SUCCESS, alipay);
                    break;
                case PayTypeInfo.PayType.ApplePay:
                    // The ApplePay sample is produced only for the Verify order type. Any other
                    // type leaves this branch without notifying.
                    if (type == EM_RechargeOrderType.Verify)
                    {
                        iOSOrder iOrderInfo = new iOSOrder() { payinfo = ShopModel.Singleton.CurSelectPayTypeInfo, productid = ShopModel.Singleton.CurSelectRechargeItem.ProductId, OrderId = "20171225890987" };
                        ShopModel.Singleton.iOSOrderId = iOrderInfo.OrderId;
                        Notify(NotifyType.SHOP_ORDER_SUCCESS, (IOrderInfo)iOrderInfo);
                    }
                    break;
                case PayTypeInfo.PayType.Xiaomi:
                    string mxOrder = "app_id=YOUR_ALIPAY_APP_ID&biz_content=%7B%22body%22%3A%22%E5%95%86%E5%93%81%22%2C%22out_trade_no%22%3A%22052014121218411234354%22%2C%22product_code%22%3A%22QUICK_MSECURITY_PAY%22%2C%22subject%22%3A%22%E5%95%86%E5%93%81%22%2C%22timeout_express%22%3A%2230m%22%2C%22total_amount%22%3A%220.1%22%7D&charset=utf-8&format=JSON&method=alipay.trade.app.pay&notify_url=http%3A%2F%2F203.0.113.10%3A8306%2Fdeposit%2FalipayAppNotice&sign_type=RSA2&timestamp=2017-12-20+14%3A00%3A11&version=1.0&sign=\"YOUR_ALIPAY_SIGN";
                    IOrderInfo mx = new AlipayOrder() { payinfo = ShopModel.Singleton.CurSelectPayTypeInfo, orderstr = mxOrder };
                    Notify(NotifyType.SHOP_ORDER_SUCCESS, mx);
                    break;
            }
        }

        /// <summary>
        /// Parses the order service reply. When Status is 0, it reads Object.payChannel, maps it
        /// back to a pay type and builds the matching order object. Any other Status logs a
        /// web-fail event and raises SHOP_ORDER_FAIL, with Msg stored in postResult.Status.
        /// </summary>
        private void ParseOrderResp(WebResult postResult)
        {
            DebugLog.Log("{0}:order resp json = {1}", TAG, postResult.Resp);
            try
            {
                JObject jObject = (JObject)JsonConvert.DeserializeObject(postResult.Resp);
                int status = (int)jObject["Status"];
                postResult.Status = (string)jObject["Msg"];
                if (status == 0)
                {
                    // The channel comes from the reply rather than from the request, so the
                    // server's payChannel decides which parser runs.
                    string rechargeType = (string)jObject["Object"]["payChannel"];
                    PayTypeInfo.PayType channel = UtilPartUrl.PayChannel2PayType(rechargeType);
                    switch (channel)
                    {
                        case PayTypeInfo.PayType.Alipay:
                            ParseAlipayOrder(jObject);
                            break;
                        case PayTypeInfo.PayType.WeChat:
                            ParseWechatOrder(jObject);
                            break;
                        case PayTypeInfo.PayType.ApplePay:
                            ParseAppleOrder(jObject);
                            break;
                        // These four channels share ParseThridOrder, which reads an OrderId from
                        // the reply instead of a ready-made payment string.
                        case PayTypeInfo.PayType.Xiaomi:
                        case PayTypeInfo.PayType.Huawei:
                        case PayTypeInfo.PayType.Oppo:
                        case PayTypeInfo.PayType.Vivo:
                            ParseThridOrder(jObject, channel);
                            break;
                        // A channel outside the listed ones is logged as an analytics event only.
                        // No success or failure notification follows.
                        default:
                            CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SHOP, BuryingID.EM_EventId.SHOP_order_success);
                            break;
                    }

                }
                else
                {
                    CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SHOP, BuryingID.EM_EventId.SHOP_order_fail_web_fail);
                    Notify(NotifyType.SHOP_ORDER_FAIL, postResult);
                }
            }
            catch (Exception ex)
            {
                DebugLog.LogException("DeSerialize WebJson Fail", ex);
                postResult.Resp = "000";
                postResult.Result = EM_HttpResult.ParseRespException;
                Notify(NotifyType.SHOP_ORDER_FAIL, postResult);
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SHOP, BuryingID.EM_EventId.SHOP_order_fail_web_resp_parse_exp);
            }
        }

        /// <summary>
        /// Here htmlContent is a JSON object, and its ToString gives JSON text that is deserialized
        /// into WeChatOrder. A missing field throws, and that error is caught in ParseOrderResp.
        /// </summary>
        private void ParseWechatOrder(JObject jObejct)
        {
            string content = ((object)jObejct["Object"]["htmlContent"]).ToString();
            IOrderInfo wechat = JsonConvert.DeserializeObject<WeChatOrder>(content);
            wechat.payinfo = ShopModel.Singleton.CurSelectPayTypeInfo;
            Notify(NotifyType.SHOP_ORDER_SUCCESS, wechat);
        }
        /// <summary>
        /// For Alipay, htmlContent is a plain string passed through unchanged as orderstr.
        /// </summary>
        private void ParseAlipayOrder(JObject jObejct)
        {
            string content = (string)jObejct["Object"]["htmlContent"];
            IOrderInfo alipay = new AlipayOrder() { payinfo = ShopModel.Singleton.CurSelectPayTypeInfo, orderstr = content };
            Notify(NotifyType.SHOP_ORDER_SUCCESS, alipay);
        }

        /// <summary>
        /// Builds a ThirdOrder from the selected item and htmlContent.OrderId, then adds
        /// channel-specific expand data. Huawei gets an empty sign, Oppo gets a price of 100 with
        /// empty text fields, and Vivo and Xiaomi leave expand unset.
        /// </summary>
        private void ParseThridOrder(JObject jObejct, PayTypeInfo.PayType type)
        {
            ThirdOrder info = new ThirdOrder()
            {
                payinfo = ShopModel.Singleton.CurSelectPayTypeInfo,
                productid = ShopModel.Singleton.CurSelectRechargeItem.ProductId,
                orderId = (string)jObejct["Object"]["htmlContent"]["OrderId"],
            };
            switch (type)
            {
                case PayTypeInfo.PayType.Huawei:
                    info.expand = HelperHashTable.Hash("sign", string.Empty);
                    break;
                case PayTypeInfo.PayType.Oppo:
                    info.expand = HelperHashTable.Hash("price", 100, "productName", string.Empty, "productDes", string.Empty, "callBackUrl", string.Empty, "attach", string.Empty);
                    break;
                case PayTypeInfo.PayType.Vivo:
                    break;
            }
            Notify(NotifyType.SHOP_ORDER_SUCCESS, (IOrderInfo)info);
        }

        /// <summary>
        /// Stores the server's order id on ShopModel.iOSOrderId before notifying, as Debug_Order's
        /// ApplePay branch also does.
        /// </summary>
        private void ParseAppleOrder(JObject jObejct)
        {
            iOSOrder iOrderInfo = new iOSOrder() { payinfo = ShopModel.Singleton.CurSelectPayTypeInfo, productid = ShopModel.Singleton.CurSelectRechargeItem.ProductId, OrderId = (string)jObejct["Object"]["htmlContent"]["OrderId"] };
            ShopModel.Singleton.iOSOrderId = iOrderInfo.OrderId;
            Notify(NotifyType.SHOP_ORDER_SUCCESS, (IOrderInfo)iOrderInfo);
        }

        /// <summary>
        /// 请求苹果订单验证，需先完成Client完成交易
        /// </summary>
        private void TaskReqVerifyiOsOrder(string sn, string receipt, int price, 
            string orderId, string productId, string isAutoChange, AppleOrder order, EM_VerifyOrderType type)
        {
            // Builds the verify request with payChannel fixed to "3F", the Verify order type, and
            // the receipt sent as exparams. isSandbox is 1 or 0 depending on the order's sandbox
            // flag.
            var obj = HelperHashTable.Hash(
              "uid", PermanentModel.CurrentUserId_uint,
              "sn", sn,
              "payChannel", "3F",
              "sortId", UtilPartUrl.SortId,
              "price", price,
              "clientIp", Network.player.ipAddress,
              "type", ((int)EM_RechargeOrderType.Verify).ToString(),
              "exparams", receipt,
              "orderId", orderId,
              "IsAutoChange", isAutoChange,
              "OrderSource", string.Empty,
              "productId", productId,
              "isSandbox", order.isSandboxEnv ? 1 : 0
              );
            string reqJson = JsonConvert.SerializeObject(obj);
            DoVerify(reqJson, type, order);
        }
        /// <summary>
        /// Posts a receipt verification. WebOrderUrl is the default. For outer environments,
        /// VersionManager's version type then picks the online URL for Outer_Online and the sandbox
        /// URL otherwise. For example, environment Outer_Sanbox with version type Outer_Online uses
        /// the online URL.
        /// </summary>
        private void DoVerify(string reqJson, EM_VerifyOrderType type, AppleOrder order)
        {
            string url = UtilPartUrl.WebOrderUrl;
            switch (GameConfig.Instance.VersionEnvType)
            {
                case EM_VersionType.Outer_Sanbox:
                case EM_VersionType.Outer_Online:
                    url = VersionManager.VersionSetter.VersionType == EM_VersionType.Outer_Online ? UtilPartUrl.WebOrderOuterUrl : UtilPartUrl.WebOrderOuterSandboxUrl;
                    break;
            }

            var order1 = order;
            var type1 = type;
            DebugLog.Log("{0}:Verify req url = {1},type = {2},json = {3}", TAG, url, type1, reqJson);
            AsyncModel.Instance.RunAsyncWithCB<WebResult>(() =>
            {
                EM_HttpResult emResult;
                string resp = HelperHttp.Instance.HttpPostService(url, reqJson, out emResult, EM_HttpPostHead.Json);
                // Args is object[]{order, type}. OnParseAppleVerify reads index 0 as AppleOrder
                // and index 1 as EM_VerifyOrderType, so the positions must stay in step.
                WebResult result = new WebResult() { Resp = resp, Result = emResult, Args = new object[] { order1, type1 } };
                return result;
            },
            (postResult) =>
            {
                HelperWebSN.NewSN();
                // Every non-success HTTP result, whatever its kind, is handled as ConnectWebError.
                switch (postResult.Result)
                {
                    case EM_HttpResult.Succeed:
                        ParseVerifyResp(postResult);
                        break;
                    case EM_HttpResult.IllegalUrl:
                    case EM_HttpResult.TimeOut:
                    case EM_HttpResult.NetworkFail:
                    case EM_HttpResult.ServiceError:
                    default:
                        {
                            DebugLog.LogErr("Verify Fail: {0}", postResult.ToString());
                            OnParseAppleVerify(postResult, EM_iOSVerifyErrorType.ConnectWebError);
                        }
                        break;
                }
            });
        }

        /// <summary>
        /// Maps the reply's Status through GetVerifyErrorType. A reply that cannot be read as a
        /// JSON object with a Status becomes ParseWebRespError.
        /// </summary>
        private void ParseVerifyResp(WebResult postResult)
        {
            DebugLog.Log("{0}:Verify resp json = {1}", TAG,postResult.Resp);
            try
            {
                JObject jObject = (JObject)JsonConvert.DeserializeObject(postResult.Resp);
                int status = (int)jObject["Status"];
                postResult.Status = (string)jObject["Msg"];
                OnParseAppleVerify(postResult, GetVerifyErrorType(status));
            }
            catch (Exception ex)
            {
                DebugLog.LogException("DeSerialize WebJson Fail", ex);
                postResult.Resp = "000";
                postResult.Result = EM_HttpResult.ParseRespException;
                OnParseAppleVerify(postResult, EM_iOSVerifyErrorType.ParseWebRespError);
            }
        }

        /// <summary>
        /// Recovers the order and verify type from Args, which the parse-failure path keeps because
        /// it changes only Resp and Result. If Args is missing or has fewer than two entries, it
        /// only logs an error and leaves AppleOrderRecoverer unchanged.
        /// </summary>
        private void OnParseAppleVerify(WebResult postResult, EM_iOSVerifyErrorType errorType)
        {
            if (postResult.Args != null)
            {
                var argsArrays = (object[])postResult.Args;
                if (argsArrays == null || argsArrays.Length < 2)
                {
                    DebugLog.LogErr("OnParseAppleVerify Fail({0}): argsArrays.Length < 2", postResult.Args);
                    return;
                }
                var order = (AppleOrder)argsArrays[0];
                var type = (EM_VerifyOrderType)argsArrays[1];
                HandleVerifyOrder(errorType, type, order.orderId);
            }
            else
            {
                DebugLog.LogErr("OnParseAppleVerify Fail: AppleOrder is null");
            }
        }

        /// <summary>
        /// Applies a verification outcome to AppleOrderRecoverer. For CommonVerify, status and
        /// parse errors update the order's verify count, connection errors leave the order for
        /// later, and RemoveOrder drops it. For VerifyForWebFail, the order is also taken out of
        /// the user's send queue, and VerifyOrder is called to continue with the next one.
        /// </summary>
        private void HandleVerifyOrder(EM_iOSVerifyErrorType errorType, EM_VerifyOrderType type, string orderId)
        {
            switch (type)
            {
                case EM_VerifyOrderType.CommonVerify:
                    switch (errorType)
                    {
                        case EM_iOSVerifyErrorType.WebRespStatusError:
                        case EM_iOSVerifyErrorType.ParseWebRespError:
                            {
                                int count;
                                AppleOrderRecoverer.UpdateOrderVerifyTimes(orderId, out count, true);
                            }
                            break;
                        case EM_iOSVerifyErrorType.ConnectWebError:
                            break;
                        case EM_iOSVerifyErrorType.RemoveOrder:
                            AppleOrderRecoverer.RemoveOrder(orderId, true);
                            break;
                    }
                    break;
                case EM_VerifyOrderType.VerifyForWebFail:
                    switch (errorType)
                    {
                        case EM_iOSVerifyErrorType.WebRespStatusError:
                        case EM_iOSVerifyErrorType.ParseWebRespError:
                            int count;
                            AppleOrderRecoverer.UpdateOrderVerifyTimes(orderId, out count, false);
                            AppleOrderRecoverer.RemoveOrderFromNeedSendQueues(PermanentModel.CurrentUserId_uint, orderId);
                            // count is the value UpdateOrderVerifyTimes returns. At 3 or more the
                            // order is removed, and at 2 it is kept and Synchronize is called
                            // before verification continues.
                            if (count >= 3)
                            {
                                AppleOrderRecoverer.RemoveOrder(orderId, true);
                            }
                            else
                            {
                                AppleOrderRecoverer.Synchronize();
                            }

                            AppleOrderRecoverer.VerifyOrder();
                            break;
                        case EM_iOSVerifyErrorType.ConnectWebError:
                            // A connection failure clears this user's entire send queue rather
                            // than just this order.
                            AppleOrderRecoverer.ClearNeedSendQueues(PermanentModel.CurrentUserId_uint);
                            break;
                        case EM_iOSVerifyErrorType.RemoveOrder:
                            AppleOrderRecoverer.RemoveOrderFromNeedSendQueues(PermanentModel.CurrentUserId_uint, orderId);
                            AppleOrderRecoverer.RemoveOrder(orderId, true);
                            AppleOrderRecoverer.VerifyOrder();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Status 0 and any status below -10000 both mean the order should be removed. For example,
        /// -10001 gives RemoveOrder, while -10000 and 5 give WebRespStatusError.
        /// </summary>
        public EM_iOSVerifyErrorType GetVerifyErrorType(int status)
        {
            if (status == 0 || status < -10000)
            {
                return EM_iOSVerifyErrorType.RemoveOrder;
            }
            return EM_iOSVerifyErrorType.WebRespStatusError;
        }

        /// <summary>
        /// Handles tasks that take at most one payload. INIT returns TaskReqVipData's result, and
        /// SHOP_IOS_CLIENT_OKAY casts the payload to AppleOrder, which throws for any other type.
        /// The Android task notifies without a payload, and unknown task types do nothing and
        /// return true.
        /// </summary>
        public override bool DoTask(TaskType taskType, object obj = null)
        {
            switch (taskType)
            {
                case TaskType.INIT:
                    return TaskReqVipData();
                case TaskType.SHOP_IOS_CLIENT_OKAY:
                    //iOS客户端完成订单，可先发出验证，复合验证失败问题
                    AppleOrder order = (AppleOrder)obj;
                    Notify(NotifyType.SHOP_IOS_CLIENT_OKAY, order);
                    break;
                case TaskType.SHOP_ANDROID_CLIENT_OKAY:
                    Notify(NotifyType.SHOP_ANDROID_CLIENT_OKAY);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Handles tasks with positional arguments and returns false when too few are supplied.
        /// SHOP_BUY_ORDER takes [sn, PayType], SHOP_VERIFY_IOS_ORDER takes [EM_VerifyOrderType, sn,
        /// AppleOrder], and SHOP_EXCHANGE takes [sn, ShopItem, int]. A wrongly typed entry throws
        /// InvalidCastException.
        /// </summary>
        public override bool DoTask(TaskType taskType, params object[] args)
        {
            switch (taskType)
            {
                case TaskType.SHOP_BUY_ORDER:
                    {
                        if (args == null || args.Length < 2)
                        {
                            return false;
                        }
                        string sn = (string)args[0];
                        PayTypeInfo.PayType payType = (PayTypeInfo.PayType)args[1];
                        TaskReqOrder(sn, payType);
                    }
                    break;
                case TaskType.SHOP_VERIFY_IOS_ORDER:
                    {
                        if (args == null || args.Length < 3)
                        {
                            return false;
                        }
                        EM_VerifyOrderType type = (EM_VerifyOrderType)args[0];
                        string sn = (string)args[1];
                        AppleOrder order = (AppleOrder)args[2];
                        // The order's auto-exchange flag becomes "2" or "0", the same encoding
                        // TaskReqOrder uses.
                        TaskReqVerifyiOsOrder(sn, order.receipt, order.price, order.orderId, order.productId, order.isAutoChange ? "2" : "0", order, type);
                    }
                    break;
                case TaskType.SHOP_EXCHANGE:
                    {
                        if (args == null || args.Length < 3)
                        {
                            return false;
                        }
                        string sn = (string)args[0];
                        ShopItem info = (ShopItem)args[1];
                        int count = (int)args[2];
                        TaskExchange(info, sn, count);
                    }
                    break;
            }
            return true;
        }  
        #endregion

        #region 协议请求

        /// <summary>
        /// 发送协议
        /// </summary>
        /// <param name="msg">具体协议结构</param>
        public static void SendMsg(object msg)
        {
            // A static passthrough, so callers can send shop protocol messages without going
            // through Singleton.
            CommModule.SendMsg(msg);
        }

        /// <summary>
        /// 购物回应
        /// </summary>
        /// <param name="msg"></param>
        public void OnShopBuyResult(WPServer_ShopBuyResult msg)
        {
            if (msg.Success)
            {
                ShopBuyCount(msg.id);
                
            }
            // The success text comes from the shop_exchange_success config key, and a failure
            // shows the server's FailInfo. Exactly one SHOP_BUY_RESULT is raised either way.
            string str = HelperConfig.Get("shop_exchange_success");
            string content = msg.Success ? str : msg.FailInfo;
            Notify(NotifyType.SHOP_BUY_RESULT, content);
        }

        public void OnShopBatchBuyResult(WPServer_ShopBatchBuyResp msg)
        {
        }

        /// <summary>
        /// 刷新无限充值界面VIP信息
        /// </summary>
        /// <param name="msg"></param>
        void OnUpdateNewVipInfo(Update_UserNewVIPInfo_Res msg)
        {
            // The server message is forwarded unchanged to listeners of UPDATE_NEW_VIP_INFO.
            Notify(NotifyType.UPDATE_NEW_VIP_INFO, msg);
        }

        /// <summary>
        /// VIP升级推送
        /// </summary>
        /// <param name="msg"></param>
        private void OnGetPushMessResp(Json_Get_PushMessageResp msg)
        {
            // The call below, with no further argument, resolves to the single-object DoTask
            // overload. That overload clears TRechargeInfo and requests the recharge data again
            // for the new VIP level.
            if (msg.IsVipUp)
            {
                //重新请求商城数据
                DoTask(TaskType.INIT);
            }
        }

        public void ShopBuyCount(int id)
        {
            
        }

        public void ShopBatchBuyCount()
        {
        }
        #endregion
    }
}
