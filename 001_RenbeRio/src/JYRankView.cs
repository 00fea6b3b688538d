/*
 * Drives the hall ranking panel: three top tabs pick a rank type (richer, profit, gold), and
 * second-level toggles pick a subtype: 1 for last week and 2 for this week under richer, 0 for
 * gold, and a game id under profit. Each tab change sets mCurViewType and mCurSubType, requests
 * that list from the server once per opening via mTabDataInit, and redraws at once from
 * HallRankManager's cache. JYRankController relays server replies as GET_RANK_RESP notifications,
 * and OnRankResp redraws only when a reply matches the current type and subtype. Profit game
 * toggles come from a filtered config list loaded in OnCreate.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Eldeto.Common;
using DG.Tweening;
using UnityEngine.EventSystems;
using SUNLOGIC;
using RenbeRio;
using RenbeRio.Helper;
using LitJson;
using RenbeRio.Modules;

public class JYRankView : BaseView {
    /// <summary>
    /// One entry of the profit-rank game list, read from the RankConfig JSON; entries with
    /// whiteList false are kept only for users flagged IsRicherUser.
    /// </summary>
    public class GameRankInfo {
        public ushort gameId = 0;
        public int order = 0;
        public string name;
        public bool whiteList = false;
    }

    private EM_HallRankType mCurViewType = EM_HallRankType.TodayRank;
    private UIRankView_Ref mRef;
    /// <summary>
    /// Keys are built by StringUtils.Contact from the rank type, '_' and the subtype; a true value
    /// means that list was already requested since the panel was last opened.
    /// </summary>
    private Dictionary<string, bool> mTabDataInit = new Dictionary<string, bool>(); // true -- initialized
    private List<TextToggle> mGameToggles;
    private List<GameRankInfo> mGameConfigs;
    /// <summary>
    /// Subtype of the list on screen; OnRankResp drops replies whose SubType differs from it.
    /// </summary>
    private int mCurSubType = 0;

    public JYRankView(string name)
        : base(name) {
    }

    public override void OnCreate() {
        mRef = mPrefab.GetComponent<UIRankView_Ref>();
        mCurViewType = EM_HallRankType.RichRank;
        Controller = JYRankController.Instance;
        AddNotifyHandler<Json_RankListResp>(NotifyType.GET_RANK_RESP, OnRankResp);

        mTabDataInit.Clear();
        mGameToggles = new List<TextToggle>();

        mRef.ScrollRect.prefabSource.path = "Prefabs/UISlots/";
        mRef.ScrollRect.prefabSource.prefabName = "HallRankItem";
        mRef.RicherTab.onValueChanged.AddListener(OnClickRicherTab);
        mRef.ProfitTab.onValueChanged.AddListener(OnClickProfitTab);
        mRef.GoldTab.onValueChanged.AddListener(OnClickGoldTab);
        mRef.ThisWeekTab.onValueChanged.AddListener(OnClickThisWeekRicherTab);
        mRef.LastWeekTab.onValueChanged.AddListener(OnClickLastWeekRicherTab);
        // FilterGames runs only here, so the game list reflects the user's IsRicherUser status
        // when the view is created; game toggles themselves are built on the first profit-tab
        // selection.
        FilterGames();
    }

    public override void OnClose() {
        DelNotifyHandler<Json_RankListResp>(NotifyType.GET_RANK_RESP, OnRankResp);
    }

    public override void OnActive(bool v) {
        if (v) {
            // Clearing the flags makes each reopening request every tab again on its first visit;
            // SetToggleOff(true, true) turns off the week tabs and every game toggle so no old
            // selection stays on.
            mTabDataInit.Clear();
            SetToggleOff(true, true);

            mCurViewType = EM_HallRankType.RichRank;
            switch (mCurViewType) {
                case EM_HallRankType.RichRank:
                    // Turning the tab off first makes setting it on a real change, so its change
                    // listener runs and loads the default list even if it was still on from
                    // before.
                    if (mRef.RicherTab.isOn) mRef.RicherTab.isOn = false;
                    mRef.RicherTab.isOn = true;
                    mRef.RicherTabs.SetActive(true);
                    mRef.ProfitTabGroup.gameObject.SetActive(false);
                    break;
                case EM_HallRankType.DayRank:
                    if (mRef.ProfitTab.isOn) mRef.ProfitTab.isOn = false;
                    mRef.ProfitTab.isOn = true;
                    mRef.RicherTabs.SetActive(false);
                    mRef.ProfitTabGroup.gameObject.SetActive(true);
                    break;
                case EM_HallRankType.TodayRank:
                    if (mRef.GoldTab.isOn) mRef.GoldTab.isOn = false;
                    mRef.GoldTab.isOn = true;
                    mRef.RicherTabs.SetActive(false);
                    mRef.ProfitTabGroup.gameObject.SetActive(false);
                    break;
            }
            // Rebuilds the tab layout at once, after tab rows have been shown or hidden.
            LayoutRebuilder.ForceRebuildLayoutImmediate(mRef.AllTabs);
        } else {
            // Hiding the panel drops the rank data held by HallRankManager.
            HallRankManager.Instance.Clear();
        }
    }

    public override void OnClick(GameObject obj, BaseEventData eventData) {
        switch (obj.name) {
            case "Button_Close":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.RANK, BuryingID.EM_ViewId.RANK, BuryingID.EM_ButtonId.RANK_click_close);
                Show(false);
                break;
        }
    }

    void OnRankResp(Json_RankListResp msg)
    {
        // Replies that arrive while hidden, or that belong to a tab the user has since left, are
        // dropped; a failed reply only shows its error text.
        if (!IsShowing()) return;

        if (!msg.Success)
        {
            ToastMgr.Show(msg.error);
            return;
        }

        if (msg.RankType != mCurViewType) return;
        if (msg.SubType != mCurSubType) return;

        // The list is read back from HallRankManager inside RefreshView; msg itself is not passed
        // on.
        RefreshView(mCurViewType, msg.SubType, true);
    }

    private void OnClickGoldTab(bool isOn) {
        if (!isOn) return;
        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.RANK, BuryingID.EM_ViewId.RANK, BuryingID.EM_ButtonId.RANK_click_tab_gold);
        // Turns off the week tabs and all game toggles, since gold has no second-level tabs.
        SetToggleOff(true, true);

        mCurSubType = 0;
        mCurViewType = EM_HallRankType.TodayRank;
        mRef.Tip.text = HelperConfig.Get("rank_reset_gold");
        string index = StringUtils.Contact(1, "_0");
        // First visit since opening: mark the key, request from the server and draw whatever is
        // cached now; OnRankResp redraws when the reply comes. Later visits only redraw from the
        // cache. UpdateRicherInfo and GameToggleChanged follow the same pattern.
        if (!mTabDataInit.ContainsKey(index) || !mTabDataInit[index]) {
            mTabDataInit[index] = true;
            CommModule.ReqGetRankingListData(EM_HallRankType.TodayRank, 0);
            RefreshView(mCurViewType, 0, true);
        } else {
            RefreshView(mCurViewType, 0, true);
        }
    }

    private void OnClickThisWeekRicherTab(bool isOn) {
        if (!isOn) return;
        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.RANK, BuryingID.EM_ViewId.RANK, BuryingID.EM_ButtonId.RANK_click_tab_richer_thisweek);
        // OnClickRicherTab turns this tab on by default, so subtype 2 is the first richer list
        // loaded.
        int subType = 2;
        UpdateRicherInfo(subType);
    }

    private void OnClickLastWeekRicherTab(bool isOn) {
        if (!isOn) return;
        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.RANK, BuryingID.EM_ViewId.RANK, BuryingID.EM_ButtonId.RANK_click_tab_richer_lastweek);
        int subType = 1;
        UpdateRicherInfo(subType);
    }

    /// <summary>
    /// Draws with mCurViewType, which OnClickRicherTab has already set to RichRank before turning a
    /// week tab on; the request and cache key use RichRank directly.
    /// </summary>
    private void UpdateRicherInfo(int subType) {
        mCurSubType = subType;
        string index = StringUtils.Contact((int)EM_HallRankType.RichRank, '_', subType);
        if (!mTabDataInit.ContainsKey(index) || !mTabDataInit[index]) {
            mTabDataInit[index] = true;
            CommModule.ReqGetRankingListData(EM_HallRankType.RichRank, subType);
            RefreshView(mCurViewType, subType, true);
        } else {
            RefreshView(mCurViewType, subType, true);
        }
    }

    private void OnClickRicherTab(bool isOn) {
        // Runs on both select and deselect so the week tab row follows this tab's state.
        mRef.RicherTabs.SetActive(isOn);

        if (!isOn) return;
        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.RANK, BuryingID.EM_ViewId.RANK, BuryingID.EM_ButtonId.RANK_click_tab_richer);
        SetToggleOff(true, false);
        mCurViewType = EM_HallRankType.RichRank;
        mRef.Tip.text = HelperConfig.Get("rank_reset_richer");
        // Turning on ThisWeekTab fires OnClickThisWeekRicherTab, which does the loading;
        // mCurViewType must be set before this line because UpdateRicherInfo draws with it.
        mRef.ThisWeekTab.isOn = true;
    }

    private void OnClickProfitTab(bool isOn) {
        // Type and tip are set before the isOn check, so they also change when this tab is turned
        // off.
        mCurViewType = EM_HallRankType.DayRank;
        mRef.Tip.text = HelperConfig.Get("rank_reset_profit");

        mRef.ProfitTabGroup.gameObject.SetActive(isOn);
        if (!isOn) return;
        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.RANK, BuryingID.EM_ViewId.RANK, BuryingID.EM_ButtonId.RANK_click_tab_profit);
        // Turns off only the week tabs; UpdateGameTab then relabels the game toggles and turns on
        // the first one, which loads its list.
        SetToggleOff(false, false);
        UpdateGameTab();
    }

    /// <summary>
    /// With all true, the week tabs and every game toggle are turned off; otherwise gameToggle
    /// picks game toggles only (true) or week tabs only (false). Example: SetToggleOff(true, false)
    /// clears the profit game selection when the richer tab is chosen.
    /// </summary>
    private void SetToggleOff(bool gameToggle, bool all) {
        if (all) {
            mRef.LastWeekTab.isOn = false;
            mRef.ThisWeekTab.isOn = false;
            for (int i = 0; i < mGameToggles.Count; ++i) {
                mGameToggles[i].isOn = false;
            }

            return;
        }

        if (gameToggle) {
            for (int i = 0; i < mGameToggles.Count; ++i) {
                mGameToggles[i].isOn = false;
            }
        }
        else {
            mRef.LastWeekTab.isOn = false;
            mRef.ThisWeekTab.isOn = false;
        }
    }
    /// <summary>
    /// 展示的游戏需要配置(测试期间、全体用户有白名单权限的游戏)
    /// </summary>
    private void FilterGames() {
        TextAsset configFile = Singleton<ResourceManager>.Instance.LoadConfig("RankConfig");
        // A config file with non-empty text replaces the built-in list; otherwise two built-in
        // entries are used.
        if (configFile != null && !string.IsNullOrEmpty(configFile.text)) {
            mGameConfigs = HelperJson.ToObject<List<GameRankInfo>>(configFile.text);
        }
        else {
            mGameConfigs = new List<GameRankInfo>(){
            new GameRankInfo(){
                gameId = 236,
                order = 0,
                name = "哈哈拼十",
                whiteList = false,
            },
            new GameRankInfo(){
                gameId = 258,
                order = 1,
                name = "疯狂赛车",
                whiteList = false,
            },
        };
        }

        // 白名单过滤
        for (int i = mGameConfigs.Count - 1; i >= 0; --i) {
            var node = SCMGameList.Singleton.GetNode(mGameConfigs[i].gameId);
            // An entry is dropped when SCMGameList has no node for its gameId, or when it is not
            // whitelisted and the user is not IsRicherUser. Example: whiteList false with a
            // non-richer user is removed; whiteList true stays if the node exists. The loop runs
            // backward so RemoveAt does not shift entries not yet checked.
            if (node == null || (!mGameConfigs[i].whiteList && !PermanentModel.SelfInfo.IsRicherUser)) {
                mGameConfigs.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Matches the toggle list to mGameConfigs, reusing existing toggles, hiding surplus ones and
    /// instantiating missing ones. Example: 3 configs and 2 toggles give toggleCnt 3, so toggles 0
    /// and 1 are shown and relabeled and toggle 2 is created; with 1 config, toggle 1 is hidden and
    /// keeps its old label.
    /// </summary>
    private void UpdateGameTab() {
        int count = mGameConfigs.Count;
        int toggleCnt = Mathf.Max(count, mGameToggles.Count);
        for (int i = 0; i < toggleCnt; ++i) {
            bool need = true; // 需要赋值
            if (i < mGameToggles.Count) {
                if (i >= count) {
                    mGameToggles[i].gameObject.SetActive(false);
                    need = false;
                }
                else {
                    mGameToggles[i].gameObject.SetActive(true);
                }
            }
            else { // 新Item
                GameObject tabObj = GameObject.Instantiate(Singleton<ResourceManager>.Instance.LoadPrefab("RankTabItem", "Prefabs/UISlots/"));
                // New toggles are parented under ProfitTabGroup and join it as their toggle group,
                // so only one game is on at a time.
                tabObj.transform.SetParent(mRef.ProfitTabGroup.transform);
                tabObj.transform.localScale = Vector3.one;
                tabObj.transform.localPosition = Vector3.zero;
                TextToggle item = tabObj.GetComponent<TextToggle>();
                item.group = mRef.ProfitTabGroup;
                mGameToggles.Add(item);
                // Copies i so each listener keeps its own position; the game id is looked up in
                // mGameConfigs when the toggle changes, not when it is created.
                int index = i;
                item.onValueChanged.AddListener((isOn) => {
                    GameToggleChanged(isOn, mGameConfigs[index].gameId);
                });
            }

            if (need) {
                mGameToggles[i].Des.text = mGameConfigs[i].name;
                // Only the first toggle is turned on; its change fires GameToggleChanged and loads
                // that game's list.
                mGameToggles[i].isOn = (i == 0);
            }
        }
    }

    void GameToggleChanged(bool isOn, ushort gameId) {
        if (isOn) {
            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.RANK, BuryingID.EM_ViewId.RANK, BuryingID.EM_ButtonId.RANK_click_tab_profit_game, "扩展参数：游戏id", gameId);
            // For profit lists the game id itself is the subtype, so cache keys and reply matching
            // use the game id.
            mCurSubType = gameId;
            string index = StringUtils.Contact((int)EM_HallRankType.DayRank, '_', gameId);
            if (!mTabDataInit.ContainsKey(index) || !mTabDataInit[index]) {
                mTabDataInit[index] = true;
                CommModule.ReqGetRankingListData(EM_HallRankType.DayRank, (int)gameId);
                RefreshView(mCurViewType, (int)gameId, true);
            }
            else {
                RefreshView(mCurViewType, (int)gameId, true);
            }
        }
    }

    /// <summary>
    /// Draws the list for type and subtype from HallRankManager's caches. My-rank text uses
    /// secRankNo, where 0 means not ranked. A missing or empty list shows Waiting and clears the
    /// cells; otherwise cells are refilled from the top, each starting at zero scale, or only
    /// refreshed when refill is false.
    /// </summary>
    void RefreshView(EM_HallRankType type, int subType, bool refill) {

        if (HallRankManager.Instance.MyRankData[type][subType] != null) {
            int rank = HallRankManager.Instance.MyRankData[type][subType].secRankNo;
            mRef.MyRank.text = rank == 0 ? HelperConfig.Get("rank_mine_none") : HelperConfig.Get("rank_mine", rank);
        }
        else {
            mRef.MyRank.text = HelperConfig.Get("rank_mine_none");
        }

        if (HallRankManager.Instance.RankData[type][subType] != null && HallRankManager.Instance.RankData[type][subType].Count > 0) {
            mRef.ScrollRect.totalCount = HallRankManager.Instance.RankData[type][subType].Count;

            UtilGameObject.SetActiveself(mRef.Waiting, false);
        }
        else {
            mRef.ScrollRect.totalCount = 0;
            UtilGameObject.SetActiveself(mRef.Waiting, true);
            mRef.ScrollRect.RefillCells(0, null);
            return;
        }

        mRef.ScrollRect.SetObjectsToFill(HallRankManager.Instance.RankData[type][subType]);
        if (refill) {
            mRef.ScrollRect.RefillCells(0, item => {
                item.localScale = Vector3.zero;
            });
        } else {
            mRef.ScrollRect.RefreshCells();
        }

        this.Refresh(null, mRef.ScrollRect.gameObject);
    }
}
