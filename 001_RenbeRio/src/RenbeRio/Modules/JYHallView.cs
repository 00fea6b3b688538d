/*
 * Runs the lobby screen. OnCreate subscribes to model and server notifications, and OnClose
 * removes each of those subscriptions. Each time the view becomes active, it rebuilds the game
 * icon grid, the activity carousel and the user header. Button clicks are routed by GameObject
 * name to other views. Game slots come from a resource pool keyed on the lowercase English game
 * name plus the game id; they are tracked in mGameSlots and returned to the pool before every
 * rebuild. Many handlers return early unless IsShowing() is true, and then read current values
 * from PermanentModel or HallLogic instead of from the message. Two timer handles are shared:
 * mActivityTimer for the carousel and id for the succour request, and both are killed when the
 * view goes inactive.
 */
using DG.Tweening;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using RenbeRio.ReConnect;
using LitJson;
using Eldeto.Common;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Modules {
    /// <summary> 大厅视图 </summary>
    public class JYHallView : ZalnoDex {
        /// <summary>
        /// Widget references, cached from the prefab in OnCreate. Almost every other method
        /// dereferences it, so OnCreate has to run before any of them.
        /// </summary>
        private UIHallViewRef_New mRef; //组件

        /// <summary>
        /// Slots now in the game grid. InitGameList fills it, ReleaseCommonGameSlots empties it and
        /// pools the objects, and GetSlotByGameId searches it.
        /// </summary>
        private List<UIHallGameItem> mGameSlots = new List<UIHallGameItem>(); //游戏列表
        /// <summary>
        /// Its count decides how many page dots InitGameDots keeps active. A count of zero or one
        /// means no dots are needed.
        /// </summary>
        private List<SingleScreenGamesInfo> mSingleScreenGamesInfo = new List<SingleScreenGamesInfo>();
        /// <summary>
        /// Set once in OnCreate from the grid layout. For example, a cell height of 200 and a
        /// vertical spacing of 20 give 200*2 + 20 + 10 = 430.
        /// </summary>
        private float mGamesHeight = 0; //游戏块高度
        private List<GridLayoutGroup> mSingleScreenGrids = new List<GridLayoutGroup>();
        /// <summary>
        /// Page dot toggles, taken from the pool on demand by InitGameDots. Later calls reuse them
        /// and hide the extra ones; they are never removed from the list.
        /// </summary>
        private List<Toggle> mDotsToggles = new List<Toggle>();
        /// <summary>
        /// Handle of the pending carousel wait started in CenterActivity. It is killed before each
        /// restart and on deactivation, so at most one scroll is ever scheduled.
        /// </summary>
        private uint mActivityTimer;
        /// <summary>
        /// Handle of the 5-step succour countdown started by Succour. It is killed by OnGetSuccour,
        /// OnActive(false), OnDestroy and by the next Succour call.
        /// </summary>
        private uint id;
        private bool mAdaptedCorrectly;
        /// <summary>
        /// Activity dot toggles, grown on demand by InitActivityDots. They join
        /// ActivityDotToggleGroup and are hidden rather than removed when the count shrinks.
        /// </summary>
        private List<Toggle> mActiviyDotsToggles = new List<Toggle>();

        public JYHallView(string name) : base(name) {

        }

        /// <summary>
        /// Each AddNotifyHandler below has a matching DelNotifyHandler in OnClose with the same
        /// notify type and generic argument. A subscription added here needs its removal added
        /// there too, or the handler would stay registered after the view closes.
        /// </summary>
        public override void OnCreate() {
            Controller = HallController.Singleton;
            mRef = mPrefab.GetComponent<UIHallViewRef_New>();
            this.AddNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);
            AddNotifyHandler(NotifyType.HALL_UPDATE_SCORE, OnUpdateScore);
            AddNotifyHandler(NotifyType.HALL_UPDATE_USERINFO, OnUpdateUserInfo);
            this.AddNotifyHandler<_MS_MSG_Cash_Resp>(NotifyType.UPDATE_CASH, OnUpdateCash);

            this.AddNotifyHandler<bool>(NotifyType.REFRESH_MAINVIEW_ACTIVITY_REDPOINT, UpdateMoreActivityState);//活动小红点

            this.AddNotifyHandler<bool>(NotifyType.REFRESH_RED_POINT, OnRefreshRedPoint);//邮件
            this.AddNotifyHandler<TUserInfoRequesResult>(NotifyType.MODIFY_USERHEAD_RESULT, OnModifyUserHeadResult);     //修改头像结果
            AddNotifyHandler(NotifyType.BIND_WECHAT_SUCCESS_UPDATE_BASE_INFO, OnBindWechatSuccessUpdateBaseInfo);
            AddNotifyHandler(NotifyType.UPDATE_WEALTH, OnUpdateWealth);
            this.AddNotifyHandler<Json_GetSuccourResp>(NotifyType.SUCCOUR_RESP, OnGetSuccour);

            //更新头像框
            this.AddNotifyHandler<WPServer_ChangeLogo_Resp>(NotifyType.CHANGE_AVATAR_FRAME, OnChangeAvatarFrameResult);

            AddNotifyHandler(NotifyType.UPDATE_THIRD_AVATAR, OnUpdateThirdAvatar);
            this.AddNotifyHandler<Json_BindWechatResp>(NotifyType.BIND_WECHAT_RESP, OnBindWechatResp);

            this.AddNotifyHandler<Json_RenameResp>(NotifyType.RENAME_RESULT, OnReNameResp);

            this.AddNotifyHandler<WP_WPServer_Hint_Msg_Ex>(NotifyType.HINT_MSG_EX, OnHintMsgEx);

            this.AddNotifyHandler<Update_UserNewVIPInfo_Res>(NotifyType.UPDATE_NEW_VIP_INFO, OnUpdateNewVipInfo);

            // This picks the OnRefreshRedPoint overload that takes Json_AvatarFrameResp, chosen by
            // the generic argument. It is not the bool overload used for mail.
            this.AddNotifyHandler<Json_AvatarFrameResp>(NotifyType.GET_AVATAR_FRAME_LIST, OnRefreshRedPoint);

            AddNotifyHandler(NotifyType.REFRESH_AVATARFRAME_RED_POINT, OnRefreshAvatarFrameRedPoint);
            // Two rows of cells plus one gap between them, plus a fixed offset of 10.
            mGamesHeight = mRef.GamesGrid.cellSize.y * 2 + mRef.GamesGrid.spacing.y * 1 + 10; //每行 x 类型  row行 ，spaceY 纵向间隔，10 是偏移量，修改的话从这里修改

            // The mail red point stays hidden until a REFRESH_RED_POINT notification arrives with
            // true.
            mRef.MailRedPoint.SetActive(false);

            JYCouponTaskModel.Singleton.Load();     //加载静态数据

            Transform btnsParent = mPrefab.transform.Find("Top/Btns").transform;

            // When debug info asks to hide the rank, the sign button is shown and the rank button
            // hidden, whatever the user's status.
            if(PermanentModel.DebugInfo != null && PermanentModel.DebugInfo.HideRank) {
                mRef.BtnSign.SetActive(true);
                UtilGameObject.SetActiveself(mRef.BtnRank, false);
            } else {
                // Outside that debug case, the sign button is visible only for users whose
                // IsRicherUser is false.
                bool isRicherUser = PermanentModel.SelfInfo.IsRicherUser;
                mRef.BtnSign.SetActive(!isRicherUser);
                UtilGameObject.SetActiveself(mRef.BtnRank, isRicherUser);
                UtilGameObject.SetActiveself(mRef.BtnRank, true);
            }
        }

        /// <summary>
        /// Unhooks CenterActivity from the centering component found on the activity scroll rect,
        /// so callbacks stop reaching a destroyed view. It also stops a pending succour countdown.
        /// </summary>
        public override void OnDestroy() {
            base.OnDestroy();

            HelperCountdown.Kill(id);
            //ScrollRect释放
            if(mRef.ActivityScrollRect != null) {
                HorizontalCenterOnChild onChild = mRef.ActivityScrollRect.GetComponent<HorizontalCenterOnChild>();
                if(onChild != null) {
                    onChild.onCenter -= CenterActivity;
                }
            }
        }

        /// <summary>
        /// On the lobby, the escape key opens the quit-app dialog.
        /// </summary>
        protected override void RegistEscapeKey() {
            RegisterEscapeKey(false, () => {
                DialogMgr.ShowQuitAppDialog();
            });
        }

        /// <summary>
        /// Removes every handler registered in OnCreate, then clears the activity cells and unhooks
        /// CenterActivity from mRef.OnChild. The carousel only exists while the view is open.
        /// </summary>
        public override void OnClose() {
            this.DelNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);
            DelNotifyHandler(NotifyType.HALL_UPDATE_SCORE, OnUpdateScore);
            DelNotifyHandler(NotifyType.HALL_UPDATE_USERINFO, OnUpdateUserInfo);
            this.DelNotifyHandler<_MS_MSG_Cash_Resp>(NotifyType.UPDATE_CASH, OnUpdateCash);

            this.DelNotifyHandler<bool>(NotifyType.REFRESH_MAINVIEW_ACTIVITY_REDPOINT, UpdateMoreActivityState);//活动小红点

            this.DelNotifyHandler<bool>(NotifyType.REFRESH_RED_POINT, OnRefreshRedPoint);//邮件
            this.DelNotifyHandler<TUserInfoRequesResult>(NotifyType.MODIFY_USERHEAD_RESULT, OnModifyUserHeadResult);//修改头像结果
            DelNotifyHandler(NotifyType.BIND_WECHAT_SUCCESS_UPDATE_BASE_INFO, OnBindWechatSuccessUpdateBaseInfo);
            DelNotifyHandler(NotifyType.UPDATE_WEALTH, OnUpdateWealth);
            this.DelNotifyHandler<WPServer_ChangeLogo_Resp>(NotifyType.CHANGE_AVATAR_FRAME, OnChangeAvatarFrameResult);
            this.DelNotifyHandler<Json_GetSuccourResp>(NotifyType.SUCCOUR_RESP, OnGetSuccour);
            DelNotifyHandler(NotifyType.UPDATE_THIRD_AVATAR, OnUpdateThirdAvatar);
            this.DelNotifyHandler<Json_BindWechatResp>(NotifyType.BIND_WECHAT_RESP, OnBindWechatResp);
            this.DelNotifyHandler<Json_RenameResp>(NotifyType.RENAME_RESULT, OnReNameResp);

            this.DelNotifyHandler<WP_WPServer_Hint_Msg_Ex>(NotifyType.HINT_MSG_EX, OnHintMsgEx);

            this.DelNotifyHandler<Update_UserNewVIPInfo_Res>(NotifyType.UPDATE_NEW_VIP_INFO, OnUpdateNewVipInfo);

            this.DelNotifyHandler<Json_AvatarFrameResp>(NotifyType.GET_AVATAR_FRAME_LIST, OnRefreshRedPoint);

            DelNotifyHandler(NotifyType.REFRESH_AVATARFRAME_RED_POINT, OnRefreshAvatarFrameRedPoint);

            if(mRef.ActivityScrollRect != null) {
                mRef.ActivityScrollRect.ClearCells();

                if(mRef.OnChild != null) {
                    mRef.OnChild.onCenter -= CenterActivity;
                }
            }
        }

        /// <summary>
        /// On activation it resets the activity scroll position and cells, requests fresh score and
        /// user info, refreshes mail state, and rebuilds the games, activities, buttons and header.
        /// It then raises REFRESH_MAINVIEW_ACTIVITY_REDPOINT with the current model flags, which is
        /// the notification UpdateMoreActivityState handles.
        /// </summary>
        public override void OnActive(bool v) {
            if(v) {
                mRef.ActivityScrollRect.content.anchoredPosition = Vector2.zero;
                mRef.ActivityScrollRect.ClearCells();
                // On deactivation the succour countdown is killed without re-enabling the button.
                // The button is turned back on here so a request cut off by hiding the view does
                // not leave it disabled.
                mRef.Btn_succour.enabled = true;
                DoTask(TaskType.HALL_UPDATE_SCORE);
                DoTask(TaskType.HALL_UPDATE_USERINFO);
                JYMailController.Singleton.DoTask(TaskType.REFRESH_READ_POINT);
                InitGameList();
                InitCustomActivity();
                InitBtn();
                UpdateUserState();
                mRef.Avatar_New.SetActive(CommonManager.CalNewAvatarFrame());
                ActivityController.Singleton.Notify<bool>(NotifyType.REFRESH_MAINVIEW_ACTIVITY_REDPOINT, ActivityModel.Singleton.ActivityMainTabRedPointNeedShow || ActivityModel.Singleton.NewsMainTabRedPointNeedShow);
            } else {
                // On deactivation it stops the carousel timer and the succour countdown, halts
                // centering, unhooks the center callback and drops the activity cells. The next
                // activation then rebuilds from scratch.
                HelperTimer.Kill(mActivityTimer);
                HelperCountdown.Kill(id);
                if(mRef.OnChild != null) {
                    mRef.OnChild.Centering = false;
                    mRef.OnChild.onCenter -= CenterActivity;
                }

                if(mRef.ActivityScrollRect != null) {
                    mRef.ActivityScrollRect.ClearCells();
                }
            }
        }

        /// <summary>
        /// With unread mail, the red point is shown and the mail image switches to the "trans"
        /// sprite. Otherwise it shows "Btn_email". Both sprites come from CommonLandAtlas.
        /// </summary>
        private void OnRefreshRedPoint(bool isShow) {
            UtilGameObject.SetActiveself(mRef.MailRedPoint, isShow);
            if(isShow) {
                UtilAtlas.SetSpriteName(mRef.MailImage, "trans", "CommonLandAtlas", true);
            } else {
                UtilAtlas.SetSpriteName(mRef.MailImage, "Btn_email", "CommonLandAtlas", true);
            }
        }

        /// <summary>
        /// Shows the avatar "new" badge only when CommonManager.CalNewAvatarFrame returns true.
        /// </summary>
        private void OnRefreshAvatarFrameRedPoint(NotifyType type) {
            mRef.Avatar_New.SetActive(CommonManager.CalNewAvatarFrame());
        }

        /// <summary>
        /// Unlike the bool overload, this one checks IsShowing first. An avatar frame list that
        /// arrives while the view is hidden leaves the badge unchanged.
        /// </summary>
        private void OnRefreshRedPoint(Json_AvatarFrameResp msg) {
            if (!IsShowing())
                return;
            mRef.Avatar_New.SetActive(CommonManager.CalNewAvatarFrame());
        }

        #region 游戏

        /// <summary>
        /// Turns on only the dot whose position matches the centered page. For example, index 2
        /// with four dots sets dot 2 on and dots 0, 1 and 3 off.
        /// </summary>
        private void ChildOnCenter(GameObject centerChild, int index, int total) {
            DebugLog.Log("ChildOnCenter : centerChild {0},index {1},total {2}", centerChild.name, index, total);
            for(int key = 0; key < mDotsToggles.Count; key++) {
                mDotsToggles[key].isOn = (key == index);
            }
        }

        /// <summary>
        /// minCount is 0 when there are zero or one pages, so no dot is needed. The loop runs up to
        /// the larger of the existing dot count and minCount. For example, 3 pages and 1 existing
        /// dot give maxCount 3: dots 1 and 2 are created and dot 0 is switched on.
        /// </summary>
        private void InitGameDots() {
            int minCount = mSingleScreenGamesInfo.Count <= 1 ? 0 : mSingleScreenGamesInfo.Count;
            int maxCount = Mathf.Max(mDotsToggles.Count, minCount);
            for(int i = 0; i < maxCount; i++) {
                if(i < mSingleScreenGamesInfo.Count) {
                    // This index is past the end of the list, so a new dot comes from the pool, is
                    // parented under GameItemScrollDot and named after its index.
                    if(i > mDotsToggles.Count - 1) {
                        GameObject obj = ResourcePools.Instance.GetObjectFromPool("Dot", "Prefabs/UISlots/");
                        obj.transform.SetParent(mRef.GameItemScrollDot);
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                        obj.name = i.ToString();
                        UtilGameObject.SetActiveself(obj, true);
                        mDotsToggles.Add(obj.GetComponent<Toggle>());
                    }

                    mDotsToggles[i].isOn = (i == 0);
                } else {
                    // Dots beyond the page count are hidden, not returned to the pool, so later
                    // calls can reuse them.
                    UtilGameObject.SetActiveself(mDotsToggles[i].gameObject, false);
                }
            }
        }

        /// <summary>
        /// The share button shows only when WeChat is installed. The official-account button
        /// follows DebugInfo.ShowAddMe in the game-city channel and is hidden there when there is
        /// no debug info. In every other channel it is shown.
        /// </summary>
        private void InitBtn() {
            bool isHasWeChat = HelperPlatform.HasWeChatInstalled();
            UtilGameObject.SetActiveself(mRef.Btn_share.gameObject, isHasWeChat);
            if(UtilPartUrl.IsGameCityChannel) {  
                if(PermanentModel.DebugInfo != null) {
                    UtilGameObject.SetActiveself(mRef.Btn_wechatOffical, PermanentModel.DebugInfo.ShowAddMe);
                } else {
                    UtilGameObject.SetActiveself(mRef.Btn_wechatOffical, false);
                }
            } else {
                UtilGameObject.SetActiveself(mRef.Btn_wechatOffical, true);
            }
        }

        /// <summary>
        /// Rebuilds the game grid. It releases the old slots, sorts the server list by order id,
        /// keeps only nodes that have a prefab, creates a pooled slot for each, then binds sub-game
        /// download state, the click handler and the press-scale effect.
        /// </summary>
        public void InitGameList() {
            // Old slots go back to the pool first, so repeated rebuilds do not stack duplicate
            // icons in the grid.
            ReleaseCommonGameSlots();
            List<GameNode> sortedGameNodeInfos = SCMGameList.Singleton.GetServers();
            // With an empty server list, the whole game scroll area is hidden and nothing is
            // built.
            if(sortedGameNodeInfos.Count <= 0) {
                UtilGameObject.SetActiveself(mRef.ScrollRect.gameObject, false);
                DebugLog.LogErr("SCMGameList GetServers is empty!");
                return;
            }
            // Ascending byOrderID. List.Sort is not stable, so nodes with equal order ids may come
            // out in any relative order.
            sortedGameNodeInfos.Sort(delegate (GameNode a, GameNode b) {
                return a.byOrderID.CompareTo(b.byOrderID);
            });

            List<GameNode> gameNodes = new List<GameNode>();
            // With the debug flag on, a sports quiz node with id 60001 and order 255 is added
            // after sorting. It therefore always comes last among the nodes that pass the prefab
            // filter.
            if(PermanentModel.DebugInfo != null && PermanentModel.DebugInfo.ShowSportsQuiz) {
                GameNode newGameNode = new GameNode() {
                    byOrderID = 255,
                    gameID = 60001,
                    strClassName = Eldeto.Common.Utils.Utf8StringToUtf8Bytes("SportQuiz"),
                    strName = Eldeto.Common.Utils.Utf8StringToUtf8Bytes("赛事竞猜"),
                };
                sortedGameNodeInfos.Add(newGameNode);
            }
            // A node is kept only when a prefab named after its lowercase GameEName, "_" and
            // gameID exists under Prefabs/Games/ in "Games". For example, GameEName "Fish" with id
            // 101 is looked up as "fish_101". CreateGameSlot uses the same key for the pool.
            for(int i = 0; i < sortedGameNodeInfos.Count; i++) {
                string gameItemName = StringUtils.Contact(sortedGameNodeInfos[i].GameEName.ToLower(), "_", sortedGameNodeInfos[i].gameID);
                bool isPrefabNull = Singleton<ResourceManager>.Instance.PrefabIsNull(gameItemName, "Prefabs/Games/", "Games");
                DebugLog.Log("isPrefabNull:{0},{1}", isPrefabNull, gameItemName);
                if(isPrefabNull) {
                    continue;
                }
                gameNodes.Add(sortedGameNodeInfos[i]);
            }

            // A null slot means CreateGameSlot caught and logged an exception. That game is
            // skipped and the rest are still built.
            foreach(var item in gameNodes) {
                UIHallGameItem slot = CreateGameSlot(item, mRef.GamesGrid.transform);
                if(slot == null) {
                    continue;
                }

                mGameSlots.Add(slot);
                
                // The icon sprite name is "GameIcon_" followed by the id, e.g. "GameIcon_101".
                string iconName = StringUtils.Contact("GameIcon_", item.gameID);
                slot.SetGameInfo(item.GameCName, iconName, EM_HallGameItemType.Single);
                // This must match the PkgName that CreateGameSlot stores on the slot:
                // "com.solravan." plus the lowered GameEName. OnClickGame reads the slot's copy,
                // and the sub-game and download checks here use this one.
                string pkgName = StringUtils.Contact("com.solravan.", item.GameEName.ToLower());
                // The sports quiz entry skips sub-game binding and the download check, because
                // OnClickGame opens it as a web view instead of a sub-game.
                if(item.gameID != 60001) {
                    BaseSubGame subGame = Singleton<SubGameFactory>.Instance.GetSubGame(pkgName);
                    if(subGame != null) {
                        // Points the sub-game's download progress at this slot.
                        // ReleaseCommonGameSlots detaches it through
                        // RemoveDownloadProgressCallBack before the slot returns to the pool.
                        subGame.DownloadingProgress.SetCallBack(slot.UpdateDownloadProgress, slot.EnableAnim);
                        slot.SetSubGame(subGame);
                    }

                    bool isNeedDownload;
                    Singleton<SubGameManager>.Instance.GameCheckNeedDownload(pkgName, item, out isNeedDownload, false);

                    //当吃存在游戏的时候直接进入游戏时没有刷新当前选中游戏为null,导致当前游戏模块挂了还可以继续下注
                    JYHallModel.Singleton.SelectGamePkgName = string.Empty;
                    // These resets run for every non-quiz slot, so no sub-game stays selected
                    // after a rebuild. OnClickGame reads CurSelectSubGame only after GameCheck
                    // returns true, and logs an error when it is still null.
                    JYHallModel.Singleton.CurSelectSubGame = null;
                    JYHallModel.Singleton.SelectGameId = 0;

                    DebugLog.Log("{0}| {1} need Download ({2})", TAG, pkgName, isNeedDownload);

                    //需要下载，则不显示小动画，反之显示
                    if(isNeedDownload) {
                        slot.DisableAnim();
                    } else {
                        slot.EnableAnim();
                    }
                }
                UtilGameObject.SetActiveself(slot.gameObject, true);

                // The slot and node are passed as click arguments in this order. OnClickGame reads
                // them back as args[0] and args[1].
                Singleton<HelperClick>.Instance.AddOnClickEvent(slot.gameObject, OnClickGame, slot, item);

                // Press shrinks the icon and release restores it, through OnGameIconPress.
                OnPressListener.Get(slot.gameObject).onDown = delegate (GameObject go, UnityEngine.EventSystems.BaseEventData data) {
                    OnGameIconPress(slot.gameObject, true);
                };
                OnPressListener.Get(slot.gameObject).onUp = delegate (GameObject go, UnityEngine.EventSystems.BaseEventData data) {
                    OnGameIconPress(slot.gameObject, false);
                };
            }
        }

        /// <summary>
        /// Both directions tween over 0.1, to 0.95 of full size on press and back to 1 on release.
        /// </summary>
        private void OnGameIconPress(GameObject obj, bool press) {
            if(press) {
                obj.transform.DOScale(Vector3.one * 0.95f, 0.1f);
            }else {
                obj.transform.DOScale(Vector3.one * 1f, 0.1f);
            }
        }

        private void ReleaseCommonGameSlots() {
            // Each slot has its click handler and download callback removed before it goes back to
            // the pool. A reused pooled object therefore carries no handlers from this view.
            for(int i = mGameSlots.Count - 1; i >= 0; i--) {
                Singleton<HelperClick>.Instance.RemoveOnClickEvent(mGameSlots[i].gameObject);
                mGameSlots[i].RemoveDownloadProgressCallBack();
                ResourcePools.Instance.ReturnObjectToPool(mGameSlots[i].gameObject);
            }
            mGameSlots.Clear();
        }

        /// <summary>
        /// Linear scan that returns the first slot with the given id. It returns null when no slot
        /// matches, for example when the game was filtered out for lacking a prefab.
        /// </summary>
        public UIHallGameItem GetSlotByGameId(ushort gameId) {
            for(int i = 0; i < mGameSlots.Count; i++) {
                if(mGameSlots[i].GameID == gameId) {
                    return mGameSlots[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the game prefab from the pool under the same key InitGameList checked, parents it
        /// under the grid with identity position and scale, and sets PkgName, GameID and the
        /// animation. Any exception is logged with the game name and null is returned.
        /// </summary>
        private UIHallGameItem CreateGameSlot(GameNode gameInfo, Transform parent) {
            try {
                string gameEName = gameInfo.GameEName.ToLower();
                string gameItemName = StringUtils.Contact(gameEName, "_", gameInfo.gameID);
                DebugLog.Log("CreateGameSlot: gameid = {0},gameItemName={1}", gameInfo.gameID, gameItemName);
                GameObject gameItem = ResourcePools.Instance.GetObjectFromPool(gameItemName, "Prefabs/Games/", true, 1, false, "Games");

                DebugLog.Log("gameItem   " + gameItem.name);

                gameItem.transform.SetParent(parent);
                gameItem.transform.localPosition = Vector3.zero;
                gameItem.transform.localScale = Vector3.one;

                // The object is renamed to the order id, a space and the English name, e.g. "3
                // Fish", so the hierarchy shows sort order.
                gameItem.name = StringUtils.Contact(gameInfo.byOrderID, " ", gameInfo.GameEName);

                UIHallGameItem slot = gameItem.GetComponent<UIHallGameItem>();
                DebugLog.Log("slot   " + slot.name);
                slot.PkgName = StringUtils.Contact("com.solravan.", gameEName);
                slot.GameID = gameInfo.gameID;
                slot.InitAnim();
                return slot;
            } catch(System.Exception e) {
                DebugLog.LogException("JYHallView|CreateGameSlot| exp:{0}", e, gameInfo.GameEName);
            }

            return null;
        }

        protected void OnClickGame(params object[] args) {
            //引用后，args[0] 会为空值，这里增加判断
            if(null == args || args.Length <= 1)
                return;

            // The casts rely on the argument order set in AddOnClickEvent in InitGameList.
            var slot = (UIHallGameItem)args[0];
            var gameNode = (GameNode)args[1];
            string pkgName = slot.PkgName;
            DebugLog.Log("OnClickGame : {0}，{1}", pkgName, slot.GameID);
            // A click event with the game id is recorded before any branching, so every click is
            // counted whatever follows.
            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.SUBGAME, BuryingID.EM_ButtonId.HALL_enter_game, "扩展参数：游戏id", slot.GameID);

            // The sports quiz takes its part id from PartIdConfig, stores it on ActivityModel, and
            // opens the full-screen web view.
            if (gameNode.gameID == 60001) {
                string partId = HelperConfig.Load("PartIdConfig").GetString("PartId_SportsQuiz");
                ActivityModel.Singleton.ActivityDetailPartId = partId;
                Singleton<UIViewManager>.Instance.ShowUI<ActivityDetailView>("Panel_WebViewFullScreen", false);
            }else {
                bool isNeedDownload;
                // isNeedDownload is only consulted when GameCheck returns false. True here means
                // the sub-game can open, and the selected sub-game is taken from JYHallModel.
                if (Singleton<SubGameManager>.Instance.GameCheck(pkgName, gameNode, out isNeedDownload, true)) {
                    BaseSubGame subGame = JYHallModel.Singleton.CurSelectSubGame;
                    if (subGame == null) {
                        DebugLog.LogErr("CurSelectSubGame is Null:{0}", pkgName);
                        return;
                    }
                    CommonManager.EventBuryingPoint<ushort>(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.SUBGAME, BuryingID.EM_EventId.SUBGAME_click_game_icon_show_next, BuryingID.EM_ViewId.HALL, "扩展参数：游戏id", slot.GameID);
                    Singleton<SubGameManager>.Instance.ShowNextView(subGame);
                } else if (isNeedDownload) {
                    CommonManager.EventBuryingPoint<ushort>(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.SUBGAME, BuryingID.EM_EventId.SUBGAME_click_game_icon_need_download, BuryingID.EM_ViewId.HALL, "扩展参数：游戏id", slot.GameID);
                    BaseSubGame subGame = Singleton<SubGameFactory>.Instance.GetSubGame(pkgName);
                    Singleton<SubGameManager>.Instance.DownloadWithTip(slot, subGame);
                } else if (Singleton<SubGameManager>.Instance.IsDownloading) {
                    CommonManager.EventBuryingPoint<ushort>(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.SUBGAME, BuryingID.EM_EventId.SUBGAME_click_game_icon_downloading, BuryingID.EM_ViewId.HALL, "扩展参数：游戏id", slot.GameID);
                } else {
                    CommonManager.EventBuryingPoint<ushort>(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.SUBGAME, BuryingID.EM_EventId.SUBGAME_click_game_icon_other_error, BuryingID.EM_ViewId.HALL, "扩展参数：游戏id", slot.GameID);
                }
            }
        }

        #endregion

        /// <summary>
        /// Bind_flag is visible exactly when the argument is true. UpdateUserState passes true
        /// while WeChat is not bound.
        /// </summary>
        private void StartMove(bool isPlaying) {
            mRef.Bind_flag.gameObject.SetActive(isPlaying);
        }

        /// <summary>
        /// Shows or hides both the game scroll rect and the whole view prefab. Whatever show is, it
        /// returns the world position of ScreenGridPrefab through the out parameter.
        /// </summary>
        public void SetGamesVisable(bool show, out Vector3 gameCenter) {
            UtilGameObject.SetActiveself(mRef.ScrollRect.gameObject, show);
            UtilGameObject.SetActiveself(mPrefab, show);
            gameCenter = mRef.ScreenGridPrefab.transform.position;
        }

        /// <summary>
        /// Does not use returnToHall. It refreshes the games, score, user info and header state,
        /// but not the activities or buttons that OnActive also rebuilds.
        /// </summary>
        private void OnReDrawView(bool returnToHall) {
            if (!IsShowing()) return;
            this.InitGameList();
            this.DoTask(TaskType.HALL_UPDATE_SCORE);
            this.DoTask(TaskType.HALL_UPDATE_USERINFO);
            UpdateUserState();
        }

        private void OnHintMsgEx(WP_WPServer_Hint_Msg_Ex msg) {
            if (!IsShowing()) return;
        }

        private void OnUpdateNewVipInfo(Update_UserNewVIPInfo_Res msg) {
            if (!IsShowing()) return;
            // Only the discount bit of iUpdateflag triggers a refresh. It reuses OnUpdateWealth
            // with a placeholder notify type, so gold and coupon animate to their current model
            // values.
            if((msg.iUpdateflag & (int)EM_Update_UserNewVIPInfo.EM_Update_UserNewVIPInfo_Discount) != 0) {
                OnUpdateWealth(NotifyType.NOTIFY_ALL_NO_PARAM);
            }
        }

        /// <summary>
        /// Filters the model's activities, fills the carousel with the remaining ones, and starts
        /// the auto-scroll. With nothing left it clears and hides the carousel. A null model list
        /// returns before anything is touched.
        /// </summary>
        private void InitCustomActivity() {
            List<ActivityInfo> allActivity = ActivityModel.Singleton.CustomActivities;
            if(allActivity == null) {
                return;
            }
            List<ActivityInfo> mainTabActivity = null;
            for(int i = 0; i < allActivity.Count; i++) {
                //绑定提现前判断
                if(allActivity[i].IsInBlackList && !PermanentModel.SelfInfo.IsRicherUser) {
                    continue;
                }
                //通过userinfo里是否绑定微信判断
                if(allActivity[i].ActivityType == EM_ActivityType.BindWechat && PermanentModel.SelfInfo.IsBindWechat) {
                    continue;
                }
                // The list is created lazily, so a null list after the loop means no activity
                // passed the filters.
                if(mainTabActivity == null) {
                    mainTabActivity = new List<ActivityInfo>();
                }
                mainTabActivity.Add(allActivity[i]);
            }

            if (mainTabActivity == null || mainTabActivity.Count <= 0) {
                mRef.ActivityScrollRect.ClearCells();

                UtilGameObject.SetActiveself(mRef.ActivityScrollRect.gameObject, false);
                return;
            }

            UtilGameObject.SetActiveself(mRef.ActivityScrollRect.gameObject, true);

            // totalCount is set before the data and the refill, so the scroll rect knows how many
            // cells to build.
            mRef.ActivityScrollRect.totalCount = mainTabActivity.Count;
            mRef.ActivityScrollRect.SetObjectsToFill<ActivityInfo>(mainTabActivity);
            mRef.ActivityScrollRect.RefillCells();

            // Removing before adding keeps exactly one subscription across repeated activations.
            mRef.OnChild.onCenter -= CenterActivity;
            mRef.OnChild.onCenter += CenterActivity;

            mRef.OnChild.ResetCenterChild();

            // RefillCells may produce no child cells. In that case the auto-scroll is not started.
            if(mRef.ActivityScrollRect.content.childCount <= 0) {
                return;
            }
            // The first cell is centered by hand to start the carousel timer, since no centering
            // callback has fired yet.
            CenterActivity(mRef.ActivityScrollRect.content.GetChild(0).gameObject, 0, mainTabActivity.Count);
        }

        /// <summary>
        /// With one or zero activities there is no auto-scroll. Otherwise it waits 3 through
        /// HelperTimer and then scrolls to the centered item's Index, finishing with OnEndScroll
        /// and setting Centering. Each call kills the previous wait first.
        /// </summary>
        private void CenterActivity(GameObject centerChild, int index, int total) {
            if (total <= 1) {
                return;
            }
            UIActivityItem_Ref item = centerChild.GetComponent<UIActivityItem_Ref>();
            if(item == null) {
                return;
            }

            HelperTimer.Kill(mActivityTimer);
            mActivityTimer = HelperTimer.Wait(3, delegate {
                // When the wait fires while centering is in progress, that scroll step is skipped.
                if(!mRef.OnChild.Centering) {
                    mRef.ActivityScrollRect.CarouselSrollToCell(item.Index, item.GetComponent<RectTransform>(), delegate {
                        mRef.OnChild.OnEndScroll();
                        mRef.OnChild.Centering = true;
                    });
                }
            });
        }

        /// <summary>
        /// Hides the whole dot grid for one or zero items. Otherwise it creates dots up to
        /// totalCount, hides the extra ones and switches on dot 0. For example, totalCount 3 with 5
        /// existing dots hides dots 3 and 4.
        /// </summary>
        private void InitActivityDots(int totalCount) {
            if(totalCount <= 1) {
                UtilGameObject.SetActiveself(mRef.ActivityDotGrid.gameObject, false);
                return;
            }
            UtilGameObject.SetActiveself(mRef.ActivityDotGrid.gameObject, true);
            //先将所有的都回收 然后再进行激活
            for(int i = 0, length = Mathf.Max(mActiviyDotsToggles.Count, totalCount); i < length; i++) {
                if(i >= mActiviyDotsToggles.Count) {
                    GameObject obj = ResourcePools.Instance.GetObjectFromPool("Dot", "Prefabs/UISlots/");
                    obj.transform.SetParent(mRef.ActivityDotGrid.transform);
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                    obj.name = i.ToString();
                    UtilGameObject.SetActiveself(obj, true);
                    Toggle toggle = obj.GetComponent<Toggle>();
                    toggle.group = mRef.ActivityDotToggleGroup;
                    mActiviyDotsToggles.Add(toggle);
                } else if(i >= totalCount) {
                    UtilGameObject.SetActiveself(mActiviyDotsToggles[i].gameObject, false);
                }
                // isOn is written for every index, hidden dots included, so only dot 0 ends up
                // selected.
                mActiviyDotsToggles[i].isOn = (i == 0);
            }
        }
        
        /// <summary>
        /// Bind state is read from HallLogic.m_selfinfo. Bind_flag, WechatSetGray.Gray,
        /// Btn_Wechat.interactable and the image's raycastTarget all take the negated bind flag.
        /// Bound users get the third-party avatar URL plus nickname and VIP; others get the default
        /// SetAvatar.
        /// </summary>
        private void UpdateUserState() {
            StartMove(!HallLogic.m_selfinfo.IsBindWechat);
            mRef.WechatSetGray.Gray = !HallLogic.m_selfinfo.IsBindWechat;
            mRef.Btn_Wechat.interactable = !HallLogic.m_selfinfo.IsBindWechat;
            mRef.Btn_WechatImage.raycastTarget = !HallLogic.m_selfinfo.IsBindWechat;
            if(HallLogic.m_selfinfo.IsBindWechat) {
                mRef.Top.SetThirdAvatar(HallLogic.m_selfinfo.ThirdAvatarUrl);
                mRef.Top.SetInfo(PermanentModel.SelfInfo.Nickname, PermanentModel.SelfInfo.CurVipLv, PermanentModel.SelfInfo.IsValidVip);
            } else {
                mRef.Top.SetAvatar();
            }
        }

        /// <summary>
        /// The message body is not read. It logs the model's gold and delegates to OnUpdateScore
        /// with a placeholder type.
        /// </summary>
        private void OnUpdateCash(_MS_MSG_Cash_Resp msg) {
            if(!IsShowing()) {
                return;
            }
            DebugLog.Log("{0},OnUpdateCash: Gold = {1}", TAG, PermanentModel.SelfInfo.Gold);
            OnUpdateScore(NotifyType.NOTIFY_ALL_NO_PARAM);
        }

        /// <summary>
        /// Sets gold and coupon directly, without animation. OnUpdateWealth is the animated path.
        /// </summary>
        private void OnUpdateScore(NotifyType type) {
            if(!IsShowing()) {
                return;
            }
            mRef.Top.SetGold(PermanentModel.SelfInfo.Gold);
            mRef.Top.SetCoupon(PermanentModel.SelfInfo.Coupon);
        }

        private void OnUpdateUserInfo(NotifyType type) {
            if (!IsShowing()) return;
            mRef.Top.SetInfo(PermanentModel.SelfInfo.Nickname, PermanentModel.SelfInfo.CurVipLv, PermanentModel.SelfInfo.IsValidVip);
            mRef.Top.SetAvatarFrame(GetAvatarFrame());
        }

        /// <summary>
        /// The activity button animation and its red point switch on and off together.
        /// </summary>
        private void UpdateMoreActivityState(bool show) {
            if(!IsShowing()) {
                return;
            }
            if (show) {
                mRef.ActivityBtnAnim.Play();
            } else {
                mRef.ActivityBtnAnim.Stop();
            }
            UtilGameObject.SetActiveself(mRef.ActivityRedPoint, show);
        }

        /// <summary>
        /// A failed avatar change leaves the header untouched.
        /// </summary>
        private void OnModifyUserHeadResult(TUserInfoRequesResult requestResult) {
            if (!IsShowing())
                return;

            if (requestResult.Success)
            {
                mRef.Top.SetAvatar();
            }
        }

        private void OnBindWechatSuccessUpdateBaseInfo(NotifyType type) {
            if (!IsShowing())
                return;
            this.UpdateUserState();
        }

        private void OnUpdateWealth(NotifyType type) {
            if(!IsShowing()) {
                return;
            }
            // The tween setters animate the header numbers toward the model's current gold and
            // coupon.
            mRef.Top.SetGoldTween(PermanentModel.SelfInfo.Gold);
            mRef.Top.SetCouponTween(PermanentModel.SelfInfo.Coupon);
        }

        private void OnChangeAvatarFrameResult(WPServer_ChangeLogo_Resp msg) {
            if (IsShowing()) {
                mRef.Top.SetAvatarFrame(GetAvatarFrame());
            }
        }

        private void OnUpdateThirdAvatar(NotifyType type) {
            if (IsShowing()) {
                UpdateUserState();
            }
        }

        /// <summary>
        /// An AvatarFrameId of 0 maps to the default frame "700". Any other id is used as its
        /// decimal string, e.g. 12 becomes "12".
        /// </summary>
        private string GetAvatarFrame() {
            string avatarFrame = string.Empty;

            if(HallLogic.m_selfinfo.AvatarFrameId == 0) {
                avatarFrame = "700";
            } else {
                avatarFrame = HallLogic.m_selfinfo.AvatarFrameId.ToString();
            }

            return avatarFrame;
        }

        private void OnGetSuccour(Json_GetSuccourResp msg) {
            // The waiting dialog, countdown and button are reset before the IsShowing check. A
            // reply that arrives while the view is hidden still re-enables the succour button.
            DialogMgr.HideWaiting();
            HelperCountdown.Kill(id);
            mRef.Btn_succour.enabled = true;
            if(!IsShowing()) {
                return;
            }
            // On success it clears the no-gold toast flag and formats "succour_tip" with GoldNum
            // and LeftTimes. SuccourView is initialised with that text and the amount.
            if(msg.Result == EM_SuccourResp.Success) {
                JYSuccourMoneyModel.Singleton.IsShowNoGoldToast = false;
                string succourStr = HelperConfig.Get("succour_tip", msg.GoldNum, msg.LeftTimes);
                Singleton<UIViewManager>.Instance.ShowUI<SuccourView>("Panel_Succour", false).InitData(succourStr, msg.GoldNum);
            } else {
                switch(msg.Result) {
                    // When the user already has enough gold, a confirm dialog offers recharge.
                    // Accepting clears the view stack before opening the shop.
                    case EM_SuccourResp.GoldEnough:
                        string limitStr = HelperConfig.Get("succour_over_limit");
                        DialogMgr.ShowCommonConfirmView(limitStr, delegate () {
                            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SUCCOUR, BuryingID.EM_ViewId.SHOP, BuryingID.EM_ButtonId.SUCCOUR_click_goto_recharge, "救济超出次数，玩家点击了立即充值按钮");
                            Singleton<UIViewManager>.Instance.StackClean();
                            Singleton<UIViewManager>.Instance.ShowUI<JYShopView>("Panel_VipRecharge", false);
                        }, null, "立即充值");
                        break;
                    case EM_SuccourResp.TimesOver: //达到最大次数（不能领取）
                        ToastMgr.Show(HelperConfig.Get("succour_enough"));
                        break;
                    case EM_SuccourResp.NotBindWechat: //未绑定微信（不能领取）
                        ToastMgr.Show(HelperConfig.Get("noBindWechat"));
                        break;
                    // Any other result shows the server's ErrorStr as a toast.
                    default:
                        ToastMgr.Show(msg.ErrorStr);
                        break;
                }
            }
        }

        /// <summary>
        /// A successful bind only hides Bind_flag here. The gray and interactable state of the
        /// WeChat button is changed only by UpdateUserState.
        /// </summary>
        private void OnBindWechatResp(Json_BindWechatResp msg) {
            if (!IsShowing())
                return;

            if(msg.Success) {
                StartMove(false);
            }
        }

        private void OnReNameResp(Json_RenameResp msg) {
            if (!IsShowing())
                return;

            if(!msg.Success)
                return;

            // The new name is read from PermanentModel, not from the response, so the model has to
            // be updated before this notification fires.
            mRef.Top.UserName.text = PermanentModel.SelfInfo.Nickname;
        }

        /// <summary> 外部露出金币 </summary>
        public GameObject GetGold() {
            return mRef.GoldIcon;
        }

        /// <summary> 外部露出抵扣券 </summary>
        public GameObject GetCoupon() {
            return mRef.CouponIcon;
        }

        /// <summary> 外部调用控制Gold大小变化 </summary>
        public void PlayGoldNumScaleTween() {
            // Enlarges to 1.3 times over 0.5, then shrinks back over 0.3, for about 0.8 in all.
            mRef.GoldNum.transform.DOScale(Vector3.one * 1.3f, 0.5f).OnComplete(delegate () {
                mRef.GoldNum.transform.DOScale(Vector3.one, 0.3f);
            });
        }

        /// <summary> 外部调用控制Coupon大小变化 </summary>
        public void PlayCouponNumScaleTween() {
            // Same enlarge-and-restore pattern as the gold number, applied to the coupon number.
            mRef.CouponNum.transform.DOScale(Vector3.one * 1.3f, 0.5f).OnComplete(delegate () {
                mRef.CouponNum.transform.DOScale(Vector3.one, 0.3f);
            });
        }

        #region 点击事件
        /// <summary>
        /// Routes by the clicked object's name, with no default case. Renaming a button in the
        /// prefab silently disconnects it. Several names share a case, and "Button_SignIn" and
        /// "Button_About" do nothing.
        /// </summary>
        public override void OnClick(GameObject obj, UnityEngine.EventSystems.BaseEventData eventData) {
            switch(obj.name) {
                case "Btn_rankUnitTest":
                    Launcher.TestUnitRank();
                    break;
                case "Button_SignIn":
                    break;
                //分享
                case "Btn_share":   //分享
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.SHARE, BuryingID.EM_ButtonId.HALL_open_share);
                    Singleton<UIViewManager>.Instance.ShowUI<ShareView>("Panel_Share", false);
                    break;
                //活动中心
                case "Button_Activity":
                case "Btn_hd":   //活动中心
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.ACTIVITY, BuryingID.EM_ButtonId.HALL_open_activity);
                    Singleton<UIViewManager>.Instance.ShowUI<ActivityView>("Panel_Activity", false);
                    break;
                //微信公众号
                case "Btn_wechatOffical":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.WECHATOFFICAL, BuryingID.EM_ButtonId.HALL_open_wechatoffical);
                    Singleton<UIViewManager>.Instance.StackClean();
                    Singleton<UIViewManager>.Instance.ShowUI<WechatOfficalView>("Panel_WechatOffical", false);
                    break;
                //商城
                case "Btn_shop":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.RECHARGE, BuryingID.EM_ButtonId.HALL_open_recharge);
                    // The lobby is pushed onto the view manager's stack before the shop opens. The
                    // coupon exchange and add-gold paths do the same.
                    Singleton<UIViewManager>.Instance.Push(this);
                    Singleton<UIViewManager>.Instance.ShowUI<JYShopView>("Panel_VipRecharge", false);
                    break;
                //用户中心
                case "Button_UserCenter":
                case "Button_Avatar":
                case "Button_ThirdAvatar":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.USERINFO, BuryingID.EM_ButtonId.HALL_open_userinfo);
                    Singleton<UIViewManager>.Instance.ShowUI<JYUserInfoView>("Panel_UserCenter", false).Init(this);
                    break;
                //优惠券
                case "Btn_coupon":
                case "Btn_dh":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.COUPON_EXCHANGE, BuryingID.EM_ButtonId.HALL_open_couponexchange);
                    Singleton<UIViewManager>.Instance.Push(this);
                    Singleton<UIViewManager>.Instance.ShowUI<CouponExchangeView>("Panel_CouponExchange", false);
                    break;
                //设置
                case "Btn_set":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.SETTING, BuryingID.EM_ButtonId.HALL_open_setting);
                    Singleton<UIViewManager>.Instance.ShowUI<SettingView>("Panel_LobbySetting", false);
                    break;
                //保险箱
                case "Button_SafeBox":
                case "Btn_bank":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.BANK, BuryingID.EM_ButtonId.HALL_open_bank);

                    // Without debug info, the VIP threshold comes from config "banklevel_limit"
                    // through int.Parse, which throws if that value is not an integer. With debug
                    // info, DebugInfo.BankLimit is used. Both paths then apply the same match-room
                    // and password checks.
                    if(PermanentModel.DebugInfo == null) {
                        //如果等级不符合要求
                        if(PermanentModel.SelfInfo.CurVipLv < int.Parse(HelperConfig.Get("banklevel_limit"))) {
                            DialogMgr.ShowCommonConfirmView(HelperConfig.Get("safebox_open_vip_limit_level", (object)int.Parse(HelperConfig.Get("banklevel_limit"))), delegate () {
                                Singleton<UIViewManager>.Instance.ShowUI<JYVipView>("Panel_Vip", false);
                            }, null, "查看特权");
                            return;
                        }
                        // The safe box is refused while in a table scene during a match room.
                        if(HelperScene.CurrentIsTableScene() && PermanentModel.IsMatchRoom) {
                            ToastMgr.Show(HelperConfig.Get("safebox_match_room"));
                            return;
                        }
                        //是否设置密码
                        if(!TSingleton<TSafeBox>.Singleton.IsPwdSetted) {
                            Singleton<UIViewManager>.Instance.ShowUI<SafeboxPswSetLandView>("Panel_SafeBoxPwdSet", false);
                        } else {
                            Singleton<UIViewManager>.Instance.ShowUI<SafeBoxLandView>("Panel_SafeBoxLand", false);
                        }
                    }else {
                        //如果等级不符合要求
                        if(PermanentModel.SelfInfo.CurVipLv < PermanentModel.DebugInfo.BankLimit) {
                            DialogMgr.ShowCommonConfirmView(HelperConfig.Get("safebox_open_vip_limit_level", PermanentModel.DebugInfo.BankLimit), delegate () {
                                Singleton<UIViewManager>.Instance.ShowUI<JYVipView>("Panel_Vip", false);
                            }, null, "查看特权");
                            return;
                        }
                        if(HelperScene.CurrentIsTableScene() && PermanentModel.IsMatchRoom) {
                            ToastMgr.Show(HelperConfig.Get("safebox_match_room"));
                            return;
                        }
                        //是否设置密码
                        if(!TSingleton<TSafeBox>.Singleton.IsPwdSetted) {
                            Singleton<UIViewManager>.Instance.ShowUI<SafeboxPswSetLandView>("Panel_SafeBoxPwdSet", false);
                        }else {
                            Singleton<UIViewManager>.Instance.ShowUI<SafeBoxLandView>("Panel_SafeBoxLand", false);
                        }
                    }
                    break;
                //反馈
                case "Button_Feedback":
                    Singleton<UIViewManager>.Instance.ShowUI<FeedbackView>("Panel_Feedback", false);
                    break;
                case "Button_About":
                    break;
                //微信绑定
                case "Button_wechat":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.BINDWECHAT, BuryingID.EM_ButtonId.HALL_open_bindwechat);
                    Singleton<UIViewManager>.Instance.ShowUI<WechatBindView>("Panel_BindWechat", false);
                    break;
                case "Btn_email":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.MAIL, BuryingID.EM_ButtonId.HALL_open_mail);
                    Singleton<UIViewManager>.Instance.ShowUI<JYMailView>("Panel_Mail", false);
                    break;
                //签到
                case "Btn_qd":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.SIGN, BuryingID.EM_ButtonId.HALL_open_sign);
                    Singleton<UIViewManager>.Instance.ShowUI<JYSignView>("Panel_Sign", false);
                    break;
                case "Btn_rank"://排行榜
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.RANK, BuryingID.EM_ButtonId.HALL_open_rank);
                    Singleton<UIViewManager>.Instance.ShowUI<JYRankView>("Panel_Rank", false);
                    break;
                //救济金
                case "Btn_succour":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.SUCCOUR, BuryingID.EM_ButtonId.HALL_open_succour);
                    Succour();
                    break;
                //金币
                case "Add_goldBtn":
                case "Jb_bg":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.ADDGOLD, BuryingID.EM_ButtonId.HALL_open_shop);
                    Singleton<UIViewManager>.Instance.Push(this);
                    Singleton<UIViewManager>.Instance.ShowUI<JYShopView>("Panel_VipRecharge", false);
                    break;
                //抵扣券
                case "Add_quanBtn":
                case "Quan_bg":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.ADDCOUPON, BuryingID.EM_ButtonId.HALL_open_coupontask);
                    Singleton<UIViewManager>.Instance.ShowUI<JYCouponTaskView>("Panel_CouponTask", false);
                    break;
            }
        }

        /// <summary>
        /// An unbound account gets a toast and the WeChat bind view, and no request is sent.
        /// Otherwise the previous countdown is killed and a 5-step one started, the button is
        /// disabled, and the SUCCOUR task is sent. The countdown's completion re-enables the button
        /// and shows "client_timeout" unless OnGetSuccour kills it first.
        /// </summary>
        private void Succour() {
            if(!PermanentModel.SelfInfo.IsBindWechat) {
                ToastMgr.Show(HelperConfig.Get("succour_not_bindwechat"));
                Singleton<UIViewManager>.Instance.ShowUI<WechatBindView>("Panel_BindWechat", false);
                return;
            }
            HelperCountdown.Kill(id);
            id = HelperCountdown.Begin(5, "Time", null, null, delegate () {
                mRef.Btn_succour.enabled = true;
                HelperCountdown.Kill(id);
                ToastMgr.Show(HelperConfig.Get("client_timeout"));
            });
            // Disabling the button until the reply or the timeout blocks duplicate requests.
            mRef.Btn_succour.enabled = false;
            DoTask(TaskType.SUCCOUR);
        }
        #endregion
    }
}
