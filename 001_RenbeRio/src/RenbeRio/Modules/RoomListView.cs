/*
 * Drives the room-selection screen for the sub-game currently chosen in the hall model. It shows
 * one of two layouts: the kind panel, where the gold, score and match buttons appear one after
 * another, or a random-match grid built from one prefab per room kind. mViewType records which
 * layout is up, and the back button uses it to choose between reloading the Hall scene and falling
 * back to the kind panel. Clicks on rooms run after a 0.1 s wait, and the notifications subscribed
 * in OnCreate and removed in OnClose are ignored while the view is hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using Lunity;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace RenbeRio.Modules
{
    /// <summary>
    /// Screen that lets the player pick a room category or a random-match room kind for the
    /// selected sub-game.
    /// </summary>
    public class RoomListView : ZalnoDex
    {
        /// <summary>
        /// Which layout is showing: CurrencyKind is the panel under NormalRoomParent, RMKind the
        /// grid under MatchRoomParent.
        /// </summary>
        public enum EM_RoomViewType
        {
            CurrencyKind,
            RMKind
        }

        /// <summary>
        /// Written by InitKindRoomsInfo and InitRMRoomsInfo and read by OnClickBackBtn; it holds
        /// its default, CurrencyKind, until one of them runs.
        /// </summary>
        private RoomListView.EM_RoomViewType mViewType;

        /// <summary>
        /// Component on the view's prefab holding the transforms this view toggles and fills;
        /// fetched once in OnCreate and used by almost every method.
        /// </summary>
        private UIRoomViewRef mReffer;

        /// <summary>
        /// Filled by InitMainRoomView with the normal rooms RoomManager can still resolve, sorted
        /// by orderId.
        /// </summary>
        private List<ServerRoom> mAvailableRooms = new List<ServerRoom>();

        /// <summary>
        /// Timer handle passed to HelperTimer.Kill when the view closes or is hidden.
        /// </summary>
        private uint mTimer;

        /// <summary>
        /// Items built by InitRMRoomsInfo, kept so OnRefreshRoomUsers can update their user counts;
        /// it is cleared whenever either layout is built and when the view closes.
        /// </summary>
        private List<UIRoomKindItem_Ref> mRoomKindItems = new List<UIRoomKindItem_Ref>();

        public RoomListView(string name) : base(name)
        {
        }

        /// <summary>
        /// Runs once when the view is created: caches the reference component, binds the hall
        /// controller, subscribes three notification handlers and wires press scaling on the three
        /// kind buttons. The clicks themselves arrive through OnClick, keyed by object name.
        /// </summary>
        public override void OnCreate()
        {
            this.mReffer = base.mPrefab.GetComponent<UIRoomViewRef>();
            this.Controller = HallController.Singleton;
            base.AddNotifyHandler<bool>(NotifyType.REDRAW_VIEW, new NotifyHandler<bool>(this.OnReDrawView));
            base.AddNotifyHandler(NotifyType.REFRESH_SERVERROOM_USERS, new NotifyHandler<NotifyType>(this.OnRefreshRoomUsers));
            base.AddNotifyHandler<WP_WPServer_Hint_Msg_Ex>(NotifyType.HINT_MSG_EX, new NotifyHandler<WP_WPServer_Hint_Msg_Ex>(this.OnHintMsgEx));
            // Each button gets a down handler that shrinks it and an up handler that restores it;
            // these are assignments, so they replace any handler already set on the listener.
            EventTriggerListener.Get(this.mReffer.GoldRoomTrans.gameObject).onDown = delegate(GameObject go, BaseEventData data)
            {
                this.OnRoomPress(this.mReffer.GoldRoomTrans, true);
            };
            EventTriggerListener.Get(this.mReffer.ScoreRoomTrans.gameObject).onDown = delegate(GameObject go, BaseEventData data)
            {
                this.OnRoomPress(this.mReffer.ScoreRoomTrans, true);
            };
            EventTriggerListener.Get(this.mReffer.MatchRoomTrans.gameObject).onDown = delegate(GameObject go, BaseEventData data)
            {
                this.OnRoomPress(this.mReffer.MatchRoomTrans, true);
            };
            EventTriggerListener.Get(this.mReffer.GoldRoomTrans.gameObject).onUp = delegate(GameObject go, BaseEventData data)
            {
                this.OnRoomPress(this.mReffer.GoldRoomTrans, false);
            };
            EventTriggerListener.Get(this.mReffer.ScoreRoomTrans.gameObject).onUp = delegate(GameObject go, BaseEventData data)
            {
                this.OnRoomPress(this.mReffer.ScoreRoomTrans, false);
            };
            EventTriggerListener.Get(this.mReffer.MatchRoomTrans.gameObject).onUp = delegate(GameObject go, BaseEventData data)
            {
                this.OnRoomPress(this.mReffer.MatchRoomTrans, false);
            };
        }

        /// <summary>
        /// Mirrors OnCreate by removing the same three notification handlers, and drops the kind
        /// items so later user-count refreshes cannot reach them.
        /// </summary>
        public override void OnClose()
        {
            HelperTimer.Kill(this.mTimer);
            this.mRoomKindItems.Clear();
            base.DelNotifyHandler<bool>(NotifyType.REDRAW_VIEW, new NotifyHandler<bool>(this.OnReDrawView));
            base.DelNotifyHandler(NotifyType.REFRESH_SERVERROOM_USERS, new NotifyHandler<NotifyType>(this.OnRefreshRoomUsers));
            base.DelNotifyHandler<WP_WPServer_Hint_Msg_Ex>(NotifyType.HINT_MSG_EX, new NotifyHandler<WP_WPServer_Hint_Msg_Ex>(this.OnHintMsgEx));
        }

        /// <summary>
        /// On show, requests user counts for the selected game, shows the user info panel bound to
        /// this view and builds the room layout. On hide, kills the timer and hides that panel
        /// again.
        /// </summary>
        public override void OnActive(bool v)
        {
            if (v)
            {
                BaseSubGame curSelectSubGame = JYHallModel.Singleton.CurSelectSubGame;
                base.DoTask(TaskType.HALL_UPDATE_USER_CNT, curSelectSubGame.GameId);
                Singleton<UIViewManager>.Instance.ShowUI<UserSimpleLandView>("Panel_UserSimpleLand", false).Init(this);
                this.InitRooms();
            }
            else
            {
                HelperTimer.Kill(this.mTimer);
                Singleton<UIViewManager>.Instance.HideUI<UserSimpleLandView>("Panel_UserSimpleLand", false);
            }
        }

        /// <summary>
        /// Destroys every child of the random-match grid, walking from the last index to the first.
        /// If an exception occurs it is logged and the remaining children are left in place.
        /// </summary>
        private void ReleaseKindRooms()
        {
            if (this.mReffer.MatchRoomgGrid.childCount > 0)
            {
                try
                {
                    for (int i = this.mReffer.MatchRoomgGrid.childCount - 1; i >= 0; i--)
                    {
                        UnityEngine.Object.Destroy(this.mReffer.MatchRoomgGrid.GetChild(i).gameObject);
                    }
                }
                catch (Exception ex)
                {
                    DebugLog.LogException("ReleaseKindRooms fail:", ex, new object[0]);
                }
            }
        }

        /// <summary>
        /// Chooses the layout. The random-match grid is tried first when the current room has
        /// random-match info and the previous scene was a game scene or the Table scene. It is also
        /// tried when the game has random-match rooms and only gold rooms, with no experience room.
        /// Whenever InitRMRoomsInfo finds no random-match data, the code falls through to the kind
        /// panel.
        /// </summary>
        private void InitRooms()
        {
            RandomMatchRoomInfo rMMatchRoomInfo = HallLogicApi.GetRMMatchRoomInfo(HallLogic.CurrentRoomId);
            if (rMMatchRoomInfo != null && (HelperScene.LastIsGameScene() || HelperScene.LastSceneName == "Table") && this.InitRMRoomsInfo())
            {
                return;
            }
            BaseSubGame curSelectSubGame = JYHallModel.Singleton.CurSelectSubGame;
            if (!curSelectSubGame.HasExperienceRoom && curSelectSubGame.OnlyGoldRoom && curSelectSubGame.HasRMRoom && this.InitRMRoomsInfo())
            {
                return;
            }
            this.InitKindRoomsInfo();
        }

        /// <summary>
        /// Switches to the kind panel and empties the item list, so user-count refreshes stop
        /// touching random-match items. Grid children are not destroyed here; InitRMRoomsInfo
        /// releases them the next time it builds.
        /// </summary>
        private void InitKindRoomsInfo()
        {
            this.mViewType = RoomListView.EM_RoomViewType.CurrencyKind;
            this.mRoomKindItems.Clear();
            UtilGameObject.SetActiveself(this.mReffer.MatchRoomParent.gameObject, false);
            UtilGameObject.SetActiveself(this.mReffer.NormalRoomParent.gameObject, true);
            this.FilterRoomType();
        }

        /// <summary>
        /// Hides all three kind buttons, then collects the ones whose room type exists for this
        /// game, in the order gold, score, match, and hands them to a coroutine that reveals them.
        /// Example: a game with money and match rooms only shows gold after 0.1 s and match after
        /// 0.2 s, while score stays hidden.
        /// </summary>
        private void FilterRoomType()
        {
            BaseSubGame curSelectSubGame = JYHallModel.Singleton.CurSelectSubGame;
            Dictionary<EM_RoomType, List<ServerRoom>> roomsTypeDicByGameId = BaseSingleton<RoomManager>.Instance.GetRoomsTypeDicByGameId((ushort)curSelectSubGame.GameId);
            // With no room data the method returns before hiding anything, so the buttons keep
            // whatever visibility they had.
            if (roomsTypeDicByGameId == null || roomsTypeDicByGameId.Count <= 0)
            {
                DebugLog.LogErr("RoomView(Game:{0}) : has no RoomsTypeDicByGameId", new object[]
                {
                    curSelectSubGame.GameId
                });
                return;
            }
            UtilGameObject.SetActiveself(this.mReffer.GoldRoomTrans.gameObject, false);
            UtilGameObject.SetActiveself(this.mReffer.ScoreRoomTrans.gameObject, false);
            UtilGameObject.SetActiveself(this.mReffer.MatchRoomTrans.gameObject, false);
            List<Transform> list = new List<Transform>();
            if (roomsTypeDicByGameId.ContainsKey(EM_RoomType.EM_RoomType_Money))
            {
                list.Add(this.mReffer.GoldRoomTrans);
            }
            if (roomsTypeDicByGameId.ContainsKey(EM_RoomType.EM_RoomType_Score))
            {
                list.Add(this.mReffer.ScoreRoomTrans);
            }
            if (roomsTypeDicByGameId.ContainsKey(EM_RoomType.EM_RoomType_TMatch))
            {
                list.Add(this.mReffer.MatchRoomTrans);
            }
            Singleton<TaskManager>.Instance.CreatTask(this.DelayShowRoom(0.1f, list), true, null);
        }

        /// <summary>
        /// Waits delayTime before each activation, so the n-th button appears n × delayTime after
        /// the task starts; an empty list finishes at once.
        /// </summary>
        private IEnumerator DelayShowRoom(float delayTime, List<Transform> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                yield return new WaitForSeconds(delayTime);
                UtilGameObject.SetActiveself(list[i].gameObject, true);
            }
        }

        /// <summary>
        /// Tweens the transform to 95% scale over 0.1 s while pressed and back to full size over
        /// 0.1 s on release.
        /// </summary>
        private void OnRoomPress(Transform trans, bool press)
        {
            if (press)
            {
                trans.DOScale(Vector3.one * 0.95f, 0.1f);
            }
            else
            {
                trans.DOScale(Vector3.one * 1f, 0.1f);
            }
        }

        /// <summary>
        /// Routes a click on a kind button and first records a click statistic for it. Score and
        /// gold enter the single room directly when exactly one exists, and otherwise enter by game
        /// id with the matching room type. Match opens the match room list panel. A type this game
        /// does not have does nothing.
        /// </summary>
        private void OnRoomClick(EM_RoomType type)
        {
            BaseSubGame curSelectSubGame = JYHallModel.Singleton.CurSelectSubGame;
            Dictionary<EM_RoomType, List<ServerRoom>> roomsTypeDicByGameId = BaseSingleton<RoomManager>.Instance.GetRoomsTypeDicByGameId((ushort)curSelectSubGame.GameId);
            if (roomsTypeDicByGameId == null || roomsTypeDicByGameId.Count <= 0)
            {
                DebugLog.LogErr("OnRoomClick(Game:{0}) : has no RoomsTypeDicByGameId", new object[]
                {
                    curSelectSubGame.GameId
                });
                return;
            }
            if (roomsTypeDicByGameId.ContainsKey(type))
            {
                switch (type)
                {
                    case EM_RoomType.EM_RoomType_Score:
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ROOM_LIST, BuryingID.EM_ViewId.ROOM, BuryingID.EM_ButtonId.ROOM_score_game, string.Empty);
                        if (roomsTypeDicByGameId[type].Count == 1)
                        {
                            CommonManager.DoEnterRoom((ushort)roomsTypeDicByGameId[type][0].server_id);
                            return;
                        }
                        CommonManager.DoEnterRoomByGameId((ushort)curSelectSubGame.GameId, EM_EnterRoomType.ScoreRoom, EM_EnterRoomMethod.EnterRoom);
                        return;
                    case EM_RoomType.EM_RoomType_Money:
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ROOM_LIST, BuryingID.EM_ViewId.ROOM, BuryingID.EM_ButtonId.ROOM_gold_game, string.Empty);
                        // When random-match data exists, a gold click only switches to the
                        // random-match layout; no room is entered.
                        if (this.InitRMRoomsInfo())
                        {
                            return;
                        }
                        if (roomsTypeDicByGameId[type].Count == 1)
                        {
                            CommonManager.DoEnterRoom((ushort)roomsTypeDicByGameId[type][0].server_id);
                            return;
                        }
                        CommonManager.DoEnterRoomByGameId((ushort)curSelectSubGame.GameId, EM_EnterRoomType.GoldRoom, EM_EnterRoomMethod.EnterRoom);
                        return;
                    case EM_RoomType.EM_RoomType_TMatch:
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ROOM_LIST, BuryingID.EM_ViewId.ROOM, BuryingID.EM_ButtonId.ROOM_match_game, string.Empty);
                        Singleton<UIViewManager>.Instance.ShowUI<MatchRoomListView>("Panel_MatchRoomList", false);
                        return;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the game has no random-match data. Otherwise it
        /// switches layouts, destroys the old grid children and creates one item per room kind, in
        /// the sorted dictionary's key order. Kinds whose prefab fails to load are skipped, and
        /// true is returned even if none loaded.
        /// </summary>
        private bool InitRMRoomsInfo()
        {
            BaseSubGame curSelectSubGame = JYHallModel.Singleton.CurSelectSubGame;
            SortedDictionary<EM_RoomKind, RandomMatchRoomInfo> rMGameInfoByGameId = BaseSingleton<RoomManager>.Instance.GetRMGameInfoByGameId(curSelectSubGame.GameId);
            if (rMGameInfoByGameId != null)
            {
                this.mViewType = RoomListView.EM_RoomViewType.RMKind;
                UtilGameObject.SetActiveself(this.mReffer.MatchRoomParent.gameObject, true);
                UtilGameObject.SetActiveself(this.mReffer.NormalRoomParent.gameObject, false);
                this.mRoomKindItems.Clear();
                this.ReleaseKindRooms();
                foreach (KeyValuePair<EM_RoomKind, RandomMatchRoomInfo> current in rMGameInfoByGameId)
                {
                    // Example: a kind whose integer value is 3 loads the prefab Room_3 from
                    // Prefabs/UISlots/, and the instance below is named 3.
                    GameObject gameObject = Singleton<ResourceManager>.Instance.LoadPrefab("Room_" + (int)current.Key, "Prefabs/UISlots/", string.Empty);
                    if (gameObject != null)
                    {
                        GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(gameObject);
                        // SetParent keeps the world position, so the local scale and position are
                        // reset afterwards to place the item at the grid's origin.
                        gameObject2.transform.SetParent(this.mReffer.MatchRoomgGrid);
                        gameObject2.transform.localScale = Vector3.one;
                        gameObject2.transform.localPosition = Vector3.zero;
                        gameObject2.name = ((int)current.Key).ToString();
                        UIRoomKindItem_Ref component = gameObject2.GetComponent<UIRoomKindItem_Ref>();
                        component.SetInfo(current.Value);
                        this.mRoomKindItems.Add(component);
                        // gameObject2 is declared inside the loop, so each lambda captures its own
                        // item and scales only that item.
                        OnPressListener.Get(gameObject2).onDown = delegate(GameObject goo, BaseEventData data)
                        {
                            this.OnRoomPress(gameObject2.transform, true);
                        };
                        OnPressListener.Get(gameObject2).onUp = delegate(GameObject goo, BaseEventData data)
                        {
                            this.OnRoomPress(gameObject2.transform, false);
                        };
                        // The click payload is this kind's info followed by the whole dictionary;
                        // OnRandomMatchRoomClick(object[]) unpacks them in that order.
                        Singleton<HelperClick>.Instance.AddOnClickEvent(gameObject2, new Action<object[]>(this.OnRandomMatchRoomClick), new object[]
                        {
                            current.Value,
                            rMGameInfoByGameId
                        });
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Acts only while the view is showing, and then only when returnToHall is true, by
        /// reloading the Hall scene.
        /// </summary>
        private void OnReDrawView(bool returnToHall)
        {
            if (!base.IsShowing())
            {
                return;
            }
            if (returnToHall)
            {
                HelperScene.LoadScenes("Hall");
            }
        }

        /// <summary>
        /// Asks every random-match item to update its user count; in the kind layout the list is
        /// empty, so nothing happens.
        /// </summary>
        private void OnRefreshRoomUsers(NotifyType type)
        {
            if (!base.IsShowing())
            {
                return;
            }
            if (this.mRoomKindItems != null)
            {
                for (int i = 0; i < this.mRoomKindItems.Count; i++)
                {
                    this.mRoomKindItems[i].UpdateUserCnt();
                }
            }
        }

        /// <summary>
        /// Handles money-related server hints and ignores all other hints, as well as any hint that
        /// arrives while hidden. A recharge hint records a click and shows the recharge prompt,
        /// with msg.DeltaMoney when param1 is 1 and with zero and the flag set otherwise. A
        /// cheaper-room hint offers the random-match room info, passing whether param1 is 0. The
        /// VIP-card hint shows the message text with a button that opens the VIP panel.
        /// </summary>
        private void OnHintMsgEx(WP_WPServer_Hint_Msg_Ex msg)
        {
            if (!base.IsShowing())
            {
                return;
            }
            if (msg.IsJudgeMoneyHint)
            {
                EM_HTEX_STRID strId = msg.StrId;
                switch (strId)
                {
                    case EM_HTEX_STRID.EM_HTEX_RECOMMEND_RECHARGE:
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ROOM_LIST, BuryingID.EM_ViewId.ROOM, BuryingID.EM_ButtonId.ROOM_goto_recharge, string.Empty);
                        if (msg.param1 == 1L)
                        {
                            CommonManager.ShowRecommendRecharge(this, msg.DeltaMoney, false);
                        }
                        else
                        {
                            CommonManager.ShowRecommendRecharge(this, 0L, true);
                        }
                        break;
                    case EM_HTEX_STRID.EM_HTEX_RECOMMEND_LESS_MONEY_ROOM:
                    case EM_HTEX_STRID.EM_HTEX_RECOMMEND_LESS_MONEY_ROOM_2:
                        {
                            BaseSubGame curSelectSubGame = JYHallModel.Singleton.CurSelectSubGame;
                            SortedDictionary<EM_RoomKind, RandomMatchRoomInfo> rMGameInfoByGameId = BaseSingleton<RoomManager>.Instance.GetRMGameInfoByGameId(curSelectSubGame.GameId);
                            if (rMGameInfoByGameId != null && rMGameInfoByGameId.Count >= 0)
                            {
                                DialogMgr.RecommendRoomOrTable(delegate
                                {
                                    CommonManager.ShowRecommendRMInfo(rMGameInfoByGameId, true);
                                }, null, msg.param1 == 0L, false);
                                return;
                            }
                            break;
                        }
                    case EM_HTEX_STRID.EM_HTEX_ENTER_ROOM_NO_ENOUGH_MONEY_VIP_CARD:
                        DialogMgr.ShowConfirmViewTwoBtn(msg.HintString, delegate
                        {
                            Singleton<UIViewManager>.Instance.ShowUI<JYVipView>("Panel_Vip", false);
                        }, null, string.Empty, string.Empty, "查看特权", true, true, TextAnchor.MiddleCenter, 0f, null);
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Rebuilds mAvailableRooms from the game's normal rooms, keeping only those RoomManager
        /// still returns by server id, then sorts them by ascending orderId. When there are no
        /// normal rooms it returns early and leaves the previous list untouched.
        /// </summary>
        private void InitMainRoomView()
        {
            List<ServerRoom> normalRoomsByGameId = BaseSingleton<RoomManager>.Instance.GetNormalRoomsByGameId((ushort)JYHallModel.Singleton.CurSelectSubGame.GameId);
            if (normalRoomsByGameId == null || normalRoomsByGameId.Count <= 0)
            {
                return;
            }
            this.mAvailableRooms.Clear();
            for (int i = 0; i < normalRoomsByGameId.Count; i++)
            {
                ServerRoom serverRoom = normalRoomsByGameId[i];
                DebugLog.Log("RoomListView : serverId = {0}", new object[]
                {
                    serverRoom.server_id
                });
                if (BaseSingleton<RoomManager>.Instance.GetRoomById(serverRoom.server_id) != null)
                {
                    DebugLog.Log("RoomListView : add serverId = {0}", new object[]
                    {
                        serverRoom.server_id
                    });
                    this.mAvailableRooms.Add(serverRoom);
                }
            }
            this.mAvailableRooms.Sort(new Comparison<ServerRoom>((ServerRoom a, ServerRoom b) =>
            {
                return a.orderId.CompareTo(b.orderId);
            }));
        }

        /// <summary>
        /// Maps the clicked object's name to a room type: "score", "gold" and "match"; any other
        /// name is ignored.
        /// </summary>
        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            string name = obj.name;
            if (name == "score")
            {
                this.OnNormalRoomClick(EM_RoomType.EM_RoomType_Score);
                return;
            }
            if (name == "gold")
            {
                this.OnNormalRoomClick(EM_RoomType.EM_RoomType_Money);
                return;
            }
            if (name != "match")
            {
                return;
            }
            this.OnNormalRoomClick(EM_RoomType.EM_RoomType_TMatch);
        }

        /// <summary>
        /// Runs OnRoomClick after a 0.1 s wait; the delegate captures type.
        /// </summary>
        private void OnNormalRoomClick(EM_RoomType type)
        {
            HelperTimer.Wait(0.1f, delegate()
            {
                this.OnRoomClick(type);
            }, "null");
        }

        /// <summary>
        /// Click callback registered in InitRMRoomsInfo. args[0] must be the RandomMatchRoomInfo
        /// and args[1] the kind dictionary, and both casts happen inside the delegate once the 0.1
        /// s wait ends.
        /// </summary>
        private void OnRandomMatchRoomClick(params object[] args)
        {
            HelperTimer.Wait(0.1f, delegate()
            {
                RandomMatchRoomInfo info = (RandomMatchRoomInfo)args[0];
                SortedDictionary<EM_RoomKind, RandomMatchRoomInfo> dic = (SortedDictionary<EM_RoomKind, RandomMatchRoomInfo>)args[1];
                this.OnRandomMatchRoomClick(info, dic);
            }, "null");
        }

        /// <summary>
        /// Records the game id and kind joined by a plus sign (game 12, kind 3 gives "12+3"), then
        /// enters by game id with that kind, using the method that lets the server select the
        /// random-match room.
        /// </summary>
        private void OnRandomMatchRoomClick(RandomMatchRoomInfo info, SortedDictionary<EM_RoomKind, RandomMatchRoomInfo> dic)
        {
            CommonManager.ButtonBuryingClickAccount<string>(BuryingID.EM_ModuleId.ROOM_LIST, BuryingID.EM_ViewId.ROOM, BuryingID.EM_ButtonId.ROOM_click_random_match_room, "扩展参数：游戏id和选择类型id", info.GameId + "+" + (int)info.Kind);
            CommonManager.DoEnterRoomByGameId((ushort)info.GameId, info.Kind, EM_EnterRoomMethod.RandomMatchServerSelectRoom);
        }

        /// <summary>
        /// From the kind panel, returns to the Hall scene. From the random-match layout, it also
        /// returns to the hall when random match is the game's only path, using the same condition
        /// InitRooms uses; otherwise it drops back to the kind panel.
        /// </summary>
        public void OnClickBackBtn()
        {
            if (this.mViewType == RoomListView.EM_RoomViewType.CurrencyKind)
            {
                HelperScene.LoadScenes("Hall");
                return;
            }
            if (this.mViewType == RoomListView.EM_RoomViewType.RMKind)
            {
                BaseSubGame curSelectSubGame = JYHallModel.Singleton.CurSelectSubGame;
                if (!curSelectSubGame.HasExperienceRoom && curSelectSubGame.OnlyGoldRoom && curSelectSubGame.HasRMRoom)
                {
                    HelperScene.LoadScenes("Hall");
                    return;
                }
                this.InitKindRoomsInfo();
            }
        }

        /// <summary>
        /// Orders rooms by category rank, then by ascending server_id. The ranks are money 1, score
        /// 5, jetton 7 and anything else 9. Example: a score room with id 2 sorts after a money
        /// room with id 9 because 1 &lt; 5, and money rooms 4 and 9 sort with 4 first.
        /// </summary>
        public class RoomSort : IComparer<ServerRoom>
        {
            public RoomSort()
            {
            }

            public int Compare(ServerRoom x, ServerRoom y)
            {
                int num = 1;
                // The flags are tested in this order, so a room flagged both money and score ranks
                // as money.
                if (x.SNF.isMoneyRoom)
                {
                    num = 1;
                }
                else if (x.SNF.isScoreRoom)
                {
                    num = 5;
                }
                else if (x.SNF.isJettonRoom)
                {
                    num = 7;
                }
                else
                {
                    num = 9;
                }
                int num2 = 1;
                if (y.SNF.isMoneyRoom)
                {
                    num2 = 1;
                }
                else if (y.SNF.isScoreRoom)
                {
                    num2 = 5;
                }
                else if (y.SNF.isJettonRoom)
                {
                    num2 = 7;
                }
                else
                {
                    num2 = 9;
                }
                int num3 = num.CompareTo(num2);
                if (num3 != 0)
                {
                    return num3;
                }
                return x.server_id.CompareTo(y.server_id);
            }
        }
    }
}
