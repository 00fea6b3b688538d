/*
 * Static helpers that the hall and table screens call to move the player between game lists,
 * rooms, tables and sub-games, and to react to activity clicks. Room and game jumps build a
 * package name from the game node, run it through SubGameManager.GameCheck, and copy the selected
 * sub-game into JYHallModel before entering a room or showing the next view. Money checks compare
 * the player's gold with sit-down limits and then open a recharge offer, the shop confirm or a
 * room/table recommendation. Avatar-frame helpers keep per-user id lists in player prefs. Thin
 * wrappers forward button, event and message tracking records to the BuryingPoint nodes, tagged
 * with the current user id.
 */
using UnityEngine;
using RenbeRio;
using RenbeRio.Modules;
using System.Collections;
using System.Collections.Generic;
using Eldeto.Common;
using System;
using BuryingPoint;
using System.Linq;
using DG.Tweening;
using RenbeRio.Helper;
using UnityEngine.UI;
using Newtonsoft.Json;

//打点数据
internal class CommonManager
{
    /// <summary>
    /// Starts as an empty delegate, so invoking it with no subscribers does not throw a null
    /// reference.
    /// </summary>
    public static System.Action OnGamingStart = delegate ()
    {
    };
    private static System.Action m_OnClickFanGoldCallback;//返利点击回调
    private static System.Action m_OnClickFanDissolveCallback;//解散返利点击回调
    private static System.Action m_OnClickFanDissolveCallback1;//解散返利点击回调
    public static bool IsVipUpdate = false;//大厅界面vip按钮是否为动态

    /// <summary>
    /// 判断是否可以跳转到匹配场列表界面
    /// </summary>
    /// <param name="gameId"></param>
    /// <returns></returns>
    public static bool CanJumpRoomListView(int gameId)
    {
        // Looks the node up by game id; CanJumpRoom below does the same checks but looks it up by
        // server id.
        GameNode tGameNode = SCMGameList.Singleton.GetNode((ushort)gameId);
        if (tGameNode == null)
        {
            DebugLog.LogErr("CanJumpRoomListView GameNode is null:{0}", gameId);
            return false;
        }
        // The package name is the fixed prefix plus the English game name, all lower-cased, and it
        // is the key GameCheck and SubGameFactory use.
        string subGameName = StringUtils.Contact("com.solravan.", tGameNode.GameEName).ToLower();
        bool needUpdate = false;
        // The needUpdate output is ignored here, so a game that needs downloading simply returns
        // false with no tip.
        if (Singleton<SubGameManager>.Instance.GameCheck(subGameName, tGameNode, out needUpdate, true) == true)
        {
            // Reads the sub-game selected in JYHallModel after GameCheck passes; if none is set,
            // the jump is refused.
            BaseSubGame curSubGame = JYHallModel.Singleton.CurSelectSubGame;
            if (curSubGame == null)
            {
                DebugLog.LogErr("CanJumpRoom CurSelectSubGame is Null:{0}", subGameName);
                return false;
            }
            // Writes package name, sub-game and id back into JYHallModel so that later room-entry
            // code reads a consistent selection.
            JYHallModel.Singleton.SelectGamePkgName = curSubGame.PkgName;
            JYHallModel.Singleton.CurSelectSubGame = curSubGame;
            JYHallModel.Singleton.SelectGameId = (ushort)curSubGame.GameId;
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 切换到匹配场界面
    /// </summary>
    /// <param name="info"></param>
    public static void ApplyMatchRoom(ServerRoom info)
    {
    }

    /// <summary>
    /// 退出登录
    /// </summary>
    public static void LogOut()
    {
        HallController.Singleton.DoTask(TaskType.LOGOUT);
    }

    /// <summary>
    /// 进入场次前检测条件
    /// </summary>
    /// <param name="info"></param>
    public static void EnterRoom(TRoomInfo info)
    {
        int condition = info.condition;
        // A condition of -1 blocks entry with the room-closed toast; every other value goes
        // straight to DoEnterRoom, with no further check here.
        if (condition == -1)
        {
            ToastMgr.Show(HelperConfig.Get("room_close"), 0.2f, 20f, 2f);
            return;
        }

        DoEnterRoom(info.ServerId);
    }

    /// <summary>
    /// 进入一个桌子游戏场次
    /// </summary>
    /// <param name="serverId"></param>
    public static void DoEnterRoom(ushort serverId)
    {
        // The waiting dialog is raised before the task is queued, so the player sees a spinner
        // while HallController handles HALL_ENTER_ROOM.
        DialogMgr.ShowWaiting(true);
        HallController.Singleton.DoTask(TaskType.HALL_ENTER_ROOM, serverId);
    }

    /// <summary>
    /// Both overloads send the same HALL_ENTER_ROOM_BY_GAME_ID task and differ only in which enum
    /// is cast to int for the room type.
    /// </summary>
    public static void DoEnterRoomByGameId(ushort gameId, EM_EnterRoomType type, EM_EnterRoomMethod method)
    {
        DialogMgr.ShowWaiting(true);
        HallController.Singleton.DoTask(TaskType.HALL_ENTER_ROOM_BY_GAME_ID, gameId, (int)type, method);
    }

    public static void DoEnterRoomByGameId(ushort gameId, EM_RoomKind type, EM_EnterRoomMethod method)
    {
        DialogMgr.ShowWaiting(true);
        HallController.Singleton.DoTask(TaskType.HALL_ENTER_ROOM_BY_GAME_ID, gameId, (int)type, method);
    }

    public static void EnterHallFromTable()
    {
        // Order matters: the game server connection is cut and GameModel is reset before
        // HallController switches back to the hall.
        CommModule.Singleton.SendCutGameServer();
        GameModel.Singleton.Reset();
        HallController.Singleton.GameToHall();
    }

    public static void OnClickRoomActivity(ActivityInfo activity)
    {
        if (activity == null)
            return;
        // The activity and its PartId are stored in ActivityModel first, so that
        // ActivityDetailView finds them when it is shown.
        ActivityModel.Singleton.Activity = activity;
        ActivityModel.Singleton.ActivityDetailPartId = activity.PartId;
        RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<ActivityDetailView>("Panel_WebViewFullScreen");
    }

    public static void OnClickMainActivity(ActivityInfo activity)
    {
        if (activity == null)
            return;
        // Each branch records a button-click tracking entry and then opens the matching view or
        // jump; unknown types do nothing.
        switch (activity.ActivityType)
        {
            case EM_ActivityType.Web:
                ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY, BuryingID.EM_ViewId.HALL, BuryingID.EM_ButtonId.HALL_goto_web, string.Empty, activity.PartId);

                ActivityModel.Singleton.Activity = activity;
                ActivityModel.Singleton.ActivityDetailPartId = activity.PartId;
                RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<ActivityDetailView>("Panel_WebViewFullScreen");
                break;
            case EM_ActivityType.Share:
                ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY, BuryingID.EM_ViewId.HALL, BuryingID.EM_ButtonId.HALL_goto_share, string.Empty);

                RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<RenbeRio.Modules.ShareView>("Panel_Share");
                break;
            case EM_ActivityType.Recharge:
                ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY, BuryingID.EM_ViewId.HALL, BuryingID.EM_ButtonId.HALL_goto_recharge);

                // When the hall is visible it is pushed onto the UIViewManager stack before the
                // shop opens over it.
                JYHallView hallView = RenbeRio.Singleton<UIViewManager>.Instance.Get<JYHallView>("Panel_Hall");
                if (hallView != null && hallView.IsShowing())
                {
                    RenbeRio.Singleton<UIViewManager>.Instance.Push(hallView);
                }
                RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<JYShopView>("Panel_VipRecharge");
                break;
            case EM_ActivityType.JumpRoom:
                // PartId is treated as a server id here and as a game id in the JumpGame branch;
                // both are parsed as text in Jump.
                ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY, BuryingID.EM_ViewId.HALL, BuryingID.EM_ButtonId.HALL_goto_room, string.Empty, activity.PartId);

                JumpRoom(activity.PartId);
                break;
            case EM_ActivityType.JumpGame:
                ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY, BuryingID.EM_ViewId.HALL, BuryingID.EM_ButtonId.HALL_goto_game, string.Empty, activity.PartId);

                JumpGame(activity.PartId);
                break;
            case EM_ActivityType.BindWechat:
                ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY, BuryingID.EM_ViewId.HALL, BuryingID.EM_ButtonId.HALL_goto_bindwechat);

                RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<RenbeRio.Modules.WechatBindView>("Panel_BindWechat");
                break;
            case EM_ActivityType.WechatOffical:
                ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY, BuryingID.EM_ViewId.HALL, BuryingID.EM_ButtonId.WEBVIEW_goto_avatarframe);
                RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<WechatOfficalView>("Panel_WechatOffical");
                break;
            default:
                break;
        }
    }

    public static void EnterRoom2Table()
    {
        // Hall message listening is turned off before the Table scene loads.
        HallController.Singleton.ListenMessage(false);
        HelperScene.LoadScenes("Table");
    }

    public static void EnterGame(string sceneName, string pkgName)
    {
        HallController.Singleton.ListenMessage(false);
        // The target scene and package are saved in JYHallModel; the GameLoading scene is loaded
        // afterwards and can read them from there.
        JYHallModel.Singleton.LastGameScene = sceneName;
        JYHallModel.Singleton.LastGamePkgName = pkgName;
        HelperScene.LoadScenes("GameLoading");
    }

    public static void EnterLuaGame(string gameName, string pkgName)
    {
        // A null or empty game name returns early, leaving hall listening and pools untouched.
        if (string.IsNullOrEmpty(gameName))
            return;
        HallController.Singleton.ListenMessage(false);
        // Loads the game through Lunity.GameSession with the lua_main entry and the LuaGameScene
        // scene, records that scene as the last one, then clears the resource pools.
        Lunity.GameSession.Instance.LoadGame(gameName, "lua_main", "Lunity/LuaGameScene");
        JYHallModel.Singleton.LastGameScene = "LuaGameScene";
        JYHallModel.Singleton.LastGamePkgName = pkgName;
        ResourcePools.Instance.ClearPools();
    }

    public static bool CanJumpRoom(int serverId)
    {
        // The same flow as CanJumpRoomListView, except that the node is found from a server id
        // through RoomManager.
        GameNode tGameNode = BaseSingleton<RoomManager>.Instance.GetGameInfoByServerId(serverId);
        if (tGameNode == null)
        {
            //In Table will conditions trigger 
            DebugLog.LogErr("CanJumpRoom GameNode is null:{0}", serverId);
            return false;
        }
        string subGameName = StringUtils.Contact("com.solravan.", tGameNode.GameEName).ToLower();
        bool needUpdate = false;
        if (Singleton<SubGameManager>.Instance.GameCheck(subGameName, tGameNode, out needUpdate, true) == true)
        {
            BaseSubGame curSubGame = JYHallModel.Singleton.CurSelectSubGame;
            if (curSubGame == null)
            {
                //In Table will conditions trigger 
                DebugLog.LogErr("CanJumpRoom CurSelectSubGame is Null:{0}", subGameName);
                return false;
            }
            JYHallModel.Singleton.SelectGamePkgName = curSubGame.PkgName;
            JYHallModel.Singleton.CurSelectSubGame = curSubGame;
            JYHallModel.Singleton.SelectGameId = (ushort)curSubGame.GameId;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Jump validates the id and updates the selection; only on success is the same string parsed
    /// again as a UInt16 server id to enter the room.
    /// </summary>
    public static void JumpRoom(string serverId)
    {
        if (Jump(serverId, true))
        {
            DoEnterRoom(UInt16.Parse(serverId));
        }
    }

    /// <summary>
    /// Same body as JumpGame: on a successful check SubGameManager shows the next view for the
    /// selected sub-game.
    /// </summary>
    public static void JumpGameAfterDownload(string gameId)
    {
        if (Jump(gameId, false))
        {
            Singleton<SubGameManager>.Instance.ShowNextView(JYHallModel.Singleton.CurSelectSubGame);
        }
    }

    public static void JumpGame(string gameId)
    {
        if (Jump(gameId, false))
        {
            Singleton<SubGameManager>.Instance.ShowNextView(JYHallModel.Singleton.CurSelectSubGame);
        }
    }

    /// <summary>
    /// Shared validation for room and game jumps; returns true only when the selection was written
    /// to JYHallModel, and every failure path shows a tip or starts a download and returns false.
    /// </summary>
    private static bool Jump(string id, bool isServerId)
    {
        int serverId = 0;
        // A non-numeric id fails at once: invalid-id tip, failure event carrying the raw string,
        // error log.
        if (!int.TryParse(id, out serverId))
        {
            ShowJumpErrorMsg(EM_JumpRoomError.InvalidId, string.Empty);
            EventBuryingPoint(BuryingID.EM_ModuleId.SUBGAME, BuryingID.EM_ViewId.HALL, BuryingID.EM_EventId.SUBGAME_goto_fail_invalid_id, BuryingID.EM_ViewId.HALL, "扩展参数：游戏服id或者游戏id", id);
            DebugLog.LogErr("Jump Params format is error:{0}", serverId);
            return false;
        }
        GameNode tGameNode = null;
        // isServerId selects the lookup: RoomManager by server id, or SCMGameList by game id cast
        // to ushort.
        if (isServerId)
            tGameNode = BaseSingleton<RoomManager>.Instance.GetGameInfoByServerId(serverId);
        else
            tGameNode = SCMGameList.Singleton.GetNode((ushort)serverId);
        if (tGameNode == null)
        {
            ShowJumpErrorMsg(EM_JumpRoomError.NoGameNode, string.Empty);
            EventBuryingPoint(BuryingID.EM_ModuleId.SUBGAME, BuryingID.EM_ViewId.HALL, BuryingID.EM_EventId.SUBGAME_goto_fail_not_find_game, BuryingID.EM_ViewId.HALL, "扩展参数：游戏服id或者游戏id", id);
            DebugLog.LogErr("Jump GameNode is null:{0}", serverId);
            return false;
        }
        string subGameName = StringUtils.Contact("com.solravan.", tGameNode.GameEName).ToLower();
        bool needUpdate = false;
        if (Singleton<SubGameManager>.Instance.GameCheck(subGameName, tGameNode, out needUpdate, true) == true)
        {
            BaseSubGame curSubGame = JYHallModel.Singleton.CurSelectSubGame;
            if (curSubGame == null)
            {
                // GameCheck passed but no sub-game is selected: the event and the tip both carry
                // the Chinese game name.
                EventBuryingPoint(BuryingID.EM_ModuleId.SUBGAME, BuryingID.EM_ViewId.HALL, BuryingID.EM_EventId.SUBGAME_goto_fail_localconfig_no_this_game, BuryingID.EM_ViewId.HALL, "扩展参数：游戏服id或者游戏id，" + tGameNode.GameCName, id);
                ShowJumpErrorMsg(EM_JumpRoomError.SubGameIsNull, tGameNode.GameCName);
                DebugLog.LogErr("Jump CurSelectSubGame is Null:{0}", subGameName);
                return false;
            }
            JYHallModel.Singleton.SelectGamePkgName = curSubGame.PkgName;
            JYHallModel.Singleton.CurSelectSubGame = curSubGame;
            JYHallModel.Singleton.SelectGameId = (ushort)curSubGame.GameId;

            EventBuryingPoint(BuryingID.EM_ModuleId.SUBGAME, BuryingID.EM_ViewId.HALL, BuryingID.EM_EventId.SUBGAME_goto_success_client_check_ok, BuryingID.EM_ViewId.HALL, "扩展参数：游戏服id或者游戏id，" + tGameNode.GameCName, id);
            return true;
        }
        else
        {
            // When GameCheck fails without needUpdate, nothing is shown or logged and the method
            // falls through to return false.
            if (needUpdate)
            {
                EventBuryingPoint(BuryingID.EM_ModuleId.SUBGAME, BuryingID.EM_ViewId.HALL, BuryingID.EM_EventId.SUBGAME_goto_fail_need_download, BuryingID.EM_ViewId.HALL, "扩展参数：游戏服id或者游戏id，" + tGameNode.GameCName, id);

                // A download can start only when the hall is showing, because the download tip
                // needs the hall's game slot; otherwise a need-update toast names the game.
                JYHallView hallView = RenbeRio.Singleton<UIViewManager>.Instance.Get<JYHallView>();
                if (hallView != null && hallView.IsShowing())
                {
                    UIHallGameItem slot = hallView.GetSlotByGameId(tGameNode.gameID);
                    var subGame = RenbeRio.Singleton<SubGameFactory>.Instance.GetSubGame(subGameName);
                    RenbeRio.Singleton<SubGameManager>.Instance.DownloadWithTip(slot, subGame);
                }
                else
                    ShowJumpErrorMsg(EM_JumpRoomError.NeedUpdateGame, tGameNode.GameCName);
            }
        }
        return false;
    }

    public static void JumpAvatarFrame()
    {
        // Two gates in order: WeChat must be bound, then the current scene must be the hall or a
        // room scene; each failure shows its own toast.
        bool isBindWechat = PermanentModel.SelfInfo.IsBindWechat;
        if (!isBindWechat)
        {
            ToastMgr.Show(HelperConfig.Get("avatar_frame_not_bindwechat"), 0.2f, 20f, 2f);
            return;
        }

        if (!HelperScene.CurrentIsHallScene() && !HelperScene.CurrentIsRoomScene())
        {//不在大厅或场次界面
            ToastMgr.Show(HelperConfig.Get("avatar_frame_not_inhall"), 0.2f, 20f, 2f);
            return;
        }

        // The frame view is told not to show pop views when it closes.
        RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<JYAvatarFrameView>("Panel_AvatarFrame")
            .SetShowPopViewWhenBeClosed(false);
    }

    /// <summary>
    /// 是否签到过
    /// </summary>
    /// <returns></returns>
    public static bool IsSignToday()
    {
        // True only when the first sign item GetCurData finds has isSign equal to 1; with no list
        // or no match it is false.
        if (GetCurData() != null)
        {
            return GetCurData().isSign == 1;
        }
        return false;
    }

    /// <summary>
    /// Returns the first sign item whose isSign is neither 0 nor 2, or null when the list is null
    /// or has no such entry.
    /// </summary>
    private static SignDataManager.SignItem GetCurData()
    {
        if (BaseSingleton<Eldeto.Common.SignDataManager>.Instance.signItems == null)
        {
            return null;
        }
        for (int i = 0; i < BaseSingleton<Eldeto.Common.SignDataManager>.Instance.signItems.Count; i++)
        {
            if (BaseSingleton<Eldeto.Common.SignDataManager>.Instance.signItems[i].isSign != 2 && BaseSingleton<Eldeto.Common.SignDataManager>.Instance.signItems[i].isSign != 0)
            {
                return BaseSingleton<Eldeto.Common.SignDataManager>.Instance.signItems[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 计算是否有新的头像框
    /// </summary>
    public static bool CalNewAvatarFrame()
    {
        // The per-user key is the user id, an underscore and KEY_AVATAR; the key is deleted first
        // so the list below starts empty.
        string key = HallLogic.m_selfinfo.dwUserID.ToString() + "_" + Contants.KEY_AVATAR;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey(key);
        if (BaseSingleton<AvatarFrameDataManager>.Instance.items == null)
            return false;
        for (int i = 0; i < BaseSingleton<AvatarFrameDataManager>.Instance.items.Count; i++)
        {
            // Adds the id of each frame that is owned and not yet used; IsUsed may also update the
            // separate used-id list as a side effect.
            if (BaseSingleton<AvatarFrameDataManager>.Instance.items[i].isOwn == 1 && !IsUsed(BaseSingleton<AvatarFrameDataManager>.Instance.items[i]))
            {
                HelperFile.AddStringToPlayerPrefs(key, BaseSingleton<AvatarFrameDataManager>.Instance.items[i].Id.ToString());
            }
        }
        // Result depends on the rebuilt list and on WeChat binding; see IsNewAvatarFrame.
        return IsNewAvatarFrame();
    }

    /// <summary>
    /// 该头像框是否已经使用过
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool IsUsed(AvatarFrameDataManager.AvatarFrameItem item)
    {
        // Keeps a second per-user list, keyed with KEY_AVATAR_USED, of frame ids already seen as
        // used; this method both reads and updates it.
        string key = HallLogic.m_selfinfo.dwUserID.ToString() + "_" + Contants.KEY_AVATAR_USED;
        if (item.Id == 700)//配送的头像框 不提示
        {
            HelperFile.AddStringToPlayerPrefs(key, item.Id.ToString());
        }
        // The frame currently worn according to the server is always recorded and reported as
        // used.
        if (PermanentModel.SelfInfo.AvatarFrameId == item.Id)//头像id和服务器一致 代表已经使用过了 
        {
            HelperFile.AddStringToPlayerPrefs(key, item.Id.ToString());
            return true;
        }
        else
        {
            // A frame that is no longer owned is dropped from the used list and reported unused,
            // so if it is owned again later it counts as new. Example: id 700 is added at the top,
            // but with isOwn 0 it is removed here and false is returned.
            if (item.isOwn == 0 && HelperFile.GetStringListFromPlayerPrefs(key).Contains(item.Id.ToString()))
            {
                HelperFile.RemoveStringFromPlayerPrefs(key, item.Id.ToString());
                return false;
            }
            // Any other listed id counts as used; for example id 700 while owned reaches here and
            // returns true.
            if (HelperFile.GetStringListFromPlayerPrefs(key).Contains(item.Id.ToString()))
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// 判断有多个可用头像
    /// </summary>
    /// <returns></returns>
    private static bool IsNewAvatarFrame()
    {
        // Without a WeChat binding this always returns false, whatever the list holds.
        bool isBindWechat = PermanentModel.SelfInfo.IsBindWechat;
        if (!isBindWechat)
        {//未绑定微信
            return false;
        }
        string key = HallLogic.m_selfinfo.dwUserID.ToString() + "_" + Contants.KEY_AVATAR;
        // Needs more than one stored id: one unused owned frame gives false, two give true.
        return HelperFile.GetStringArrayFromPlayerPrefs(key).Length > 1;
    }

    /// <summary>
    /// 跳转 提示
    /// </summary>
    /// <param name="error"></param>
    /// <param name="gameName"></param>
    /// <param name="dialog"></param>
    private static void ShowJumpErrorMsg(EM_JumpRoomError error, string gameName, bool dialog = false)
    {
        bool showDialog = dialog;
        // Defaults to the generic download tip; error values not handled in the switch keep it.
        string tips = HelperConfig.Get("jump_room_download_tip");
        switch (error)
        {
            case EM_JumpRoomError.InvalidId:
            case EM_JumpRoomError.NoGameNode:
            case EM_JumpRoomError.SubGameIsNull:
                // The three lookup failures share one text, formatted with the error's integer
                // value.
                tips = HelperConfig.Get("jump_room_fail_tip", (int)error);
                break;
            case EM_JumpRoomError.NeedUpdateGame:
                tips = string.IsNullOrEmpty(gameName) ? HelperConfig.Get("jump_room_download_tip") : HelperConfig.Get("jump_room_download_tipname", gameName);
                break;
        }
        // Every call in this class leaves dialog at its default of false, so these tips always
        // appear as toasts.
        if (showDialog)
        {
            DialogMgr.ShowConfirmViewOneBtn(tips);
        }
        else
        {
            ToastMgr.Show(tips, 0.2f, 20f, 2f);
        }
    }

    /// <summary>
    /// 检测是否签到
    /// </summary>
    /// <returns></returns>
    public static string Key_IsSignToday()
    {
        // Key built from the user id followed by KEY_ISSIGNTODAY.
        return StringUtils.Contact(RenbeRio.Modules.PermanentModel.SelfInfo.UserID, Contants.KEY_ISSIGNTODAY);
    }

    /// <summary>
    /// 回到有锁桌子
    /// </summary>
    /// <param name="serverId"></param>
    public static void BackToLockRoom(int serverId)
    {
        // Pop-ups are disabled before the lock-room dialog; CanPop is not restored in this method.
        RenbeRio.Singleton<PopUpViewManager>.Instance.CanPop = false;
        DialogMgr.ShowConfirmViewOneBtn(HelperConfig.Get("room_lock"), delegate
        {
            // On confirm, the BackToLockRoom entry is removed from the pop-up manager and the
            // stored server id goes through JumpRoom's normal checks.
            RenbeRio.Singleton<PopUpViewManager>.Instance.Remove(EM_PopSortType.BackToLockRoom);//弹出界面统计移除
            JumpRoom(serverId.ToString());
        });
    }

    /// <summary>
    /// Returns 0 when gold is within [minSit, maxSit), 1 when below minSit by less than judgeMoney
    /// (a recharge offer is shown), 2 when below by judgeMoney or more, and 3 when gold is at or
    /// above maxSit. Example: gold 800, minSit 1000, judgeMoney 500 gives a shortfall of 200, which
    /// is below 500, so the result is 1.
    /// </summary>
    public static int JudgeMoneyInGame(int minSit, int maxSit, int judgeMoney)
    {
        if (PermanentModel.SelfInfo.Gold < minSit)
        {//金额小于最低带入
            long delta = minSit - PermanentModel.SelfInfo.Gold;
            if (delta < judgeMoney)
            {
                EventBuryingPoint(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SINGLE_RECHAGRE_POINT, BuryingID.EM_EventId.SHOP_SINGLE_RPOINT_IN_GAME, BuryingID.EM_ViewId.INGAME, "扩展参数：金币差额", delta);

                // The long shortfall is cast to int before it is passed on.
                ShowRecommendRecharge(null, (int)delta);
                return 1;
            }
            else
                return 2;
        }
        else if (PermanentModel.SelfInfo.Gold >= maxSit)
        {//金额多于最高带入
            return 3;
        }
        return 0;
    }

    /// <summary>
    /// 判断是否可以进桌子
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool JudgeTableMoney(table_data data)
    {
        // Score rooms, and tables with no setting for the table id, always allow sitting down.
        if (!PermanentModel.IsGoldRoom)//积分场不需要弹出充值界面
            return true;
        TableSetting tableSetting = HallLogic.m_tableDataManager.GetTableSetting((ushort)data.TableID);
        if (tableSetting == null)
            return true;
        // The entry cost is the minimum sit-down money plus the service fee. Example: 1000 + 50
        // with 900 gold gives a shortfall of 150.
        if (PermanentModel.SelfInfo.Gold < tableSetting.iMinSitDownMoney + tableSetting.iServiceFee)
        {
            long delta = tableSetting.iMinSitDownMoney + tableSetting.iServiceFee - PermanentModel.SelfInfo.Gold;
            // A shortfall up to the server's judge money (inclusive here, exclusive in
            // JudgeMoneyInGame) opens the recharge offer over the tables view.
            if (delta <= TableModel.Singleton.CurSelectServerJudgeMoney)
            {//充值界面
                EventBuryingPoint(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SINGLE_RECHAGRE_POINT, BuryingID.EM_EventId.SHOP_SINGLE_RPOINT_SELECT_TABLE, BuryingID.EM_ViewId.TABLE, "扩展参数：金币差额", delta);
                TableView tableView = RenbeRio.Singleton<UIViewManager>.Instance.Get<TableView>("Panel_Tables");
                ShowRecommendRecharge(tableView, (int)delta);
            }
            else
            {
                TableSetting tSetting = null;
                int tSettingGold = int.MaxValue;
                List<TableSetting> settings = HallLogic.m_tableDataManager.table_setting_list;
                // Each entry is taken when its cost is at most the previous entry's cost
                // (int.MaxValue before the first), so the last such entry wins. Example: costs
                // 100, 200, 150 pick 100, skip 200, then pick 150.
                for (int i = 0; i < settings.Count; i++)
                {
                    if (settings[i].iMinSitDownMoney + settings[i].iServiceFee <= tSettingGold)
                    {
                        tSetting = settings[i];
                    }
                    tSettingGold = settings[i].iMinSitDownMoney + settings[i].iServiceFee;
                }
                // With no entry picked, the room recommendation dialog is shown with
                // EnterHallFromTable as its action and false is returned.
                if (tSetting == null)
                {//推荐场次界面
                    EventBuryingPoint(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.RECOMMEND_TABLE, BuryingID.EM_EventId.RECOMMEND_SELECT_PROPER_ROOM, BuryingID.EM_ViewId.TABLE);
                    DialogMgr.RecommendRoomOrTable(EnterHallFromTable, null, true, false);
                    return false;
                }
                // Still too poor for the picked table: the shop confirm opens directly with that
                // table's shortfall (gotoShop true).
                if (PermanentModel.SelfInfo.Gold < tSetting.iMinSitDownMoney + tSetting.iServiceFee)
                {
                    long tDelta = tSetting.iMinSitDownMoney + tSetting.iServiceFee - PermanentModel.SelfInfo.Gold;
                    EventBuryingPoint(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SINGLE_RECHAGRE_POINT, BuryingID.EM_EventId.SHOP_SINGLE_RPOINT_SELECT_TABLE, BuryingID.EM_ViewId.TABLE, "扩展参数：金币差额", delta);
                    TableView tableView = RenbeRio.Singleton<UIViewManager>.Instance.Get<TableView>("Panel_Tables");
                    ShowRecommendRecharge(tableView, (int)tDelta, true);
                }
                else
                {
                    //充值界面
                    EventBuryingPoint(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.RECOMMEND_TABLE, BuryingID.EM_EventId.RECOMMEND_SELECT_PROPER_TABLE, BuryingID.EM_ViewId.TABLE);
                    // Otherwise the player can afford the picked table, and the dialog's action
                    // asks TableController for a quick seat.
                    DialogMgr.RecommendRoomOrTable(() =>
                    {
                        TableController.Singleton.DoTask(TaskType.TABLE_QUCIK_FIND_SEAT);
                    }, null, true, true);
                }
            }
            // Any shortfall path returns false, so the caller does not seat the player.
            return false;
        }
        else if (PermanentModel.SelfInfo.Gold >= tableSetting.iMaxSitDownMoney)
        {
            //推荐场次界面
            EventBuryingPoint(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.RECOMMEND_TABLE, BuryingID.EM_EventId.RECOMMEND_SELECT_PROPER_TABLE, BuryingID.EM_ViewId.TABLE);
            // Too much gold for this table: recommend another table, with the quick-seat action
            // and false for the dialog's third flag.
            DialogMgr.RecommendRoomOrTable(() =>
            {
                TableController.Singleton.DoTask(TaskType.TABLE_QUCIK_FIND_SEAT);
            }, null, false, true);
            return false;
        }
        return true;
    }

    /// <summary>
    /// 获取合适的自动匹配场次信息
    /// </summary>
    /// <param name="dic"></param>
    /// <param name="enterRoom"></param>
    /// <returns></returns>
    public static bool ShowRecommendRMInfo(SortedDictionary<EM_RoomKind, RandomMatchRoomInfo> dic, bool enterRoom)
    {
        // With enterRoom false nothing happens; the method returns true either way.
        if (enterRoom)
        {
            KeyValuePair<EM_RoomKind, RandomMatchRoomInfo>? tInfo = null;
            // Walks the dictionary in key order and keeps the last room whose range holds the
            // gold, with MinSitScore inclusive and MaxSitScore exclusive.
            foreach (var info in dic)
            {
                if (PermanentModel.SelfInfo.Gold < info.Value.MaxSitScore && PermanentModel.SelfInfo.Gold >= info.Value.MinSitScore)
                {
                    tInfo = info;
                }
            }
            if (tInfo.HasValue)
                DoEnterRoomByGameId((ushort)tInfo.Value.Value.GameId, tInfo.Value.Key, EM_EnterRoomMethod.E_ENTERROOMMETHOD_SMART);
            else//进入默认场
            {
                // When no room fits, the first entry in key order is entered instead, also with
                // the smart method.
                DoEnterRoomByGameId((ushort)dic.FirstOrDefault().Value.GameId, dic.FirstOrDefault().Key, EM_EnterRoomMethod.E_ENTERROOMMETHOD_SMART);
            }
        }
        return true;
    }

    /// <summary>
    /// 显示推荐充值
    /// </summary>
    /// <param name="pushView"></param>
    /// <param name="deltaGold"></param>
    /// <param name="gotoShop"></param>
    public static void ShowRecommendRecharge(RenbeRio.BaseView pushView, long deltaGold, bool gotoShop = false)
    {
        // The shop confirm is used when gotoShop is set or recharge data has not arrived;
        // otherwise a single recharge item is offered for the shortfall.
        if (gotoShop)
        {
            ShowShopView(pushView);
        }
        else
        {
            if (ShopModel.Singleton.TRechargeInfo == null || ShopModel.Singleton.TRechargeInfo.RechargeItems == null)
            {
                ShowShopView(pushView);
            }
            else
            {
                ShowRecommendRechargeItem(pushView, deltaGold);
            }
        }
    }

    private static void ShowShopView(RenbeRio.BaseView pushView)
    {
        DialogMgr.ShowConfirmViewTwoBtn(HelperConfig.Get("room_need_recharge"), delegate
        {
            // pushView may be null; the tracking record then carries an empty view name, and the
            // same null is passed to Push.
            string viewName = pushView != null ? pushView.ViewName : string.Empty;
            EventBuryingPoint(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SHOP, BuryingID.EM_EventId.SHOP_SELECT_TABLE_OR_ROOM, BuryingID.EM_ViewId.NONE, "是否去充值？玩家选择了确定  1.本应弹计费点充值，但是充值数据未拿到，所以显示了充值界面 2.不满足低级桌/场次入座下限，弹出了充值界面", viewName);

            RenbeRio.Singleton<UIViewManager>.Instance.Push(pushView);
            RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<JYShopView>("Panel_VipRecharge");
        }, null, string.Empty, string.Empty, "去充值");
    }

    /// <summary>
    /// 充值界面推荐
    /// </summary>
    /// <param name="pushView"></param>
    /// <param name="delta"></param>
    private static void ShowRecommendRechargeItem(RenbeRio.BaseView pushView, long delta)
    {
        // Picks the first item in list order whose ExchangeTotal covers the shortfall. Example:
        // totals 100, 300, 600 with delta 250 pick 300; with delta 700 nothing is picked and the
        // shop confirm is shown instead.
        List<RechargeItem> items = ShopModel.Singleton.TRechargeInfo.RechargeItems;
        RechargeItem item = null;
        for (int i = 0; i < items.Count; i++)
        {
            if (delta <= items[i].ExchangeTotal)
            {
                item = items[i];
                break;
            }
        }

        if (item != null)
        {
            RecommendView tView = RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<RecommendView>("Panel_Recommend");
            tView.InitRecharge(item, delegate
            {
                // When debug settings require it and the player is not authenticated, the confirm
                // opens the real-name view and stops without selecting an item.
                if (PermanentModel.DebugInfo != null && PermanentModel.DebugInfo.NeedAuthenBeforeRecharge
                    && PermanentModel.SelfInfo.HasAuthenticated == false)
                {
                    //充值前先身份认证
                    RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<JYRealNameView>("Panel_RealName");
                    return;
                }
                // The chosen item is stored on ShopModel before RechargeWayView opens.
                ShopModel.Singleton.CurSelectRechargeItem = item;
                RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<RenbeRio.Modules.RechargeWayView>("Panel_RechargeWay");
            }, null);
        }
        else
        {
            ShowShopView(pushView);
        }
    }

    public static void ButtonBuryingClickAccount(BuryingID.EM_ModuleId moudleId, BuryingID.EM_ViewId viewId, BuryingID.EM_ButtonId buttonId, string des = "")
    {
        // The wrappers pass view id before module id to the tracking nodes; the non-generic forms
        // send string.Empty as the extra data.
        BuryingPoint.BuryingNode.ButtonNode.Singleton.OnClick<string>(PermanentModel.CurrentUserId_uint, (int)viewId, (int)moudleId, (int)buttonId, des, string.Empty);
    }

    public static void EventBuryingPoint(BuryingID.EM_ModuleId moudleId, BuryingID.EM_ViewId viewId, BuryingID.EM_EventId eventid, BuryingID.EM_ViewId fromViewId = BuryingID.EM_ViewId.NONE, string des = "")
    {
        BuryingPoint.BuryingNode.EventNode.Singleton.OnEvent<string>(PermanentModel.CurrentUserId_uint, (int)viewId, (int)moudleId, (int)eventid, (int)fromViewId, des, string.Empty);
    }

    public static void MsgBuryingPoint(BuryingID.EM_ModuleId moudleId, BuryingID.EM_ViewId viewId, BuryingID.EM_MsgId msgId, bool success = true, string msgContent = "")
    {
        BuryingPoint.BuryingNode.MsgNode.Singleton.OnMsg<string>(PermanentModel.CurrentUserId_uint, (int)viewId, (int)moudleId, (int)msgId, success, msgContent, string.Empty);
    }

    public static void ButtonBuryingClickAccount<T>(BuryingID.EM_ModuleId moudleId, BuryingID.EM_ViewId viewId, BuryingID.EM_ButtonId buttonId, string des = "", T data = default(T))
    {
        BuryingPoint.BuryingNode.ButtonNode.Singleton.OnClick<T>(PermanentModel.CurrentUserId_uint, (int)viewId, (int)moudleId, (int)buttonId, des, data);
    }

    public static void MsgBuryingPoint<T>(BuryingID.EM_ModuleId moudleId, BuryingID.EM_ViewId viewId, BuryingID.EM_MsgId msgId, bool success, string des = "", T data = default(T))
    {
        BuryingPoint.BuryingNode.MsgNode.Singleton.OnMsg<T>(PermanentModel.CurrentUserId_uint, (int)viewId, (int)moudleId, (int)msgId, success, des, data);
    }

    public static void EventBuryingPoint<T>(BuryingID.EM_ModuleId moudleId, BuryingID.EM_ViewId viewId, BuryingID.EM_EventId eventid, BuryingID.EM_ViewId fromViewId, string des = "", T data = default(T))
    {
        BuryingPoint.BuryingNode.EventNode.Singleton.OnEvent<T>(PermanentModel.CurrentUserId_uint, (int)viewId, (int)moudleId, (int)eventid, (int)fromViewId, des, data);
    }

    /// <summary>
    /// 启动打点
    /// </summary>
    public static void LaunchBuryingPoint()
    {
        // On Android the IMEI text is JSON holding four ids; if parsing throws, imei0 keeps the
        // raw text and the other three stay empty.
        string imei = HelperPlatform.GetIMEI();
        string imei0 = imei;
        string imei1 = string.Empty;
        string meid0 = string.Empty;
        string meid1 = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                Hashtable table = JsonConvert.DeserializeObject<Hashtable>(imei);
                imei0 = (string)table["imei0"];
                imei1 = (string)table["imei1"];
                meid0 = (string)table["meid0"];
                meid1 = (string)table["meid1"];
            }
            catch (Exception ex)
            {
                DebugLog.LogException("LaunchBuryingPoint exp:", ex);
            }
        }
        // Platforms other than Android and iOS report Other.
        EM_Platform platform = EM_Platform.Other;
        if (Application.platform == RuntimePlatform.Android)
        {
            platform = EM_Platform.Android;
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            platform = EM_Platform.Iphone;
        }
        // The channel is narrowed to ushort, then widened to int and sent as text.
        int channel = (ushort)UtilPartUrl.Channel;
        BuryingPoint.BuryingNode.LunachNode.Singleton.LaunchBR(imei0, imei1, meid0, meid1, channel.ToString(), PermanentModel.DeviceBrandModel, PermanentModel.DeviceSysVer,
            UnityEngine.Network.player.ipAddress, RenbeRio.Singleton<VersionManager>.Instance.LocalVersionInfo.ShowVersion, HelperPlatform.IsEmulator(), platform, (EM_NetType)HelperPlatform.getNetWork());
    }

    public static void LoadIconFlyAnim(PropItem item, Vector3 flyTarget, System.Action flyOnComplete)
    {
        try
        {
            // Any exception while creating the effects is logged and swallowed, so a failure only
            // drops the animation.
            Transform parent = GetEffectParent();

            GameObject go = RenbeRio.Singleton<ResourceManager>.Instance.LoadPrefab("IconFly", "Prefabs/UISlots/");

            // Runs for i = 1 to 6, making six clones parented under the Effects node, each at a
            // random local offset from HelperRandom.Range(-64, 64) and (0, 128).
            for (int i = 1; i < 7; i++)
            {
                GameObject goClone = UnityEngine.Object.Instantiate(go) as GameObject;
                goClone.transform.SetParent(parent);
                goClone.transform.localScale = Vector3.one;
                var posx = HelperRandom.Range(-64, 64);
                var posy = HelperRandom.Range(0, 128);
                goClone.transform.localPosition = new Vector2(posx, posy);

                FlyEffect flyEffect = goClone.GetComponent<FlyEffect>();
                // The same item, target and completion callback are handed to every clone's
                // FlyEffect.
                flyEffect.SetTargetTweenPosition(true, item, flyTarget, flyOnComplete);
            }
        }
        catch (Exception ex)
        {
            DebugLog.LogException("LoadGoldFlyAnim exp", ex);
        }
    }

    public static Transform GetEffectParent()
    {
        Transform canvasTran = RenbeRio.Singleton<UIViewManager>.Instance.GetRootCanvasTrans();
        // Finds or creates an "Effects" child under the root canvas, with zero local position and
        // unit scale when created.
        var effectTransform = canvasTran.Find("Effects");
        if (effectTransform == null)
        {
            effectTransform = new GameObject("Effects").transform;
            effectTransform.SetParent(canvasTran);
            effectTransform.localPosition = Vector3.zero;
            effectTransform.localScale = Vector3.one;
        }
        // Moved to the last sibling on every call, so it is drawn after the other canvas children
        // and its effects appear on top.
        effectTransform.SetAsLastSibling();
        return effectTransform;
    }
}
