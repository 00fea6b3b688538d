/*
 * Data classes for the results that third-party login SDKs return. A base class carries a numeric
 * login type, an error code and message text, and each subclass adds the fields one provider
 * returns. ErrCodeType turns each provider's own code into a shared Success, Cancle or Fail
 * result, so callers can check the outcome without knowing every SDK's codes.
 */
using Eldeto.Common;
using UnityEngine;


public class LoginThirdSDKInfo
{
    public int loginType;
    public int errCode;
    public string message;
    public string detail;

    /// <summary>
    /// A plain cast of the raw int, so values with no enum member pass through unchanged.
    /// </summary>
    public Eldeto.Common.EM_LoginType3rd LoginType
    {
        get { return (Eldeto.Common.EM_LoginType3rd)loginType; }
    }

    public EM_ThirdLoginOathRes ErrCodeType
    {
        get
        {
            // Code 0 means success for every listed provider, but the cancel code differs: -12 for
            // Xiaomi and Oppo, 1004 for Huawei and -2 for Vivo. WeChat has no cancel code here, so
            // any nonzero WeChat code is Fail.
            switch (LoginType)
            {
                case Eldeto.Common.EM_LoginType3rd.ByWeChat:
                    {
                        switch (errCode)
                        {
                            case 0:
                                return EM_ThirdLoginOathRes.Success;
                            default:
                                break;
                        }
                    }
                    break;

                case Eldeto.Common.EM_LoginType3rd.ByXiaomi:
                    {
                        switch (errCode)
                        {
                            case 0:
                                return EM_ThirdLoginOathRes.Success;
                            case -12:
                                return EM_ThirdLoginOathRes.Cancle;
                            default:
                                break;
                        }
                    }
                    break;

                case Eldeto.Common.EM_LoginType3rd.ByHuaWei:
                    {
                        switch(errCode)
                        {
                            case 0:
                                return EM_ThirdLoginOathRes.Success;
                            case 1004:
                                return EM_ThirdLoginOathRes.Cancle;
                            default:
                                break;
                        }
                    }
                    break;
                     
                case Eldeto.Common.EM_LoginType3rd.ByOppo:
                    {
                        switch(errCode)
                        {
                            case 0:
                                return EM_ThirdLoginOathRes.Success;
                            case -12:
                                return EM_ThirdLoginOathRes.Cancle;
                            default:break;
                        }
                    }
                    break;

                case Eldeto.Common.EM_LoginType3rd.ByVivo:
                    {
                        switch (errCode)
                        {
                            case 0:
                                return EM_ThirdLoginOathRes.Success;
                            case -2:
                                return EM_ThirdLoginOathRes.Cancle;
                            default: break;
                        }
                    }
                    break;
            }            

            // Reached by any unlisted provider and any unmatched code; e.g. Huawei with 1004 gives
            // Cancle, but Huawei with -12 gives Fail.
            return Eldeto.Common.EM_ThirdLoginOathRes.Fail;

        }
    }

}

public class LoginWechatSDKInfo : LoginThirdSDKInfo
{
    public string code;  //用于登录的code

}


public class LoginXiaomiSDKInfo : LoginThirdSDKInfo
{
    public long uid;//小米用户Id
    public string session;  //用于登录的code
    public string nick; //小米迷你账号昵称

}

/// <summary>
/// The same three fields as LoginVivoSDKInfo, each filled by its own provider's SDK result.
/// </summary>
public class LoginHuaweiSDKInfo : LoginThirdSDKInfo
{
    public string playerId;
    public int playerLevel;
    public string nick;
}
public class LoginOppoSDKInfo : LoginThirdSDKInfo
{
    public string token;
    public string ssoid;
    public string nick;
}

public class LoginVivoSDKInfo : LoginThirdSDKInfo
{
    public string playerId;
    public int playerLevel;
    public string nick;
}
