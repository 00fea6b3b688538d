/*
 * Holds layout metrics for one seat and one tile group: tile size, the step between tiles, the
 * offset from the panel, the extra kong offset, the row capacity and the pung/kong sizes. Get
 * caches one shared instance per "site_type" key in a static Hashtable and builds it on first
 * request from the matching per-seat factory. Set replaces the cached entry. GetInit always builds
 * a new object and never touches the cache. Fields not set by a factory keep the defaults: size
 * 89x126, zero vectors and lineCount 1. A z step of 0.001 equals one sprite depth unit under the
 * postion.z * 1000 rule used in MJPUIAnim.
 */
using UnityEngine;
using System.Collections;
using Eldeto.Game.MaJiang.Base;

/// <summary>
/// 麻将PUI通用配置信息
/// </summary>
public class MJPUIConf
{
    //填充牌用到的大小
    public Vector2 size = new Vector2(89, 126);
    //麻将牌间的宽度
    public Vector3 gap = Vector3.zero;
    //麻将牌相对于配置的偏置,相对于面板的偏置
    public Vector3 offset = Vector3.zero;
    //杠牌中用到的偏置
    public Vector3 subOffset = Vector3.zero;
    //麻将多行填充是判断最大的显示量
    public int lineCount = 1;
    //碰的偏置
    public Vector2 pgsize = Vector2.zero;
    //碰牌偏移
    public Vector3 pgoffset = Vector3.zero;
    //----------------------
    public static MJPUIConf Get(Orientation site, MJPUIType type)
    {
        // The key joins the enum names, so Orientation.Left with MJPUIType.DA gives "Left_DA".
        string key = site + "_" + type;
        if (!mConfig.ContainsKey(key))
        {
            InitConif(site, type);
        }
        // If site is none of the four cases, InitConif stores nothing, and the Hashtable indexer
        // then returns null, so Get returns null.
        return mConfig[key] as MJPUIConf;
    }

    /// <summary>
    /// Stores the caller's object itself, so later Get calls return that same reference, and
    /// changes made to it show up for all later readers.
    /// </summary>
    public static void Set(Orientation site, MJPUIType type, MJPUIConf config)
    {
        string key = site + "_" + type;
        mConfig[key] = config;
    }

    /// <summary>
    /// Unlike Get, any site other than Self, Against or Left falls through to RightConfig.
    /// </summary>
    public static MJPUIConf GetInit(Orientation site, MJPUIType type)
    {
        if (site == Orientation.Self)
        {
            return SelfConfig(type);
        }
        else if (site == Orientation.Against)
        {
            return AgainstConfig(type);
        }
        else if (site == Orientation.Left)
        {
            return LeftConfig(type);
        }
        else
        {
            return RightConfig(type);
        }
    }
    //---------------------------
    private static Hashtable mConfig = new Hashtable();
    private static void InitConif(Orientation site, MJPUIType type)
    {
        switch (site)
        {
            case Orientation.Self:
                mConfig[Orientation.Self + "_" + type] = SelfConfig(type);
                break;
            case Orientation.Against:
                mConfig[Orientation.Against + "_" + type] = AgainstConfig(type);
                break;
            case Orientation.Left:
                mConfig[Orientation.Left + "_" + type] = LeftConfig(type);
                break;
            case Orientation.Right:
                mConfig[Orientation.Right + "_" + type] = RightConfig(type);
                break;
        }
    }

    /// <summary>
    /// Types not matched by the switch keep the defaults. MO only shifts by 100 on x from the hand.
    /// </summary>
    private static MJPUIConf SelfConfig(MJPUIType type)
    {
        MJPUIConf conf = new MJPUIConf();
        switch (type)
        {
            case MJPUIType.SHOU:
                conf.gap = new Vector3(85, 0, 0.001f);
                conf.offset = new Vector3(20, 0, 0);
                break;
            case MJPUIType.MO:
                conf.offset = new Vector3(100, 0, 0);
                break;
            case MJPUIType.DA:
                conf.size = new Vector2(37f, 56f);
                conf.lineCount = 10;
                conf.gap = new Vector3(33, 0, 0.001f);
                conf.offset = new Vector3(0, -45, 0.001f);
                break;
            case MJPUIType.PENG:
                conf.size = new Vector2(66, 96);
                conf.gap = new Vector3(62, 0, 0.001f);
                conf.offset = new Vector3(25, 0, 0);
                conf.pgsize = new Vector2(85,75);
                conf.pgoffset = new Vector3(20,0,0);
                break;
            case MJPUIType.GANG:
                conf.size = new Vector2(66, 96);
                conf.gap = new Vector3(62, 0, 0.001f);
                conf.offset = new Vector3(25, 0, 0);
                // The subOffset x of -62 is minus one gap step, and z rises by 0.002 so the extra
                // kong tile draws above its neighbours.
                conf.subOffset = new Vector3(-62, 20, 0.002f);
                conf.pgsize = new Vector2(85, 75);
                conf.pgoffset = new Vector3(20, 0, 0);
                break;
        }
        return conf;
    }

    private static MJPUIConf AgainstConfig(MJPUIType type)
    {
        MJPUIConf conf = new MJPUIConf();
        // Against sets 37x56 before the switch, so every type, including SHOU and MO, uses that
        // size. Its gaps and z steps are negative, mirroring the Self values.
        conf.size = new Vector2(37, 56);
        switch (type)
        {
            case MJPUIType.SHOU:
                conf.gap = new Vector3(-34, 0, -0.001f);
                break;
            case MJPUIType.MO:
                conf.offset = new Vector3(-45, 0, -0.001f);
                break;
            case MJPUIType.DA:
                conf.size = new Vector2(37f, 56f);
                conf.lineCount = 10;
                conf.gap = new Vector3(-33, 0, -0.001f);
                conf.offset = new Vector3(0, 45, -0.001f);
                break;
            case MJPUIType.PENG:
                conf.size = new Vector2(37, 56);
                conf.gap = new Vector3(-34, 0, -0.001f);
                conf.offset = new Vector3(-20, 0, 0);
                conf.pgsize = new Vector2(49,46);
                conf.pgoffset = new Vector3(-9, 0, 0);
                break;
            case MJPUIType.GANG:
                conf.size = new Vector2(37, 56);
                conf.gap = new Vector3(-34, 0, -0.001f);
                conf.offset = new Vector3(-20, 0, 0);
                conf.subOffset = new Vector3(33.7f, 10, 0.003f);
                conf.pgsize = new Vector2(49, 46);
                conf.pgoffset = new Vector3(-9, 0, 0);
                break;
        }
        return conf;
    }

    private static MJPUIConf LeftConfig(MJPUIType type)
    {
        MJPUIConf conf = new MJPUIConf();
        switch (type)
        {
            case MJPUIType.SHOU:
                conf.size = new Vector2(28, 57);
                // Left and Right step along y instead of x. The Left hand runs downward with
                // rising z, and the Right hand upward with falling z.
                conf.gap = new Vector3(0, -21, 0.001f);
                break;
            case MJPUIType.MO:
                conf.size = new Vector2(28, 57);
                conf.offset = new Vector3(0, -50, 0.001f);
                break;
            case MJPUIType.DA:
                conf.size = new Vector2(49, 46);
                // Discard rows hold 9 tiles for the side seats and 10 for Self and Against.
                conf.lineCount = 9;
                conf.gap = new Vector3(0, -31, 0.001f);
                conf.offset = new Vector3(-45.5f, 0, -0.001f);
                break;
            case MJPUIType.PENG:
                conf.size = new Vector2(49, 46);
                conf.gap = new Vector3(0, -31, 0.001f);
                conf.offset = new Vector3(0, -25, 0);
                conf.pgsize = new Vector2(37, 56);
                conf.pgoffset = new Vector3(0, -9, 0);
                break;
            case MJPUIType.GANG:
                conf.size = new Vector2(49, 46);
                conf.gap = new Vector3(0, -31, 0.001f);
                conf.offset = new Vector3(0, -25, 0);
                conf.subOffset = new Vector3(4, 44, 0.002f);
                conf.pgsize = new Vector2(37, 56);
                conf.pgoffset = new Vector3(0, -9, 0);
                break;
        }
        return conf;
    }

    private static MJPUIConf RightConfig(MJPUIType type)
    {
        MJPUIConf conf = new MJPUIConf();
        switch (type)
        {
            case MJPUIType.SHOU:
                conf.size = new Vector2(28, 57);
                conf.gap = new Vector3(0, 21, -0.001f);
                break;
            case MJPUIType.MO:
                conf.size = new Vector2(28, 57);
                conf.offset = new Vector3(0, 50, -0.001f);
                break;
            case MJPUIType.DA:
                conf.size = new Vector2(49, 45);
                conf.lineCount = 9;
                conf.gap = new Vector3(0, 31, -0.001f);
                conf.offset = new Vector3(45.5f, 0, 0.001f);
                break;
            case MJPUIType.PENG:
                conf.size = new Vector2(49, 45);
                conf.gap = new Vector3(0, 31, -0.001f);
                conf.offset = new Vector3(0, 25, 0);
                conf.pgsize = new Vector2(37, 56);
                conf.pgoffset = new Vector3(0, 9, 0);
                break;
            case MJPUIType.GANG:
                conf.size = new Vector2(49, 45);
                conf.gap = new Vector3(0, 31, -0.001f);
                conf.offset = new Vector3(0, 25, 0);
                conf.subOffset = new Vector3(-4, -20, 0.002f);
                conf.pgsize = new Vector2(37, 56);
                conf.pgoffset = new Vector3(0, 9, 0);
                break;
        }
        return conf;
    }

    /// <summary>
    /// Builds a seat-independent layout that is not cached. MO and DA keep the default gap and
    /// offset, with only size set to 38x56. As with Self, the GANG subOffset x of -35 is minus one
    /// gap step.
    /// </summary>
    public static MJPUIConf CountConfig(MJPUIType type)
    {
        MJPUIConf conf = new MJPUIConf();
        conf.size = new Vector2(38, 56);
        switch (type)
        {
            case MJPUIType.SHOU:
                conf.gap = new Vector3(35, 0, 0.001f);
                break;
            case MJPUIType.PENG:
                conf.gap = new Vector3(35, 0, 0.001f);
                conf.offset = new Vector3(10, 0, 0);
                break;
            case MJPUIType.GANG:
                conf.gap = new Vector3(35, 0, 0.001f);
                conf.offset = new Vector3(10, 0, 0);
                conf.subOffset = new Vector3(-35, 12, 0.002f);
                break;
        }
        return conf;
    }

}
