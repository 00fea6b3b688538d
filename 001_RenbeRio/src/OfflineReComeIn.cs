/*
 * Rebuilds the mahjong table after a reconnect or a late entry, from the server's messages. The
 * login result stores the server id. The enter-room response marks a reconnect with flags. The
 * extend-info message restores the banker, score, turn and clock, and unless this is a reconnect
 * it stops early. The play-card-info message rebuilds every seat's discards, melds, hand and drawn
 * tile, redraws the table and then replays any deferred operation flag. The change-three-cards
 * message restores the tile-swap phase. The static fields OpFlag, MjOperFlag and PlayCard carry
 * state between these handlers.
 */
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using RenbeRio.Helper;
using RenbeRio.Manager;
using RenbeRio;
using RenbeRio.Modules;

public class OfflineReComeIn
{
	/// <summary>
	/// Reset to MJ_GRABTYPE_NULL and then set from MyOperFlag in HandleMsgMjExtendInfo.
	/// </summary>
	public static MjBaseDef OpFlag;
	/// <summary>
	/// An operation-flag message held until HandlePlayCardInfoMsg has rebuilt the hands; that
	/// method replays it once and then clears it.
	/// </summary>
	public static MsgMjOperFlag MjOperFlag;

	public static void CheckLoginRetServerId(SCMLoginResult result)
    {
        // The id is stored only when it is positive and RoomManager knows the room, so a zero or
        // unknown id leaves GAME_SERVER_ID unchanged.
        if (result.UserData.serverID > 0 && BaseSingleton<RoomManager>.Instance.GetRoomById((int)result.UserData.serverID) != null)
        {
            //离线进入游戏，服务器还没有开始分配麻将牌。进入HandleMsgMjCard中检查这个数值为-1的设置（剩余数量）
            GameMain.GAME_SERVER_ID = (int)result.UserData.serverID;
        }
    }

    public static void HandleEnterRoomRespMsg(WPServer_EnterRoomResp ret)
    {
        if (!ret.Success)
        {
            return;
        }

        // roomStation arrives 1-based and is stored 0-based: station 1 becomes 0.
        HallLogic.curr_station = (byte)(ret.roomStation - 1);

        // Only the re-enter and re-login return types record the last room for ChangeDesk and set
        // both reconnect flags; other entries leave them as they are.
        if (ret.CutReturnType == Msg_EnterRoom_Resp.EM_CUT_RETURN_TYPE.REENTER || ret.CutReturnType == Msg_EnterRoom_Resp.EM_CUT_RETURN_TYPE.RELOGIN)
        {
            ChangeDesk.LastRoomStation = ret.roomStation;
            ChangeDesk.LastRoomId = ret.roomID;
            GameMain.IsOfflineReIn = true;
            HallLogic.IsCutUserReturn = true;
        }
    }

    //如果一个玩家断线，轮到他出牌，那么这时候会是提示托管。（此时并没有掉线碰到托管的情况）
    //用于还原服务器数据，断线再进入,弹出提示继续游戏或者暂时离开,还原对应状态的数据
    public static void HandleMsgMjExtendInfo(MsgBase msgBase)
    {
        MsgMjExtendInfo msg = msgBase as MsgMjExtendInfo;

        // The banker and the base score are restored for every caller, before the early return
        // below.
        GamingData.Banker = msg.Banker;

        ScoreSetting.SetScoreLabel((int)msg.BaseScore);

        //刷新操作（游戏进行中）
        if (msg.ProcID == 4)
        {
            MaJiangGameModule.Instance.SetGameState(MjGameStateType.PlayCard);

            if (GamingData.WatchMark == 2)//观战玩家
            {
                GamingData.needShowAni = true;
            }
        }

        // && binds tighter than ||. The first case is a player with no stored cut-return data who
        // is not WatchMark 2; the second is a WatchMark 2 user who did not stand up on disconnect.
        if ((PermanentModel.CutUserReturn == null) && GamingData.WatchMark != 2
           || (GamingData.WatchMark == 2 && !GamingData.isWatcherCut))
        {
            GameMain.IsOfflineReIn = true;
            // IsCutUserReturn is set by HandleEnterRoomRespMsg, so only real reconnects continue
            // past this point.
            if (!HallLogic.IsCutUserReturn)
            {
                //当用户正常进入房间的时候,服务器的状态信息开始广播,并且状态正好是用户出牌
                return;
            }
        }
        OpFlag = MjBaseDef.MJ_GRABTYPE_NULL;
        // PlayCard is cleared here and later read by HandlePlayCardInfoMsg; nothing in these
        // handlers sets it again.
        OfflineReComeIn.PlayCard = MjUICardType.NULL;

        //捡码倒计时初始化
        ScoreSetting.time = msg.LeftTimeOut;

        UserHeaderUtil.assignUser(UserHeaderUtil.UserHeaderPositionType.gaming);

        OpFlag = msg.MyOperFlag;//明牌和碰杠胡
        GamingData.SetTurn = msg.Turn;
        if (msg.LeftTimeOut > 0)//自己当前操作才有时钟
        {
            // The clock is told the process id, so it can tell which phase it is timing.
            Clock.ShowClock(msg.Turn, msg.LeftTimeOut, msg.ProcID);
        }



    }

    /*<summary>用于断线重连
        更新每家的牌堆牌，断线再进入,还原其他人打出的牌</summary>
        <param name="msgBase"></param>*/
    public static void HandlePlayCardInfoMsg(MsgBase msgBase)
    {
        // A finished round is not rebuilt.
        if (MaJiangGameModule.Instance.GameState == MjGameStateType.GameEnd)
        {
            return;
        }

        PrepareUtil.completePrepare();
        MsgMjPlayCardInfo msg = msgBase as MsgMjPlayCardInfo;
        MaJiangPaiDefaultComparer comparer = MaJiangPaiDefaultComparer.Instance;

        Count.CleanAll();

        for (int idx = 0; idx < GamingData.CardPlayers.Length; idx++)
        {
            // Every seat gets a fresh MajiangFu, which drops any tiles drawn before. This assumes
            // all four CardPlayers slots are filled, as Init ensures.
            GamingData.CardPlayers[idx].pai = new MajiangFu();
        }

        //更新每家打出的牌
        MjUICardList[] CardRiver = msg.CardRiver;
        // The array index is the seat index. A seat with a null or empty list keeps no dachu
        // object.
        for (int i = 0; i < CardRiver.Length; i++)
        {
            if (CardRiver[i] == null || CardRiver[i].Length == 0)
            {
                continue;
            }
            List<MaJiangPai> paira = new List<MaJiangPai>();
            for (int j = 0; j < CardRiver[i].Length; j++)
            {
                paira.Add(MaJiangPai.Convert(CardRiver[i][j]));
            }
            GamingData.CardPlayers[i].pai.dachu = new MajiangDaChu(paira);
        }


        // number counts tiles per seat, with 3 for each meld plus the hand size. For example, 2
        // melds and 8 hand tiles make 14, which marks that seat as holding a drawn tile.
        int[] number = new int[4] { 0, 0, 0, 0 };

        //更新每家一定碰杠的牌
        MjPileInfoList[] CardPiles = msg.CardPiles;
        for (int i = 0; i < CardPiles.Length; i++)
        {
            // pengGangList is always created, even for a seat with no melds, so later code can use
            // it without a null check.
            GamingData.CardPlayers[i].pai.pengGangList = new List<MajiangPengGang>();
            if (CardPiles[i] == null || CardPiles[i].Length == 0)
            {
                continue;
            }
            for (int j = 0; j < CardPiles[i].Length; j++)
            {
                GamingData.CardPlayers[i].pai.pengGangList.Add(MajiangPengGang.Convert(CardPiles[i][j]));
                number[i] += 3;
            }
        }

        //更新每家手中的牌
        CardRiver = msg.CardHand;

        for (int i = 0; i < CardRiver.Length; i++)
        {
            if (CardRiver[i] == null || CardRiver[i].Length == 0)
            {
                continue;
            }

            number[i] += CardRiver[i].Length;
            List<MaJiangPai> paira = new List<MaJiangPai>();
            for (int j = 0; j < CardRiver[i].Length; j++)
            {
                paira.Add(MaJiangPai.Convert(CardRiver[i][j]));
            }
            GamingData.CardPlayers[i].pai.shouzhong = new MajiangShouZhong(paira);
            // The hand is sorted before the drawn tile is taken, so the loop below takes the
            // lowest tile by the default comparer.
            GamingData.CardPlayers[i].pai.shouzhong.MjList.Sort(comparer);
        }

        //渲染上次出排的时候，记录的有摸牌
        if (number[(byte)GamingData.CurrentIdx] >= 14) //现在轮到自己，需要记录的摸牌
        {
            MJPUIhelper.SetState(MJPUIOPState.OUTCARD);
        }


        if (OfflineReComeIn.PlayCard != MjUICardType.NULL)
        {
            // When a pending tile is known, it becomes the local drawn tile. A successful move
            // takes one off the count, so 14 becomes 13 and the loop below does not take a second
            // tile from this hand.
            bool isValid = PaiOperation.MoveFromMjListAsMoPai(OfflineReComeIn.PlayCard, GamingData.CurrentIdx);
            if (isValid)
            {
                number[(byte)GamingData.CurrentIdx]--;
            }
        }

        // For every seat still at 14 or more, the first sorted hand tile is moved into mopai. An
        // empty hand is skipped.
        for (int i = 0; i < 4; ++i)
        {
            if (number[i] >= 14)
            {
                MajiangFu pai = GamingData.CardPlayers[i].pai;
                if (pai.shouzhong.MjList.Count > 0)
                {
                    pai.mopai = pai.shouzhong.MjList[0];
                    pai.shouzhong.MjList.RemoveAt(0);
                }
            }
        }

        // Checks the winning state and redraws all four seats only after every hand is rebuilt,
        // then marks the round as begun.
        ChaHuUtil.ChaHu();

        for (int i = 0; i < 4; i++)
        {
            MJPUIhelper.DrawUpdate((SitDirection)i);
        }

        MaJiangGameModule.Instance.SetGameState(MjGameStateType.Begin);

        if (MjOperFlag != null)
        {
            // The deferred flag is replayed after the redraw and cleared, so it is handled only
            // once.
            MessageUtil.HandleMsgMjOperFlag(MjOperFlag);
            MjOperFlag = null;
        }
    }

    private static void HideSelect3CardsTip()
    {
        // Removes the guide tip and the confirm button used for choosing three tiles.
        GameGuideTip.Hide();
        UnityEngine.GameObject.Destroy(PaiOperation.ConfirmButton);
    }

    public static void HandleChange3CardsMsg(MsgBase msgBase)
    {
        //玩家掉线进入游戏游戏已经进入换牌（和确定定缺一致）
        if (MaJiangGameModule.Instance.GameState == MjGameStateType.PlayCard)
            return;


        MsgChangCardUserComeIn2 msg = msgBase as MsgChangCardUserComeIn2;
        switch (msg.ModuleProcess)
        {
            //玩家点击“换三张”后,进入换牌状态
            case MsgChangCardUserComeIn2.ProcessState.WaitingChoose:
            case MsgChangCardUserComeIn2.ProcessState.Dice:
            case MsgChangCardUserComeIn2.ProcessState.Move:
            case MsgChangCardUserComeIn2.ProcessState.Show:
                MaJiangGameModule.Instance.SetGameState(MjGameStateType.Begin);
                break;
            // The Begin and End phases leave the game state unchanged and return just below.
            case MsgChangCardUserComeIn2.ProcessState.Begin://未进入游戏(cut)
            case MsgChangCardUserComeIn2.ProcessState.End://可以定缺
                break;
        }
        //换牌未开始（未换牌）或者 换牌结束
        if ((msg.ModuleProcess == MsgChangCardUserComeIn2.ProcessState.Begin)
            || msg.ModuleProcess == MsgChangCardUserComeIn2.ProcessState.End)
        {
            return;
        }

        HideSelect3CardsTip();

        bool ChooseChangeCard = false;
        // A choice counts only if exactly three tiles are present and the first one is not NULL.
        if (msg.ChangeCards != null && msg.ChangeCards.Length == 3 && msg.ChangeCards[0] != MjUICardType.NULL)
        {
            ChooseChangeCard = true;
        }

        byte idx = (byte)GamingData.CurrentIdx;
        //停留在展示牌环节的情况下了线 重登后不播放展示动画
        if (ChooseChangeCard && msg.ModuleProcess == MsgChangCardUserComeIn2.ProcessState.Show)
        {
            // Throughout this method, a hand of 13 or more marks a seat as still holding its full
            // hand. Such seats get the chosen tiles replayed through HandleMsgChooseCards; seats
            // with fewer get their face-down heap shown.
            if (GamingData.CardPlayers[idx].pai.shouzhong.MjList.Count >= 13)
            {
                return;
            }
        }



        MsgChooseCards msgcs = new MsgChooseCards();
        if (msg.ModuleProcess == MsgChangCardUserComeIn2.ProcessState.WaitingChoose)
        {
            //点换三张后进来，发给服务器换三张的消息，否则发确认手牌
            if (ChooseChangeCard)
            {
                msgcs.Idx = GamingData.CurrentIdx;

                bool bShowGuideTip = false;

                if (GamingData.CardPlayers[idx].pai.shouzhong.MjList.Count >= 13)
                {
                    msgcs.ChooseCards = msg.ChangeCards;
                    PaiOperation.HandleMsgChooseCards(msgcs);
                }
                else
                {
                    //重置某家的状态，让arrive状态下点继续
                    Change3Cards.ShowHeap(GamingData.translateTheDir(msgcs.Idx));
                    // The waiting tip appears only while fewer than 4 heaps are shown.
                    if (Change3Cards.HasShowHeapNum < 4)
                    {
                        bShowGuideTip = true;
                    }
                }

                HideSelect3CardsTip();
                if (bShowGuideTip)
                {
                    GameGuideTip.Show("wait_change");
                }
            }
            else
            {
                //确认手牌
                MsgCheckHandCards msgchc = new MsgCheckHandCards();
                // With no swap chosen during WaitingChoose, the hand is confirmed instead.
                PaiOperation.HandleMsgCheckHandCards(msgchc);
            }
        }
        else
        {//换3张，显示谁换给谁
            if (ChooseChangeCard)
            {//选牌了

                msgcs.ChooseCards = msg.ChangeCards;
            }
            else
            {
                // Without a choice, three NULL tiles stand in the choice's place so that
                // HandleMsgChooseCards still gets a full set.
                msgcs.ChooseCards = new MjUICardType[] { MjUICardType.NULL, MjUICardType.NULL, MjUICardType.NULL };
            }

            // The same message object is reused, with Idx rewritten for each seat before every
            // call.
            for (int i = 0; i < 4; i++)
            {
                msgcs.Idx = (SitDirection)i;
                if (GamingData.CardPlayers[i].pai.shouzhong.MjList.Count >= 13)
                {
                    PaiOperation.HandleMsgChooseCards(msgcs);
                }
                else
                {
                    Change3Cards.ShowHeap(GamingData.translateTheDir(msgcs.Idx));
                }
            }

            if (msg.ModuleProcess == MsgChangCardUserComeIn2.ProcessState.Move)
            {
                // A reconnect during the Move phase skips to the end of the move animation.
                Change3Cards.JumpMoveAnimToSetBottom();
            }
        }
    }

    /// <summary>
    /// The tile to restore as the local player's drawn tile; MjUICardType.NULL means none.
    /// </summary>
    public static MjUICardType PlayCard = MjUICardType.NULL;
}
