/*
 * Controller for the Table scene. On entry it makes TableController listen for messages, shows the
 * view chosen by the current room's RoomView and stops lobby music. OnClickTable turns a tap on a
 * seat into one action: user info, password entry, watching, a toast, or a request to sit. The
 * seat-search flags in TableModel are cleared both on start and on destroy.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Manager;
using RenbeRio.Modules;
using Eldeto.Common;
using UnityEngine;

public class TableSceneController : BaseSceneController
{
    public TableSceneController()
    {

    }
    public override void OnEnter()
    {
        TableController.Singleton.ListenMessage(true, true);
        InitView();
        Singleton<AudioManager>.Instance.StopLobbyMusic();
    }

    public override void OnStart()
    {
        TableModel.Singleton.FindSeatInfo.Found = false;
        TableModel.Singleton.FindSeatInfo.ShowAvatar = false;
    }

    private void InitView()
    {
        // IntoPlaying is only logged with the room's server_id, and any RoomView value not listed
        // shows no view.
        switch (HallLogic.CurrentRoom.RoomView)
        {
            case EM_ROOM_VIEW.Tables:
                Singleton<UIViewManager>.Instance.ShowUI<TableView>("Panel_Tables");
                break;
            case EM_ROOM_VIEW.TableSection:
                Singleton<UIViewManager>.Instance.ShowUI<TableSectionView>("Panel_TableSection");
                break;
            case EM_ROOM_VIEW.IntoPlaying:
                DebugLog.LogErr("[TableSceneController] HallLogic.CurrentRoom.RoomView Error: {0}: IntoPlaying", HallLogic.CurrentRoom.server_id);
                break;
        }
    }

    private void AdaptUI()
    {
        var tableView = Singleton<UIViewManager>.Instance.Get<TableView>("Panel_Tables");
        if (tableView != null && tableView.IsShowing())
        {
        }


    }

    #region Message Request

    /// <summary>
    /// 点击某个桌号
    /// </summary>
    /// <param name="tableSetting"></param>
    public void OnClickTableSection(TableSetting tableSetting)
    {
        if (tableSetting == null)
        {
            DebugLog.LogErr("Table Setting is Null!");
            return;
        }

        var subGame = JYHallModel.Singleton.CurSelectSubGame;
    }

    /// <summary>
    /// 点击某个座位
    /// </summary>
    public void OnClickTable(bool hasUser, bool hasPsw, table_data data, int station, bool canSubscribe, bool canQueue)
    {
        if (data == null)
        {
            DebugLog.LogErr("OnClickTable TableData is null!");
            return;
        }

        // For an occupied seat the order is: gold-room user info, then password or watch if the
        // game is playing, otherwise a toast. For an empty seat the order is: queue toast, then
        // money and password checks, then watch if playing and subscribable, or sit if idle.
        if (hasUser)
        {
            //如果桌子上有人
            if (PermanentModel.IsGoldRoom)
            {
                // station is cast to byte, so it must be in 0 to 255. A null result falls through
                // to the playing checks below.
                HallLogic.UserData userData = data.GetGameUserData((byte)station);
                if (userData != null)
                {
                    CommonManager.ButtonBuryingClickAccount<string>(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE
                        ,BuryingID.EM_ButtonId.TABLE_open_chair_userino,"扩展参数：游戏id+桌号",   PermanentModel.CurrentRoom.GameID+"+"+userData.tableID);
                    //如果是点击的自己，就显示自己的信息
                    Singleton<UIViewManager>.Instance.ShowUI<OtherUserInfoView>("Panel_OtherUserInfo").SetChairUserInfo(userData);
                    return;
                }
            }



            //如果游戏已经开始
            if (data.IsPlaying())
            {
                //是否有密码,显示输入密码界面
                if (hasPsw)
                {
                    ShowRoomPswView(station, data);

                }
                else//发送观战协议
                {
                    // The same 8f is passed to ShowWaiting before each of the three server
                    // requests in this method.
                    DialogMgr.ShowWaiting(8f);
                    CommModule.Singleton.WatcherComeinRoom((int)data.TableID, station);
                }
            }
            else
            {
                //否则进入游戏,提示已经坐满
                ToastMgr.Show(HelperConfig.Get("game_inGame_tip", new object[0]));
            }
        }
        else
        {
            // A queue-only table stops here with a toast, before any money or password check.
            if (canQueue)
            {
                ToastMgr.Show(HelperConfig.Get("table_need_queue", new object[0]));
                return;
            }

            if (data.IsPlaying())
            {
                // On a playing table, an empty seat can be taken only when it can be subscribed.
                // This path sends WatcherComeinRoom, not ComeinRoom.
                if (canSubscribe)
                {
                    //判断当前是否符合桌子
                    if (!CommonManager.JudgeTableMoney(data))
                    {
                        return;
                    }
                    //是否有密码,显示输入密码界面
                    if (hasPsw)
                    {
                        ShowRoomPswView(station, data);
                    }
                    else//发送进入游戏
                    {
                        DialogMgr.ShowWaiting(8f);
                        CommModule.Singleton.WatcherComeinRoom((int)data.TableID, station);
                    }


                    
                }
                else
                {
                    ToastMgr.Show("该房间不可预约");
                }
            }
            else
            {
                //判断当前是否符合桌子
                if (!CommonManager.JudgeTableMoney(data))
                {
                    return;
                }
                //是否有密码
                if (hasPsw)
                {
                    ShowRoomPswView(station, data);
                }
                else//发送进入游戏
                {
                    DialogMgr.ShowWaiting(8f);
                    // CurSelectTableId is stored before ComeinRoom is sent, and only on this
                    // direct-sit path.
                    TableModel.Singleton.CurSelectTableId = data.TableID;
                    CommModule.Singleton.ComeinRoom((int)data.TableID, station);
                }
            }
        }
    }

    private void ShowRoomPswView(int station, table_data data)
    {
        //输入密码界面
        RoomLockView RoomLockView = Singleton<UIViewManager>.Instance.ShowUI<RoomLockView>("Panel_RoomPassword");
        RoomLockView.SetViewType(RoomLockView.EM_ViewType.Input, data, station);
    }


    #endregion

    public override void OnExit()
    {

    }

    public override void OnUpdate(float deltaTime)
    {

    }

    public override void OnDestroy()
    {
        TableModel.Singleton.FindSeatInfo.Found = false;
        TableModel.Singleton.FindSeatInfo.ShowAvatar = false;
        Singleton<UIViewManager>.Instance.DestroyAll();
        // ListenMessage is called with false here, after the views are gone, in contrast to the
        // true, true call in OnEnter.
        TableController.Singleton.ListenMessage(false, true);
        Resources.UnloadUnusedAssets();

      
    }

    public override void OnApplicationPause(bool pause)
    {
        TableController.Singleton.OnApplicationPause(pause);
    }
}
