/*
 * Routes each MsgItem by its main and sub ids: main 1 items update the signal display or check the
 * login reply, main 4 items go to preparation time, chat, an active desk change or MessageUtil, a
 * room-entry reply restores state after reconnection, and items with main 18 and sub 54 are parsed
 * by MaJiangGameModule into a MsgBase and dispatched through a static table keyed by MsgId. Init
 * builds that table on its first call, so it must run before any such item arrives. s_HallMsgsNum
 * counts down the items already queued at Init, and CheckMsgHeapTooMany only measures backlog once
 * that count is used up.
 */
using System;
using System.Collections.Generic;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

/// <summary>
/// 这是游戏消息的总控
/// </summary>
public class GameMsgHandleCenter
{

    private delegate void HandleMjMsg(MsgBase msg);

    private const int PER_MAX_NUM = 50;

    /// <summary>
    /// Built once by Init and kept across later Init calls; ReceiveAllMsgs only dispatches ids
    /// present here.
    /// </summary>
    private static Dictionary<uint, HandleMjMsg> s_HandlerMap;

    // 当前累积的消息数
    private static int s_HallMsgsNum;
    // 检查堆积消息的时候 的长度值
    private static int LastCheckHeapMsgNum = 0;

    #region API

    /// <summary>
    /// Starts at the queue length seen by Init and drops by one per counted item while it is not
    /// negative, so it ends at -1 and stays there.
    /// </summary>
    public static int HallMsgsNum
    {
        get { return s_HallMsgsNum; }
    }

    public static void Init()
    {
        // Example: 3 items already queued gives 3; four later counted items take it through 2, 1
        // and 0 to -1.
        s_HallMsgsNum = NetMsgQueue.m_queue.Count;
        OfflineReComeIn.OpFlag = MjBaseDef.MJ_GRABTYPE_NULL;
        // The guard lets a second Init, such as when GameRootPanel reruns Awake after a
        // reconnection, keep the existing table; Dictionary.Add would throw on the duplicate keys.
        if (s_HandlerMap == null)
        {
            s_HandlerMap = new Dictionary<uint, HandleMjMsg>(DictionaryUIntKeyComparer.Instance);

            #region 添加消息监听
            // 操作标志
            s_HandlerMap.Add(3211271u, HandleMsgMjOperFlag);

            #region 游戏服务器 和大厅服务器 共用的消息

            s_HandlerMap.Add(5242901u, MessageUtil.HandleMsgFlowerPig);
            s_HandlerMap.Add(1114112u, MessageUtil.HandleMsgUserReady);
            s_HandlerMap.Add(3211288u, MessageUtil.HandleMsgBanker);
            s_HandlerMap.Add(1048596u, MessageUtil.HandleMsgGameBegin2);
            s_HandlerMap.Add(3211270u, MessageUtil.HandleMsgMjDice);
            s_HandlerMap.Add(5242900u, MessageUtil.HandleMsgChaTing);
            s_HandlerMap.Add(5242899u, MessageUtil.HandleMsgChaTingWhenPlayCard);
            s_HandlerMap.Add(5242881u, MessageUtil.HandleMsgUserHu);
            s_HandlerMap.Add(5242882u, MessageUtil.HandleMsgHuCardInfo);

            s_HandlerMap.Add(3211265u, PaiOperation.HandleMsgMjDealCards);
            s_HandlerMap.Add(1048588u, PaiOperation.HandleMsgGameSetTurn);
            s_HandlerMap.Add(3211267u, PaiOperation.HandleMsgMjNewCard);
            s_HandlerMap.Add(3211272u, PaiOperation.HandlePlayCardMsg);
            s_HandlerMap.Add(3211279u, PaiOperation.HandleMsgMjPlayGrab);
            s_HandlerMap.Add(5242886u, PaiOperation.HandleMsgCheckHandCards);
            s_HandlerMap.Add(5242887u, PaiOperation.HandleMsgChooseCards);
            s_HandlerMap.Add(5242889u, PaiOperation.HandleMsgDiceChangeCard);
            s_HandlerMap.Add(5242888u, PaiOperation.HandelMsgShowChangeCard);

            s_HandlerMap.Add(5242904u, TopBar.HandleMsgShowWallNum);
            s_HandlerMap.Add(5242902u, TopBar.HandleMsgTrustBtn);

            s_HandlerMap.Add(1048581u, ScoreSetting.HandleMsgBaseScore);
            s_HandlerMap.Add(3211281u, Count.HandleMsgMjGameResult);
            s_HandlerMap.Add(1048586u, HandleMsgGameState);

            s_HandlerMap.Add(3211283u, OfflineReComeIn.HandleMsgMjExtendInfo);
            s_HandlerMap.Add(3211280u, OfflineReComeIn.HandlePlayCardInfoMsg);
            s_HandlerMap.Add(5242897u, OfflineReComeIn.HandleChange3CardsMsg);

            #endregion

            #region 飘分相关
            s_HandlerMap.Add(5242915u, PiaoUtil.HandlePiaoMsg);
            s_HandlerMap.Add(5242916u, PiaoUtil.HandlePiaoMsg);

            #endregion

            #endregion
        }
    }

    /// <summary>
    /// Returns true for heartbeat items, every main 4 item and every main 18 / sub 54 item,
    /// including dropped ones; returns false for the login reply, the room-entry reply, other main
    /// 1 items, anything else, and every item while the module is offline.
    /// </summary>
    public static bool ReceiveAllMsgs(MsgItem item)
    {
        // While offline, items are not counted against s_HallMsgsNum either.
        if (MaJiangGameModule.Instance.IsOffline)
            return false;

        if (s_HallMsgsNum >= 0)
        {
            --s_HallMsgsNum;
        }

        if (item.idMain == 1)
        {
            if (item.idSub == 2)
            {
                OfflineReComeIn.CheckLoginRetServerId((SCMLoginResult)item.msg);
                return false;
            }

            if (item.idSub == 255)
            {
                SCMDisconnectOrHeartMissed deal = (SCMDisconnectOrHeartMissed)item.msg;
                if (!deal.IsError)
                {
                    // Each missed heartbeat costs 30 points: 0 missed gives 100, 2 give 40, 4 give
                    // -20.
                    baseinfoUpdate.SetSignal(100 - (int)deal.CountOfHeartBeatMissed * 30);
                }
                return true;
            }

            return false;
        }

        if (item.idMain == 4)
        {
            if (item.idSub == 119)
            {
                MaJiangGameModule.Instance.HandlePrepareTimeMsg((WPServer_Hall_PropertyEX)item.msg);
                return true;
            }

            if (item.idSub == 86)
            {
                Chat.HandleChatMsg((WPServer_HALL_UserChat)item.msg);
                return true;
            }

            // While a desk change is in progress it gets the first chance at the message;
            // MessageUtil processes it only if the desk change reports it unhandled.
            bool isHandled = false;
            if ((null != ChangeDesk.CurrentInstance) && ChangeDesk.CurrentInstance.IsDoing)
            {
                isHandled = ChangeDesk.CurrentInstance.HandleMsg(item.msg);
            }
            if (!isHandled)
            {
                MessageUtil.HandleCommonMsg(item);
            }
            return true;
        }

        // 断线重登后再进房间：回到座位时牌桌重置，由服务器的还原消息重建
        if (item.idMain == 3 && item.idSub == 97)
        {
            // State is restored first; the table rebuild through GameRootPanel happens only when
            // the reconnection flag is set.
            OfflineReComeIn.HandleEnterRoomRespMsg((WPServer_EnterRoomResp)item.msg);
            if (GameMain.IsOfflineReIn)
            {
                GameRootPanel.Instance.GamingCutUserBack();
            }
            return false;
        }

        if (item.idMain == 18 && item.idSub == 54)
        {
            MsgBase msg = MaJiangGameModule.Instance.HandleMaJiangMsg(item);
            // Items that do not parse and ids without a handler are dropped but still reported as
            // handled.
            if (msg == null || !s_HandlerMap.ContainsKey(msg.MsgId))
            {
                return true;
            }
            try
            {
                // Any exception from a handler switches the module offline, after which
                // ReceiveAllMsgs rejects every item at its first check.
                s_HandlerMap[msg.MsgId].Invoke(msg);
            }
            catch (Exception)
            {
                MaJiangGameModule.Instance.IsOffline = true;
            }
            return true;
        }

        return false;
    }

    //超过指定数量的游消戏机消息堆积在客户端
    public static bool CheckMsgHeapTooMany()
    {
        // No backlog check until the items queued at Init have been counted down.
        if (s_HallMsgsNum >= 0)
        {
            return false;
        }
        int MsgLen = NetMsgQueue.m_queue.Count;
        // Under 20 queued items the countdown resets; over 80 the method reports true. For 20 to
        // 80 items it always returns false, using LastCheckHeapMsgNum as a countdown that is
        // reloaded with the queue length each time it runs out.
        if (MsgLen < 20)
        {
            LastCheckHeapMsgNum = 0;
            return false;
        }
        if (MsgLen > 80)
        {
            return true;
        }

        LastCheckHeapMsgNum--;
        if (LastCheckHeapMsgNum > 0)
        {
            return false;
        }
        object[] tmp_queue = NetMsgQueue.m_queue.ToArray();
        if(tmp_queue==null || tmp_queue.Length==0)
        {
            return false;
        }
        LastCheckHeapMsgNum = MsgLen;
        
        return false;
    }
    #endregion

    #region 游戏服务器和大厅服务器 共用的 消息处理方法

    // （X 操作标志）
    private static void HandleMsgMjOperFlag(MsgBase msg)
    {
        // During reconnection the first operation flag is consumed here instead of going to
        // MessageUtil; clearing the reconnection flag sends later ones down the normal path.
        MsgMjOperFlag mjOperFlagMsg = (MsgMjOperFlag)msg;

        if (GameMain.IsOfflineReIn)
        {
            GameMain.IsOfflineReIn = false;
            OfflineReComeIn.MjOperFlag = mjOperFlagMsg;

            // OpFlag is reset to MJ_GRABTYPE_NULL here and in Init, so a given value is acted on
            // only once.
            if (OfflineReComeIn.OpFlag > 0)
            {
                List<MaJiangPai> chePai = null;
                try
                {
                    // Any failure reading the local player's hand, such as a missing player entry,
                    // is treated like an empty hand.
                    chePai = GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.shouzhong.MjList;
                }
                catch
                {
                    chePai = null;
                }
                OfflineReComeIn.OpFlag = MjBaseDef.MJ_GRABTYPE_NULL;
                // For a Hu with a played card: with no readable hand the card is kept in
                // OfflineReComeIn.PlayCard; otherwise it is moved into the hand as a drawn card.
                if (mjOperFlagMsg.Flag.HasFlag(MsgMjOperFlag.MJCardGrabType.Hu) &&
                    mjOperFlagMsg.PlayedCard != MjUICardType.NULL)
                {
                    if (!(chePai != null && chePai.Count > 0))
                    {
                        OfflineReComeIn.PlayCard = mjOperFlagMsg.PlayedCard;
                    }
                    else
                    {
                        PaiOperation.MoveFromMjListAsMoPai(mjOperFlagMsg.PlayedCard, GamingData.CurrentIdx);
                    }
                }
            }
        }
        else
        {
            MessageUtil.HandleMsgMjOperFlag((MsgMjOperFlag)msg);
        }
    }


    // 游戏状态
    private static void HandleMsgGameState(MsgBase msg)
    {
        MsgGameState deal = msg as MsgGameState;

        // Change3Cards is stored as DealBaseCard, BankerNewCard is not stored, and other states
        // from UnInit to end are stored as sent.
        if (deal.GameState == MjGameStateType.Change3Cards)
        {
            MaJiangGameModule.Instance.SetGameState(MjGameStateType.DealBaseCard);
        }
        else if (deal.GameState >= MjGameStateType.UnInit && deal.GameState <= MjGameStateType.end)
        {
            // Only on the transition into PlayCard; a banker holding 14 cards also gets the
            // play-card guide.
            if (deal.GameState == MjGameStateType.PlayCard &&
                MaJiangGameModule.Instance.GameState != MjGameStateType.PlayCard)
            {
                PigForceCheck.AppendToScene();
                if (GamingData.Banker == GamingData.CurrentIdx)
                {
                    int num = PaiOperation.GetHandMjNum();
                    if (num == 14)
                    {
                        GameGuideTip.Show("play_card");
                    }
                }
            }
            if (deal.GameState != MjGameStateType.BankerNewCard)
                MaJiangGameModule.Instance.SetGameState(deal.GameState);
        }
        // A new game clears the cached seat names.
        if (deal.GameState == MjGameStateType.Begin)
        {
            Name4List = null;
        }
    }

    /// <summary>
    /// Four names indexed by seat, filled by HandleMsgUserName and cleared when the state becomes
    /// Begin.
    /// </summary>
    public static string[] Name4List = null;
    /// <summary>
    /// 用户姓名
    /// </summary>
    private static void HandleMsgUserName(MsgBase msg)
    {
        var deal = msg as MsgUserName;
        Name4List = new string[4];
        for (int i = 0; i < 4; i++)
        {
            // Seat index 0 to 3 is cast through byte to SitDirection to read that seat's name.
            Name4List[i] = deal[(SitDirection)(byte)i];
        }
    }
    #endregion
}
