using System.Collections.Generic;
using RenbeRio;
using Eldeto.Common;

/// <summary>
/// 配置文件版本工具类
/// </summary>
public class HelperConfigVersion
{
    /// <summary>
    /// 检查配置文件回调
    /// </summary>
    /// <param name="client">客户端配置文件版本号</param>
    /// <param name="server">服务器配置文件版本号</param>
    public delegate void CheckResult(int client, int server);

    //key: 配置文件类型   value：回调
    static Dictionary<ENUM_VERSION_CONFIG, List<CheckResult>> mHandleList = new Dictionary<ENUM_VERSION_CONFIG, List<CheckResult>>();
    static bool mIsInit = false;

    /// <summary>
    /// 初始化
    /// </summary>
    static void init()
    {

    }

    /// <summary>
    /// 检查配置是否是最新
    /// </summary>
    /// <param name="type">配置文件类型</param>
    /// <param name="version">客户端版本号</param>
    /// <param name="handle">回调</param>
    public static void Check(ENUM_VERSION_CONFIG type, int version, CheckResult handle)
    {
        // Runs init once, on the first Check.
        if (!mIsInit)
        {
            init();
            mIsInit = true;
        }

        if (!mHandleList.ContainsKey(type))
        {
            mHandleList[type] = new List<CheckResult>();
        }

        // Callbacks accumulate per type. Each Check also sends its own request, so two Checks for
        // one type send two requests.
        mHandleList[type].Add(handle);

        //发送消息
        var msg = new WPServer_ConfigVersionReq(type, version);

        // Callbacks run only when the reply reaches a handler.
        CommModule.SendMsg(msg);
    }
}
