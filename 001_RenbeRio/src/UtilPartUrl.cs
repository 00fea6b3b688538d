/*
 * Maps the build's channel name to a channel enum and derives from it a sort id, payment channel
 * codes, channel flags and a display label. It also builds web view URLs by reading entries from
 * the PartIdConfig configuration and passing the configured SN or register template, the service
 * address, the sort id and a part id (plus user id and sn for SN URLs) to ExtentionText.Get. No
 * value is stored in fields; each property and method rereads the channel name, configuration or
 * current user when called. Query strings returned from web views are parsed either into a
 * NameValueCollection or into a UniWebUrlParseMsg holding the path and unescaped arguments.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using System.Collections.Specialized;

using DataModule;
using SLua;
using System.Text;
using Eldeto.Common;
using System.Collections.Generic;
using RenbeRio;
using RenbeRio.Encode;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Object = System.Object;

/// <summary>
/// The SLua CustomLuaClass attribute exports this class to Lua, so its members can be reached from
/// scripts as well as from C#, and renaming a member changes what scripts must call.
/// </summary>
[CustomLuaClass]
public static class UtilPartUrl
{
    //PartId
    public const string Path_JumpActivity = "jumpActivity";//功德榜和活动界面
    public const string Path_JumpOther = "jumpOther";//实名认证登录密码修改支付密码设置等界面
    public const string Path_JumpRoom = "jumpRoom";//跳转到监听指定房间游戏
    public const string Path_JumpGame = "jumpGame"; //跳转到监听游戏总列表
    public const string Path_JumpLogoFrame = "jumpLogoFrame"; //跳转到监听头像框
    public const string Path_Close = "close";//关闭按钮  config.ini上线每个平台都有
    public const string Path_JumpNews = "jumpNews";//新闻界面
    public const string Path_Register = "register"; //注册
    public const string Path_Share = "share"; //分享
    
    //当 path为jumpOther loginpswmodulemsg
    public const string Msg_PartId = "partId";//partId、keyWord
    //当 path为jumpOther upgradebtnmsg
    public const string Msg_KeyWord = "keyword";
    //当 path为roomId finduuid joinroom3fmsg
    public const string Msg_RoomId = "roomId";
    //当 path为activity msg: gameid=2033"
    public const string Msg_GameId = "gameId";
    
    //当path为指定游戏打开指定房间 parmas-->keyword
    public const string KeyWord_Recharge = "recharge";
    public const string KeyWord_Share = "share";
    public const string KeyWord_Bind = "bind";
    public const string KeyWord_Wechat_Official = "wechatOffical";

    /// <summary>
    /// The numeric value of the current EM_Channel member, narrowed to ushort. It goes into every
    /// SN and register URL as the sort id, so renumbering or reordering EM_Channel members changes
    /// the URLs built here.
    /// </summary>
    public static ushort SortId { get { return (ushort)Channel; } }

    /// <summary>
    /// Exact mapping from login type to the name string; any login type without a case here yields
    /// the text "name".
    /// </summary>
    public static string LoginThirdType2String(EM_LoginType3rd type)
    {
        switch (type)
        {
            case EM_LoginType3rd.ByWeChat:
                return "weixin";
            case EM_LoginType3rd.ByXiaomi:
                return "xiaomi";
            case EM_LoginType3rd.ByHuaWei:
                return "huawei";
            case EM_LoginType3rd.ByOppo:
                return "oppo";
            case EM_LoginType3rd.ByVivo:
                return "vivo";
            default:
                return "name";
        }
    }

    public static string ReqShopDataPayChannel
    {
        // Only the appstore channel yields "3F". The four store channels get their own names, and
        // every other channel, appstore_enterprise, solravan and the review builds included, falls
        // to the default "2F".
        get {
            // 苹果商店的支付，默认是苹果支付，其他使用支付宝，允许官方发布一份独立的支付宝包。
            switch(Channel)
            {
                case EM_Channel.appstore:
                    return "3F"; // 默认，苹果支付
                case EM_Channel.xiaomi:
                    return "xiaomi";
                case EM_Channel.huawei:
                    return "huawei";
                case EM_Channel.oppo:
                    return "oppo";
                case EM_Channel.vivo:
                    return "vivo";
                default:
                    return "2F"; // 默认，支付宝支付
            }
        }
    }

    /// <summary>
    /// 第三方渠道（大厅和游戏都使用第三方登录与支付）
    /// </summary>
    public static bool IsThirdChannel { get { return (Channel == EM_Channel.xiaomi || Channel == EM_Channel.huawei
        || Channel == EM_Channel.oppo || Channel == EM_Channel.vivo); } }


    // 需要特殊处理的渠道号（如游戏中支付，登录注册等有充值赠送字样，别的渠道都没有的）
    // 登录注册：不可直接隐藏注册按钮，因为需要注册奖励，同时移动平台登录和注册不分开的。
    public static bool IsGameCityChannel { get { return (Channel == EM_Channel.ttffma || Channel == EM_Channel.infoflow_one || Channel == EM_Channel.gamecity); } }

    /// <summary>
    /// This is recomputed from HelperPlatform.GetChannelName() on every read. Matching is exact and
    /// case-sensitive, and unknown or missing names count as solravan.
    /// </summary>
    public static EM_Channel Channel
    {
        get
        {
            // A null channel name also reaches the default branch, because switching on a null
            // string matches no case label.
            switch (HelperPlatform.GetChannelName())
            {
                case "solravan":
                    return EM_Channel.solravan;
                case "appstore":
                    return EM_Channel.appstore;
                case "appstore_enterprise":
                    return EM_Channel.appstore_enterprise;
                case "solravan_beta":
                    return EM_Channel.solravan_beta;
                case "review_version":
                    return EM_Channel.review_version;
                case "review_version2":
                    return EM_Channel.review_version2;
                case "review_version3":
                    return EM_Channel.review_version3;
                case "review_record":
                    return EM_Channel.review_record;
                case "xiaomi":
                    return EM_Channel.xiaomi;
                case "huawei":
                    return EM_Channel.huawei;
                case "oppo":
                    return EM_Channel.oppo;
                case "vivo":
                    return EM_Channel.vivo;
                case "ttffma":
                    return EM_Channel.ttffma;
                case "infoflow_one":
                    return EM_Channel.infoflow_one;
                case "gamecity":
                    return EM_Channel.gamecity;
                default:
                    return EM_Channel.solravan;
            }
        }
    }

    /// <summary>
    /// Inverse of PayChannel2PayType for the types listed here, except that the first case picks
    /// its code from the channel.
    /// </summary>
    public static string PayType2PayChannel(PayTypeInfo.PayType payType)
    {
        switch (payType)
        {
            case PayTypeInfo.PayType.WeChat:
                // Game-city channels get "2H" and all others get "2E"; PayChannel2PayType maps
                // both codes back to this same type.
                return IsGameCityChannel ? "2H" : "2E";
            case PayTypeInfo.PayType.Alipay:
                return "2F";
            case PayTypeInfo.PayType.ApplePay:
                return "3F";
            case PayTypeInfo.PayType.Xiaomi:
                return "xiaomi";
            case PayTypeInfo.PayType.Huawei:
                return "huawei";
            case PayTypeInfo.PayType.Oppo:
                return "oppo";
            case PayTypeInfo.PayType.Vivo:
                return "vivo";
        }

        // Types with no case here, such as Other, return the literal text "null" rather than a
        // null reference.
        return "null";
    }
    public static PayTypeInfo.PayType PayChannel2PayType(string payChannle)
    {
        // Exact, case-sensitive match on the short codes; unknown codes and null both give
        // PayType.Other.
        switch (payChannle)
        {
            case "2E":
                return PayTypeInfo.PayType.WeChat;
            case "2H":
                return PayTypeInfo.PayType.WeChat;
            case "2F":
                return PayTypeInfo.PayType.Alipay;
            case "3F":
                return PayTypeInfo.PayType.ApplePay;
            case "xiaomi":
                return PayTypeInfo.PayType.Xiaomi;
            case "huawei":
                return PayTypeInfo.PayType.Huawei;
            case "oppo":
                return PayTypeInfo.PayType.Oppo;
            case "vivo":
                return PayTypeInfo.PayType.Vivo;
        }

        return PayTypeInfo.PayType.Other;
    }

    /// <summary>
    /// 请求充值服务器，使用这个类型转换 alipayv2: 2F  weixin: 2E  unionpay: 8D  appstore: 3F
    /// </summary>
    /// <param name="payType"></param>
    /// <returns></returns>
    public static PayTypeInfo.PayType PayType2PayType(string payType)
    {
        // Takes the recharge server's long pay type names, not the short codes used by
        // PayChannel2PayType; unmatched or null names give Other.
        switch (payType)
        {
            case "alipayv2":
                return PayTypeInfo.PayType.Alipay;
            case "weixin":
                return PayTypeInfo.PayType.WeChat;
            case "unionpay":
                return PayTypeInfo.PayType.Unionpay;
            case "appstore":
                return PayTypeInfo.PayType.ApplePay;
            case "xiaomi":
                return PayTypeInfo.PayType.Xiaomi;
            case "huawei":
                return PayTypeInfo.PayType.Huawei;
            case "oppo":
                return PayTypeInfo.PayType.Oppo;
            case "vivo":
                return PayTypeInfo.PayType.Vivo;
        }

        return PayTypeInfo.PayType.Other;
    }

    /// <summary>
    /// Channels without a store or partner label, such as solravan and the review builds, return an
    /// empty string.
    /// </summary>
    public static string SDKName
    {
        get
        {
            switch (UtilPartUrl.Channel)
            {
                // The two channels in this first group share one label.
                case EM_Channel.appstore:
                case EM_Channel.appstore_enterprise:
                    return "苹果";
                case EM_Channel.xiaomi:
                    return "小米";
                case EM_Channel.huawei:
                    return "华为";
                case EM_Channel.oppo:
                    return "OPPO";
                case EM_Channel.vivo:
                    return "VIVO";
                case EM_Channel.ttffma:
                    return "2345手机助手";
                case EM_Channel.infoflow_one:
                    return "信息流01";
                case EM_Channel.gamecity:
                    return "富豪电玩城官方渠道";
                default:
                    return string.Empty;
            }
        }
    }

    /// <summary>
    /// 活动详情界面
    /// </summary>
    /// <param name="sn"></param>
    /// <param name="partId"></param>
    /// <returns></returns>
    public static string ActivityDetailUrl(string sn, string partId)
    {
        // Unlike the other SN URLs, the part id comes from the caller instead of from
        // PartIdConfig.
        return GetSNUrl(UserId, sn, partId);
    }

    /// <summary>
    /// 重置,忘记登录密码
    /// </summary>
    /// <returns></returns>
    public static string ResetLoginPswUrl()
    {
        // Register-style URL: no user id or sn goes into it, so PermanentModel.SelfInfo is not
        // read.
        var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_ResetLoginPsw");
        return GetRegisterUrl(partId);
    }

    /// <summary>
    /// 重置,忘记保险箱密码
    /// </summary>
    /// <returns></returns>
    public static string ResetSafeBoxPswUrl()
    {
        var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_ResetSafeBoxPsw");
        return GetRegisterUrl(partId);
    }

    /// <summary>
    /// 修改登录密码
    /// </summary>
    /// <param name="sn"></param>
    /// <returns></returns>
    public static string ModifyLoginPswUrl(string sn)
    {
        var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_ModifyLoginPsw");
        // UserId is read from PermanentModel.SelfInfo at this call, so the URL carries whichever
        // user is current at that moment.
        return GetSNUrl(UserId, sn, partId);
    }

    /// <summary>
    /// 站内信详情
    /// </summary>
    /// <param name="sn"></param>
    /// <returns></returns>
    public static string MailViewUrl(string sn)
    {
        var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_MailView");
        return GetSNUrl(UserId, sn, partId);
    }

    public static string RegisterViewUrl
    {
        get
        {
            // Configuration is reread on every property read; nothing is kept between reads.
            var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_RegisterView");
            return GetRegisterUrl(partId);
        }
    }

    /// <summary>
    /// 绑定手机
    /// </summary>
    /// <param name="sn"></param>
    /// <returns></returns>
    public static string BindPhoneUrl(string sn)
    {
        var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_BindPhone");
        return GetSNUrl(UserId, sn, partId);
    }

    /// <summary>
    /// 已绑定手机
    /// </summary>
    /// <param name="sn"></param>
    /// <returns></returns>
    public static string HasBindPhoneUrl(string sn)
    {
        var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_HasBindPhone");
        return GetSNUrl(UserId, sn, partId);
    }

    /// <summary>
    /// 实名验证
    /// </summary>
    /// <param name="sn"></param>
    /// <returns></returns>
    public static string AuthenViewUrl(string sn)
    {
        var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_AuthenView");
        return GetSNUrl(UserId, sn, partId);
    }

    /// <summary>
    /// 实名验证成功
    /// </summary>
    /// <param name="sn"></param>
    /// <returns></returns>
    public static string AuthenPassedViewUrl(string sn)
    {
        var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_AuthenPassedView");
        return GetSNUrl(UserId, sn, partId);
    }

    /// <summary>
    /// VIP特权
    /// </summary>
    /// <param name="sn"></param>
    /// <returns></returns>
    public static string VipPrevilegeUrl(string sn)
    {
        var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_VipPrevilege");
        return GetSNUrl(UserId, sn, partId);
    }

    /// <summary>
    /// 充值条款
    /// </summary>
    /// <returns></returns>
    public static string RechargeAgreementUrl
    {
        get
        {
            var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_RechargeAgreement");
            return GetRegisterUrl(partId);
        }
    }

    /// <summary>
    /// 游戏家长监管使用条款
    /// </summary>
    /// <returns></returns>
    public static string ParentAgreementUrl
    {
        get
        {
            var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_ParentAgreement");
            return GetRegisterUrl(partId);
        }
    }

    /// <summary>
    /// 在线客服
    /// </summary>
    public static string ServiceUrl
    {
        get
        {
            // The value read here is used as a part id, which GetRegisterUrl turns into the full
            // register URL even though the local is called url.
            string url = HelperConfig.Load("PartIdConfig").GetString("PartId_ServiceView");
            return GetRegisterUrl(url);
        }
    }

    /// <summary>
    /// 电子游艺申明
    /// </summary>
    public static string ElectronicTagUrl
    {
        get
        {
            // Unlike its neighbours, this entry is returned as stored, with no template, service
            // address or sort id applied.
            string url = HelperConfig.Load("PartIdConfig").GetString("web_aboutElectronicTag_url");
            return url;
        }
    }

    /// <summary>
    /// 版权声明
    /// </summary>
    public static string CopyrightUrl
    {
        get
        {
            // As with ServiceUrl, the configured value serves as a part id for the register
            // template.
            string url = HelperConfig.Load("PartIdConfig").GetString("PartId_CopyrightView");
            return GetRegisterUrl(url);
        }
    }

    /// <summary>
    /// 免费优惠券
    /// </summary>
    public static string CouponViewUrl(string sn)
    {
        var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_CouponView");
        return GetSNUrl(UserId, sn, partId);
    }

    /// <summary>
    /// 转盘抽奖
    /// </summary>
    public static string LotteryViewUrl(string sn)
    {
        var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_LotteryView");
        return GetSNUrl(UserId, sn, partId);
    }

    /// <summary>
    /// 每日签到
    /// </summary>
    public static string SignInViewUrl(string sn)
    {
        var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_CheckinView");
        return GetSNUrl(UserId, sn, partId);
    }

    public static string SecretaryViewUrl(string sn)
    {
        var partId = HelperConfig.Load("PartIdConfig").GetString("PartId_SecretaryView");
        return GetSNUrl(UserId, sn, partId);
    }

    /// <summary>
    /// 查询地址
    /// </summary>
    static string ServiceAddress { get { return HelperConfig.Load("PartIdConfig").GetString("service_address"); } }
    /// <summary>
    /// Built from the current SelfInfo on each read and used only for SN URLs.
    /// </summary>
    static string UserId { get { return PermanentModel.SelfInfo.UserID.ToString(); } }

    /// <summary>
    /// 标准url格式(分SN[跟登录有关的]和注册URL[无账号参数])
    /// </summary>
    static string WebViewSNUrl { get { return HelperConfig.Load("PartIdConfig").GetString("webview_sn_url"); } }
    static string WebViewRegisterUrl { get { return HelperConfig.Load("PartIdConfig").GetString("webview_register_url"); } }
    static string WebViewNoticeView { get { return HelperConfig.Load("PartIdConfig").GetString("webview_notice_url"); } }

    static string GetSNUrl(string userId, string sn, string partId)
    {
        // Passes the webview_sn_url template and then, in this order, the service address, sort
        // id, part id, user id and sn; the template and this argument order must agree.
        return ExtentionText.Get(WebViewSNUrl, ServiceAddress, SortId, partId, userId, sn);
    }

    static string GetRegisterUrl(string partId)
    {
        // Same as GetSNUrl but with the register template and only the service address, sort id
        // and part id.
        return ExtentionText.Get(WebViewRegisterUrl, ServiceAddress, SortId, partId);
    }

    /// <summary>
    /// 解析web Url返回的参数
    /// </summary>
    /// <returns>如果解析成功返回解析出来的Name=value，失败返回null</returns>
    public static NameValueCollection ParseWebUrl(string urlParams)
    {
        // Null or empty input returns null rather than an empty collection, so callers must check
        // for null.
        if (String.IsNullOrEmpty(urlParams)) return null;
        // Logs the whole parameter string before parsing.
        DebugLog.Log("WebView: {0}", urlParams);
        NameValueCollection result = new NameValueCollection();
        // Each match is a key of word characters, '=', then a value of one or more characters up
        // to the next '&'. The '&' groups are optional, so text with no '=' such as a leading path
        // is skipped, a pair with an empty value is skipped, and in "a=1&b=x=y" the second value
        // is "x=y".
        Regex regex = new Regex(@"(^|&)?(\w+)=([^&]+)(&|$)?", RegexOptions.None);
        MatchCollection matches = regex.Matches(urlParams);
        foreach (Match match in matches)
        {
            // $2 is the key and $3 the value, both taken raw with no URL unescaping; a repeated
            // key adds a second value under that key instead of replacing the first.
            result.Add(match.Result("$2"), match.Result("$3"));
        }
        return result;
    }

    /// <summary>
    /// 接收通知UNIWEB
    /// </summary>
    public static string WebVipUrl { get { return HelperConfig.Load("PartIdConfig").GetString("web_vip_url"); } }

    /// <summary>
    /// 耀世兑easy
    /// </summary>
    public static string WebExchangeUrl { get { return HelperConfig.Load("PartIdConfig").GetString("web_exchange_url"); } }

    /// <summary>
    /// 兑换历史
    /// </summary>
    public static string WebOrderUrl { get { return HelperConfig.Load("PartIdConfig").GetString("web_order_url"); } }

    /// <summary>
    /// 沙盒域名Vip
    /// </summary>
    public static string WebVipOuterSandboxUrl { get { return HelperConfig.Load("PartIdConfig").GetString("web_vip_outer_sandbox_vip_url"); } }

    /// <summary>
    /// 沙盒域名耀世兑
    /// </summary>
    public static string WebExchangepOuterSandboxUrl { get { return HelperConfig.Load("PartIdConfig").GetString("web_vip_outer_sandbox_exchange_url"); } }

    /// <summary>
    /// 沙盒域名历史
    /// </summary>
    public static string WebOrderOuterSandboxUrl { get { return HelperConfig.Load("PartIdConfig").GetString("web_vip_outer_sandbox_order_url"); } }

    /// <summary>
    /// 正式域名VIP
    /// </summary>
    public static string WebVipOuterUrl { get { return HelperConfig.Load("PartIdConfig").GetString("web_vip_outer_vip_url"); } }

    /// <summary>
    /// 正式域名耀世兑
    /// </summary>
    public static string WebExchangepOuterUrl { get { return HelperConfig.Load("PartIdConfig").GetString("web_vip_outer_exchange_url"); } }

    /// <summary>
    /// 正式域名历史
    /// </summary>
    public static string WebOrderOuterUrl { get { return HelperConfig.Load("PartIdConfig").GetString("web_vip_outer_order_url"); } }

    /// <summary>
    /// 发送设备信息给前端
    /// </summary>
    public static string WebSendMacUrl { get { return HelperConfig.Load("PartIdConfig").GetString("web_mac_url"); } }

    /// <summary>
    /// 活动界面
    /// </summary>
    public static string WebActivityUrl { get { return HelperConfig.Load("PartIdConfig").GetString("web_activity_url"); } }

    /// <summary>
    /// 新闻界面
    /// </summary>
    public static string WebNewsUrl { get { return HelperConfig.Load("PartIdConfig").GetString("web_news_url"); } }

    public static UniWebUrlParseMsg ParseWebUrlToUniMsg(string urlParams)
    {
        // Parses the same kind of input as ParseWebUrl but splits off the path and unescapes
        // values; unlike ParseWebUrl, null input throws here because the constructor calls Split
        // on it.
        UniWebUrlParseMsg msg = new UniWebUrlParseMsg(urlParams);
        return msg;
    }

    #region cocos接口

    /// <summary>
    /// 获取游戏版权号
    /// </summary>
    /// <returns>The game copy right number.</returns>
    /// <param name="gameEName">Game E name.</param>
    public static string GetGameCopyRightNumber(string gameEName)
    {
        // Lowercases the game name and uses it directly as a HelperConfig key; a null name throws
        // before the lookup.
        return HelperConfig.Get(gameEName.ToLower());
    } 
    #endregion
    
}

/// <summary>
/// Holds one web view message split into its path and query arguments; only the string constructor
/// fills all three properties.
/// </summary>
public struct UniWebUrlParseMsg
{
    public UniWebUrlParseMsg(string rawMessage)
    {
        // Assigning to this first zero-initialises the struct, which a C# struct constructor needs
        // before it can call the auto-property setters.
        this = new UniWebUrlParseMsg();
        this.rawMessage = rawMessage;
        // Example: "jumpRoom/?roomId=12&name=a%20b" gives path "jumpRoom" and args roomId "12" and
        // name "a b".
        string[] res = rawMessage.Split('?');
        this.path = res[0].TrimEnd('/');
        this.args = new Dictionary<string, string>();
        // Only the text between the first and second '?' is parsed; anything after a second '?' is
        // ignored.
        if (res.Length > 1)
        {
            string[] lines = res[1].Split('&');
            foreach (string line in lines)
            {
                string[] values = line.Split('=');
                // Pieces without '=' are skipped, a value containing '=' keeps only its part
                // before that '=', keys are not unescaped, and a repeated key keeps its last
                // value.
                if (values.Length > 1)
                {
                    this.args[values[0]] = UnityEngine.WWW.UnEscapeURL(values[1]);
                }
            }
        }
        else
        {
            // With no '?' the path is still set and args stays empty, so the struct is still
            // usable after this error is logged.
            DebugLog.LogErr("Bad url path. Can not be parsed to UniWebUrlParseMsg: " + rawMessage);
        }
    }

    public string rawMessage { get; private set; }

    /// <summary>
    /// Everything before the first '?', with trailing slashes removed; holds the whole message when
    /// there is no '?'.
    /// </summary>
    public string path { get; private set; }

    /// <summary>
    /// Query arguments with unescaped values; empty but not null once the constructor has run.
    /// </summary>
    public Dictionary<string, string> args { get; private set; }

    public override string ToString()
    {
        // rawMessage and path come first, then each argument as [key,value] in dictionary
        // enumeration order.
        StringBuilder s = new StringBuilder(string.Format("rawMessage: {0}, path: {1},args: ", rawMessage, path));
        foreach (KeyValuePair<string, string> kvp in args)
        {
            s.Append('[').Append(kvp.Key).Append(',').Append(kvp.Value).Append(']');
        }
        return s.ToString();
    }
}
