/*
 * Starts third-party payments and turns their results into shop feedback. buy reads the order's
 * pay type and checks that the order object is the matching subclass and that the runtime platform
 * supports it. It then hands a payment string to the Android or iOS native bridge, together with
 * the caller's GameObject name and the "ThirdPayCallBack" callback name. CallBack parses a result
 * string into PaySDKInfo, whose ErrorCodeType turns each channel's own codes into one
 * EM_PayErrorCodeType; CallBack then records an analytics event and shows a toast for that result.
 * PayType values are sent and received as plain integers, so both buy and PaySDKInfo depend on the
 * enum's member order.
 */
using RenbeRio;
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using RenbeRio.Helper;
using RenbeRio.Modules;
using BuryingID;

public static class HelperThirdPay
{
    static readonly string TAG = "HelperThirdPay";
    /// <summary>
    /// Passed to the native bridge as the callback name, alongside obj.name.
    /// </summary>
    static readonly string THIRD_PAY_CALL_BACK = "ThirdPayCallBack";

    public static void buy(GameObject obj, IOrderInfo info)
    {
        // Every case that does not return falls through to the error log below. This covers a pay
        // way whose order object is the wrong subclass, as well as ApplePay, Unionpay and Other.
        switch (info.payinfo.PayWay)
        {
            case PayTypeInfo.PayType.Alipay:
                if (info is AlipayOrder)
                {
                    AlipayOrder order = info as AlipayOrder;
                    // Alipay passes its prepared orderstr unchanged. On a platform that is neither
                    // Android nor iPhone, neither call runs and the method still returns without
                    // logging.
                    if (Application.platform == RuntimePlatform.Android)
                        HelperPlatform.buy((int)order.payinfo.PayWay, order.orderstr, obj.name, THIRD_PAY_CALL_BACK);
                    else if (Application.platform == RuntimePlatform.IPhonePlayer)
                        HelperMallIOS.purchaseWithSDK((int)order.payinfo.PayWay, order.orderstr, obj.name, THIRD_PAY_CALL_BACK);
                    return;
                }
                break;
            case PayTypeInfo.PayType.WeChat:
                if (info is WeChatOrder)
                {
                    WeChatOrder order = info as WeChatOrder;
                    // WeChat sends the whole order serialized by Newtonsoft.Json, so its public
                    // fields and the payinfo property all reach the native side.
                    string json = JsonConvert.SerializeObject(order);
                    if (Application.platform == RuntimePlatform.Android)
                        HelperPlatform.buy((int)order.payinfo.PayWay, json, obj.name, THIRD_PAY_CALL_BACK);
                    else if (Application.platform == RuntimePlatform.IPhonePlayer)
                        HelperMallIOS.purchaseWithSDK((int)order.payinfo.PayWay, json, obj.name, THIRD_PAY_CALL_BACK);
                    return;
                }
                break;
            case PayTypeInfo.PayType.Xiaomi:
            case PayTypeInfo.PayType.Huawei:
            case PayTypeInfo.PayType.Oppo:
            case PayTypeInfo.PayType.Vivo:
                // These four channels are handled only on Android; on iPhone the order falls
                // through to the error log.
                if (info is ThirdOrder && Application.platform == RuntimePlatform.Android)
                {
                    ThirdOrder order = info as ThirdOrder;
                    // The JSON includes count and the expand table along with the ids.
                    string json = JsonConvert.SerializeObject(order);
                    HelperPlatform.buy((int)order.payinfo.PayWay, json, obj.name, THIRD_PAY_CALL_BACK);
                    return;
                }
                break;
            case PayTypeInfo.PayType.Unionpay:
            case PayTypeInfo.PayType.Other:
            default:
                break;
        }
        DebugLog.LogErr("third recharge error:{0}", info);
    }

    /// <summary>
    /// Parses and reports one payment result. Any exception, including a result that parses to null
    /// and leaves c null, is logged instead of thrown.
    /// </summary>
    public static void CallBack(string str)
    {
        DebugLog.Log("ThirdPayCallBack = {0}", str);
        // Hides the waiting dialog before parsing, so it is dismissed even when the result cannot
        // be read.
        DialogMgr.HideWaiting();
        try
        {
            PaySDKInfo c = JsonConvert.DeserializeObject<PaySDKInfo>(str);
            DebugLog.Log("{0}:PayCallBack = {1}", TAG, str);
            // Reading ErrorCodeType also fills ErrorTip for some codes, which the ActionExecuting
            // and NetError branch then shows. For example, Alipay code 8000 maps to
            // ActionExecuting and sets the processing tip that the toast displays.
            switch (c.ErrorCodeType)
            {
                case EM_PayErrorCodeType.SendExp:
                    CommonManager.EventBuryingPoint(
                        BuryingID.EM_ModuleId.SHOP,
                        BuryingID.EM_ViewId.SHOP,
                        BuryingID.EM_EventId.SHOP_pay_fail_send_exp,
                        BuryingID.EM_ViewId.SHOP);
                    DebugLog.LogException("pay exp:{0}-{1}", c.message, c.detail);
                    // The SendExp and Fail toasts carry the numeric errCode; the Success and
                    // Cancle toasts carry none.
                    ToastMgr.Show(HelperConfig.Get("recharge_exp"), 0.2f, 20f, 2f, c.errCode);
                    break;
                case EM_PayErrorCodeType.Success:
                    CommonManager.EventBuryingPoint(
                        BuryingID.EM_ModuleId.SHOP,
                        BuryingID.EM_ViewId.SHOP,
                        BuryingID.EM_EventId.SHOP_pay_success,
                        BuryingID.EM_ViewId.SHOP);
                    ToastMgr.Show(HelperConfig.Get("recharge_success"), 0.2f, 20f, 2f);
                    // Only a success result triggers the shop task, which is given a null
                    // argument.
                    ShopController.Singleton.DoTask(TaskType.SHOP_ANDROID_CLIENT_OKAY , (object)null);
                    break;
                case EM_PayErrorCodeType.Cancle:
                    CommonManager.EventBuryingPoint(
                        BuryingID.EM_ModuleId.SHOP,
                        BuryingID.EM_ViewId.SHOP,
                        BuryingID.EM_EventId.SHOP_pay_cancel,
                        BuryingID.EM_ViewId.SHOP);
                    ToastMgr.Show(HelperConfig.Get("recharge_cancle"), 0.2f, 20f, 2f);
                    break;
                case EM_PayErrorCodeType.Fail:
                    CommonManager.EventBuryingPoint(
                        BuryingID.EM_ModuleId.SHOP,
                        BuryingID.EM_ViewId.SHOP,
                        BuryingID.EM_EventId.SHOP_pay_fail_other,
                        BuryingID.EM_ViewId.SHOP);
                    ToastMgr.Show(HelperConfig.Get("recharge_fail"), 0.2f, 20f, 2f, c.errCode);
                    break;
                // ActionExecuting and NetError record the same failure event as Fail, but show the
                // channel-specific ErrorTip instead of an error code.
                case EM_PayErrorCodeType.ActionExecuting:
                case EM_PayErrorCodeType.NetError:
                    CommonManager.EventBuryingPoint(
                        BuryingID.EM_ModuleId.SHOP,
                        BuryingID.EM_ViewId.SHOP,
                        BuryingID.EM_EventId.SHOP_pay_fail_other,
                        BuryingID.EM_ViewId.SHOP);
                    ToastMgr.Show(HelperConfig.Get("recharge_fail_usetip"), 0.2f, 20f, 2f, c.ErrorTip);
                    break;
                // PayWayNull comes from Unionpay, ApplePay, Other or an unknown payType, and it
                // shows nothing and records no event.
                case EM_PayErrorCodeType.PayWayNull:
                    break;
                default:
                    break;
            }
        }
        catch (System.Exception e)
        {
            DebugLog.LogException("Third Pay Callback fail", e);
        }
    }

    public static List<PayTypeInfo> GetAppPayTypes()
    {
        // Builds a new list on each call with Alipay and WeChat, both keeping exist at its default
        // of true.
        return new List<PayTypeInfo>() { new PayTypeInfo() { PayWay = PayTypeInfo.PayType.Alipay }, new PayTypeInfo() { PayWay = PayTypeInfo.PayType.WeChat } };
    }
}

public class WeChatOrder : IOrderInfo
{
    public PayTypeInfo payinfo { get; set; }

    public string appid;
    public string noncestr;
    public string partnerid;
    public string prepayid;
    public string sign;
    public string timestamp;
    /// <summary>
    /// Prints every field, including sign, plus payinfo through its own ToString; buy's error log
    /// uses this text for a WeChat order.
    /// </summary>
    public override string ToString()
    {
        return string.Format("Appid: {0}, Noncestr: {1}, Partnerid: {2}, Prepayid: {3}, Sign: {4}, Timestamp: {5}, payinfo: {6}", appid, noncestr, partnerid, prepayid, sign, timestamp, payinfo);
    }

}

public class AlipayOrder : IOrderInfo
{
    public PayTypeInfo payinfo { get; set; }

    /// <summary>
    /// buy passes this string to the native SDK unchanged, while the WeChat and third-party orders
    /// are serialized whole.
    /// </summary>
    public string orderstr;

    public override string ToString()
    {
        return string.Format("Orderstr: {0}, payinfo: {1}", orderstr, payinfo);
    }
}

/// <summary>
/// buy has no branch for this type, so passing it there always ends in the error log.
/// </summary>
public class iOSOrder : IOrderInfo
{
    public PayTypeInfo payinfo { get; set; }
    public string productid;
    public string OrderId;

    public override string ToString()
    {
        return string.Format("Productid: {0}, payinfo: {1},OrderId : {2}", productid, payinfo, OrderId);
    }
}

public class ThirdOrder : IOrderInfo
{
    public PayTypeInfo payinfo { get; set; }
    public string productid;
    public string orderId;
    public int count;
    /// <summary>
    /// Starts as an empty table for each instance, so it serializes as an empty object rather than
    /// null unless it is replaced.
    /// </summary>
    public System.Collections.Hashtable expand = new System.Collections.Hashtable();

    public override string ToString()
    {
        return string.Format("Productid: {0}, payinfo: {1},orderId : {2},count:{3},expand:{4}", productid, payinfo, orderId, count, expand);
    }
}

public class PaySDKInfo
{
    /// <summary>
    /// Raw channel id from the result. PayWay casts it to PayTypeInfo.PayType, e.g. 1 becomes
    /// WeChat and 5 becomes Huawei.
    /// </summary>
    public int payType;
    public int errCode;
    public string message;
    public string detail;

    /// <summary>
    /// Keeps its deserialized value until ErrorCodeType is read, and is overwritten only for the
    /// codes that set a tip.
    /// </summary>
    public string ErrorTip;

    public PayTypeInfo.PayType PayWay
    {
        // An int outside the enum's range still casts, and ErrorCodeType then handles it in its
        // default branch.
        get { return (PayTypeInfo.PayType)payType; }
    }

    /// <summary>
    /// Two-level lookup: the channel selects a code table, and the code selects the shared result.
    /// Any unlisted code in a known channel becomes Fail.
    /// </summary>
    public EM_PayErrorCodeType ErrorCodeType
    {
        get
        {
            switch (PayWay)
            {
                case PayTypeInfo.PayType.Alipay:
                    switch (errCode)
                    {
                        // Example: payType 0 with errCode 6001 selects Alipay and returns Cancle
                        // without touching ErrorTip.
                        case 9000:
                            return EM_PayErrorCodeType.Success;
                        case 5000:
                            ErrorTip = "请勿重复请求,耐心等待支付结果";
                            return EM_PayErrorCodeType.ActionExecuting;
                        case 8000:
                            ErrorTip = "正在处理中,请耐心等待支付结果";
                            return EM_PayErrorCodeType.ActionExecuting;
                        case 6001:
                            return EM_PayErrorCodeType.Cancle;
                        case 6002:
                            ErrorTip = "网络连接出错";
                            return EM_PayErrorCodeType.NetError;
                        case 6004:
                        // 6004 and 4000, like -18003 and -10087 further down, are grouped with
                        // default and also return Fail.
                        case 4000:
                        default:
                            return EM_PayErrorCodeType.Fail;
                    }
                case PayTypeInfo.PayType.WeChat:
                    switch (errCode)
                    {
                        case 201:
                            ErrorTip = "订单支付异常";
                            return EM_PayErrorCodeType.SendExp;
                        case 0:
                            return EM_PayErrorCodeType.Success;
                        case -2:
                            return EM_PayErrorCodeType.Cancle;
                        default:
                            return EM_PayErrorCodeType.Fail;
                    }

                case PayTypeInfo.PayType.Xiaomi:
                    switch (errCode)
                    {
                        case 0:
                            return EM_PayErrorCodeType.Success;
                        case -18004:
                            return EM_PayErrorCodeType.Cancle;
                        case -18006:
                            ErrorTip = "正在处理中,请耐心等待支付结果";
                            return EM_PayErrorCodeType.ActionExecuting;
                        case -18003:
                        default:
                            return EM_PayErrorCodeType.Fail;
                    }
                // Huawei and Vivo use identical tables, written out separately, so a change to one
                // does not reach the other.
                case PayTypeInfo.PayType.Huawei:
                    switch (errCode)
                    {
                        case 0:
                            return EM_PayErrorCodeType.Success;
                        case 30000:
                            return EM_PayErrorCodeType.Cancle;
                        case 30002:
                            ErrorTip = "正在处理中,请耐心等待支付结果";
                            return EM_PayErrorCodeType.ActionExecuting;
                        case -10086:
                            return EM_PayErrorCodeType.SendExp;
                        case -10087:
                        default:
                            return EM_PayErrorCodeType.Fail;
                    }
                case PayTypeInfo.PayType.Oppo:
                    switch (errCode)
                    {
                        case 0:
                            return EM_PayErrorCodeType.Success;
                        case 1004:
                            return EM_PayErrorCodeType.Cancle;
                        default:
                            return EM_PayErrorCodeType.Fail;
                    }
                case PayTypeInfo.PayType.Vivo:
                    switch (errCode)
                    {
                        case 0:
                            return EM_PayErrorCodeType.Success;
                        case 30000:
                            return EM_PayErrorCodeType.Cancle;
                        case 30002:
                            ErrorTip = "正在处理中,请耐心等待支付结果";
                            return EM_PayErrorCodeType.ActionExecuting;
                        case -10086:
                            return EM_PayErrorCodeType.SendExp;
                        case -10087:
                        default:
                            return EM_PayErrorCodeType.Fail;
                    }
                case PayTypeInfo.PayType.Unionpay:
                // ApplePay has no case here and also lands in default, so its results become
                // PayWayNull.
                case PayTypeInfo.PayType.Other:
                default:
                    return EM_PayErrorCodeType.PayWayNull;
            }
        }
    }
}

public class PayTypeInfo
{

    public PayType PayWay;
    /// <summary>
    /// Defaults to true for every new instance, including those built by GetAppPayTypes.
    /// </summary>
    public bool exist = true;

    /// <summary>
    /// Values are implicit, from Alipay = 0 to Other = 8, and are exchanged as ints through buy and
    /// PaySDKInfo.payType. Inserting or reordering members therefore changes which channel a number
    /// means.
    /// </summary>
    public enum PayType
    {
        Alipay,
        WeChat,
        Unionpay,
        ApplePay,
        Xiaomi,
        Huawei,
        Oppo,
        Vivo,
        Other
    }

    /// <summary>
    /// Chinese display name for the channel; Other and any value outside the enum return an empty
    /// string.
    /// </summary>
    public string name
    {
        get
        {
            switch (PayWay)
            {
                case PayType.Alipay:
                    return "支付宝";
                case PayType.WeChat:
                    return "微信";
                case PayType.Unionpay:
                    return "银联";
                case PayType.ApplePay:
                    return "苹果";
                case PayType.Xiaomi:
                    return "小米";
                case PayType.Huawei:
                    return "华为";
                case PayType.Oppo:
                    return "OPPO";
                case PayType.Vivo:
                    return "VIVO";
                case PayType.Other:
                default:
                    return string.Empty;
            }
        }
    }

    public override string ToString()
    {
        return string.Format("Type: {0}, Name: {1}, Exist: {2}", PayWay, name, exist);
    }
}
