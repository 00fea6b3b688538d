using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Eldeto.Common;
using GameServer;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The logged-in client of HallFixture seated in a three-player dou-di-zhu room whose table is
    /// Ddz3PTable, with the table scene's scripts on their objects and the client's message
    /// dispatcher running, as the game scene joins them.
    /// </summary>
    public sealed class Ddz3PFixture : IDisposable
    {
        public const ushort ServerId = 331;

        public readonly HallFixture Hall = new HallFixture();
        public readonly HallRoom Room = new HallRoom(ServerId, Ddz3PTable.GameId, "三人斗地主", 0, 10, 3);
        public readonly int Seat;
        public readonly int TableNo;
        public readonly PlayControlDDZ3P Play;
        private readonly List<GameObject> mScene = new List<GameObject>();
        private readonly BaseSubGame mSelected;

        public Ddz3PFixture()
        {
            Hall.Server.Rooms.Add(Room);
            // The room comes after the login's server list; it reaches the client's RoomManager
            // through its score limit, as the hall's limit list would bring it.
            HallLogic.SetScoreLimits(new List<ST_GameScoreLimit> { new ST_GameScoreLimit { serverID = ServerId } });

            NetMsgQueue.Clear();
            CommModule.EnterRoom(ServerId, Ddz3PTable.GameId);
            WPServer_EnterRoomResp entered = HallFixture.WaitFor<WPServer_EnterRoomResp>();
            if (!entered.Success)
            {
                throw new InvalidOperationException("not seated: " + entered.RetInfo);
            }
            HallFixture.WaitUntil(() => HallLogic.CurrentRoom != null && HallLogic.CurrentRoom.server_id == ServerId, "the room entered");
            Seat = entered.roomStation - 1;
            TableNo = entered.roomID;

            // The hall picked the game before the table scene loaded.
            mSelected = JYHallModel.Singleton.CurSelectSubGame;
            JYHallModel.Singleton.CurSelectSubGame = new BuildinSubGame(new SubGameInfo { PkgName = Contants.PKGNAME_THREEDDZ, GameId = Ddz3PTable.GameId }, null);

            // The table scene as the host builds it; its objects go with the fixture.
            List<GameObject> before = new List<GameObject>(UnityEngine.Object.FindObjectsOfType<GameObject>());
            Play = Host.SubGameScene.Ddz3PTable();
            mScene.AddRange(UnityEngine.Object.FindObjectsOfType<GameObject>().Where(go => go.transform.parent == null && !before.Contains(go)));

            HallPasswordTests.StartDispatcher();
            Tick(() => Play.StationNode != null, "the table's Start");
        }

        public Ddz3PGame Game
        {
            get { return ((Ddz3PTable)Hall.Server.Tables[Ddz3PTable.GameId]).GameAt(Hall.Server, Room, TableNo); }
        }

        /// <summary>
        /// A new table for the game id, its deals from the seed; the client says it is ready and
        /// the deal comes.
        /// </summary>
        public void NewRound(int seed)
        {
            Hall.Server.Tables[Ddz3PTable.GameId] = new Ddz3PTable(new System.Random(seed));
            Play.ClickReady();
            Tick(() => Play.Player1.Count == 17, "the deal in the hand");
        }

        /// <summary>
        /// Runs frames, the network messages going through the dispatcher, until the condition holds.
        /// </summary>
        public static void Tick(Func<bool> condition, string what, int timeoutMs = 10000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    throw new TimeoutException(what + " not within " + timeoutMs + " ms");
                }
                EngineLoop.Tick(0.02f);
                Thread.Sleep(5);
            }
        }

        public void Dispose()
        {
            foreach (GameObject go in mScene)
            {
                UnityEngine.Object.DestroyImmediate(go);
            }
            JYHallModel.Singleton.CurSelectSubGame = mSelected;
            Hall.Dispose();
        }
    }

    public class Ddz3PTests : IClassFixture<Ddz3PFixture>
    {
        private readonly Ddz3PFixture fixture;

        public Ddz3PTests(Ddz3PFixture fixture)
        {
            this.fixture = fixture;
        }

        private PlayControlDDZ3P Play
        {
            get { return fixture.Play; }
        }

        /// <summary>
        /// The table's card as the client writes it: colour columns 0..3 are suits 1, 2, 4, 3, the
        /// server's point p is p + 2 with the ace at 12 (1), and the jokers are 514 and 515.
        /// </summary>
        private static int ClientCard(int card)
        {
            int point = card / 4;
            int colour = card % 4;
            if (point >= 13)
            {
                return 500 + point + 1;
            }
            int suit = colour == 2 ? 4 : colour == 3 ? 3 : colour + 1;
            return suit * 100 + (point == 12 ? 1 : point + 2);
        }

        /// <summary>
        /// Order of play: three lowest, then up to the ace, the two and the jokers.
        /// </summary>
        private static int Rank(int clientCard)
        {
            int point = clientCard % 100;
            return point == 1 ? 11 : point == 2 ? 12 : point >= 14 ? point - 1 : point - 3;
        }

        private static List<int> Sorted(IEnumerable<int> cards)
        {
            return cards.OrderBy(c => c).ToList();
        }

        private bool CallPanelShown
        {
            get { return Play._script_panel.GetCallScorePanel(); }
        }

        private bool PlayPanelShown
        {
            get { return Play._script_panel.GetActionPanel(); }
        }

        /// <summary>
        /// Bids 3 when the call panel comes: the seats the table plays never bid that high, so the
        /// client becomes the banker and leads.
        /// </summary>
        private void BidThree()
        {
            Ddz3PFixture.Tick(() => CallPanelShown, "the call panel");
            Play.sendCallScore(3);
            Ddz3PFixture.Tick(() => Play.Player1.Count == 20 && PlayPanelShown, "the bottom cards and the banker's play panel");
        }

        [Fact]
        public void Round_DealBidPlayAndGameEnd_ThroughTheClientsCode()
        {
            fixture.NewRound(7);
            Ddz3PGame game = fixture.Game;

            // The deal reaches the hand as the table dealt it.
            Assert.Equal(Sorted(game.HandOf(fixture.Seat).Select(ClientCard)), Sorted(Play.Player1));

            BidThree();
            Assert.Equal(fixture.Seat, game.Banker);
            // The three bottom cards join the hand as the cards they are.
            Assert.Equal(Sorted(game.HandOf(fixture.Seat).Select(ClientCard)), Sorted(Play.Player1));

            // The banker leads its lowest card; the table takes it from the hand and the two other
            // seats answer in turn, until the play comes back to the client.
            int lowest = Play.Player1.OrderBy(Rank).First();
            Assert.True(Play.OnCheckAvi(new List<int> { lowest }));
            Ddz3PFixture.Tick(() => Play.Player1.Count == 19, "the play taken from the hand");
            Assert.DoesNotContain(lowest, Play.Player1);
            Assert.Equal(19, game.HandOf(fixture.Seat).Count);
            Ddz3PFixture.Tick(() => PlayPanelShown || Play._script_panel.GetYaoBuQiButton(), "the client's turn again");

            // The client's seat then plays the lowest single its own check lets out, or passes.
            DateTime end = DateTime.UtcNow.AddSeconds(60);
            while (game.State != Ddz3PGame.Phase.Ended)
            {
                Assert.True(DateTime.UtcNow < end, "the round did not end");
                if (PlayPanelShown)
                {
                    int before = Play.Player1.Count;
                    if (Play.Player1.OrderBy(Rank).Any(card => Play.OnCheckAvi(new List<int> { card })))
                    {
                        Ddz3PFixture.Tick(() => Play.Player1.Count < before, "the play taken from the hand");
                    }
                    else
                    {
                        Play.sendPass();
                    }
                }
                else if (Play._script_panel.GetYaoBuQiButton())
                {
                    // Nothing in hand beats the play: any click passes (Update, the next frame).
                    EngineLoop.PressMouseButton(0, Vector3.zero);
                }
                EngineLoop.Tick(0.02f);
                Thread.Sleep(5);
            }

            // The game end is settled by the client: every seat's score on the settle panel, the
            // client's own as station 1, and the win or lose flag.
            int[] scores = game.Scores;
            Ddz3PFixture.Tick(() => Play._GAME_STATE_ == Eldeto.DDZ3P.GameStateType.GameEnd, "the game end");
            Assert.Equal(0, scores.Sum());
            GameObject settle = GameObject.Find("UGUIPanels").transform.Find("SettlePanel").gameObject;
            Assert.True(settle.activeSelf);
            for (int seat = 0; seat < 3; seat++)
            {
                int station = (seat - fixture.Seat + 3) % 3 + 1;
                string shown = settle.transform.Find("winNum" + station).GetComponent<Text>().text;
                Assert.Contains((scores[seat] >= 0 ? "+" : ">") + scores[seat] + "<", shown);
            }
            Assert.Equal(1, settle.transform.Find("Ending").childCount);
        }

        [Fact]
        public void Trust_TablePlaysTheRoundOut_ThenTheNextDealWaitsForTheClient()
        {
            fixture.NewRound(11);
            Ddz3PGame game = fixture.Game;

            // On trust the table bids and plays the client's seat to the game end; the trust ends
            // with the round and the client's trust panel closes.
            Play.SendTrust(true);
            Ddz3PFixture.Tick(() => Play._GAME_STATE_ == Eldeto.DDZ3P.GameStateType.GameEnd, "the round played out on trust");
            Assert.Equal(Ddz3PGame.Phase.Ended, game.State);
            Ddz3PFixture.Tick(() => !Play._script_panel.GetTrustPanel(), "the trust panel closed");

            // Ready again: the second deal reaches the hand and the table waits for the client's call.
            Play.ClickReady();
            Ddz3PFixture.Tick(() => Play.Player1.Count == 17 && CallPanelShown, "the second deal and the client's call");
            Assert.Equal(Sorted(game.HandOf(fixture.Seat).Select(ClientCard)), Sorted(Play.Player1));
            Assert.Equal(Ddz3PGame.Phase.Calling, game.State);
            Assert.Equal(fixture.Seat, game.Turn);
        }

        [Fact]
        public void ServerCards_ReadBackAsTheCardsWritten()
        {
            // The bottom cards and the end's hands come as one-byte cards: every card of the deck
            // written by PokerToServerCard reads back as itself.
            List<int> deck = Ddz3PRules.Deck().Select(ClientCard).ToList();
            for (int from = 0; from < deck.Count; from += 20)
            {
                List<int> part = deck.Skip(from).Take(20).ToList();
                Eldeto.DDZ3P.Card[] written = Play.PokerToServerCard(part);
                Assert.Equal(part, written.Take(part.Count).Select(Play.ServerCardsToPoker).ToList());
            }
        }

        [Fact]
        public void AddEnd_EachSeatsDoubleReadBack()
        {
            // The doubling end carries one byte a seat; the third seat's double reads back as sent.
            Eldeto.DDZ3P._DDZ3_AddEnd sent = new Eldeto.DDZ3P._DDZ3_AddEnd();
            sent.dubScore[2] = 2;
            byte[] body = sent.ToBytes();
            byte[] frame = new byte[MsgPacket.HEAD_SIZE + body.Length];
            Array.Copy(body, 0, frame, MsgPacket.HEAD_SIZE, body.Length);
            Eldeto.DDZ3P._DDZ3_AddEnd read = (Eldeto.DDZ3P._DDZ3_AddEnd)Utils.BytesToStruct(frame, typeof(Eldeto.DDZ3P._DDZ3_AddEnd), 4);
            Assert.Equal(new byte[] { 0, 0, 2 }, read.dubScore);
        }

        [Fact]
        public void GameEnd20_RoomScoresReadBack()
        {
            // The game end carries the room's scores after the doubling record; a seat's score reads back as sent.
            Eldeto.DDZ3P._DDZ3_GameEnd20 sent = new Eldeto.DDZ3P._DDZ3_GameEnd20();
            sent.sRoomScores.iScore[2] = -6;
            byte[] body = sent.ToBytes();
            byte[] frame = new byte[MsgPacket.HEAD_SIZE + body.Length];
            Array.Copy(body, 0, frame, MsgPacket.HEAD_SIZE, body.Length);
            Eldeto.DDZ3P._DDZ3_GameEnd20 read = (Eldeto.DDZ3P._DDZ3_GameEnd20)Utils.BytesToStruct(frame, typeof(Eldeto.DDZ3P._DDZ3_GameEnd20), 4);
            Assert.Equal(Eldeto.DDZ3P._DDZ3_GameEnd20._SIZE, body.Length);
            Assert.Equal(-6, read.sRoomScores.iScore[2]);
        }

        [Fact]
        public void UserRunAway_EachSeatsScoreReadBack()
        {
            // The escape result carries the runaway seat and three four-byte scores; all three read back as sent.
            Eldeto.DDZ3P._DDZ3_UserRunAway sent = new Eldeto.DDZ3P._DDZ3_UserRunAway();
            sent.user = 1;
            sent.score = new int[] { -60, 30, 30 };
            byte[] body = sent.ToBytes();
            byte[] frame = new byte[MsgPacket.HEAD_SIZE + body.Length];
            Array.Copy(body, 0, frame, MsgPacket.HEAD_SIZE, body.Length);
            Eldeto.DDZ3P._DDZ3_UserRunAway read = (Eldeto.DDZ3P._DDZ3_UserRunAway)Utils.BytesToStruct(frame, typeof(Eldeto.DDZ3P._DDZ3_UserRunAway), 4);
            Assert.Equal(1, read.user);
            Assert.Equal(new[] { -60, 30, 30 }, read.score);
        }

        [Fact]
        public void PCPlayCard_CardsAndSeatsReadBack()
        {
            // The played cards in their Card form (sub 37): three cards, their count and the seats read back as sent.
            List<int> cards = new List<int> { 305, 405, 306 };
            Eldeto.DDZ3P._DDZ3_UserPCPlayCard sent = new Eldeto.DDZ3P._DDZ3_UserPCPlayCard();
            sent.PlayCard = Play.PokerToServerCard(cards);
            sent.PlayCardNums = 3;
            sent.user = 2;
            sent.next = 0;
            byte[] body = sent.ToBytes();
            byte[] frame = new byte[MsgPacket.HEAD_SIZE + body.Length];
            Array.Copy(body, 0, frame, MsgPacket.HEAD_SIZE, body.Length);
            Eldeto.DDZ3P._DDZ3_UserPCPlayCard read = (Eldeto.DDZ3P._DDZ3_UserPCPlayCard)Utils.BytesToStruct(frame, typeof(Eldeto.DDZ3P._DDZ3_UserPCPlayCard), 4);
            Assert.Equal(cards, read.PlayCard.Take(3).Select(Play.ServerCardsToPoker).ToList());
            Assert.Equal(3, read.PlayCardNums);
            Assert.Equal(2, read.user);
            Assert.Equal(0, read.next);
        }
    }
}
