using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using GameServer;
using Xunit;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The XLCH mahjong game against the table stand-in: the client logs in, enters a room of the
    /// game and says ready; MaJiangGameModule reads every game frame it receives and sends its
    /// plays, as the table scene's handlers and buttons do.
    /// </summary>
    public class MahjongTableTests : IClassFixture<HallFixture>
    {
        private const ushort ServerId = 301;

        private readonly HallFixture fixture;
        private readonly Queue<MsgBase> received = new Queue<MsgBase>();

        public MahjongTableTests(HallFixture fixture)
        {
            this.fixture = fixture;
            NetMsgQueue.Clear();
        }

        /// <summary>
        /// The next mahjong message the client reads (main 18, sub 54 through
        /// MaJiangGameModule.HandleMaJiangMsg, as GameMsgHandleCenter passes it on).
        /// </summary>
        private MsgBase Next(int timeoutMs = 10000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (received.Count == 0)
            {
                if (sw.ElapsedMilliseconds > timeoutMs)
                {
                    throw new TimeoutException("no mahjong message within " + timeoutMs + " ms");
                }
                while (NetMsgQueue.Count > 0)
                {
                    MsgItem item = NetMsgQueue.Next;
                    if (item != null && item.idMain == MaJiangGameModule.MSG_MAIN_ID && item.idSub == MaJiangGameModule.MSG_SUB_ID)
                    {
                        MsgBase msg = MaJiangGameModule.Instance.HandleMaJiangMsg(item);
                        Assert.NotNull(msg);
                        received.Enqueue(msg);
                    }
                }
                Thread.Sleep(10);
            }
            return received.Dequeue();
        }

        private T Next<T>() where T : MsgBase
        {
            MsgBase msg = Next();
            Assert.IsType<T>(msg);
            return (T)msg;
        }

        /// <summary>
        /// The play PaiOperation sends for a discarded tile.
        /// </summary>
        private static void Discard(SitDirection self, MjUICardType card)
        {
            MsgMjPlayCard play = new MsgMjPlayCard();
            play.Turn = self;
            play.Card = card;
            Assert.True(MaJiangGameModule.Instance.SendMsg(play));
        }

        [Fact]
        public void Table_DealsThirteenTiles_TakesTheDiscard_AndPlaysToTheResult()
        {
            fixture.Server.Rooms.Add(new HallRoom(ServerId, MahjongTable.GameId, "血流成河", 1000));
            // With this wall the table offers the client claims on three discards.
            fixture.Server.Tables[MahjongTable.GameId] = new MahjongTable(2);

            CommModule.EnterRoom(ServerId, MahjongTable.GameId);
            WPServer_EnterRoomResp entered = HallFixture.WaitFor<WPServer_EnterRoomResp>();
            Assert.True(entered.Success, entered.RetInfo);
            // The seat is the station the room gave, as MessageUtil takes it.
            SitDirection self = (SitDirection)(entered.roomStation - 1);
            SitDirection right = (SitDirection)(((int)self + 1) % 4);
            MaJiangGameModule.Instance.EnterGame();

            // The ready button.
            PrepareUtil.PrepareAction();

            Assert.Equal(MjGameStateType.Begin, Next<MsgGameState>().GameState);
            Assert.Equal(self, Next<MsgBanker>().Banker);
            Assert.Equal(MjGameStateType.DealBaseCard, Next<MsgGameState>().GameState);
            List<MjUICardType> hand = null;
            for (int seat = 0; seat < 4; seat++)
            {
                MsgMjDealCards deal = Next<MsgMjDealCards>();
                Assert.Equal(13, deal.MyCards.Length);
                if (deal.Turn == self)
                {
                    hand = new List<MjUICardType>(deal.MyCards);
                }
            }
            Assert.NotNull(hand);
            Assert.DoesNotContain(MjUICardType.NULL, hand);
            MsgMjNewCard drawn = Next<MsgMjNewCard>();
            Assert.Equal(self, drawn.Turn);
            Assert.NotEqual(MjUICardType.NULL, drawn.Card);
            Assert.Equal(MjGameStateType.PlayCard, Next<MsgGameState>().GameState);
            Assert.Equal(self, Next<MsgGameSetTurn>().NewTurn);

            // The drawn tile goes out, the table shows it and the next seat draws.
            Discard(self, drawn.Card);
            MsgBase msg = Next();
            while (msg is MsgMjOperFlag)
            {
                // A win or gang offered on the first draw, not taken.
                msg = Next();
            }
            MsgMjPlayCard played = Assert.IsType<MsgMjPlayCard>(msg);
            Assert.Equal(self, played.Turn);
            Assert.Equal(drawn.Card, played.Card);
            Assert.Equal(right, Next<MsgMjNewCard>().Turn);
            Assert.Equal(right, Next<MsgGameSetTurn>().NewTurn);

            // Play on, passing on every claim and discarding every drawn tile, until the result.
            MsgMjGameResult result = null;
            MjUICardType mine = MjUICardType.NULL;
            while (result == null)
            {
                msg = Next();
                MsgMjOperFlag flag = msg as MsgMjOperFlag;
                MsgMjNewCard card = msg as MsgMjNewCard;
                MsgGameSetTurn turn = msg as MsgGameSetTurn;
                if (flag != null && flag.PlayedCard != MjUICardType.NULL)
                {
                    Assert.True(MaJiangGameModule.Instance.SendMsg(new MsgMjUserCancelGrab()));
                }
                else if (card != null && card.Turn == self)
                {
                    mine = card.Card;
                }
                else if (turn != null && turn.NewTurn == self)
                {
                    Discard(self, mine);
                }
                result = msg as MsgMjGameResult;
            }

            Assert.Equal(4, result.HuRstList.Length);
            Assert.Equal(4, result.CardHand.Length);
            Assert.Equal(13, result.CardHand[(int)self].Length);
            int total = 0;
            foreach (MjBaseResult seat in result.HuRstList)
            {
                total += seat.Score;
            }
            Assert.Equal(0, total);
        }
    }
}
