/*
 * Drives the local player's mahjong hand on a Unity table. UI events registered with MJPUIhelper
 * (select, unselect, out card) update SelectedList and send play or swap-three messages. Static
 * handlers apply server messages (deal, turn change, draw, play, swap three) to the per-seat lists
 * in GamingData and redraw seats. The static flags IsChaTing, IsGang, mIsRealOut and mUpdateUi,
 * plus SelectedList and ConfirmButton, are shared between the instance callbacks and the static
 * handlers. A local play is sent after a 0.1 s delay, and a server play-card message for the own
 * seat that arrives first cancels it. FixedUpdate watches the NetMsgQueue backlog and switches
 * drawing off while the UI lags behind.
 */
using UnityEngine;
using System.Collections.Generic;
using Eldeto.Game.MaJiang.Base;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;
using Eldeto.Common;
using System.Text;
using System;
using FileLogModel = FileLog;
using System.Threading;
using RenbeRio.Modules;
using BuryingPoint;

public class PaiOperation : MonoBehaviour
{
    /// <summary>
    /// Maps each selected tile GameObject to its tile. In OUTCARD state it holds at most one entry;
    /// in MULTI state it collects up to three picks for the swap. It is static so the static
    /// handlers can reach it.
    /// </summary>
    public static Dictionary<GameObject, MaJiangPai> SelectedList = new Dictionary<GameObject, MaJiangPai>();
    /// <summary>
    /// Confirm button for the swap-three pick. ShowButton creates it only when the field compares
    /// equal to null, and Unity's overloaded null check is also true once the object has been
    /// destroyed.
    /// </summary>
    public static GameObject ConfirmButton = null;   

    //上次出的牌，用来判断长时间后是否刷新界面
    static MaJiangPai mLastOutCard;

    //网络线程的消息对象，代表当前ui线程处理的消息，不等于该消息，表示单机ui线程繁忙
    object mCommThreadLastMsg;
    //ui线程的刷新时间
    long mUiThreadTime = DateTime.Now.Ticks;


    /// <summary>
    /// Set by ChaTing and cleared by EndChaTing; while it is set, every selected tile is passed to
    /// ChaTingUtil.ShowChaTing.
    /// </summary>
    private static bool IsChaTing = false;
    /// <summary>
    /// Set by Gang and cleared by EndGang; while it is set, EvSelect forwards the selected tile to
    /// ButtonPanelUtil.GangAction.
    /// </summary>
    private static bool IsGang = false;
    /// <summary>
    /// Cleared when a local play starts and set when the server's play message for the own seat
    /// arrives; the 0.1 s timer in EvOutCard sends nothing once it is true.
    /// </summary>
    private static bool mIsRealOut = false;
    /// <summary>
    /// False while FixedUpdate judges the UI to be lagging; handlers check it before each draw or
    /// animation call.
    /// </summary>
    private static bool mUpdateUi = true;

    public PaiOperation()
    {

    }


    /// <summary>
    /// mUiThreadTime is reset at the end of every call, so the difference measures the gap between
    /// two FixedUpdate runs rather than total elapsed time.
    /// </summary>
    void FixedUpdate()
    {
        // DateTime ticks are 100 ns, so 10,000,000 ticks is one second, and the test below fires
        // on a stall of more than 5 s with more than 10 queued messages.
        float td = 10000000;
        //判断ui主线程处理是否严重滞后
        if ((DateTime.Now.Ticks - this.mUiThreadTime) > (td*5)&&NetMsgQueue.m_queue.Count>10)
        {
            // Snapshots the queue and remembers its newest message; once that item has left the
            // queue, the backlog that built up during the stall has been consumed.
            object[] os = NetMsgQueue.m_queue.ToArray();
            this.mCommThreadLastMsg = os[os.Length - 1];
            mUpdateUi = false;
        }
        //严重滞后就不刷新了
        if (mUpdateUi == false)
        {
            // While drawing is off, this checks each frame whether the remembered message is still
            // queued; when it is gone, all four seats are redrawn from the current data at once.
            if (NetMsgQueue.m_queue.Contains((MsgItem)mCommThreadLastMsg) == false)
            {
                //好了，可以刷新了
                for (int i = 0; i < 4; i++)
                {
                    // Seats are indexed 0 to 3 and cast through byte to SitDirection.
                    MJPUIhelper.DrawUpdate((SitDirection)(byte)i);                    
                }
                mUpdateUi = true;
            }
        }
        mUiThreadTime = DateTime.Now.Ticks;
    }


    // 在第1次更新前被调用
    void Start()
    {
        // 注册UI操作接口
        MJPUIhelper.SetState(MJPUIOPState.CANNOT);
        // Routes UI events by type to the three handlers. The state starts as CANNOT, so no tile
        // can be played until a turn or deal handler changes it.
        MJPUIEventHandle cb = delegate(MJPUIEvent ev)
        {
            switch (ev.type)
            {
                case MJPUIEvent.EVENT.SELECT:
                    this.EvSelect(ev);
                    break;
                case MJPUIEvent.EVENT.UNSELECT:
                    this.EvUnSelect(ev);
                    break;
                case MJPUIEvent.EVENT.OUTCARD:
                    this.EvOutCard(ev);
                    break;
                default:
                    break;
            }
        };
        MJPUIhelper.Regist(cb);
    }

    //销毁时调用
    void OnDestroy()
    {
        // Both fields are static and outlive this object, so they are reset here to keep a stale
        // button reference or selection from carrying over to the next table.
        ConfirmButton = null;
        if (SelectedList != null)
        {
            SelectedList.Clear();
        }
    }

    /// <summary>
    /// Ignores events that carry no tile. The ChaTing and Gang hooks run before the selection
    /// bookkeeping, whatever the current state is.
    /// </summary>
    void EvSelect(MJPUIEvent ev)
    {
        if (ev.value == null) return;

        if (IsChaTing == true)
        {
            ChaTingUtil.ShowChaTing(ev.value);
        }
        if (IsGang == true)
        {
            ButtonPanelUtil.GangAction(ev.value);
        }
        // In OUTCARD state, the selection is cleared first so that only the newest tile stays
        // selected.
        if (ev.state == MJPUIOPState.OUTCARD)
        {
            SelectedList.Clear();
            SelectedList.Add(ev.obj, ev.value);
        }
        // Dictionary.Add throws when the GameObject is already a key, so a tile must be unselected
        // before it is picked again.
        if (ev.state == MJPUIOPState.MULTI)
        {
            SelectedList.Add(ev.obj, ev.value);
            CheckSwapGray();
        }
    }
    /// <summary>
    /// 判断有没有玩家自己手里的牌，如果有，移除或者修改麻将牌
    /// </summary>
    /// <param name="ev"></param>
    void EvUnSelect(MJPUIEvent ev)
    {
        // A null object means a full unselect and empties the list; otherwise only that tile is
        // removed.
        if (ev.obj == null)
        {
            SelectedList.Clear();
        }
        else if (SelectedList.ContainsKey(ev.obj))
        {
            SelectedList.Remove(ev.obj);
        }
        // UNSELECT is the state set after three picks, so dropping one of them re-runs the greying
        // and returns to MULTI.
        if (ev.state == MJPUIOPState.MULTI ||
            ev.state == MJPUIOPState.UNSELECT)
        {
            CheckSwapGray();
        }
    }
    /// <summary>
    /// 手里的牌
    /// </summary>
    /// <param name="ev"></param>
    void EvOutCard(MJPUIEvent ev)
    {
        // Plays only when the turn marker is on the own seat and the tile count allows a discard.
        if (GamingData.SetTurn != GamingData.CurrentIdx) return;
        if (!CheckCanOutCardByNum()) return;

        // After a hu, every tile is greyed and nothing is played.
        if (HuUtil.hasHu)
        {
            MJPUIOp.Gray(null, true);
            return;
        }

        if (IsChaTing == true)
        {
            EndChaTing();
            ChaTingUtil.HideChaTing();
        }

        ChaTingUtil.HideChaTingButton();

        // The send is delayed by 0.1 s. If HandlePlayCardMsg receives the server's play for this
        // seat first, it sets mIsRealOut and the timer does nothing.
        mIsRealOut = false;
        Timer.Wait(0.1f, new TimerHandle(delegate
        {
            if (mIsRealOut == true)
            {//发现服务器消息已经出牌，本地不再出牌
                return;
            }
            //断线重入的处理 上次出的牌和本次是否一样，如果时间久远了，则Ui会刷新
            mLastOutCard = ev.value;
            MJPUIhelper.Da(GamingData.CurrentIdx, ev.value, ev.obj);
            PopPai.Show(GamingData.CurrentIdx, ev.value);
            MsgMjPlayCard msgMjPlayCard = new MsgMjPlayCard();
            msgMjPlayCard.Turn = GamingData.CurrentIdx;
            msgMjPlayCard.Card = MaJiangPai.Convert(ev.value);
            MaJiangGameModule.Instance.SendMsg(msgMjPlayCard);
        }));
        // The state and clock change at once, not in the timer, so no second tile can be played
        // during the 0.1 s delay.
        MJPUIhelper.SetState(MJPUIOPState.CANNOT);
        Clock.ShowClock(GamingData.CurrentIdx, 0, 0);
    }

    /// <summary>
    /// 实现换三张的对象 换三张数据的初始化
    /// </summary>
    void CheckSwapGray()
    {
        // At three picks, selection is locked and the confirm button appears.
        if (SelectedList.Count >= 3)
        {
            //已选择三张牌，设置操作态为不可选择
            MJPUIhelper.SetState(MJPUIOPState.UNSELECT);
            ShowButton();
        }
        else
        {
            //还没有选择三张牌，设置操作态为可选择，灰掉不能选择的牌
            MJPUIhelper.SetState(MJPUIOPState.MULTI);

            List<MaJiangPaiTypes> iTypes = new List<MaJiangPaiTypes>();
            iTypes.Add(MaJiangPaiTypes.Wan);
            iTypes.Add(MaJiangPaiTypes.Tong);
            iTypes.Add(MaJiangPaiTypes.Tiao);

            // With nothing picked, suits holding fewer than three tiles are greyed, because a swap
            // needs three tiles of one suit.
            if (SelectedList.Count == 0)
            {
                //上一次选择三张牌，重复选择，灰掉的牌不能选择
                iTypes = GetGreyType();
            }
            else
            {
                //第一张牌，第一张牌的花色是唯一条件
                foreach (MaJiangPai mj in SelectedList.Values)
                {
                    // Removes the first pick's suit so that the other two suits get greyed; for
                    // example, a Tong first pick greys Wan and Tiao. Every later pick is then in
                    // that suit, so reading any one entry gives the same result.
                    iTypes.Remove(mj.MjType);
                    break;
                }
            }
            GreyMj(iTypes);
            // ShowLabel also destroys ConfirmButton, so falling below three picks removes the
            // confirm button.
            ShowLabel();
        }
    }
    public void ShowButton()
    {
        if (ConfirmButton != null) return;
        // Loaded from Resources and instantiated under UICamera.mainCamera.
        GameObject confimRes = (GameObject)Resources.Load("Prefabs/Game/ConfirmButton", typeof(GameObject));
        GameObject obj = (GameObject)GameObject.Instantiate(confimRes);
        obj.transform.parent = UICamera.mainCamera.transform;//所有的UI摄像头中深度最深的为主摄像头
        obj.transform.localScale = new Vector3(1, 1, 1);
        // Setting the parent keeps the world position, so the prefab's local position is copied
        // back after parenting.
        obj.transform.localPosition = confimRes.transform.localPosition;
        // Clicking sends the OnConfirmButton message to this component's GameObject.
        UIButtonMessage msg = obj.AddComponent<UIButtonMessage>();
        msg.target = this.gameObject;
        msg.functionName = "OnConfirmButton";
        msg.trigger = UIButtonMessage.Trigger.OnClick;//(触发类型)鼠标点击
        ConfirmButton = obj;
    }
    public static void ShowLabel()
    {
        GameGuideTip.Show("change3card");
        GameObject.Destroy(ConfirmButton);
    }
    /// <summary>
    /// The array holds three entries, matching the three picks CheckSwapGray requires before the
    /// button appears; after that the UNSELECT state blocks further picks.
    /// </summary>
    void OnConfirmButton()
    {
        MjUICardType[] types = new MjUICardType[3];
        int i = 0;
        foreach (GameObject obj in SelectedList.Keys)
        {
            types[i] = MaJiangPai.Convert(SelectedList[obj]);
            i++;
        }
        // The button and tip are removed before sending; the server's MsgChooseCards reply is
        // handled by HandleMsgChooseCards, which removes the tiles from the hand.
        GameObject.Destroy(ConfirmButton);
        GameGuideTip.Hide();
        MsgChooseCards msg = new MsgChooseCards();
        msg.ChooseCards = types;
        msg.Idx = GamingData.CurrentIdx;
        MaJiangGameModule.Instance.SendMsg(msg);
    }

    /// <summary>
    /// Logs the listed tiles joined with "、", un-greys them, and turns on the ChaTing hook used by
    /// EvSelect.
    /// </summary>
    public static void ChaTing(MaJiangPai[] list)
    {
        string str = string.Empty;
        foreach (MaJiangPai mj in list)
        {
            str += mj + "、";
        }
        ChaTingUtil.FileDebug("ChaTing:listCount=" + list.Length + ",Data=" + str, FileLog.FromInfo);
        List<MaJiangPai> lightLists = new List<MaJiangPai>();
        lightLists.AddRange(list);
        MJPUIhelper.UnGray(lightLists);
        IsChaTing = true;
    }
    public static void EndChaTing()
    {
        // No suit is passed, so GreyMj hands Gray an empty tile list.
        GreyMj(new List<MaJiangPaiTypes>());
        IsChaTing = false;
    }

    public static void HighLight(MaJiangPai pai)
    {
        MJPUIhelper.UnGray(new List<MaJiangPai>() { pai });
    }

    /// <summary>
    /// Un-greys the tiles offered for a gang, switches to RADIO single selection, and turns on the
    /// Gang hook used by EvSelect.
    /// </summary>
    public static void Gang(MaJiangPai[] list)
    {
        List<MaJiangPai> lightLists = new List<MaJiangPai>();
        lightLists.AddRange(list);
        MJPUIhelper.UnGray(lightLists);
        MJPUIhelper.SetState(MJPUIOPState.RADIO);
        IsGang = true;
    }
    public static void EndGang()
    {
        GreyMj(new List<MaJiangPaiTypes>());
        IsGang = false;
        // OUTCARD is restored only when the hand still has a tile to discard.
        if (CheckCanOutCardByNum())
        {
            MJPUIhelper.SetState(MJPUIOPState.OUTCARD);
        }
    }

    /// <summary>
    /// 当前玩家的牌
    /// </summary>
    /// <param name="msg"></param>
    public static void HandleMsgMjDealCards(MsgBase msg)
    {
        //发牌的处理逻辑均是收到13张牌来做。
        //断线重连发完后，手牌的麻将个数为10
        //正常发牌，首个数量为4
        MsgMjDealCards msgMjDealCards = (MsgMjDealCards)msg;
        // Builds the new hand from the server's tiles.
        List<MaJiangPai> list = new List<MaJiangPai>();
        foreach (MjUICardType card in msgMjDealCards.MyCards)
        {
            list.Add(MaJiangPai.Convert(card));
        }

        //发牌个数，正常为13，更新牌的个数要以发牌个数为准。
        int shouzhongNum = GamingData.CardPlayers[(int)msgMjDealCards.Turn].pai.shouzhong.MjList.Count;
        GamingData.CardPlayers[(int)msgMjDealCards.Turn].pai.shouzhong = new MajiangShouZhong(list);
        // In any state at or after WaitStart by byte value, except Change3Cards, the hand is
        // replaced and redrawn with no dealing animation, and the drawn tile is cleared.
        if (MaJiangGameModule.Instance.GameState != MjGameStateType.Change3Cards &&
            (byte)MaJiangGameModule.Instance.GameState >= (byte)MjGameStateType.WaitStart)
        {//对局中的发牌，摸到最后一张牌，设置为游戏中牌从左到右排序，最后一张单独摆放一边    
            //因为换三张赋值发牌时的摸牌值为空，导致有一瞬间显示为背面麻将。
            GamingData.CardPlayers[(int)msgMjDealCards.Turn].pai.mopai = null;
            GamingData.CardPlayers[(int)msgMjDealCards.Turn].pai.shouzhong.MjList = list;           

            if (mUpdateUi)
            {
                MJPUIhelper.DrawUpdate(msgMjDealCards.Turn);
            }
            return;
        }

        //自己才有发牌的动作，换三张和对局中状态下需要发牌
        if (msgMjDealCards.Turn == GamingData.CurrentIdx)
        {
            if (shouzhongNum == 0)
            {
                // Counts four-tile groups to animate. With 13 tiles this is 13/4-1 = 2, plus 1 = 3
                // groups (0-3, 4-7, 8-11), and tile 12 is dealt later by HandleMsgMjNewCard. With
                // 8 tiles it is 1 group (0-3).
                int groupNum = list.Count / 4 - 1;
                if (list.Count == 13)
                {
                    groupNum++;
                }
                for (int i = 0; i < groupNum; i++)
                {
                    //首先每四张一发，由下依次而上依次发，每发四张则依次展开放在本付牌的最底下
                    if (mUpdateUi)
                    {
                        MJPUIhelper.Fa(list.GetRange(i * 4, 4));
                    }
                }
            }
            //表示不需要摸牌，直接刷新数据
            if (list.Count < 13 && mUpdateUi)
            {
                // For fewer than 13 tiles, this deals the last full group of four; for example, 8
                // tiles gives (8/4-1)*4 = 4, so tiles 4-7 are dealt. It needs at least four tiles,
                // or the start index becomes negative.
                MJPUIhelper.Fa(list.GetRange((list.Count / 4 - 1) * 4, 4));
            }
            MJPUIhelper.SetState(MJPUIOPState.CANNOT);
        }
    }
    /// <summary>
    /// 游戏切换出牌位置
    /// </summary>
    /// <param name="msg"></param>
    public static void HandleMsgGameSetTurn(MsgBase msg)
    {      
        MsgGameSetTurn msgTurn = (MsgGameSetTurn)msg;

        // During PlayCard, a hand that can discard gets OUTCARD; otherwise it gets RADIO.
        if (MaJiangGameModule.Instance.GameState == MjGameStateType.PlayCard)
        {
            //判断是否要设置为可出牌状态 手里的牌满足相应张数
            if (CheckCanOutCardByNum())
            {
                MJPUIhelper.SetState(MJPUIOPState.OUTCARD);
            }
            else
            {
                MJPUIhelper.SetState(MJPUIOPState.RADIO);
            }
        }
        // When the turn comes to the own seat, any leftover ChaTing or Gang mode is ended.
        if (GamingData.CurrentIdx == msgTurn.NewTurn)
        {
            if (IsChaTing == true)
            {
                EndChaTing();
            }
            if (IsGang == true)
            {
                EndGang();
            }
        }
        // Greys everything only when the turn actually moves, so SetTurn must be compared here
        // before it is updated below.
        if (HuUtil.hasHu == false && GamingData.SetTurn != msgTurn.NewTurn)
        {
            MJPUIhelper.Gray(null);
        }
        GamingData.SetTurn = msgTurn.NewTurn;
        Clock.ShowClock(msgTurn.NewTurn, msgTurn.Timeout, 0);
    }

    //当前用户第一次收到摸牌，且是第一次进入该牌局
    private static bool IsFirstNewCard()
    {
        // True only in the DealBaseCard state and when the player did not re-enter after a
        // disconnect.
        return MaJiangGameModule.Instance.GameState == Eldeto.Game.MaJiang.Base.MjGameStateType.DealBaseCard && !GameMain.IsOfflineReIn;
    }
    /// <summary>
    /// 摸牌，新的牌数据
    /// 接收到牌的点击区域，主要是可出牌的区域，可摸牌的区域，是否选择的牌
    /// </summary>
    /// <param name="msg"></param>
    public static void HandleMsgMjNewCard(MsgBase msg)
    {
        MsgMjNewCard card = msg as MsgMjNewCard;
        // The real tile is kept only for the own seat when WatchMark is not 2; other seats get a
        // back-face tile.
        if (card.Turn == GamingData.CurrentIdx && GamingData.WatchMark != 2)
        {
            //牌局的时候才有摸牌，那么当麻将可看的时候才有摸牌
            GamingData.CardPlayers[(int)card.Turn].pai.mopai = MaJiangPai.Convert(card.Card);
            MJPUIhelper.UnSelect();

            if (MaJiangGameModule.Instance.GameState == MjGameStateType.PlayCard)
            {
                GameGuideTip.Show("play_card");
            }
        }
        else
        {
            GamingData.CardPlayers[(int)card.Turn].pai.mopai = new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK);
        }
        // On the first draw, hand tile 12 and the drawn tile form the final Fa group after the
        // three groups of four from the deal. This needs at least 13 tiles in the hand.
        if (IsFirstNewCard())
        {
            List<MaJiangPai> list = new List<MaJiangPai>();
            list.Add(GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.shouzhong.MjList[12]);
            if (GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.mopai != null)
            {
                list.Add(GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.mopai);
            }
            else
            {
                list.Add(new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK));
            }
            if (mUpdateUi)
            {
                MJPUIhelper.Fa(list);
            }
        }
        else if (mUpdateUi)
        {
            MJPUIhelper.Mo((SitDirection)card.Turn, GamingData.CardPlayers[(int)card.Turn].pai.mopai);
        }       
    }
    /// <summary>
    /// 碰杠麻将
    /// </summary>
    /// <param name="msg"></param>
    public static void HandleMsgMjPlayGrab(MsgBase msg)
    {
        // Forwards the grab to ActionUtil only when the operating seat's IsHasShouPai is true.
        MsgMjPlayGrab grab = (MsgMjPlayGrab)msg;
        //小于13张牌时，不响应杠操作
        if (GamingData.CardPlayers[(int)grab.OperTurn].pai.IsHasShouPai)
        {
            ActionUtil.action(grab);
        }
    }

    /// <summary>
    /// 出牌做的处理,
    /// 出牌麻将在表面
    /// </summary>
    /// <param name="msg"></param>
    public static void HandlePlayCardMsg(MsgBase msg)
    {
        MsgMjPlayCard card = msg as MsgMjPlayCard;
        MaJiangPai mj = MaJiangPai.Convert(card.Card);

        //只要是出牌就会隐藏掉该提示，非自己出牌也隐藏
        GameGuideTip.Hide();

        // Every play is appended to that seat's discards before any view work.
        GamingData.CardPlayers[(int)card.Turn].pai.dachu.MjList.Add(mj);
        if (card.Turn == GamingData.CurrentIdx && GamingData.WatchMark != 2)
        {
            MJPUIhelper.Focus(null);
            ChaTingUtil.HideChaTing();
            //出的牌是自己的牌，麻将界面立即处理，处理的时候不是当前播出是断线重入方式进入的，只需要刷新当前Ui即可
            RemoveSelfMj(mj);

            //出牌与定时器出牌的冲突，如果收到出牌的消息了，定时器不再出牌
            mIsRealOut = true;
            MJPUIhelper.SetState(MJPUIOPState.RADIO);
            // A null mLastOutCard means the EvOutCard timer has not animated this play, so the
            // discard is drawn here.
            if (mLastOutCard == null)
            {
                if (mUpdateUi)
                {
                    MJPUIhelper.Da((SitDirection)card.Turn, mj, null);
                }
                if (mUpdateUi)
                {
                    PopPai.Show(card.Turn, mj);
                }
            }
            else if (mLastOutCard.MjType != mj.MjType || mLastOutCard.MjValue != mj.MjValue)
            {//描述处理不及时，且自动出牌的牌与服务端推送过来的不一样，出错，导致下发出牌
                //断线重入的时候，有时候会出现修复了人家的牌后服务推送的牌和操作的牌不一样，导致个人牌出错的情况。
                MJPUIAnim.Instance.Clear();
                if (mUpdateUi)
                {
                    PopPai.Show(card.Turn, mj);
                }
                Timer.Wait(1f, new TimerHandle(delegate {
                    if (mUpdateUi)
                    {
                        MJPUIhelper.DrawUpdate(GamingData.CurrentIdx);
                    }
                }));
            }
        }
        else
        {
            PopPai.Show(card.Turn, mj);
            // For other seats, either the drawn tile is cleared or, when there is none, the first
            // hand entry is removed, which keeps their tile count in step.
            if (GamingData.CardPlayers[(int)card.Turn].pai.mopai == null)
            {
                //只有所有的手牌出光，才会没出父
                if (GamingData.CardPlayers[(int)card.Turn].pai.shouzhong.MjList.Count > 0)
                {
                    GamingData.CardPlayers[(int)card.Turn].pai.shouzhong.MjList.RemoveAt(0);
                }
            }
            else
            {
                GamingData.CardPlayers[(int)card.Turn].pai.mopai=null;
            }
            if (mUpdateUi)
            {
                MJPUIhelper.Da((SitDirection)card.Turn, mj, null);
            }
        }
        // Reset on every play message, so the comparison above covers only the play that follows a
        // local send.
        mLastOutCard = null;
    }
    /// <summary>
    /// 我选择出的牌
    /// </summary>
    /// <param name="msg"></param>
    public static void HandleMsgChooseCards(MsgBase msg)
    {
        MsgChooseCards msgChooseCards = msg as MsgChooseCards;       
        // With fewer than 13 tiles, only the heap marker for that seat is shown and no tiles are
        // removed.
        if (GamingData.CardPlayers[(int)msgChooseCards.Idx].pai.shouzhong.MjList.Count < 13)
        {//总牌数小于13 （包括中间牌数）
            Change3Cards.ShowHeap(GamingData.translateTheDir(msgChooseCards.Idx));
            return;
        }
        //只有摸牌后才是待出牌状态
        List<MaJiangPai> list = GamingData.CardPlayers[(int)msgChooseCards.Idx].pai.shouzhong.MjList;
        //从第一张牌开始匹配，如果包括三个换牌则删除。删除数计数器加一。
        //如果自己 选择的牌并且不是观战
        if (msgChooseCards.Idx == GamingData.CurrentIdx && GamingData.WatchMark != 2)
        {
            GameObject.Destroy(ConfirmButton);
            // Removes the first matching hand tile for each chosen tile and counts the matches.
            int count = 0;
            foreach (MjUICardType c in msgChooseCards.ChooseCards)
            {
                MaJiangPai mp = MaJiangPai.Convert(c);
                for (int n = 0; n < list.Count; n++)
                {
                    if (MaJiangPaiDefaultComparer.CompareTo(list[n], mp) == 0)
                    {
                        list.RemoveAt(n);
                        count++;
                        break;
                    }
                }
            }
            //换的牌为两张时，则移除摸牌
            //换牌都操作完之后，将摸牌置为空
            if (count == 2)
            {
                // When only two matches were found in the hand list, the drawn tile is cleared as
                // the third.
                GamingData.CardPlayers[(int)msgChooseCards.Idx].pai.mopai = null;
            }
            MJPUIhelper.SetState(MJPUIOPState.CANNOT);
        }
        else
        {
            //如果选择的牌是其他人
            list.RemoveRange(0, 3);
        }
        //当前用户刷新每个点的麻将
        MJPUIhelper.DrawUpdate(msgChooseCards.Idx);
        Change3Cards.ShowHeap(GamingData.translateTheDir(msgChooseCards.Idx));
        //当前用户选择牌后中间显示等待牌局的字样 中间显示的随机数已选择的换牌看的状态
        if (msgChooseCards.Idx == GamingData.CurrentIdx && Change3Cards.HasShowHeapNum < 4)
        {
            GameGuideTip.Show("wait_change");
        }
    }
    /// <summary>
    /// 是对换三张牌时骰子摇出数后的一个动画 
    /// </summary>
    /// <param name="msg"></param>
    public static void HandleMsgDiceChangeCard(MsgBase msg)
    {
        GameGuideTip.Hide();
        MsgDiceChangeCard Dice = msg as MsgDiceChangeCard;
        Clock.CloseClock();
        // The dice sum is passed to the swap animation only after the dice animation ends.
        DiceUtil.diceAnimate(new int[] { Dice.Dice1, Dice.Dice2 }, new DiceUtil.DiceEnd(() => {
            Change3Cards.ShowAnimation(Dice.Dice1 + Dice.Dice2, null);
        }));
    }
    /// <summary>
    /// 显示换三张的动画
    /// </summary>
    /// <param name="msg"></param>
    public static void HandelMsgShowChangeCard(MsgBase msg)
    {
        //断线重入的时候，由于该条消息被处理滞后了，导致换三张动画反复播放
        //此时增加过滤条件
        if (null != PermanentModel.CutUserReturn && GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.shouzhong.MjList.Count >= 13)
        {
            return;
        }
        MsgShowChangeCard MsgChangedCardNames = msg as MsgShowChangeCard;
        MaJiangPai[] cards = new MaJiangPai[3];
        int i = 0;
        foreach (MjUICardType c in MsgChangedCardNames.ChangedCards)
        {
            MaJiangPai card = MaJiangPai.Convert(c);
            cards[i] = card;
            for (int j = 0; j < 4; j++)
            {
                // Each received tile is appended to the hand list of all four seats.
                GamingData.CardPlayers[j].pai.shouzhong.MjList.Add(card);//将三张牌合并到自己的牌上
            }
            i++;
        }
        //摸牌改变
        MajiangFu fu = GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai;
        // The received tiles are appended at the end, so with 14 tiles the last one received
        // becomes the drawn tile; for example, 11 + 3 = 14 moves index 13 out, while 10 + 3 = 13
        // moves nothing.
        if (fu.shouzhong.MjList.Count == 14)
        {
            fu.mopai = fu.shouzhong.MjList[13];
            fu.shouzhong.MjList.RemoveAt(13);
        }
        //排序
        Array.Sort(cards, MaJiangPaiDefaultComparer.Instance);
        Change3Cards.ShowChanged3Cards(cards);
        //将自己的牌进行排序，并显示出来
        GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.shouzhong.MjList.Sort(MaJiangPaiDefaultComparer.Instance);
        for (int j = 0; j < 4; j++)
        {
            if (mUpdateUi)
            {
                MJPUIhelper.DrawUpdate((SitDirection)j);
            }
        }
    }
    /// <summary>
    /// 处理显示全部手牌
    /// </summary>
    /// <param name="msg"></param>
    public static void HandleMsgCheckHandCards(MsgBase msg)
    {
        // Waits 1 s, then runs inside MJPUIhelper.Tidy's callback so sorting and redrawing happen
        // after the tidy.
        Timer.Wait(1.0f, new TimerHandle(delegate
        {
            MJPUIhelper.Tidy(delegate()
            {
                List<MaJiangPai> list = GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.shouzhong.MjList;
                list.Sort(MaJiangPaiDefaultComparer.Instance);
                MJPUIhelper.DrawUpdate(GamingData.CurrentIdx);
                // A hand of 13 or more tiles enters swap-three picking: short suits are greyed,
                // the state becomes MULTI, and the tip is shown.
                if (list.Count >= 13)
                {
                    GreyMj(GetGreyType());
                    MJPUIhelper.SetState(MJPUIOPState.MULTI);
                    ShowLabel();
                }
                MJPUIhelper.UnSelect();
            });
        }));
    }

    //按照手牌个数，得到需要灰掉的麻将
    static List<Eldeto.Game.MaJiang.Base.MaJiangPaiTypes> GetGreyType()
    {
        // Groups the hand and the drawn tile by suit and returns each suit present with fewer than
        // three tiles. For example, 2 Wan, 5 Tong and 7 Tiao give [Wan]; a suit with no tiles is
        // not returned.
        List<MaJiangPai> list = GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.shouzhong.MjList;
        Dictionary<MaJiangPaiTypes, List<MaJiangPai>> maPais = new Dictionary<MaJiangPaiTypes, List<MaJiangPai>>(DictionaryMaJiangPaiTypesKeyComparer.Instance);
        foreach (MaJiangPai mp in list)
        {
            if (!maPais.ContainsKey(mp.MjType))
            {
                maPais.Add(mp.MjType, new List<MaJiangPai>());
            }
            maPais[mp.MjType].Add(mp);
        }

        if (GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.mopai != null)
        {
            MaJiangPai mp = GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.mopai;
            if (!maPais.ContainsKey(mp.MjType))
            {
                maPais.Add(mp.MjType, new List<MaJiangPai>());
            }
            maPais[mp.MjType].Add(mp);
        }

        List<MaJiangPaiTypes> keys = new List<MaJiangPaiTypes>();
        foreach (MaJiangPaiTypes type in maPais.Keys)
        {
            if (maPais[type].Count < 3)
            {//数量小于3，灰掉
                keys.Add(type);
            }
        }
        return keys;
    }
    /// <summary>
    /// 实现对牌的操作
    /// </summary>
    /// <param name="type"></param>
    static void GreyMj(List<MaJiangPaiTypes> type)
    {
        // Collects every hand tile, plus the drawn tile, whose suit is in the list; the result
        // replaces what Gray receives.
        List<MaJiangPai> list = GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.shouzhong.MjList;
        List<MaJiangPai> greyLists = new List<MaJiangPai>();
        foreach (MaJiangPai mp in list)
        {
            if (type.Contains(mp.MjType))
            {//遍历手上的牌，每种类型的个数大于等于3，则不加灰

                greyLists.Add(mp);
            }
        }

        MaJiangPai mopai = GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.mopai;
        if (mopai != null && type.Contains(mopai.MjType))
        {
            greyLists.Add(mopai);
        }
        MJPUIhelper.Gray(greyLists);
    }
    MaJiangPai getMJByObj(GameObject obj)
    {
        string name = obj.GetComponent<UISprite>().spriteName;
        return MaJiangPai.getMJByName(name);
    }
    /// <summary>
    /// 根据该牌操作当前玩家的牌
    /// 执行的时机是出牌的动作，就是在玩家打出某张牌的时候调用
    /// 手中的牌和点击的牌进行比较，将结果放到排序列表中，进行显示
    /// </summary>
    /// <param name="mj"></param>
    public static void RemoveSelfMj(MaJiangPai mj)
    {       
        // When there is a drawn tile, it is either the tile played (or WatchMark is 2) and is
        // dropped, or it is added to the hand; either way it is cleared.
        List<MaJiangPai> list_1 = GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.shouzhong.MjList;
        MaJiangPai tmp = GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.mopai;
        bool isClean = false;
        //如果摸牌不为空
        if (tmp != null)
        {
            //点击的牌和摸牌一致，abd标示为true
            if (MaJiangPaiDefaultComparer.CompareTo(mj, tmp) == 0 || GamingData.WatchMark == 2)
            {
                isClean = true;
            }
            else
            //点击的牌和摸牌不一致，将摸牌加入到列表中
            {
                list_1.Add(tmp);
            }
            GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.mopai = null;
        }

        //判断没有清除unityMajiang的逻辑
        if (!isClean)
        {
            int findIdx = -1;
            for (int i = 0; i < list_1.Count; i++)
            {
                // Removes only the first equal tile; when nothing matches, the hand is unchanged.
                // For example, 13 tiles plus a drawn 5 Wan with 3 Tong played becomes 14, then 13.
                if (MaJiangPaiDefaultComparer.CompareTo(mj, list_1[i]) == 0)
                {//找到该麻将，记录元素位置
                    findIdx = i;
                    break;
                }
            }
            if (findIdx >= 0 && findIdx < list_1.Count)
            {//移除元素
                list_1.RemoveAt(findIdx);
            }
        }
        list_1.Sort(MaJiangPaiDefaultComparer.Instance);
    }
    /// <summary>
    /// 根据服务器的发牌、摸牌指令模拟一张牌。
    /// </summary>
    /// <param name="card"></param>
    /// <param name="idx"></param>
    /// <returns></returns>
    public static bool MoveFromMjListAsMoPai(MjUICardType card, SitDirection idx)
    {
        // Moves the first hand tile equal to the card into the drawn slot and returns true. It
        // returns false and leaves the hand as it was when no tile matches.
        MaJiangPai mj = MaJiangPai.Convert(card);

        int index = -1;
        List<MaJiangPai> list = GamingData.CardPlayers[(int)idx].pai.shouzhong.MjList;
        for (int i = 0; i < list.Count; i++)
        {
            if (MaJiangPaiDefaultComparer.CompareTo(mj, list[i]) == 0)
            {
                index = i;
                break;
            }
        }

        if (index >= 0)
        {
            list.RemoveAt(index);
            GamingData.CardPlayers[(int)idx].pai.mopai = mj;
            return true;
        }

        return false;
    }
    /// <summary>
    /// 获取当前手牌个数
    /// </summary>
    /// <returns></returns>
    public static int GetHandMjNum()
    {
        // Counts the drawn tile, the hand, and three tiles per peng or gang entry; for example, 1
        // + 7 + 2*3 = 14.
        int mjNum = 0;
        byte byTurn = (byte)GamingData.CurrentIdx;
        if (GamingData.CardPlayers[byTurn].pai.mopai != null)
        {
            mjNum++;
        }
        mjNum += GamingData.CardPlayers[byTurn].pai.shouzhong.MjList.Count;
        mjNum += GamingData.CardPlayers[byTurn].pai.pengGangList.Count * 3;
        return mjNum;
    }
    /// <summary>
    /// 检查牌的张数是否满足指定张数
    /// </summary>
    /// <returns></returns>
    public static bool CheckHandMjNum()
    {
        // The 13 to 14 range is checked only in PlayCard; every other state passes.
        if (MaJiangGameModule.Instance.GameState == MjGameStateType.PlayCard)
        {
            int mjNum = GetHandMjNum();
            if (mjNum < 13 || mjNum > 14)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 是否可以出牌，摸牌不为空或者牌张数满足
    /// </summary>
    /// <returns></returns>
    public static bool CheckCanOutCardByNum()
    {
        // With a drawn tile a discard is always possible; otherwise the hand must have 3n+2 tiles,
        // for example 11 after a peng, since 11 % 3 = 2.
        if (GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.mopai != null)
        {
            return true;
        }
        return (GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.shouzhong.MjList.Count % 3) == 2;
    }
    /// <summary>
    /// 本地方法处理记录
    /// </summary>
    /// <param name="msg"></param>
    static void Log(string msg)
    {
    }
}
