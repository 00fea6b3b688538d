/*
 * Holds static table state shared by one four-seat mahjong game: the banker, whose turn it is, the
 * local player's seat, the four players and their per-seat piao values, plus flags that reconnect
 * and watch handling read. Init replaces all four players with placeholder users before real
 * server data arrives. The direction helpers convert between absolute seats and seats relative to
 * the local player with modular arithmetic on CurrentIdx, so CurrentIdx must be set before their
 * results mean anything. The lookup helpers scan CardPlayers linearly by uid.
 */
using UnityEngine;
using Eldeto.Common;
using Eldeto.Common.Utility;
using Eldeto.Game.MaJiang.Base;

using BuryingPoint;

/// <summary>
/// 游戏通用数据类
/// </summary>
public partial class GamingData
{

    public static int LeaveCount = 0;           //计算本房间内本机连续掉线次数
    public static bool IsRobot = false;         //是否是机器人（真人专用）

    /// <summary>游戏开局底注分</summary>
    public static int BaseScore = 1;

    /// <summary>等待几秒准备</summary>
    public static int WaitingSeconds = 15;

    /// <summary>（1进入房间错误返回;2距离没达到;3点击坐下;4请求坐下
    /// 标记函数调用次数
    /// 1.进入房间服务器错误返回
    /// 2.距离没达到
    /// 3.点击座位，弹出提示
    /// 4.点击请求发TridSendMsgGameWatchSit</summary>
    public static int WatchMark = 0;

    /// <summary>是否是iphoneX</summary>
    public static bool isIphoneX = false;

    public static bool isShowCount = false;

    public static bool isWatcherCut = true;        //围观玩家是否掉线站起（true 掉线的站起）

    public static bool needShowAni = true;        //观战模式，房间走服务器是否播放胡牌的动画

    /// <summary>庄家</summary>
    public static SitDirection Banker;

    /// <summary>当前轮到的座位</summary>
    public static SitDirection SetTurn;

    //0为本机，1是右边，2为上面，3是左边（逆时针）
    public static SitDirection _CurrentIdx;
    /// <summary>
    /// The property only wraps the public field _CurrentIdx, so writing either one changes the same
    /// value.
    /// </summary>
    public static SitDirection CurrentIdx
    {
        set
        {
            _CurrentIdx = value;
        }
        get
        {
            return _CurrentIdx;
        }
    }

    /// <summary>为第一次进入游戏的播码前（接到服务器）的状态初始化</summary>
    public static void Init()
    {
        // Resets the reconnect counter, the robot flag and the watch marker, and takes West as the
        // local seat until the server sends the real one.
        LeaveCount = 0;
        IsRobot = false;
        WatchMark = 0;
        CurrentIdx = SitDirection.West;
        // Fills every seat with a placeholder, so CardPlayers is never null per slot after Init
        // and callers can read .Uid or .prepared without checks.
        CardPlayers[0] = getTestUser(0);
        CardPlayers[1] = getTestUser(1);
        CardPlayers[2] = getTestUser(2);
        CardPlayers[3] = getTestUser(3);

        for (int i = 0; i < PiaoVals.Length; i++)
        {
            PiaoVals[i] = 0;
        }
    }

    private static UserInfo getTestUser(int index)
    {
        UserInfo user = new UserInfo();
        user.IsTestUser = true;

        // Only the placeholder in slot 1 is marked unprepared, which keeps IsAllPlayersPrepared
        // false until real player data replaces it.
        if (index == 1)
        {
            user.Sex = true;
            user.prepared = false;
        }
        // Placeholders are marked as having left, so HeadClick will not open an info panel for an
        // empty seat.
        user.leave = true;

        return user;
    }

    /// <summary>从t[0=东,1=南,2=西,3=北] 转换为 o[0=左家,1=自己,2=右家,3=自家]</summary>
    /// <returns>When t is (C)，This func returns (C - CurrentIdx + 4) % 4</returns>
    public static Orientation translateTheDir(SitDirection dataDir)
    {
        // Adding 4 keeps the value non-negative before % 4. Example: dataDir 1 with CurrentIdx 2
        // gives (1 - 2 + 4) % 4 = 3.
        int outDir = ((byte)dataDir - (byte)CurrentIdx + 4) % 4;
        return (Orientation)(byte)outDir;
    }

    /// <summary>从t[0=东,1=南,2=西,3=北] (基于的方向) o[0=左家,1=自己,2=右家,3=自家] 转换为</summary>
    /// <returns>When t is (C)，This func returns (C - oriDir + 4) % 4</returns>
    public static Orientation translateTheDir(SitDirection targetDir, SitDirection oriDir)
    {
        // Same calculation as the one-argument overload, but measured from any reference seat
        // instead of the local player.
        int outDir = ((byte)targetDir - (byte)oriDir + 4) % 4;
        return (Orientation)(byte)outDir;
    }

    /// <summary>反向转换 从 o[0=左家,1=自己,2=右家,3=自家] 转换为成t[0=东,1=南,2=西,3=北]</summary>
    /// <returns>When t is (C)，This func returns (C + CurrentIdx) % 4</returns>
    public static SitDirection reverseTranslateTheDir(Orientation viewDir)
    {
        // This is the inverse of translateTheDir. Example: viewDir 3 with CurrentIdx 2 gives (3 +
        // 2) % 4 = 1, and translateTheDir(1) with CurrentIdx 2 gives 3 again.
        int outDir = ((byte)viewDir + (byte)CurrentIdx) % 4;
        return (SitDirection)(byte)outDir;
    }

    /// <summary>根据uid返回座位</summary>
    public static SitDirection GetSitById(uint uid)
    {
        // The first matching slot wins, and its index is cast directly to SitDirection.
        for (byte i = 0; i < CardPlayers.Length; ++i)
        {

            if (CardPlayers[i].Uid == uid)
            {
                return (SitDirection)i;
            }
        }
        // An unknown uid falls back to East, which looks the same as a real East match; use
        // ExistUserById to tell the two apart.
        return SitDirection.East;
    }

    /// <summary>判断玩家是否在该房间数据中</summary>
    public static bool ExistUserById(uint uid)
    {
        for (byte i = 0; i < CardPlayers.Length; ++i)
        {

            if (CardPlayers[i].Uid == uid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>//判断四个人是否都准备了</summary>
    public static bool IsAllPlayersPrepared()
    {
        // A null array counts as not ready. Otherwise every seat must be prepared, and one
        // unprepared seat ends the scan.
        if (ReferenceEquals(null, CardPlayers))
            return false;

        for (int i = 0; i < CardPlayers.Length; i++)
        {
            if (!CardPlayers[i].prepared)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Holds one byte per seat, indexed like CardPlayers; Init zeroes all of them.
    /// </summary>
    public static byte[] PiaoVals = new byte[4];
    /// <summary>
    /// Indexed by SitDirection value. GetSitById relies on slot i being seat i.
    /// </summary>
    public static UserInfo[] CardPlayers = new UserInfo[4];

}
