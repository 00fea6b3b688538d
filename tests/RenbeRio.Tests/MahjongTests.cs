using System;
using System.Collections.Generic;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using Xunit;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The XLCH mahjong table's messages: a server frame on main 18 sub 54 goes in through
    /// MaJiangGameModule.HandleMaJiangMsg, the way GameMsgHandleCenter passes it on, and comes out
    /// as the message its handler reads.
    /// </summary>
    public class MahjongTests
    {
        private static MjUICardType Card(MaJiangPaiTypes type, int value)
        {
            return MaJiangPai.Convert(new MaJiangPai(type, (MaJiangPaiValues)value));
        }

        /// <summary>
        /// A server frame: what PackMe writes, without the client's send mask on bytes 4 and up.
        /// </summary>
        private static MsgItem Frame(MsgBase msg)
        {
            byte[] buff = new byte[4096];
            int len = msg.PackMe(buff);
            byte[] data = new byte[len];
            Array.Copy(buff, data, len);
            for (int i = 4; i < len; i++)
            {
                data[i] ^= 123;
            }
            return new MsgItem(18, 54, data);
        }

        private static void Receive(MsgBase msg)
        {
            Assert.True(GameMsgHandleCenter.ReceiveAllMsgs(Frame(msg)));
            Assert.False(MaJiangGameModule.Instance.IsOffline);
        }

        /// <summary>
        /// Four seated players, the local one at East, and the module entered.
        /// </summary>
        private static void NewTable(MjGameStateType state)
        {
            GamingData.Init();
            GamingData.CurrentIdx = SitDirection.East;
            for (int i = 0; i < 4; i++)
            {
                GamingData.CardPlayers[i].leave = false;
                GamingData.CardPlayers[i].Uid = 1000 + i;
            }
            GameMsgHandleCenter.Init();
            MaJiangGameModule.Instance.EnterGame();
            MaJiangGameModule.Instance.SetGameState(state);
        }

        private static List<MaJiangPai> Hand(SitDirection seat)
        {
            return GamingData.CardPlayers[(int)seat].pai.shouzhong.MjList;
        }

        [Fact]
        public void Deal_ThirteenTilesReachTheHand()
        {
            NewTable(MjGameStateType.PlayCard);
            MsgMjDealCards deal = new MsgMjDealCards();
            deal.Turn = SitDirection.East;
            byte[] cards = new byte[13];
            for (int i = 0; i < 9; i++)
            {
                cards[i] = (byte)Card(MaJiangPaiTypes.Wan, i + 1);
            }
            for (int i = 9; i < 13; i++)
            {
                cards[i] = (byte)Card(MaJiangPaiTypes.Tong, i - 8);
            }
            deal.MyCards = new MjUICardList(cards);

            Receive(deal);

            List<MaJiangPai> hand = Hand(SitDirection.East);
            Assert.Equal(13, hand.Count);
            Assert.Equal(MaJiangPaiTypes.Wan, hand[0].MjType);
            Assert.Equal(MaJiangPaiValues.V1, hand[0].MjValue);
            Assert.Equal(MaJiangPaiTypes.Tong, hand[12].MjType);
            Assert.Equal(MaJiangPaiValues.V4, hand[12].MjValue);
        }

        [Fact]
        public void Deal_FrameGivesThirteenTilesForTheSeat()
        {
            MsgMjDealCards deal = new MsgMjDealCards();
            deal.Turn = SitDirection.South;
            byte[] cards = new byte[13];
            for (int i = 0; i < 9; i++)
            {
                cards[i] = (byte)Card(MaJiangPaiTypes.Wan, i + 1);
            }
            for (int i = 9; i < 13; i++)
            {
                cards[i] = (byte)Card(MaJiangPaiTypes.Tong, i - 8);
            }
            deal.MyCards = new MjUICardList(cards);

            MsgMjDealCards got = Assert.IsType<MsgMjDealCards>(MaJiangGameModule.Instance.HandleMaJiangMsg(Frame(deal)));

            Assert.Equal(SitDirection.South, got.Turn);
            Assert.Equal(13, got.MyCards.Length);
            MaJiangPai first = MaJiangPai.Convert(got.MyCards[0]);
            MaJiangPai last = MaJiangPai.Convert(got.MyCards[12]);
            Assert.Equal(MaJiangPaiTypes.Wan, first.MjType);
            Assert.Equal(MaJiangPaiValues.V1, first.MjValue);
            Assert.Equal(MaJiangPaiTypes.Tong, last.MjType);
            Assert.Equal(MaJiangPaiValues.V4, last.MjValue);
            Assert.True(MaJiangGameModule.Instance.HasReceiveMsgs);
        }

        /// <summary>
        /// MsgUserHu reads the result text by its length and then the hands and piles behind it,
        /// so every part must land on the right seat.
        /// </summary>
        [Fact]
        public void UserHu_ResultHandsAndPilesReadBackBySeat()
        {
            MjBaseResult win = new MjBaseResult();
            win.Score = 6;
            win.HuType = HuTypes.QING;
            win.HuCard = Card(MaJiangPaiTypes.Tiao, 5);
            win.FangPao = 2;
            win.ExtendDefine.TotalScore = 6;
            MjHuBaseData hu = new MjHuBaseData();
            hu.Idx = SitDirection.West;
            hu.Card = Card(MaJiangPaiTypes.Tiao, 5);
            hu.Fan = 6;
            win.ExtendDefine.HuList = new[] { hu };
            MjBaseResult lose = new MjBaseResult();
            lose.Score = -6;

            MjPileInfo peng = new MjPileInfo();
            peng.Card = Card(MaJiangPaiTypes.Wan, 7);
            peng.Type = MjBaseDef.MJ_GRABTYPE_PENG;
            peng.From = SitDirection.North;

            MsgUserHu msg = new MsgUserHu();
            msg.HuRstList = new[] { win, null, lose, null };
            msg.CardHand = new[] { new MjUICardList(new[] { (byte)Card(MaJiangPaiTypes.Tiao, 5), (byte)Card(MaJiangPaiTypes.Tiao, 5) }), new MjUICardList(null) };
            msg.CardPiles = new[] { new MjPileInfoList(new[] { peng }) };

            MsgUserHu got = Assert.IsType<MsgUserHu>(MaJiangGameModule.Instance.HandleMaJiangMsg(Frame(msg)));

            Assert.Equal(4, got.HuRstList.Length);
            Assert.Equal(6, got.HuRstList[0].Score);
            Assert.Equal(HuTypes.QING, got.HuRstList[0].HuType);
            Assert.Equal(2, got.HuRstList[0].FangPao);
            Assert.Equal(SitDirection.West, got.HuRstList[0].ExtendDefine.HuList[0].Idx);
            Assert.Equal(6, got.HuRstList[0].ExtendDefine.HuList[0].Fan);
            Assert.Null(got.HuRstList[1]);
            Assert.Equal(-6, got.HuRstList[2].Score);
            Assert.Equal(2, got.CardHand[0].Length);
            Assert.Equal(0, got.CardHand[1].Length);
            Assert.Equal(MjBaseDef.MJ_GRABTYPE_PENG, got.CardPiles[0][0].Type);
            Assert.Equal(SitDirection.North, got.CardPiles[0][0].From);
        }

        [Fact]
        public void UnknownOrCutFrame_GivesNoMessage()
        {
            MsgMjPlayCard play = new MsgMjPlayCard();
            play.Turn = SitDirection.East;
            play.Card = Card(MaJiangPaiTypes.Wan, 3);
            MsgItem item = Frame(play);
            Assert.IsType<MsgMjPlayCard>(MaJiangGameModule.Instance.HandleMaJiangMsg(item));

            // A frame shorter than its length header is dropped.
            byte[] cut = new byte[((byte[])item.msg).Length - 1];
            Array.Copy((byte[])item.msg, cut, cut.Length);
            Assert.Null(MaJiangGameModule.Instance.HandleMaJiangMsg(new MsgItem(18, 54, cut)));

            // The client's own peng request is not a message the table receives.
            MsgMjUserPeng peng = new MsgMjUserPeng();
            peng.OperCard = Card(MaJiangPaiTypes.Wan, 3);
            Assert.Null(MaJiangGameModule.Instance.HandleMaJiangMsg(Frame(peng)));
        }
    }
}
