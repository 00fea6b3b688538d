/*
 * A singleton game configuration that chooses the main server host, port and network environment
 * flags. It is built once, and the choice can be switched at runtime through ConnectIp. The
 * constructor sets version and game id, picks host and port by distribution channel, lets
 * InitVersionEnv derive IsOutterNet and VersionEnvType from the host, and fills HelperLog's color
 * table. For a known EM_ConnectIP value, the ConnectIp setter overwrites host, port and both flags
 * together, then records the value. MainIPAndPort only formats a display string and changes
 * nothing.
 */
using System;
using RenbeRio;
using RenbeRio.Helper;

public class GameConfig : BaseGameConfig
{
    /// <summary>
    /// The only instance; the constructor is private, so no other can be made.
    /// </summary>
    public static readonly GameConfig Instance = new GameConfig();
    static EM_ConnectIP mConnectIp=EM_ConnectIP.Outer_101;
    GameConfig()
    {
        //版本设置
        Version = "1.0"; GameId = 9006;
        PkgName = HelperPlatform.GetBundleId();
        // The two review channels each get their own host and the default branch covers all
        // others; the port is the same in every branch.
        switch (UtilPartUrl.Channel)
        {
            case EM_Channel.review_version:
                MainSvrIp = "main.server.example";
                MainSvrPort = 7777;
                break;
            case EM_Channel.review_record:
                MainSvrIp = "record.server.example";
                MainSvrPort = 7777;
                break;
            default:
                MainSvrIp = "main.server.example";
                MainSvrPort = 7777;
                break;
                
        }
        // InitVersionEnv must run after MainSvrIp is set, because it switches on that host.
        InitVersionEnv();
        SetLogColor();
    }
    public EM_ConnectIP ConnectIp
    {
        get { return mConnectIp; }
        set
        {
            SetIPaddress(value);
            switch (value)
            {
                case EM_ConnectIP.Inner_226:
                    MainSvrIp = "192.168.0.226";
                    MainSvrPort = 7777;
                    IsOutterNet = false;
                    VersionEnvType = EM_VersionType.Innner_Beta;
                    break;
                case EM_ConnectIP.Inner_227:
                    MainSvrIp = "192.168.138.227";
                    MainSvrPort = 7777;
                    IsOutterNet = false;
                    VersionEnvType = EM_VersionType.Inner_Develope;
                    break;
                case EM_ConnectIP.Inner_207:
                    MainSvrIp = "192.168.20.207";
                    MainSvrPort = 7777;
                    IsOutterNet = false;
                    VersionEnvType = EM_VersionType.Inner_Develope;
                    break;
                case EM_ConnectIP.Inner_136_227:
                    MainSvrIp = "192.168.138.227";
                    MainSvrPort = 8888;
                    IsOutterNet = false;
                    VersionEnvType = EM_VersionType.Inner_Develope;
                    break;
                case EM_ConnectIP.Inner_107_227:
                    MainSvrIp = "192.168.138.227";
                    MainSvrPort = 9999;
                    IsOutterNet = false;
                    VersionEnvType = EM_VersionType.Inner_Develope;
                    break;
                case EM_ConnectIP.Outer_90:
                    MainSvrIp = "main.server.example";

                    MainSvrPort = 7777;
                    IsOutterNet = true;
                    // The outer choices keep Outer_Online only when VersionSetter reports
                    // Outer_Online; any other reported type becomes Outer_Beta. With no setter,
                    // the value is Outer_Online.
                    if (VersionManager.VersionSetter != null)
                        VersionEnvType = VersionManager.VersionSetter.VersionType == EM_VersionType.Outer_Online ? EM_VersionType.Outer_Online : EM_VersionType.Outer_Beta;
                    else
                        VersionEnvType = EM_VersionType.Outer_Online;
                    break;
                case EM_ConnectIP.Outer_101:
                    MainSvrIp = "203.0.113.101";
                    MainSvrPort = 9999;
                    IsOutterNet = true;
                    if (VersionManager.VersionSetter != null)
                        VersionEnvType = VersionManager.VersionSetter.VersionType == EM_VersionType.Outer_Online ? EM_VersionType.Outer_Online : EM_VersionType.Outer_Beta;
                    else
                        VersionEnvType = EM_VersionType.Outer_Online;
                    break;
                // Unlisted values such as None leave host, port and flags as they were, but are
                // still stored below.
                default:
                    break;
            }
            // The value is recorded only after the fields have been updated, so the getter reports
            // the last applied choice.
            mConnectIp = value;
        }
    }

    /// <summary>
    /// 根据服务器IP再次更新内部网外部网设置
    /// </summary>
    public void InitVersionEnv()
    {
        switch (MainSvrIp)
        {
            case "192.168.0.226":
                // Only this first inner host also updates mConnectIp; the other cases set just the
                // two flags.
                mConnectIp = EM_ConnectIP.Inner_226;
                IsOutterNet = false;
                VersionEnvType = EM_VersionType.Innner_Beta;
                break;
            case "192.168.138.227":
                IsOutterNet = false;
                VersionEnvType = EM_VersionType.Inner_Develope;
                break;
            case "203.0.113.101":
            case "203.0.113.90":
            // Any host not listed above is treated as outer net, with the same version rule the
            // ConnectIp setter uses.
            default:
                IsOutterNet = true;
                if (VersionManager.VersionSetter != null)
                    VersionEnvType = VersionManager.VersionSetter.VersionType == EM_VersionType.Outer_Online ? EM_VersionType.Outer_Online : EM_VersionType.Outer_Beta;
                else
                    VersionEnvType = EM_VersionType.Outer_Online;
                break;
        }

        // This runs last and overrides the switch: any host with this private-range prefix ends
        // with IsOutterNet false, while VersionEnvType keeps whatever the switch set.
        if (MainSvrIp.StartsWith("192.168"))
        {
            IsOutterNet = false;
        }
    }
    public static string MainIPAndPort(EM_ConnectIP type)
    {
        // This is only a display string. Unmatched values return the same text as Inner_227, and
        // None returns a marker instead of an address.
        switch (type)
        {
            case EM_ConnectIP.Inner_226:
                return "192.168.0.226:7777";
            case EM_ConnectIP.Inner_227:
                return "192.168.138.227:5101";
            case EM_ConnectIP.Inner_207:
                return "192.168.20.207:7777";
            case EM_ConnectIP.Inner_136_227:
                return "192.168.138.227:8888";
            case EM_ConnectIP.Inner_107_227:
                return "192.168.138.227:9999";
            case EM_ConnectIP.Outer_90:
                return "203.0.113.90:7777";
            case EM_ConnectIP.Outer_101:
                return "203.0.113.101:9999";
            case EM_ConnectIP.None:
                return "No Connect";
            default:
                return "192.168.138.227:5101";
        }
    }
    static void SetIPaddress(EM_ConnectIP type)
    {
    }
    public static void SetNameservers(string dnsServers)
    {
    }
    //设置Log颜色
    void SetLogColor()
    {
        // Indexer assignment replaces any existing entry, so these keys always end with the colors
        // given here; values are color names or hex codes.
        HelperLog.ColorMap["Default"] = "green";
        HelperLog.ColorMap["Hall"] = "olive";
        HelperLog.ColorMap["NetMsgDispather"] = "lime";
        HelperLog.ColorMap["Message"] = "cyan";
        HelperLog.ColorMap["Task"] = "#00F509";
        //Debugge
        HelperLog.ColorMap["Debugger_log"] = "#6080A0";
        HelperLog.ColorMap["Debugger_War"] = "#807000";
        HelperLog.ColorMap["Debugger_Err"] = "#C03030";

    }
}
