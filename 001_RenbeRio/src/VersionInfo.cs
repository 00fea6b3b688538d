using RenbeRio.Helper;
using Newtonsoft.Json;
using Eldeto.Common;
using System.Collections.Generic;

/// <summary>
/// One download job. The first constructor is for patch downloads and carries the patch record. The
/// second is for plain files.
/// </summary>
[UnityEngine.SerializeField]
public class DownLoadInfo
{
    public string Path { get; private set; }
    public string Dir { get; private set; }
    public string Url { get; private set; }
    public string HashCode { get; private set; }
    public int InternalResVersion { get; private set; }

    public PatchInfo Patch { get; private set; }

    public DownLoadInfo(string dir, string path, string url, int internalResVersion, PatchInfo info, string hashCode = null)
    {
        Dir = dir;
        Path = path;
        Url = url;
        InternalResVersion = internalResVersion;
        Patch = info;

        // A null hash is stored as an empty string, so HashCode is never null after either
        // constructor.
        HashCode = hashCode ?? string.Empty;
    }

    /// <summary>
    /// This overload leaves InternalResVersion at 0 and Patch null.
    /// </summary>
    public DownLoadInfo(string dir, string path, string url, string hashCode = null)
    {
        Dir = dir;
        Path = path;
        Url = url;
        
        HashCode = hashCode ?? string.Empty;
    }
}
/// <summary>
/// Version record used by the hot-update check. Public fields are filled by the JSON serializer,
/// and the display properties are marked JsonIgnore so they are never written back.
/// </summary>
public class VersionInfo
{
    /// <summary>
    /// 编译结果类型
    /// </summary>
    /// * editor(0) - 在Unity编辑器中启动,iPhone版，Android版，进行游戏测试工作. PC(1)-专用于PC服务器构建/客户端测试
    //  * debug(8) - debug模式, 也用于客户端程序bugfix
    //  * develop(16) - 开发模式测试, 注意这个模式开始部分玩法不进行审核
    //  * feature(32) - 特性开发, 用于功能开发测试服务器
    //  * test(64) - 测试机模式
    //  * integrate(128) - 集成测试模式,准备发布出去(已经没有这个版本类型了，修改为stable)
    //  * stable(256) - 稳定版, 可用于当前平台渠道发布(对应原来的投放)
    //  * profiled(1024) - 性能分析模式.支持IOS,Android,注意Android生成出来的apk没有输出功能OS上是看不见的，必须要给已经装过该apk的机器进行热更新，让机器输出上次产生的日志
    //  * review(2048) - 评审版类型,注意苹果那边可能会使用评审，而发布的时候直接使用了stable结果
    //  * gm(4096) - gm模式
    //  * debugexe(32768) - 调试的可执行文件，用于直接执行
    public int BuildTargetIndex;
    
    /// <summary>
    /// 主要版本号(2.0.0)
    /// </summary>
    public string Version;

    /// <summary>
    /// 程序版本号(6, 消息版本不一样不能连接，要求更新程序)
    /// </summary>
    public int InternalAppVersion;
    
    /// <summary>
    /// 次要版本号(资源又有增加更新了，如增加了一个音乐文件，可以不必更新程序)
    /// </summary>
    public int ResIndex;
    
    /// <summary>
    /// 次要版本号(功能补丁次数，几位会add 几次给该值进行自加)
    /// </summary>
    public int InternalResVersion;
    
    /// <summary>
    /// 完整编译次数的结果,在使用IL2CPP进行apk编译的时候，该值会有所增加，基本一起发布应用和资源的时候一起增加 //热更的时候，也会增加对应的值，目的是让热更结果和安装的结果版本进行对比
    /// </summary>
    public int CompileVersion;
    
    public int ResCompileVersion;
    
    /// <summary>
    /// 最小更新的版本
    /// </summary>
    public int MinCapableVersion;
    
    public string Channel;
    
    public bool ForceUpdate;

    /// <summary>
    /// 热更路径
    /// </summary>
    public string Target;

    /// <summary>
    /// 当前消息版本
    /// </summary>
    public int ClientMsgVersion;

    /// <summary>
    /// 完整安装包url
    /// </summary>
    public string Url;
    
    /// <summary>
    /// 完整安装包大学
    /// </summary>
    public long Size;

    /// <summary>
    /// 版本描述
    /// </summary>
    public string UpdateLog;

    /// <summary>
    /// 对应的完整安装包信息：当前最新的非强更资源对应的完整包信息
    /// </summary>
    public List<FullAppInfo> FullAppInfos = new List<FullAppInfo>();

    [JsonIgnore]
    public string ShowVersion
    {
        // The channel is cast to ushort so it is appended as a number rather than as a name.
        get { return StringUtils.Contact(Version, '.', ResIndex, "(", CompileVersion, ").", (ushort)UtilPartUrl.Channel); }
    }

    /// <summary>
    /// Same display string without the compile count and channel.
    /// </summary>
    [JsonIgnore]
    public string ShowVersionWithoutCompileVer
    {
        get { return StringUtils.Contact(Version, '.', ResIndex); }
    }

    /// <summary>
    /// Returns the first entry whose InternalAppVersion equals target. An empty list or no match
    /// gives null.
    /// </summary>
    public FullAppInfo GetFullAppInfoByVersion(int target)
    {
        FullAppInfo info = null;
        for (int i = 0; i < FullAppInfos.Count; i++)
        {
            if (FullAppInfos[i].InternalAppVersion.Equals(target))
            {
                info = FullAppInfos[i];
                break;
            }
        }
        return info;
    }

    /// <summary>
    /// 根据补丁资源内部的版本号获取对应的完整安装包信息
    /// </summary>
    /// <param name="internalResVersion"></param>
    public FullAppInfo GetFullAppInfoByPatchVersion(int internalResVersion)
    {
        // Scans every full package's patch list. The first package holding a patch with this
        // InternalResVersion wins, so a duplicate in a later package is never returned. Null when
        // nothing matches.
        for (int i = 0; i < FullAppInfos.Count; i++)
        {
            for (int j = 0; j < FullAppInfos[i].Patches.Count; j++)
            {
                if (FullAppInfos[i].Patches[j].InternalResVersion.CompareTo(internalResVersion) == 0)
                {
                    return FullAppInfos[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 复制
    /// </summary>
    /// <param name="target"></param>
    public void CopyFrom(VersionInfo target)
    {
        // Only scalar fields are copied. FullAppInfos is not touched, so this instance keeps its
        // own package list. A null target throws.
        this.Version = target.Version;
        this.Channel = target.Channel;
        this.Target = target.Target;
        this.Url = target.Url;
        this.Size = target.Size;
        this.InternalAppVersion = target.InternalAppVersion;
        this.ClientMsgVersion = target.ClientMsgVersion;
        this.ResIndex = target.ResIndex;
        this.InternalResVersion = target.InternalResVersion;
        this.ForceUpdate = target.ForceUpdate;
        this.CompileVersion = target.CompileVersion;
        this.ResCompileVersion = target.ResCompileVersion;
        this.MinCapableVersion = target.MinCapableVersion;
        this.BuildTargetIndex = target.BuildTargetIndex;
        this.UpdateLog = target.UpdateLog;
    }
}

/// <summary>
/// 完整安装包信息
/// </summary>
public class FullAppInfo
{
    /// <summary>
    /// 完整安装包关联的版本号-资源展示用
    /// </summary>
    public string Version;

    /// <summary>
    /// 完整安装包关联的内部程序版本-自动热更关联对应的完整安装包信息key
    /// </summary>
    public int InternalAppVersion;

    /// <summary>
    /// 完整安装包关联的内部完全编译次数-资源展示用
    /// </summary>
    public int CompileVersion;

    /// <summary>
    /// 完整安装包关联的内部补丁版本-自动热更关联对应的完整安装包信息key
    /// </summary>
    public int InternalResVersion;

    /// <summary>
    /// 完整安装包关联的内部资源主版本号-资源展示用
    /// </summary>
    public int ResIndex;

    /// <summary>
    /// 此完整安装包关联的内部补丁包信息
    /// </summary>
    public List<PatchInfo> Patches = new List<PatchInfo>();

    /// <summary>
    /// 和另一个做值复制
    /// </summary>
    /// <param name="target"></param>
    /// <param name="includePatches">是否包含补丁信息,一般指上层的有此信息。下层的对应的此字段不填充</param>
    public void CopyFrom(FullAppInfo target, bool includePatches)
    {
        this.Version = target.Version;
        this.InternalAppVersion = target.InternalAppVersion;
        this.CompileVersion = target.CompileVersion;
        this.ResIndex = target.ResIndex;
        this.InternalResVersion = target.InternalResVersion;

        // Without includePatches the existing Patches list is left as it was. With it, the list is
        // refilled with the same PatchInfo references as the target, so the patch objects are
        // shared.
        if (includePatches)
        {
            this.Patches.Clear();
            this.Patches.AddRange(target.Patches);
        }
    }

    /// <summary>
    /// 根据补丁版本号，获取补丁信息
    /// </summary>
    /// <param name="resVersion"></param>
    public PatchInfo GetPatchInfoByInternalResVersion(int resVersion)
    {
        // The first patch with a matching InternalResVersion is returned. Null if none matches.
        foreach (var patch in Patches)
        {
            if (patch.InternalResVersion == resVersion)
            {
                return patch;
            }
        }
        return null;
    }
}

/// <summary>
/// 补丁版本
/// </summary>
public class PatchInfo
{
    /// <summary>
    /// 此补丁展示用的名字
    /// </summary>
    public string Name;

    /// <summary>
    /// 此补丁展示用的内部资源主版本号
    /// </summary>
    public int ResIndex;

    /// <summary>
    /// 此补丁对应的自动更新使用的版本号
    /// </summary>
    public int InternalResVersion;

    /// <summary>
    /// 此补丁资源的内部使用的完全编译数(此值等于完整安装包对应的补丁资源的消息版本)
    /// </summary>
    public int CompileResVersion;    

    /// <summary>
    /// 此补丁对应的完整安装包编译自增长次序
    /// </summary>
    public int FullAppVersion;

    /// <summary>
    /// 资源热更md5
    /// </summary>
    public string HashCode;

    /// <summary>
    /// 完整安装包url, 资源url
    /// </summary>
    public string Url;

    /// <summary>
    /// 完整安装包大小
    /// </summary>
    public long Size;

    /// <summary>
    /// 补丁热更新大小
    /// </summary>
    public long ResSize;
}
