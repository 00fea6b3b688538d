/*
 * Decides whether a sub-game can be entered, downloads it when needed, and moves on to its rooms.
 * SubGamesConfig holds the server's game list, and Cache holds a locally saved copy under the key
 * json_subGameList_config. Each entry check looks up the server entry, creates or merges the
 * matching cache entry, saves the cache, and asks SubGameFactory for a BaseSubGame. If the game
 * still needs downloading, callers learn this through needDownload and can call DownloadWithTip.
 * Otherwise the selection is written into JYHallModel, and ShowNextView loads a room scene or
 * enters a room.
 */
using RenbeRio;
using RenbeRio.Attribute;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Mobcast.Coffee.Tools;
using ProtoBuf;
using Eldeto.Common;
using System;
using System.Linq;
using UnityEngine;

public class SubGameManager : Singleton<SubGameManager>
{
    /// <summary>
    /// Read by the entry checks: while it is set, a failed hot-fix check clears needDownload so
    /// callers do not start another download.
    /// </summary>
    public bool IsDownloading { get; set; }
    
    /// <summary>
    /// 进入应用，本地缓存
    /// </summary>
    public SubGameConfig Cache;
    /// <summary>
    /// 服务端获取子游戏配置
    /// </summary>
    public SubGameConfig SubGamesConfig;

    protected override void OnCreate()
    {

    }

    protected override void OnDispose()
    {
    }

    /// <summary>
    /// The result depends only on isABundle: true gives AssetBundle, false gives Buildin.
    /// </summary>
    public SubGameType GetSubGameType(bool isABundle, string pkgName)
    {
        if (isABundle)
        {
            return SubGameType.AssetBundle;
        }
        else
        {
            return SubGameType.Buildin;
        }
    }

    public bool IsBuildinGame(string pkgName)
    {
        SubGameInfo serverSubGameInfo = null;

        // GetSubGameInfo is called on SubGamesConfig, so a list that was never loaded throws here
        // and is logged like a missing entry.
        try
        {
            serverSubGameInfo = SubGamesConfig.GetSubGameInfo(pkgName);
        }
        catch (Exception ex)
        {
            Debugger.LogTimeErr("OnClickGame(IsBuildinGame): Get serverSubGameInfo error,{0}，{1},{2}", pkgName, ex.Message, ex.StackTrace);
        }

        if (serverSubGameInfo == null)
        {
            Debugger.LogTimeErr("Get serverSubGameInfo error : {0}", pkgName);
            // Unknown packages count as not built in, so the entry checks send them to
            // HotFixGameCheck, which repeats the lookup and fails with its own error.
            return false;
        }

        return !serverSubGameInfo.IsAssetBundle;
    }


    /// <summary>
    /// 游戏是否可进入检测
    /// </summary>
    /// <param name="pkgName"></param>
    /// <param name="gameInfo"></param>
    /// <param name="needDownload"></param>
    /// <param name="showError"></param>
    /// <returns></returns>
    public bool GameCheckNeedDownload(string pkgName, GameNode gameInfo, out bool needDownload, bool showError = true)
    {
        // Behaves like GameCheck, except that the downloading toast is shown even when showError
        // is false.
        var isbuildin = IsBuildinGame(pkgName);
        needDownload = false;
        if (isbuildin)
        {
            return GamesCheck(pkgName, gameInfo, out needDownload, showError);
        }
        else
        {
            var result = HotFixGameCheck(pkgName, gameInfo, out needDownload, showError);
            if (!result)
            {
                // A check that fails while a download is in progress reports needDownload as
                // false, so the caller does not start a second download.
                if (IsDownloading)
                {
                    needDownload = false;
                    ToastMgr.Show(HelperConfig.Get("hotfix_downloading_tip"));
                }
                return false;
            }
            return true;
        }
    }


    /// <summary>
    /// 游戏是否可进入检测
    /// </summary>
    /// <param name="pkgName"></param>
    /// <param name="gameInfo"></param>
    /// <param name="needDownload"></param>
    /// <param name="showError"></param>
    /// <returns></returns>
    public bool GameCheck(string pkgName, GameNode gameInfo, out bool needDownload, bool showError = true)
    {
        var isbuildin = IsBuildinGame(pkgName);
        needDownload = false;
        if (isbuildin)
        {
            return GamesCheck(pkgName, gameInfo, out needDownload, showError);
        }
        else
        {
            var result = HotFixGameCheck(pkgName, gameInfo, out needDownload, showError);
            if (!result)
            {
                if (IsDownloading)
                {
                    needDownload = false;
                    // Here the downloading toast respects showError.
                    if (showError)
                    {
                        ToastMgr.Show(HelperConfig.Get("hotfix_downloading_tip"));
                    }
                }
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Returns true only when the game is ready to enter. False with needDownload true means a
    /// download is required; false with needDownload false means a lookup or creation failed.
    /// </summary>
    private Boolean GamesCheck(string pkgName, GameNode node, out bool needDownload, bool showError = true)
    {
        needDownload = false;

        SubGameInfo serverSubGameInfo = null;
        SubGameInfo locSubGameInfo = null;
        BaseSubGame subGame = null;

        try
        {
            serverSubGameInfo = SubGamesConfig.GetSubGameInfo(pkgName);
        }
        catch (Exception ex)
        {
            Debugger.LogTimeException("SUBGAME|GamesCheck| Get serverSubGameInfo error,{0}，{1},{2}", pkgName, ex.Message, ex.StackTrace);
        }

        // Only this failure shows a toast; the later failures are only logged.
        if (serverSubGameInfo == null)
        {
            if (showError)
            {
                ToastMgr.Show("获取游戏信息失败");
            }
            Debugger.LogTimeErr("SUBGAME|GamesCheck| Get serverSubGameInfo error : {0}，{1}", pkgName, node.gameID);
            return false;
        }

        //cache为空
        if (Cache == null)
        {
            // The cache is loaded from storage once, or created empty, and stamped with the server
            // list's version. SubGamesConfig is non-null at this point, because a null one would
            // have thrown above and returned.
            Cache = HelperDataCache.LoadJson<SubGameConfig>("json_subGameList_config") ?? new SubGameConfig();
            Cache.VersionIndex = SubGamesConfig.VersionIndex;
        }
        locSubGameInfo = Cache.GetSubGameInfo(pkgName);
        if (locSubGameInfo == null)
        {
            DebugLog.Log("SUBGAME|GamesCheck| Get CacheSubGameInfo error : {0}，{1}", pkgName, node.gameID);
            locSubGameInfo = new SubGameInfo();

            // A new entry is filled from the server entry with all three Copy flags set; an
            // existing entry is merged with all three cleared.
            Cache.Copy(locSubGameInfo, serverSubGameInfo, true, true, true);
        }
        else
        {
            Cache.Copy(locSubGameInfo, serverSubGameInfo, false, false, false);
        }

        // Saves the cache on every check, whether or not the game goes on to be entered.
        UpdateCache();

        DebugLog.Log("SUBGAME|GamesCheck| localGameInfo Version : {0}", locSubGameInfo.InnerVersion);

        var subGameType = GetSubGameType(serverSubGameInfo.IsAssetBundle, pkgName);
        // The factory receives both the cached and the server entries, plus the type chosen from
        // the server's IsAssetBundle flag.
        subGame = SubGameFactory.Instance.GetOrCreate(locSubGameInfo, serverSubGameInfo, subGameType);

        if (subGame == null)
        {
            Debugger.LogTimeErr("SUBGAME|GamesCheck| GetSubGame Error : {0}，{1}", pkgName, node.gameID);
            return false;
        }

        // A game that still needs downloading is not selected, so JYHallModel keeps its previous
        // selection.
        if (subGame.NeedDownloadGame())
        {
            needDownload = true;
            return false;
        }

        JYHallModel.Singleton.SelectGamePkgName = pkgName;
        JYHallModel.Singleton.CurSelectSubGame = subGame;
        JYHallModel.Singleton.SelectGameId = node.gameID;

        return true;
    }

    /// <summary>
    /// Follows the same steps as GamesCheck; only the log tags differ.
    /// </summary>
    private bool HotFixGameCheck(string pkgName, GameNode node, out bool needDownload, bool showError = true)
    {
        needDownload = false;

        SubGameInfo serverSubGameInfo = null;
        SubGameInfo locSubGameInfo = null;
        BaseSubGame subGame = null;

        try
        {
            serverSubGameInfo = SubGamesConfig.GetSubGameInfo(pkgName);
        }
        catch (Exception ex)
        {
            Debugger.LogTimeException("SUBGAME|HotFixGameCheck| Get serverSubGameInfo error,{0}，{1},{2}", pkgName, ex.Message, ex.StackTrace);
        }

        if (serverSubGameInfo == null)
        {
            if (showError)
            {
                ToastMgr.Show("获取游戏信息失败");
            }
            Debugger.LogTimeErr("SUBGAME|HotFixGameCheck| Get serverSubGameInfo error : {0}，{1}", pkgName, node.gameID);
            return false;
        }

        //cache为空
        if (Cache == null)
        {
            Cache = HelperDataCache.LoadJson<SubGameConfig>("json_subGameList_config") ?? new SubGameConfig();
            Cache.VersionIndex = SubGamesConfig.VersionIndex;
        }
        locSubGameInfo = Cache.GetSubGameInfo(pkgName);
        if (locSubGameInfo == null)
        {
            DebugLog.Log("SUBGAME|HotFixGameCheck| Get CacheSubGameInfo error : {0}，{1}", pkgName, node.gameID);
            locSubGameInfo = new SubGameInfo();

            Cache.Copy(locSubGameInfo, serverSubGameInfo, true, true, true);
        }
        else
        {
            Cache.Copy(locSubGameInfo, serverSubGameInfo, false, false, false);
        }

        UpdateCache();

        DebugLog.Log("SUBGAME|HotFixGameCheck| localGameInfo Version: {0}", locSubGameInfo.InnerVersion);

        var subGameType = GetSubGameType(serverSubGameInfo.IsAssetBundle, pkgName);
        subGame = SubGameFactory.Instance.GetOrCreate(locSubGameInfo, serverSubGameInfo, subGameType);

        if (subGame == null)
        {
            Debugger.LogTimeErr("SUBGAME|HotFixGameCheck| GetSubGame Error : {0}，{1}", pkgName, node.gameID);
            return false;
        }

        if (subGame.NeedDownloadGame())
        {
            needDownload = true;
            return false;
        }

        JYHallModel.Singleton.SelectGamePkgName = pkgName;
        JYHallModel.Singleton.CurSelectSubGame = subGame;
        JYHallModel.Singleton.SelectGameId = node.gameID;

        return true;
    }

    /// <summary>
    /// 判断是否需要提示
    /// </summary>
    /// <param name="slot"></param>
    /// <param name="subGame"></param>
    public void DownloadWithTip(UIHallGameItem slot, BaseSubGame subGame)
    {
        if (subGame == null)
        {
            DebugLog.LogErr("SUBGAME|DownloadWithTip| SubGame is null: {0}", slot.PkgName);
            return;
        }

        var netType = (EM_NET_TYPE)(HelperPlatform.getNetWork());
        // The user is asked first only on a network type ordered after WIFI in EM_NET_TYPE with a
        // server size above 20. A size of 25 shows the dialog; a size of 20 downloads at once.
        if (netType > EM_NET_TYPE.WIFI && subGame.ServerGameInfo.Size > 20)
        {
            var gameSize = HelperConfig.Get("hotfix_download_tip", subGame.ServerGameInfo.Size);
            // Confirming starts the download; cancelling does nothing.
            DialogMgr.ShowConfirmViewTwoBtn(gameSize, () =>
            {
                DownloadSubGame(slot, subGame);
            }, () =>
            {
            }, HelperConfig.Get("title_tip"), string.Empty, string.Empty, true, true, TextAnchor.MiddleCenter, 0f, null);
        }
        else
        {
            DownloadSubGame(slot, subGame);
        }
    }

    private void DownloadSubGame(UIHallGameItem slot, BaseSubGame subGame)
    {
        // The {$PLATFORM} placeholder in the server URL is replaced with the platform path before
        // VersionManager may rewrite the URL further.
        var urlDownload = subGame.ServerGameInfo.URL.Replace("{$PLATFORM}", HelperFile.Platform_Channel_VerPathWithoutSlash);
        urlDownload = VersionManager.Instance.ReplaceUrlForOuterBeta(urlDownload);

        // Progress is wired to the hall slot before the download starts, so the first updates
        // reach it.
        subGame.DownloadingProgress.SetCallBack(slot.UpdateDownloadProgress, slot.EnableAnim);
        slot.SetSubGame(subGame);

        subGame.InitDownloadProgress();
        subGame.DownloadSubGame(urlDownload, () =>
        {
            CommonManager.EventBuryingPoint<int>(BuryingID.EM_ModuleId.SUBGAME, BuryingID.EM_ViewId.HALL, BuryingID.EM_EventId.SUBGAME_down_success, BuryingID.EM_ViewId.HALL, "扩展参数：游戏id", subGame.GameId);

            subGame.OnGameDownloadSuccess();
            subGame.ResetDownloadProgress();
            subGame.DownloadSuccess();
            // The cache is saved again after the game's own success handlers have run.
            UpdateCache();
            // The game opens automatically only when the player is still in the hall with no
            // stacked view, no panel teardown or hide-all in progress, and at most one UI showing.
            // Otherwise the game simply stays downloaded.
            if (!UIViewManager.Instance.HasStackView && (HelperScene.CurrentIsHallScene() && !UIViewManager.Instance.IsDestroyingPanels && !UIViewManager.Instance.IsHidingAllUI && UIViewManager.Instance.GetShowingUIs().Count <= 1))
            {
                CommonManager.JumpGameAfterDownload(subGame.GameId.ToString());
            }
        }, (type) =>
        {
            CommonManager.EventBuryingPoint<int>(BuryingID.EM_ModuleId.SUBGAME, BuryingID.EM_ViewId.HALL, BuryingID.EM_EventId.SUBGAME_down_fail, BuryingID.EM_ViewId.HALL, "扩展参数：游戏id", subGame.GameId);

            // The failure argument is cast to HttpDownloadResultInfo, so the download helper must
            // pass that type.
            subGame.OnGameDownloadFail((HttpDownloadResultInfo)type);
            subGame.ResetDownloadProgress();
        }, string.Empty, subGame.UpdateDownloadProgress);
    }

    public void ShowNextView(BaseSubGame subGame)
    {
        // Only RoomsShow and RoomsHide are handled; any other view value does nothing.
        switch (subGame.SubgameView)
        {
            case EM_SubgameView.RoomsShow:
                HelperScene.LoadScenes("Room");
                break;

            case EM_SubgameView.RoomsHide:
                var matchRoomDics = RoomManager.Instance.GetRMGameInfoByGameId(subGame.GameId);
                // Match rooms take priority: the first key of the match room collection is joined
                // with random matching.
                if (matchRoomDics != null)//先匹配场
                {
                    CommonManager.DoEnterRoomByGameId((UInt16)subGame.GameId, matchRoomDics.FirstOrDefault().Key, Eldeto.Common.EM_EnterRoomMethod.RandomMatchServerSelectRoom);
                }
                else//再随机场
                {
                    var rooms = RoomManager.Instance.GetNormalRoomsByGameId((UInt16)subGame.GameId);
                    // If there are no normal rooms either, nothing happens.
                    if (rooms == null || rooms.Count <= 0)
                    {
                        return;
                    }
                    // The first normal room is copied into a TRoomInfo, and the selection is set
                    // in JYHallModel before entering, as the entry checks do.
                    var room = new TRoomInfo();
                    room.ServerId = (UInt16)rooms[0].server_id;
                    room.FieldType = rooms[0].FieldType;
                    room.RoomName = rooms[0].server_name;
                    room.RuleType = rooms[0].nnRuleID;
                    room.condition = rooms[0].iLowLimit;
                    room.MoneyType = (EM_MONEY_TYPE)rooms[0].money_type;

                    JYHallModel.Singleton.SelectGamePkgName = subGame.PkgName;
                    JYHallModel.Singleton.CurSelectSubGame = subGame;
                    JYHallModel.Singleton.SelectGameId = (UInt16)subGame.GameId;

                    CommonManager.EnterRoom(room);
                }
                break;
        }
    }
    public void UpdateCache()
    {
        // Nothing is saved while Cache is null; the entry checks create it before they call here.
        if (Cache != null)
            HelperDataCache.SaveJson("json_subGameList_config", Cache);
        else
            DebugLog.LogErr("SUBGAME|UpdateCache| Cache is Null!");
    }
}
