/*
 * Drives the game scene as a Unity component. Awake resets shared game data, UI helpers and the
 * message center and binds Escape; Start then plays background music, enters the game, creates the
 * checker and replays any cached self come-in-room message, and GamingCutUserBack reruns both
 * after a reconnection. Update ticks GameUtil until the module goes offline, turning the checker's
 * force-offline request into the module's offline flag. The static Create methods build tip panels
 * from prefabs under the "PanelRoot" object, skipping creation when a child with that panel's name
 * already exists.
 */
using System;
using System.Collections;
using UnityEngine;
using RenbeRio;
using RenbeRio.Manager;
using Eldeto.Game.MaJiang.Base;
using Eldeto.Common;
using RenbeRio.Modules;
using RenbeRio.Helper;

public class GameRootPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; GameMsgHandleCenter calls GamingCutUserBack through it after a room-entry
    /// reply during reconnection.
    /// </summary>
    public static GameRootPanel Instance = null;

    /// <summary>
    /// 监控麻将子服在线的人，防止游戏挂起，强制离线
    /// </summary>
    private CheckMjHelper m_Checker;

    public UnityEngine.Transform PanelTip;

    void Awake()
    {
        Instance = this;
        XLCH_SceneManage.Instance.StartGame();
        // Zero ticks, the same value as DateTime.MinValue.
        PrepareLeaveTime.LastGameEndTime = new DateTime(0L);

        //data中的数据重置，当游戏场景开始的时候重置数据
        GamingData.Init();
        GameUtil.clearData();
        Count.CleanAll();

        //ui和父节点处理
        GameUtil.Init();

        ScoreSetting.SetScoreLabel(ScoreSetting.score);

        // Builds the handler table on the first scene load and resets the backlog counter on every
        // Awake.
        GameMsgHandleCenter.Init();
        HelperKeyEvent.KeyHandle keyHandle = () =>
        {
            // Escape shows the left tip panel in the states from PlayerStartBanker to Change3Cards
            // unless WatchMark is 2; in every other case it exits the game.
            if (MaJiangGameModule.Instance.GameState >= MjGameStateType.PlayerStartBanker &&
                MaJiangGameModule.Instance.GameState <= MjGameStateType.Change3Cards &&
                GamingData.WatchMark != 2)
            {
                LeftTipPan.ShowLeftTipPan();
            }
            else
            {
                TopBar.ExitGame();
            }

        };
        HelperKeyEvent.Regist(gameObject, GetType().ToString(), KeyCode.Escape, keyHandle);

        GamingData.isIphoneX = false;
        UserHeaderUtil.IsThisDeviceIphoneX();
    }

    void Start()
    {
        Singleton<AudioManager>.Instance.PlayXLCH("xl_10-0-0-0", SoundType.BG, true);

        Setting.RegisterReceive(OnSettingChange);

        MaJiangGameModule.Instance.EnterGame();

        // Until this runs, Update returns at once.
        m_Checker = new CheckMjHelper();
        MJPUIhelper.SetState(MJPUIOPState.RADIO);

        // Replays the self come-in-room message cached in HallLogic, if any, through the common
        // message path.
        HandleUserComeInRoomExMsgCache();
    }

    void HandleUserComeInRoomExMsgCache()
    {
        if (HallLogic.MsgSelfComeInRoomEX != null)
        {
            MessageUtil.HandleCommonMsg(new MsgItem(Msg.WPMain, Msg.WP_WPServe_UserComeInRoomEX, HallLogic.MsgSelfComeInRoomEX));
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (m_Checker == null)
        {
            return;
        }
        // Once the offline state is shown or the module is offline, GameUtil stops being updated.
        if (m_Checker.HasShowOffline || MaJiangGameModule.Instance.IsOffline)
        {
            return;
        }

        // The frame that applies the request still runs GameUtil.Update below.
        if (m_Checker.ToForceOffline)
        {
            MaJiangGameModule.Instance.IsOffline = true;
            m_Checker.HasShowOffline = true;
        }

        GameUtil.Update();
    }

    //自己断线，返回
    public void GamingCutUserBack()
    {
        // Reruns the full reset and start sequence on this same component;
        // GameMsgHandleCenter.Init keeps its handler table because it is already built.
        Awake();
        Start();
    }

    void OnDestroy()
    {
        // When the scene is torn down for a reconnection reentry the reconnect flags and
        // MJPUIhelper state are kept; otherwise they are cleared. The flag itself is cleared in
        // both cases, so it covers one destroy only.
        if (!GameMain.IsGameSceneOfflineRein)
        {
            GameMain.IsOfflineReIn = false;
            HallLogic.IsCutUserReturn = false;

            MJPUIhelper.Clear();
        }
        GameMain.IsGameSceneOfflineRein = false;

        
    }

    void OnSettingChange()
    {

    }



    //release memory
    void HelpDestroy(GameObject obj)
    {
        Destroy(obj);
    }


    public static void CreateBeKickOutPanel(string msg, EM_KickedOutType type)
    {
        // No kick-out panel while WatchMark is 2.
        if (GamingData.WatchMark == 2)
        {
            return;
        }
        GameObject root = GameObject.Find("PanelRoot");
        if (root.transform.Find("Panel_Tips_BeKickOut"))
        {
            return;
        }
        GameObject Panel_prefeb = (GameObject)Resources.Load("Prefabs/Panel_Tips_BeKickOut_GP");
        GameObject ins = (GameObject)GameObject.Instantiate(Panel_prefeb);
        // Assigning Transform.parent keeps the world scale, so the prefab's local scale is copied
        // back afterwards; the other Create methods do the same.
        ins.transform.parent = root.transform;
        ins.transform.localScale = Panel_prefeb.transform.localScale;
        ins.name = "Panel_Tips_BeKickOut";
        UILabel text1 = ins.transform.Find("Text").GetComponent<UILabel>();
        text1.text = msg;

        UIButton button1 = ins.transform.Find("confirm_left").GetComponent<UIButton>();
        button1.onClick.Add(new EventDelegate(delegate ()
        {
            // The button changes scene for the kick-out type; the panel is not destroyed here.
            XLCH_SceneManage.Instance.ChangeSceneWhenBeKickedOut(type);
        }));
    }

    /// <summary>
    /// usway 1 leaves the game table, 2 handles a main server cut, and any other value leaves the
    /// button with no effect.
    /// </summary>
    public static void CreateServerCutPanel(string content, short usway = 1)
    {
        GameObject root = GameObject.Find("PanelRoot");
        if (root.transform.Find("Panel_Tips_ServerCut"))
        {
            return;
        }
        GameObject Panel_prefeb = (GameObject)Resources.Load("Prefabs/Panel_Tips_ServerCut_GP");
        GameObject ins = (GameObject)GameObject.Instantiate(Panel_prefeb);
        ins.transform.parent = root.transform;
        ins.transform.localScale = Panel_prefeb.transform.localScale;
        ins.name = "Panel_Tips_ServerCut";


        UILabel text1 = ins.transform.Find("Text").GetComponent<UILabel>();
        if (text1)
        {
            text1.text = content;
        }

        UIButton button1 = ins.transform.Find("confirm_left").GetComponent<UIButton>();
        button1.onClick.Add(new EventDelegate(delegate ()
        {
         //断开连接 回到 大厅
         if (usway == 1 )
            {   
                XLCH_SceneManage.Instance.ExitGameTable();
            } else if (usway == 2)
            {
                XLCH_SceneManage.Instance.OnMainServerCut();
            }

        }));
    }

    /// <summary>
    /// Escape is bound with a null handler while the panel exists. Confirm closes the panel and
    /// runs okAction only while the network is available; with no network the click has no effect.
    /// The left button removes the Escape binding and runs cancleAction but leaves the panel in
    /// place.
    /// </summary>
    public static void CreateOfflinePanel(string content, Action okAction, Action cancleAction)
    {
        GameObject root = GameObject.Find("PanelRoot");
        if (root.transform.Find("Panel_Tips_Offline"))
        {
            return;
        }
        GameObject Panel_prefeb = (GameObject)Resources.Load("Prefabs/Panel_Tips_Offline_XL");
        GameObject ins = GameObject.Instantiate(Panel_prefeb);
        ins.transform.parent = root.transform;
        ins.transform.localScale = Panel_prefeb.transform.localScale;
        ins.name = "Panel_Tips_Offline";

        UILabel text1 = ins.transform.Find("Text").GetComponent<UILabel>();
        text1.text = content;


        HelperKeyEvent.Regist(ins, "XLPanel_Tips_Offline", KeyCode.Escape, null);

        UIButton button1 = ins.transform.Find("Btn_Confirm").GetComponent<UIButton>();
        button1.onClick.Add(new EventDelegate(delegate ()
        {
            if (GameModel.Singleton.HasNet)
            {
                HelperKeyEvent.Remove("XLPanel_Tips_Offline", KeyCode.Escape);
                Destroy(ins);
                if (null != okAction)
                {
                    okAction();
                }
            }
        }));

        UIButton button2 = ins.transform.Find("Btn_left").GetComponent<UIButton>();
        button2.onClick.Add(new EventDelegate(delegate ()
        {
            HelperKeyEvent.Remove("XLPanel_Tips_Offline", KeyCode.Escape);
            if (null != cancleAction)
                cancleAction();
        }));
    }
    //显示返回消息
    public static void CreateMsgShowPanel(string msg, float showTime = 0f)
    {
        // Skipped while WatchMark is 2. Confirm closes the panel and kills the timer tagged
        // "HallTipTimer", a tag CreateHallTipsPanel also uses, so it cancels that panel's
        // auto-close as well.
        if (GamingData.WatchMark == 2)
        {
            return;
        }
        GameObject root = GameObject.Find("PanelRoot");
        if (root.transform.Find("Panel_Tips_ShowMsg"))
        {
            return;
        }
        GameObject Panel_prefeb = (GameObject)Resources.Load("Prefabs/Panel_Tips_ShowMsg_XL");
        GameObject ins = (GameObject)GameObject.Instantiate(Panel_prefeb);
        ins.transform.parent = root.transform;
        ins.transform.localScale = Panel_prefeb.transform.localScale;
        ins.name = "Panel_Tips_ShowMsg";
        UILabel text1 = ins.transform.Find("Text").GetComponent<UILabel>();
        if (text1)
        {
            text1.text = msg;
        }

        UIButton button1 = ins.transform.Find("Btn_Confirm").GetComponent<UIButton>();
        button1.onClick.Add(new EventDelegate(delegate ()
        {
            Destroy(ins);
            HelperTimer.KillByFlag("HallTipTimer");
        }));
        // A positive showTime closes the panel automatically when the timer fires.
        if (showTime > 0)
        {
            HelperTimer.Wait(showTime, () =>
              {
                  Destroy(ins);
              }, "HallTipTimer");
        }

    }
    //大厅tips 弹框
    public static void CreateHallTipsPanel(string content, Action okAction, Action cancleAction, float ShowTime = 0f, int type = 1)
    {
        GameObject root = GameObject.Find("PanelRoot");
        if (root.transform.Find("Panel_Tips_Hall"))
        {
            return;
        }

        GameObject Panel_prefeb = (GameObject)Resources.Load("Prefabs/Panel_Tips_Hall1_XL");
        // type 2 selects the second prefab; every other value uses the first.
        if (type == 2)
        {
            Panel_prefeb = (GameObject)Resources.Load("Prefabs/Panel_Tips_Hall2_XL");
        }
        GameObject ins = GameObject.Instantiate(Panel_prefeb);
        ins.transform.parent = root.transform;
        ins.transform.localScale = Panel_prefeb.transform.localScale;
        ins.name = "Panel_Tips_Hall";

        UILabel text1 = ins.transform.Find("Text").GetComponent<UILabel>();
        text1.text = content;

        HelperKeyEvent.Regist(ins, "XLPanel_Tips_Hall", KeyCode.Escape, null);

        UIButton button1 = ins.transform.Find("Btn_Confirm").GetComponent<UIButton>();
        button1.onClick.Add(new EventDelegate(delegate ()
        {
            HelperKeyEvent.Remove("XLPanel_Tips_Hall", KeyCode.Escape);
            Destroy(ins);
            // The shared timer is killed only when okAction is non-null.
            if (null != okAction)
            {
                okAction();
                HelperTimer.KillByFlag("HallTipTimer");
            }
        }));

        UIButton button2 = ins.transform.Find("Btn_cancel").GetComponent<UIButton>();
        button2.onClick.Add(new EventDelegate(delegate ()
        {
            HelperKeyEvent.Remove("XLPanel_Tips_Hall", KeyCode.Escape);
            if (null != cancleAction)
                cancleAction();
            HelperTimer.KillByFlag("HallTipTimer");
            Destroy(ins);
        }));

        UIButton button3 = ins.transform.Find("Btn_left").GetComponent<UIButton>();
        button3.onClick.Add(new EventDelegate(delegate ()
        {
            HelperKeyEvent.Remove("XLPanel_Tips_Hall", KeyCode.Escape);
            if (null != cancleAction)
                cancleAction();
            HelperTimer.KillByFlag("HallTipTimer");
            Destroy(ins);
        }));
        // Armed only for a positive ShowTime. On expiry the panel closes and cancleAction
        // runs, as for a cancel.
        if (ShowTime > 0)
        {
            HelperTimer.Wait(ShowTime, () =>
            {
                Destroy(ins);
                if (null != cancleAction)
                    cancleAction();
            }, "HallTipTimer");
        }
    }

    /// <summary>
    /// Checks the local hand size and message arrival through the LoopCheck coroutine and raises
    /// ToForceOffline, which Update turns into the module's offline flag.
    /// </summary>
    class CheckMjHelper
    {
        private bool m_ToForceOffline = false;
        public bool ToForceOffline
        {
            get { return m_ToForceOffline; }
            set { m_ToForceOffline = value; }
        }
        public bool HasShowOffline = false;
        private bool m_IsDoing = true;
        private bool m_IsCorrect = true;
        public CheckMjHelper()
        {
        }

        /// <summary>
        /// Runs every 3 seconds until Stop or a failure. Two failed hand checks in a row force
        /// offline; a single failure is forgiven if the next pass succeeds. The first pass only
        /// moves seconds to 3, so from the second pass on, any pass with no received messages
        /// forces offline.
        /// </summary>
        public IEnumerator LoopCheck()
        {
            m_IsDoing = true;
            const float WAIT_SECONDS = 3f;
            float seconds = 0;
            while (m_IsDoing)
            {
                bool isCurOk = IsMjNumCorrect();
                if ((!isCurOk) && (!m_IsCorrect))
                {
                    //连续错误
                    m_IsDoing = false;
                    m_ToForceOffline = true;
                }
                m_IsCorrect = isCurOk;

                if (seconds < WAIT_SECONDS)
                {
                    seconds += WAIT_SECONDS;
                }
                else
                {
                    if (!MaJiangGameModule.Instance.HasReceiveMsgs)
                    {
                        m_IsDoing = false;
                        m_ToForceOffline = true;
                    }
                }
                yield return new WaitForSeconds(WAIT_SECONDS);
            }
        }

        //检查数据
        private bool IsMjNumCorrect()
        {
            // Outside PlayCard the hand is not checked.
            if (MaJiangGameModule.Instance.GameState != MjGameStateType.PlayCard)
            {
                return true;
            }
            int handNum = GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.shouzhong.MjList.Count;
            int otherNum = 0;
            if (GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.pengGangList != null)
            {
                // Each peng or gang group counts as three cards.
                otherNum = GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.pengGangList.Count * 3;
            }
            int total = handNum + otherNum;
            // Only 13 or 14 pass: 10 in hand plus one group gives 13 and passes; 8 plus one group
            // gives 11 and fails.
            if (total < 13 || total > 14)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The loop ends at its next condition check, after the current wait.
        /// </summary>
        public void Stop()
        {
            m_IsDoing = false;
        }
    }
}
