/*
 * Holds what a lobby needs to show and fetch one sub-game: local and server game info, the rooms
 * found for its game id, flag bits derived from those rooms, and a download progress record. The
 * constructor and UpdateBaseInfo both rebuild the rooms, flags and chosen view. DownloadSubGame
 * marks the shared SubGameManager busy, and OnGameDownloadSuccess or OnGameDownloadFail clears it
 * again. Progress runs through InitDownloadProgress, repeated UpdateDownloadProgress calls and
 * ResetDownloadProgress, each forwarding a fraction to the registered callback.
 */
using System;
using System.Collections.Generic;
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine;

/// <summary>
/// A mutable struct: BaseSubGame changes it in place through its field, so a copy taken by a caller
/// does not see later updates.
/// </summary>
public struct DownloadProgress
{
    public bool IsDownloading;
    public double Progress;
    public double TotalSize;
    public double Downloaded;
    public double AlreadySuccessDownloaded;
    public Action<double> UpdateAction;
    public Action SuccessAction;

    public void SetCallBack(Action<double> cb, Action successAction)
    {
        UpdateAction = cb;
        SuccessAction = successAction;
    }

}

public class BaseSubGame
{
    public BaseSubGame(SubGameInfo info, SubGameInfo serverGameInfo)
    {
        ServerGameInfo = serverGameInfo;
        GameInfo = info;
        GameSceneName = info.GameSceneName;
        PkgName = info.PkgName;
        GameName = info.GameName;
        CNName = info.CNName;
        GameId = info.GameId;
        UpdateServerRoom();
    }

    public string GameSceneName { get; private set; }
    public string PkgName { get; private set; }
    public string GameName { get; private set; }
    public int GameId { get; private set; }
    public string CNName { get; private set; }
    public SubGameInfo GameInfo { get; private set; }
    public SubGameInfo ServerGameInfo { get; private set; }
    public string BannerName;
    public Dictionary<int, ServerRoom> Rooms = new Dictionary<int, ServerRoom>();
    /// <summary>
    /// Bit set of SubGameInfoFlag values, rebuilt from zero by UpdateServerRoom; the three
    /// properties below each test one bit.
    /// </summary>
    private int mGameInfoFlag;
    public bool HasRMRoom { get { return (mGameInfoFlag & (int)SubGameInfoFlag.RandomMatch) != 0; } }
    public bool OnlyGoldRoom { get { return (mGameInfoFlag & (int)SubGameInfoFlag.PureGold) != 0; } }
    public bool HasExperienceRoom { get { return (mGameInfoFlag & (int)SubGameInfoFlag.HasExperience) != 0; } }
    public DownloadProgress DownloadingProgress;
    public const string CACHE_SUBGAMELIST_CONFIG = "json_subGameList_config";
    public EM_SubgameView SubgameView;
    protected HelperHttp.HttpDownloadInfo DownloadInfo = new HelperHttp.HttpDownloadInfo();
    protected double DownloadTotalSize;
    public string DownloadToPath;
    public string DownloadToDir;
    
    public void UpdateBaseInfo(string cnName, SubGameInfo serverGameInfo)
    {
        ServerGameInfo = serverGameInfo;
        CNName = cnName;
        UpdateServerRoom();
    }

    private void UpdateServerRoom()
    {
        // Clearing first means repeated UpdateBaseInfo calls rebuild the flags and rooms instead
        // of accumulating them.
        mGameInfoFlag = 0;
        Rooms.Clear();
        var hasNotPureGoldRoom = false;
        var hasGoldRoom = false;
        var rooms = BaseSingleton<RoomManager>.Instance.GetNormalRoomsByGameId((ushort)GameId);
        for (int i = 0; i < rooms.Count; i++)
        {
            // A room rules out the pure-gold case if it is a match room, or a score room that is
            // not also a gold room.
            if (rooms[i].isMatchRoom || (rooms[i].isScoreRoom && !rooms[i].isGoldRoom))
            {
                hasNotPureGoldRoom = true;
            }
            if (rooms[i].isGoldRoom)
            {
                hasGoldRoom = true;
            }
            // Dictionary.Add throws if two rooms share a server_id.
            Rooms.Add(rooms[i].server_id, rooms[i]);
        }
        // Example: rooms [gold, gold] set PureGold; [gold, match] do not; no rooms at all do not
        // either, since hasGoldRoom stays false.
        if (!hasNotPureGoldRoom && hasGoldRoom)
        {
            mGameInfoFlag |= (int)SubGameInfoFlag.PureGold;
        }
        var matchRooms = BaseSingleton<RoomManager>.Instance.GetRMGameInfoByGameId(GameId);
        if (matchRooms != null)
        {
            mGameInfoFlag |= (int)SubGameInfoFlag.RandomMatch;
            SubgameView = EM_SubgameView.RoomsShow;
            return;
        }
        if ((mGameInfoFlag & (int)SubGameInfoFlag.HasExperience) != 0)
        {
            SubgameView = EM_SubgameView.RoomsShow;
            return;
        }
        // The view is chosen in order: random match, then the experience bit, then room count. For
        // example, one match room gives MatchRoom, one other room gives Rooms, and none gives
        // RoomsHide.
        if (rooms.Count > 1)
        {
            SubgameView = EM_SubgameView.RoomsShow;
        }
        else if (rooms.Count == 1)
        {
            SubgameView = rooms[0].isMatchRoom ? EM_SubgameView.MatchRoom : EM_SubgameView.Rooms;
        }
        else
        {
            SubgameView = EM_SubgameView.RoomsHide;
        }
    }

    public void InitDownloadProgress()
    {
        DownloadingProgress.IsDownloading = true;
        DownloadingProgress.Progress = 0;
        DownloadingProgress.TotalSize = DownloadTotalSize;
        DownloadingProgress.Downloaded = 0;
        DownloadingProgress.AlreadySuccessDownloaded = 0;
        if (DownloadingProgress.UpdateAction != null)
        {
            DownloadingProgress.UpdateAction(0);
        }
    }

    public void UpdateDownloadProgress(long download, long total)
    {
        // Divides by the larger of the reported total and the stored total. Example: 300 live
        // bytes after 200 already done, with totals 1000 and 800, gives (200+300)/1000 = 0.5. A
        // zero divisor yields Infinity or NaN as a double rather than throwing.
        double t = total > DownloadingProgress.TotalSize ? total : DownloadingProgress.TotalSize;
        DownloadingProgress.IsDownloading = true;
        DownloadingProgress.Downloaded = DownloadingProgress.AlreadySuccessDownloaded + download;
        double progress = DownloadingProgress.Downloaded / t;
        DownloadingProgress.Progress = progress;
        if (DownloadingProgress.UpdateAction != null)
        {
            DownloadingProgress.UpdateAction(progress);
        }
    }

    public void ResetDownloadProgress()
    {
        DownloadingProgress.IsDownloading = false;
        DownloadingProgress.Progress = 0;
        DownloadingProgress.Downloaded = 0;
        DownloadingProgress.AlreadySuccessDownloaded = 0;
        DownloadingProgress.TotalSize = 0;
        if (DownloadingProgress.UpdateAction != null)
        {
            DownloadingProgress.UpdateAction(0);
        }
    }

    public void DownloadSuccess()
    {
        if (DownloadingProgress.SuccessAction != null)
        {
            DownloadingProgress.SuccessAction();
        }
    }


    /// <summary>
    /// Local is current when its inner version is at least the server's; subclasses override this
    /// rule.
    /// </summary>
    protected virtual bool CheckVersion(int localVersion, int serverVersion)
    {
        return localVersion >= serverVersion;
    }

    public virtual bool SubGameFileExsit()
    {
        return System.IO.File.Exists(DownloadToPath);
    }

    public virtual bool NeedDownloadGame()
    {
        if (GameInfo == null || ServerGameInfo == null)
        {
            return false;
        }
        bool versionOK = CheckVersion(GameInfo.InnerVersion, ServerGameInfo.InnerVersion);
        RenbeRio.DebugLog.UnityLog("SUBGAME| versionOK ? {0},{1}/{2}", versionOK, GameInfo.InnerVersion, ServerGameInfo.InnerVersion);
        // Downloads when the local version is older or the game file is missing; with either info
        // null it reports no download needed.
        return !versionOK || !SubGameFileExsit();
    }

    public virtual void OnGameDownloadSuccess()
    {
        // The server copy is marked downloaded before it is copied into local info with version
        // ignored, so HasDownload carries across with the other fields.
        ServerGameInfo.HasDownload = true;
        SubGameExtend.Copy(GameInfo, ServerGameInfo, false, true);
        GameInfo.HasDownload = true;
        RenbeRio.Singleton<SubGameManager>.Instance.IsDownloading = false;
    }

    public virtual void OnGameDownloadFail(RenbeRio.Helper.HttpDownloadResultInfo result)
    {
        Debug.LogError("SUBGAME| OnGameDownloadFail " + result);
        ServerGameInfo.HasDownload = false;
        GameInfo.HasDownload = false;
        RenbeRio.Singleton<SubGameManager>.Instance.IsDownloading = false;  
        RenbeRio.Singleton<VersionManager>.Instance.ShowHttpError(result,false,null,"确定");
    }

    public virtual void DownloadSubGame(string url, Action successCB, Action<object> failCB, string hashCode = "", Action<long, long> progressCB = null)
    {
        if (GameInfo == null)
        {
            RenbeRio.DebugLog.LogErr("SUBGAME| {0} Download Error: GameInfo is Null !", GetType());
            failCB(HttpDownloadResult.NotStartHttp);
            return;
        }
        // Empties the persistent Games/<PkgName> folder before the path check, so this happens
        // even when the call then fails on an empty DownloadToPath.
        RenbeRio.Helper.HelperFile.DeleteAllFilesOfDirectory(System.IO.Path.Combine(Application.persistentDataPath, "Games/" + PkgName));
        if (string.IsNullOrEmpty(DownloadToPath))
        {
            RenbeRio.DebugLog.LogErr("SUBGAME| DownloadToPath is null : pkgName {0}", PkgName);
            failCB(HttpDownloadResult.NotStartHttp);
            return;
        }
        // This busy flag is cleared by OnGameDownloadSuccess or OnGameDownloadFail in this class.
        RenbeRio.Singleton<SubGameManager>.Instance.IsDownloading = true;
        RenbeRio.Singleton<HelperHttp>.Instance.StartDownloadFileByAysnc(DownloadInfo, url, successCB, failCB, hashCode, progressCB);
    }

    /// <summary>
    /// Each value must stay a distinct power of two, because the values are combined with | and
    /// tested with &amp;.
    /// </summary>
    [Flags]
    private enum SubGameInfoFlag
    {
        PureGold = 1,
        RandomMatch = 2,
        HasExperience = 4,
        
    }
    
}
