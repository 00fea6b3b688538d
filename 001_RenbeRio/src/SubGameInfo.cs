/// <summary>
/// 子游戏信息
/// </summary>
public class SubGameInfo
{
    /// <summary>
    /// 包名
    /// </summary>
    public string PkgName;
    /// <summary>
    /// 中文名
    /// </summary>
    public string CNName;
    /// <summary>
    /// 文件大小
    /// </summary>
    public float Size;
    /// <summary>
    /// 内部版本
    /// </summary>
    public int InnerVersion;
    /// <summary>
    /// 下载路径
    /// </summary>
    public string URL;
    /// <summary>
    /// 游戏id
    /// </summary>
    public int GameId;
    /// <summary>
    /// 外部版本
    /// </summary>
    public string Version;
    /// <summary>
    /// 是否原子包
    /// </summary>
    public bool IsAssetBundle;
    /// <summary>
    ///是否已下载
    /// </summary>
    public bool HasDownload;
    /// <summary>
    /// 加载场景名
    /// </summary>
    public string GameSceneName;
    /// <summary>
    /// 英文游戏名
    /// </summary>
    public string GameName;
}
