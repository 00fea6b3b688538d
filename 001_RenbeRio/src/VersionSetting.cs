/*
 * Asset holding the production and test download URL prefixes, a version type and an internal app
 * version number, created through the asset menu.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;

[CreateAssetMenu]
public class VersionSetting : ScriptableObject
{
    /// <summary>
    /// 生产环境前缀
    /// </summary>
    public string UrlPrefix = "http://downloads.example/mobile/";

    /// <summary>
    /// 测试环境前缀
    /// </summary>
    public string UrlPrefix_BETA = "http://downloads.example/mobile/beta";

    /// <summary>
    /// 版本类型
    /// </summary>
    public EM_VersionType VersionType;

    public int InternalAppVersion;

    private static VersionSetting mInstance;
}
