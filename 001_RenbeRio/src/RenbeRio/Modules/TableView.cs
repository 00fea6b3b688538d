/*
 * Drives the table-list screen. It registers notification handlers when created and removes the
 * same set when closed, rebuilds its layout each time it becomes active, and fills a looping
 * scroll list with the normal-section tables of a TableModel. Activation runs InitView and then
 * the INIT task, and INIT_TABLES_VIEW notifications supply the model, refill the list and may
 * center it on a table chosen from the player's gold. Button clicks are routed by GameObject name
 * into controller tasks, dialogs and panels. Seat-search notifications close the waiting dialog
 * and scroll the list to the found table.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using Eldeto.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    /// <summary>
    /// Most notification handlers return early when the view is not showing, so model updates
    /// received while hidden are dropped; only the seat-search success and fail handlers run
    /// regardless.
    /// </summary>
    public class TableView : ZalnoDex
    {
        /// <summary>
        /// Component on the prefab that exposes the list, grid, buttons and title text used
        /// throughout; it is fetched in OnCreate, so every other method needs OnCreate to have run
        /// first.
        /// </summary>
        private UITableViewRef mReffer;
        private GameObject mTableTabPrefab;
        /// <summary>
        /// Sub-game ids for which GetCenterToIndex picks a starting table from the player's gold;
        /// other games fall back to the last selected table id.
        /// </summary>
        private List<int> mGameIdsList = new List<int>();
        private bool mTabsShowing;
        private List<Toggle> mTabToggles = new List<Toggle>();
        /// <summary>
        /// Latest model delivered by INIT_TABLES_VIEW or REFRESH_TABLES_VIEW; OnUpdateTitle,
        /// GetCenterToIndex and OnFindSeatSuccess read it, so they depend on one of those
        /// notifications having arrived.
        /// </summary>
        private TableModel mTableModel;
        /// <summary>
        /// Set once a model with at least one table setting has been shown; it stops repeated INIT
        /// notifications from refilling the list until OnActive(false) or a redraw clears it.
        /// </summary>
        private bool mInited;
        private RectTransform mTrans;
        private RectTransform mScrollTrans;
        /// <summary>
        /// Seats per table, read in InitView; it selects the cell prefab there and the centering
        /// value in CenterToIndex.
        /// </summary>
        private int maxSeat;

        public TableView(string name)
            : base(name)
        {
        }

        public override void OnCreate()
        {
            // The list is cleared before adding, so repeated creation does not stack duplicate
            // ids.
            this.mGameIdsList.Clear();
            this.mGameIdsList.Add(236);
            this.mGameIdsList.Add(237);

            this.mReffer = this.mPrefab.GetComponent<UITableViewRef>();
            // The list starts empty until a model arrives.
            this.mReffer.LoopScrollRect.totalCount = 0;

            this.mScrollTrans = this.mReffer.LoopScrollRect.GetComponent<RectTransform>();

            this.mTrans = this.mPrefab.GetComponent<RectTransform>();
            UtilGameObject.SetActiveself(this.mReffer.BtnQuickStart, true);

            this.Controller = TableController.Singleton;

            // The tab prefab is loaded only on the first creation of this instance.
            if (this.mTableTabPrefab == null)
            {
                this.mTableTabPrefab = Singleton<ResourceManager>.Instance.LoadPrefab("TableTab_Land");
            }

            // Clicking the list area resets the title to the room name, which is the level-0 case
            // of OnUpdateTitle.
            Singleton<HelperClick>.Instance.AddOnClickEvent(this.mReffer.LoopScrollRect.gameObject, new System.Action<object[]>((obj) =>
            {
                this.OnUpdateTitle(0);
            }));

            // Each handler registered here has a matching DelNotifyHandler in OnClose; adding one
            // without the other leaves a handler attached after close.
            this.AddNotifyHandler<TableModel>(NotifyType.INIT_TABLES_VIEW, this.OnInitView);
            this.AddNotifyHandler<TableModel>(NotifyType.REFRESH_TABLES_VIEW, this.OnRefreshView);
            this.AddNotifyHandler<bool>(NotifyType.REDRAW_VIEW, this.OnReDrawView);

            this.AddNotifyHandler(NotifyType.TABLE_FIND_SEAT_FAIL, this.OnFindSeatFail);
            this.AddNotifyHandler<Hashtable>(NotifyType.TABLE_FIND_SEAT_SUCCESS, this.OnFindSeatSuccess);

            this.AddNotifyHandler(NotifyType.TABLE_FIND_SEAT_TIMEOUT, this.OnFindSeatTimeOut);
            this.AddNotifyHandler<int>(NotifyType.UPDATE_TABLE_VIEW_TITLE, this.OnUpdateTitle);
            this.AddNotifyHandler<WP_WPServer_Hint_Msg_Ex>(NotifyType.HINT_MSG_EX, this.OnHintMsgEx);
        }

        public override void OnClose()
        {
            this.DelNotifyHandler<TableModel>(NotifyType.INIT_TABLES_VIEW, this.OnInitView);
            this.DelNotifyHandler<TableModel>(NotifyType.REFRESH_TABLES_VIEW, this.OnRefreshView);
            this.DelNotifyHandler<bool>(NotifyType.REDRAW_VIEW, this.OnReDrawView);
            this.DelNotifyHandler(NotifyType.TABLE_FIND_SEAT_FAIL, this.OnFindSeatFail);
            this.DelNotifyHandler<Hashtable>(NotifyType.TABLE_FIND_SEAT_SUCCESS, this.OnFindSeatSuccess);
            this.DelNotifyHandler(NotifyType.TABLE_FIND_SEAT_TIMEOUT, this.OnFindSeatTimeOut);
            this.DelNotifyHandler<int>(NotifyType.UPDATE_TABLE_VIEW_TITLE, this.OnUpdateTitle);
            this.DelNotifyHandler<WP_WPServer_Hint_Msg_Ex>(NotifyType.HINT_MSG_EX, this.OnHintMsgEx);
        }

        /// <summary>
        /// Showing rebuilds the layout and restarts the INIT task every time; hiding only clears
        /// mInited, so the next INIT notification refills the list.
        /// </summary>
        public override void OnActive(bool v)
        {
            if (v)
            {
                this.InitView();
                this.DoTask(TaskType.INIT);
                // The title falls back to an empty string when no room is current.
                this.mReffer.GameName.text = PermanentModel.CurrentRoom != null ? PermanentModel.CurrentRoom.server_name : string.Empty;
            }
            else
            {
                this.mInited = false;
            }
        }

        /// <summary>
        /// Dispatches on the clicked GameObject's name, so renaming a button in the prefab silently
        /// disconnects it.
        /// </summary>
        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Button_Set":
                    {
                        // Servers that allow queuing refuse table passwords before any VIP check.
                        if (HallLogic.m_tableDataManager.m_GameServerInfo.CanQuene())
                        {
                            ToastMgr.Show(HelperConfig.Get("table_queue_cant_setpsw"));
                            return;
                        }

                        // The VIP threshold comes from the table lock config when it is loaded,
                        // otherwise from the NumberConfig entry, which int.Parse requires to be an
                        // integer string.
                        int vip = 0;
                        if (HallLogic.m_tableDataManager != null && HallLogic.m_tableDataManager.tablelockConfig != null)
                        {
                            vip = HallLogic.m_tableDataManager.tablelockConfig.iMinlockvip;
                        }
                        else
                        {
                            vip = int.Parse(HelperConfig.Load("NumberConfig").GetString("room_set_vip"));
                        }
                        
                        // Below the threshold the player is offered the VIP panel instead of the
                        // password panel.
                        if (PermanentModel.SelfInfo.CurVipLv < vip)
                        {
                            DialogMgr.ShowCommonConfirmView(HelperConfig.Get("table_lock_lessvip"), () =>
                            {
                                Singleton<UIViewManager>.Instance.ShowUI<JYVipView>("Panel_Vip", false);
                            }, null, "查看特权");
                            return;
                        }

                        RoomLockView view = Singleton<UIViewManager>.Instance.ShowUI<RoomLockView>("Panel_RoomPassword", false);
                        view.SetViewType(RoomLockView.EM_ViewType.Set);
                        break;
                    }

                case "Button_SafeBox":
                    {
                        // Outside gold rooms the button does nothing; InitView also hides it
                        // there.
                        if (PermanentModel.IsGoldRoom)
                        {
                            // Both branches run the same checks in the same order: VIP level, then
                            // match room in the table scene, then whether a safe-box password
                            // exists. They differ only in where the VIP limit comes from, which is
                            // config here and DebugInfo.BankLimit below.
                            if (PermanentModel.DebugInfo == null)
                            {
                                if (PermanentModel.SelfInfo.CurVipLv < int.Parse(HelperConfig.Get("banklevel_limit")))
                                {
                                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE, BuryingID.EM_ButtonId.TABLE_open_bank_levellimit);
                                    DialogMgr.ShowCommonConfirmView(HelperConfig.Get("safebox_open_vip_limit_level", int.Parse(HelperConfig.Get("banklevel_limit"))),
                                        () =>
                                        {
                                        Singleton<UIViewManager>.Instance.ShowUI<JYVipView>("Panel_Vip", false);
                                        }, null, "查看特权");
                                    return;
                                }
                                // Opening the safe box from a match room's table scene is refused
                                // with a toast.
                                if (HelperScene.CurrentIsTableScene() && PermanentModel.IsMatchRoom)
                                {
                                    ToastMgr.Show(HelperConfig.Get("safebox_match_room"));
                                    return;
                                }
                                // Without a password the set-password panel opens; otherwise the
                                // safe box itself opens, and each path sends its own click record.
                                if (!TSingleton<TSafeBox>.Singleton.IsPwdSetted)
                                {
                                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE, BuryingID.EM_ButtonId.TABLE_open_bank_setpwd);
                                    Singleton<UIViewManager>.Instance.ShowUI<SafeboxPswSetLandView>("Panel_SafeBoxPwdSet", false);
                                }
                                else
                                {
                                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE, BuryingID.EM_ButtonId.TABLE_click_bank);
                                    Singleton<UIViewManager>.Instance.ShowUI<SafeBoxLandView>("Panel_SafeBoxLand", false);
                                }
                            }
                            else
                            {
                                if (PermanentModel.SelfInfo.CurVipLv < PermanentModel.DebugInfo.BankLimit)
                                {
                                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE, BuryingID.EM_ButtonId.TABLE_open_levellimit);
                                    DialogMgr.ShowCommonConfirmView(HelperConfig.Get("safebox_open_vip_limit_level", PermanentModel.DebugInfo.BankLimit),
                                        () =>
                                        {
                                        Singleton<UIViewManager>.Instance.ShowUI<JYVipView>("Panel_Vip", false);
                                        }, null, "查看特权");
                                    return;
                                }
                                if (HelperScene.CurrentIsTableScene() && PermanentModel.IsMatchRoom)
                                {
                                    ToastMgr.Show(HelperConfig.Get("safebox_match_room"));
                                    return;
                                }
                                if (!TSingleton<TSafeBox>.Singleton.IsPwdSetted)
                                {
                                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE, BuryingID.EM_ButtonId.TABLE_open_bank_setpwd);
                                    Singleton<UIViewManager>.Instance.ShowUI<SafeboxPswSetLandView>("Panel_SafeBoxPwdSet", false);
                                }
                                else
                                {
                                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE, BuryingID.EM_ButtonId.TABLE_click_bank);
                                    Singleton<UIViewManager>.Instance.ShowUI<SafeBoxLandView>("Panel_SafeBoxLand", false);
                                }
                            }
                        }
                        break;
                    }
                // Both quick-start buttons record the same click and start a seat search; InitView
                // shows only one of them, depending on whether the room is a match room.
                case "Button_QuickStart":
                case "Button_QuickStartGame":
                    {
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE, BuryingID.EM_ButtonId.TABLE_click_quick);
                        this.QuickSeat();
                        break;
                    }

                // Starts the same seat search but sends no click record.
                case "Button_QuickSeat":
                    {
                        this.QuickSeat();
                        break;
                    }

                case "Button_Queue":
                    {
                        this.Queue();
                        break;
                    }

                case "Button_Close":
                    {
                        // The game id stays empty when no sub-game is selected, and the click
                        // record is still sent.
                        string gameid = string.Empty;
                        var selectGame = JYHallModel.Singleton.CurSelectSubGame;
                        if (selectGame != null)
                            gameid = selectGame.GameId.ToString();
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.TABLE, BuryingID.EM_ButtonId.TABLE_click_return, "扩展参数：游戏id", gameid);

                        CommonManager.EnterHallFromTable();
                        break;
                    }
            }
        }

        /// <summary>
        /// Prepares the layout for the current server each time the view is shown: safe-box
        /// visibility, cell prefab by seat count, grid spacing, the choice of quick-start button,
        /// and a reset of the seat-search flags.
        /// </summary>
        private void InitView()
        {
            UtilGameObject.SetActiveself(this.mReffer.Main, true);
            this.mReffer.Button_SafeBox.gameObject.SetActive(PermanentModel.IsGoldRoom);

            // The default of 4 is kept when reading the server's table info throws, for example
            // when an object along the chain is null.
            maxSeat = 4;
            try
            {
                maxSeat = HallLogic.m_tableDataManager.m_GameServerInfo.tbInfo.iMaxUsers;
            }
            catch(Exception e)
            {
                DebugLog.LogException("Get TableInfo.iMaxUser failed ",e);
            }
            //prefab_source_name 根据玩家数量设置
            string scriptName;
            // A count of 2, 3 or 4 seats picks Table_2, Table_3 or Table_4; any other count, such
            // as 6, uses Table_4.
            if (maxSeat>=2 && maxSeat<=4)
            {
                scriptName = "Table_"+maxSeat;
            }
            else
            {
                scriptName = "Table_4";
            }

            float maxCount= (SetCanvasBounds.AdaptedScreenWidth  /(float)Screen.width * mScrollTrans.rect.width + mReffer.Grid.spacing.x) / (mReffer.Grid.cellSize.x + mReffer.Grid.spacing.x);
            
             AdaptCellSpace();

            // Set here so that cells created by the later refill use the layout for this seat
            // count.
            this.mReffer.LoopScrollRect.prefabSource.prefabName = scriptName;
            
            
            // Exactly one quick-start button is active: the seat-search one in normal rooms and
            // the game one in match rooms.
            UtilGameObject.SetActiveself(this.mReffer.BtnQuickStart, !PermanentModel.IsMatchRoom);
            UtilGameObject.SetActiveself(this.mReffer.BtnQuickStartGame, PermanentModel.IsMatchRoom);
            // Clears the previous seat-search result before new table data arrives.
            TableModel.Singleton.FindSeatInfo.Found = false;
            TableModel.Singleton.FindSeatInfo.ShowAvatar = false;
        }

        /// <summary>
        /// 横版下根据屏幕缩放比而今日单元格间距计算
        /// </summary>
        void AdaptCellSpace()
        {
            // Edge padding grows with the aspect ratio. For 16:9 it is 1.778 × 4/3 × 25 ≈ 59.3,
            // and for 4:3 it is ≈ 44.4; the result is clamped to 25..100.
            float aspect = (float)Screen.width / (float)Screen.height;
            float newSpace=aspect * 4F/3F * 25;
            float spaceX = newSpace > 100F ? 100F : (newSpace < 25F ?25F : newSpace);
            // The width left after both paddings and all cells in a row is split across the gaps
            // between cells. With width 1600, padding 59.3, cell width 300 and 4 columns, (1600 −
            // 118.5 − 1200) / 3 ≈ 93.8.
            float newWidth = (mReffer.ScrollTrans.rect.width - spaceX * 2 - mReffer.Grid.cellSize.x * mReffer.Grid.constraintCount) / (mReffer.Grid.constraintCount - 1);
            // Only horizontal spacing changes; the vertical value is kept.
            mReffer.Grid.spacing =new Vector2(newWidth,mReffer.Grid.spacing.y);
            
        }


        /// <summary>
        /// Forces a full rebuild while showing by clearing mInited before reactivating, so the
        /// following INIT notification is not skipped.
        /// </summary>
        private void OnReDrawView(bool returnToHall)
        {
            if (!IsShowing())
            {
                return;
            }
            this.mInited = false;
            this.OnActive(true);
        }

        /// <summary>
        /// Only money hints are handled; other hint messages are ignored here.
        /// </summary>
        private void OnHintMsgEx(WP_WPServer_Hint_Msg_Ex msg)
        {
            if (!IsShowing())
            {
                return;
            }
            if (msg.IsJudgeMoneyHint)
            {
                if (msg.StrId == EM_HTEX_STRID.HTEX_STRID_MONEY_TABLE_AUTOJUMP)
                {
                    // A param1 of 0 is passed to the recommendation dialog as a flag; the table
                    // case passes QuickSeat as its callback, while the queue case below passes the
                    // return to the hall.
                    DialogMgr.RecommendRoomOrTable(this.QuickSeat, null, msg.param1 == 0, true);
                }
                else if (msg.StrId == EM_HTEX_STRID.HTEX_STRID_MONEY_TABLEQUEUE_AUTOJUMP)
                {
                    DialogMgr.RecommendRoomOrTable(CommonManager.EnterHallFromTable, null, msg.param1 == 0, false);
                }
                else if (msg.StrId == EM_HTEX_STRID.HTEX_STRID_MONEY_AUTORECHARGE)
                {
                    // A param1 of 1 passes the message's money delta; any other value passes 0
                    // with the last flag set.
                    if (msg.param1 == 1)
                    {
                        CommonManager.ShowRecommendRecharge(this, msg.DeltaMoney, false);
                    }
                    else
                    {
                        CommonManager.ShowRecommendRecharge(this, 0, true);
                    }
                }
                else
                {
                    // Any other money hint shows its text as a toast.
                    ToastMgr.Show(msg.HintString);
                }
            }
        }

        /// <summary>
        /// Closes the waiting dialog and tells the player the connection timed out.
        /// </summary>
        private void OnFindSeatTimeOut(NotifyType type)
        {
            if (!IsShowing())
            {
                return;
            }
            DialogMgr.HideWaiting();
            ToastMgr.Show("连接超时，请稍后再试");
        }

        /// <summary>
        /// Level 0 shows the room name. Level n shows TableSettings[n − 1], so level 2 reads index
        /// 1, and its entry cost is the sit-down minimum plus the service fee.
        /// </summary>
        private void OnUpdateTitle(int level)
        {
            if (!IsShowing())
            {
                return;
            }

            if (level != 0)
            {
                TableSetting setting = mTableModel.TableSettings[level - 1];
                // For example, a minimum of 5000 plus a fee of 200 shows 5200, formatted by
                // GetMoneyWan.
                int fee = setting.iMinSitDownMoney + setting.iServiceFee;
                this.mReffer.GameName.text = HelperConfig.Get("table_limit", Contants.GetTableLevelChnName(level), HelperFormat.GetMoneyWan(fee, false));
            }
            else
            {
                this.mReffer.GameName.text = PermanentModel.CurrentRoom != null ? PermanentModel.CurrentRoom.server_name : string.Empty;
            }
        }

        /// <summary>
        /// Unlike most handlers this runs even when the view is hidden; it closes the waiting
        /// dialog and scrolls to the found table.
        /// </summary>
        private void OnFindSeatSuccess(Hashtable data)
        {
            DialogMgr.HideWaiting();
            // Table numbers are 1-based, so table 3 becomes list index 2; the hashtable values
            // must be boxed ints, or the casts throw.
            int table = (int)data["table"];
            int chair = (int)data["chair"];

            int index = 0;
            index = table - 1;

            // Clears the range-changed callback before moving the list.
            this.mReffer.LoopScrollRect.SetItemRangeChangedCallBack(null);
            this.CenterToIndex(index);

            // The table and chair opened here come from the model's FindSeatInfo, not from the
            // hashtable.
            if (mTableModel.FindSeatInfo.Found)
            {
                table_data tbData = HallLogic.m_tableDataManager.GetTableData((ushort)mTableModel.FindSeatInfo.Table);

                if (HelperScene.TableSceneControl != null)
                {
                    // Opens the found table and chair through the table scene as a table click,
                    // passing the lock state and the server's subscribe-seat and queue
                    // capabilities.
                    HelperScene.TableSceneControl.OnClickTable(false, tbData.IsLocked(), tbData, mTableModel.FindSeatInfo.Chair, HallLogic.m_tableDataManager.m_GameServerInfo.IsSubscribeSeatGame(), HallLogic.m_tableDataManager.m_GameServerInfo.CanQuene());
                }
            }
        }

        /// <summary>
        /// Only closes the waiting dialog; the failure itself shows nothing here.
        /// </summary>
        private void OnFindSeatFail(NotifyType type)
        {
            DialogMgr.HideWaiting();
        }

        /// <summary>
        /// Takes the model, clears the seat-search flags, refills the list and centers it on the
        /// chosen table. mInited stays false when there are no table settings, so a later INIT
        /// notification can try again.
        /// </summary>
        private void OnInitView(TableModel model)
        {
            if (!IsShowing() || this.mInited)
            {
                return;
            }
            this.mTableModel = model;
            mTableModel.FindSeatInfo.Found = false;
            TableModel.Singleton.FindSeatInfo.ShowAvatar = false;
            int autoMovePos = GetCenterToIndex();
            this.RefreshTables(true, true, autoMovePos);
            if (this.mTableModel.TableSettings.Count < 1)
            {
                return;
            }
            this.mInited = true;
        }

        /// <summary>
        /// Returns a 1-based table id, or the last selected one. For listed games, when the player
        /// is not coming back from a game scene or Loading, it scans the settings from the highest
        /// level down and returns the iMinTableId of the first level the player can afford. With
        /// entry costs 1000, 5000 and 20000 and 8000 gold, it returns the first table of the 5000
        /// level.
        /// </summary>
        private int GetCenterToIndex()
        {
            BaseSubGame game = JYHallModel.Singleton.CurSelectSubGame;
            if (this.mGameIdsList.Contains(game.GameId))
            {
                if (!HelperScene.LastIsGameScene() && HelperScene.LastSceneName != "Loading")
                {
                    if (this.mTableModel.TableSettings != null && this.mTableModel.TableSettings.Count > 0)
                    {
                        for (int i = this.mTableModel.TableSettings.Count - 1; i >= 0; i--)
                        {
                            if (PermanentModel.SelfInfo.Gold >= (this.mTableModel.TableSettings[i].iMinSitDownMoney + this.mTableModel.TableSettings[i].iServiceFee))
                            {
                                return this.mTableModel.TableSettings[i].iMinTableId;
                            }
                        }
                        // If no level is affordable, it falls back to the last selected table.
                        return TableModel.Singleton.CurSelectTableId;
                    }
                    return TableModel.Singleton.CurSelectTableId;
                }
                return TableModel.Singleton.CurSelectTableId;
            }
            return TableModel.Singleton.CurSelectTableId;
        }

        public void OnRefreshView(TableModel model)
        {
            if (!this.IsShowing())
            {
                return;
            }
            this.mTableModel = model;
            int autoMovePos = GetCenterToIndex();

            this.RefreshTables(false, false, autoMovePos);
        }

        /// <summary>
        /// When refill is set, all cells are rebuilt from the normal-section tables; otherwise
        /// existing cells are only redrawn. The list scrolls only when autoMove is set and the id
        /// is non-zero, so OnRefreshView never scrolls and an id of 0 means the list stays where it
        /// is.
        /// </summary>
        private void RefreshTables(bool refill, bool autoMove, int autoMoveToIndex)
        {
            if (refill)
            {
                this.mReffer.LoopScrollRect.totalCount = this.mTableModel.GetTableDatasBySection(SectionType.Normal).Count;
                this.mReffer.LoopScrollRect.SetObjectsToFill<table_data>(this.mTableModel.GetTableDatasBySection(SectionType.Normal));
                this.mReffer.LoopScrollRect.RefillCells();
            }
            else
            {
                this.mReffer.LoopScrollRect.RefreshCells();
            }

            if (autoMove && autoMoveToIndex != 0)
            {
                // Converts the 1-based table id to a list index.
                this.CenterToIndex(autoMoveToIndex - 1);
            }
        }

        /// <summary>
        /// Two-seat layouts pass 0.7 to ChangeToCell and every other layout passes 0.85.
        /// </summary>
        private void CenterToIndex(int index)
        {
            if (maxSeat == 2)
            {
                this.mReffer.LoopScrollRect.ChangeToCell(index, 0.7f);
            }
            else
            {
                this.mReffer.LoopScrollRect.ChangeToCell(index, 0.85f);
            }
        }

        /// <summary>
        /// Starts a seat search without showing the waiting dialog, unlike QuickStart and Queue.
        /// </summary>
        private void QuickSeat()
        {
            this.DoTask(TaskType.TABLE_QUCIK_FIND_SEAT);
        }

        /// <summary>
        /// The waiting dialog appears only when DoTask returns true.
        /// </summary>
        private void QuickStart()
        {
            if (this.DoTask(TaskType.TABLE_QUCIK_SATRT))
            {
                DialogMgr.ShowWaiting();
            }
        }

        /// <summary>
        /// As with QuickStart, the waiting dialog appears only when DoTask returns true.
        /// </summary>
        private void Queue()
        {
            if (this.DoTask(TaskType.TABLE_QUEUE))
            {
                DialogMgr.ShowWaiting();
            }
        }
    }
}
