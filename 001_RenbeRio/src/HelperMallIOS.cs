/*
 * Supplies the iOS store calls used by the payment code, and every one of them does nothing here:
 * isIAP reports false, GetPayType returns an empty string, and purchaseWithSDK, which
 * HelperThirdPay.buy calls for Alipay and WeChat on iPhone, takes no action.
 */
using UnityEngine;

public class HelperMallIOS
{
    #region 初始化释放
	public static void init()
    {
    }

    public static void release()
    { 
    }
    #endregion

    #region 乐变支付
	public static void buy(IOrderInfo info, string objName, string cb)
    {
       
    }
    #endregion

    #region 第三方SDK支付 华为iOS
    public static void purchaseWithSDK(int payType , string orderJson , string objName , string callbackName)
    { 
    }
    #endregion
    #region 多游戏乐变支付引导
    public static bool isIAP()
    {
        bool res = false;

        return res;
    }

    #endregion

    #region 获取支付类型
    public static string GetPayType()
    {
        string jsonStr = string.Empty;

        return jsonStr;
    }

    #endregion
    public static void Callback(string msg)
    { 
    }
}
