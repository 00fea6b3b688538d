using System;
using System.Collections.Generic;
using System.Threading;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using GameServer;
using RenbeRio.Modules;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The XLCH mahjong game against the table stand-in: the client logs in, enters a room of the
    /// game, and the table scene (XLCH_SceneManage, GameRootPanel and the table's objects) takes
    /// the frames from the message dispatcher; the player's ready, discards and claims go out as
    /// the scene's buttons and tiles send them.
    /// </summary>
    public class MahjongTableTests : IClassFixture<HallFixture>, IDisposable
    {
        private const ushort ServerId = 301;

        private readonly HallFixture fixture;
        private GameObject sceneManage;
        private GameObject root;
        private bool? tablesListened;

        public MahjongTableTests(HallFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// The scene's manager and root leave the message dispatch with their objects.
        /// </summary>
        public void Dispose()
        {
            Object.DestroyImmediate(sceneManage);
            Object.DestroyImmediate(root);
            // The game is left as the hall leaves it (HallController.GameToHall): a seat held
            // after a relogin is no longer the one to return to, and the hall listens again.
            PermanentModel.CutUserReturn = null;
            HallController.Singleton.ListenMessage(true, true);
            // The table list's controller listens as it did before the relogin test.
            if (tablesListened.HasValue)
            {
                TableController.Singleton.ListenMessage(tablesListened.Value);
            }
        }

        private static void Tick(Func<bool> condition, string what, int timeoutMs = 20000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    throw new TimeoutException(what + " not within " + timeoutMs + " ms");
                }
                EngineLoop.Tick(0.05f);
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// The claim panel ButtonPanelUtil shows under PanelRoot, if it is up.
        /// </summary>
        private static GameObject ButtonPanel
        {
            get
            {
                foreach (Transform child in GameObject.Find("PanelRoot").transform)
                {
                    if (child.name == "ButtonPanel(Clone)" && child.gameObject.activeSelf)
                    {
                        return child.gameObject;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Enters the room of a table with the given wall and builds the table scene; returns the
        /// player's seat.
        /// </summary>
        private SitDirection SitDown(int seed)
        {
            if (!fixture.Server.Rooms.Exists(r => r.ServerId == ServerId))
            {
                fixture.Server.Rooms.Add(new HallRoom(ServerId, MahjongTable.GameId, "血流成河", 1000));
            }
            // The room reaches the client's RoomManager through its score limit, as the hall's
            // limit list would bring it.
            HallLogic.SetScoreLimits(new List<ST_GameScoreLimit> { new ST_GameScoreLimit { serverID = ServerId } });
            fixture.Server.Tables[MahjongTable.GameId] = new MahjongTable(seed);
            NetMsgQueue.Clear();
            CommModule.EnterRoom(ServerId, MahjongTable.GameId);
            WPServer_EnterRoomResp entered = HallFixture.WaitFor<WPServer_EnterRoomResp>();
            Assert.True(entered.Success, entered.RetInfo);
            HallFixture.WaitUntil(() => HallLogic.CurrentRoom != null && HallLogic.CurrentRoom.server_id == ServerId, "the room entered");

            MahjongScene.Build();
            // The scene's root objects: its manager, the base score label and the table root.
            sceneManage = new GameObject("SceneManage");
            sceneManage.AddComponent<XLCH_SceneManage>();
            new GameObject("base_score").AddComponent<UILabel>();
            root = Host.SubGameScene.TableRoot().gameObject;
            SitDirection self = (SitDirection)(entered.roomStation - 1);
            NetMsgDispatcher.Singleton.OnStart();
            EngineLoop.Tick(0.02f);
            return self;
        }

        /// <summary>
        /// Change three: once the table's seats have given theirs and the hand is offered for the
        /// choice, the first three of the first suit holding three are picked and confirmed;
        /// returns them.
        /// </summary>
        internal static List<string> ChangeThree(SitDirection self)
        {
            Tick(() => Change3Cards.HasShowHeapNum == 3, "the seats' three tiles");
            for (int i = 0; i < 30; i++)
            {
                EngineLoop.Tick(0.05f);
            }
            List<string> given = new List<string>();
            List<MJPUIInfo> shou = MJPUI.Instance.Data.Get(self, MJPUIType.SHOU);
            MaJiangPaiTypes suit = shou.Find(i => shou.FindAll(j => j.value.MjType == i.value.MjType).Count >= 3).value.MjType;
            foreach (MJPUIInfo tile in shou.FindAll(i => i.value.MjType == suit).GetRange(0, 3))
            {
                given.Add(tile.value.ToString());
                MJPUIEvent ev = new MJPUIEvent();
                ev.type = MJPUIEvent.EVENT.SELECT;
                ev.state = MJPUIOPState.MULTI;
                ev.value = tile.value;
                ev.obj = tile.obj;
                MJPUIOp.Handle(ev);
            }
            PaiOperation.ConfirmButton.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
            return given;
        }

        /// <summary>
        /// Every drawn tile goes out as its click sends it, once the last discard is back from the
        /// table; every claim is passed, the win is taken; until the result is shown.
        /// </summary>
        private static void PlayToTheResult(SitDirection self)
        {
            int played = -1;
            Tick(() =>
            {
                MajiangFu hand = GamingData.CardPlayers[(int)self].pai;
                GameObject panel = ButtonPanel;
                List<MJPUIInfo> drawn = MJPUI.Instance.Data.Get(self, MJPUIType.MO);
                if (panel != null)
                {
                    if (panel.transform.Find("HuButton").gameObject.activeSelf)
                    {
                        ButtonPanelUtil.HuAction();
                    }
                    else
                    {
                        ButtonPanelUtil.PassAction();
                    }
                }
                else if (GamingData.SetTurn == self && drawn.Count > 0 && hand.dachu.MjList.Count != played)
                {
                    played = hand.dachu.MjList.Count;
                    Discard(drawn[0]);
                }
                return Object.FindObjectsOfType<Count>().Length == 4;
            }, "the game result", 60000);
        }

        internal static void Discard(MJPUIInfo tile)
        {
            MJPUIEvent ev = new MJPUIEvent();
            ev.type = MJPUIEvent.EVENT.OUTCARD;
            ev.state = MJPUIOPState.OUTCARD;
            ev.value = tile.value;
            ev.obj = tile.obj;
            MJPUIOp.Handle(ev);
        }

        [Fact]
        public void Table_DealsChangesThreeThePlayerDiscardsAndClaims_CountShowsEachSeatsScore()
        {
            // With this wall and these dice the hand, having changed its first three of a suit and
            // discarding every tile it draws, wins on North's discard.
            SitDirection self = SitDown(584);

            // The ready button.
            PrepareUtil.PrepareAction();
            // The round's begin gives each seat a new hand.
            Tick(() => GamingData.CardPlayers[(int)self].pai.mopai != null, "the deal and the first draw");
            MajiangFu hand = GamingData.CardPlayers[(int)self].pai;
            Assert.Equal(13, hand.shouzhong.MjList.Count);
            Assert.Equal(self, GamingData.Banker);

            // Change three: the table's seats give theirs at once, and a second later the hand is
            // offered for the choice; the first three of the first suit holding three are picked
            // and confirmed.
            List<string> kept = hand.shouzhong.MjList.ConvertAll(p => p.ToString());
            kept.Add(hand.mopai.ToString());
            foreach (string given in ChangeThree(self))
            {
                kept.Remove(given);
            }
            Tick(() => MaJiangGameModule.Instance.GameState == MjGameStateType.PlayCard, "the three tiles changed");
            Assert.Equal(14, PaiOperation.GetHandMjNum());
            List<string> now = hand.shouzhong.MjList.ConvertAll(p => p.ToString());
            now.Add(hand.mopai.ToString());
            Assert.All(kept, pai => Assert.True(now.Remove(pai), pai + " kept"));
            Assert.Equal(3, now.Count);

            // Every drawn tile goes out as its click sends it, once the last discard is back from
            // the table; every claim is passed, the win is taken.
            PlayToTheResult(self);

            Assert.Equal(MjGameStateType.GameEnd, MaJiangGameModule.Instance.GameState);
            Dictionary<int, Count> panels = new Dictionary<int, Count>();
            foreach (Count count in Object.FindObjectsOfType<Count>())
            {
                panels[count.UserIndex] = count;
            }
            Assert.Equal("plus", panels[(int)Orientation.Self].CoinSymbol.spriteName);
            Assert.Equal("p_1", panels[(int)Orientation.Self].CoinNum.spriteName);
            Assert.Equal("minus", panels[(int)Orientation.Left].CoinSymbol.spriteName);
            Assert.Equal("m_1", panels[(int)Orientation.Left].CoinNum.spriteName);
            Assert.Equal("p_0", panels[(int)Orientation.Right].CoinNum.spriteName);
            Assert.Equal("p_0", panels[(int)Orientation.Against].CoinNum.spriteName);
        }

        /// <summary>
        /// The hall stand-in drops the player mid-round; the scene's own relogin enters the room
        /// again, the table sends the game as it stands (OfflineReComeIn), and the player plays on
        /// to the result.
        /// </summary>
        [Fact]
        public void Table_DroppedMidRound_RestoresTheGameAfterTheClientsRelogin()
        {
            SitDirection self = SitDown(584);
            // The saved login the relogin uses, and the hall stops listening as it does when the game
            // is entered (CommonManager.EnterGame), as does the table list's controller once its scene
            // is left (TableSceneController.OnDestroy): the game's scene alone logs in again.
            HallTests.ControllerOf("LoginController");
            TSingleton<TLogin>.Singleton.LoginInfos = CommonLoginTests.NameLogin(fixture.Account.Name, fixture.Account.Password);
            HallController.Singleton.ListenMessage(false);
            tablesListened = TableController.Singleton.Active;
            TableController.Singleton.ListenMessage(false);
            PrepareUtil.PrepareAction();
            Tick(() => GamingData.CardPlayers[(int)self].pai.mopai != null, "the deal and the first draw");
            ChangeThree(self);
            Tick(() => MaJiangGameModule.Instance.GameState == MjGameStateType.PlayCard, "the three tiles changed");

            // One tile out, and the table's seats play until the turn is the player's again.
            MajiangFu hand = GamingData.CardPlayers[(int)self].pai;
            Discard(MJPUI.Instance.Data.Get(self, MJPUIType.MO)[0]);
            Tick(() =>
            {
                if (ButtonPanel != null)
                {
                    ButtonPanelUtil.PassAction();
                }
                return Array.TrueForAll(GamingData.CardPlayers, p => p.pai.dachu.MjList.Count > 0)
                    && GamingData.SetTurn == self && hand.mopai != null && MJPUI.Instance.Data.Get(self, MJPUIType.MO).Count > 0;
            }, "the turn back");
            List<string> tiles = Tiles(hand);
            List<string>[] discards = new List<string>[4];
            for (int seat = 0; seat < 4; seat++)
            {
                discards[seat] = GamingData.CardPlayers[seat].pai.dachu.MjList.ConvertAll(p => p.ToString());
                Assert.NotEmpty(discards[seat]);
            }

            // The room's game is listed at the next login, so its room is known to the relogin.
            lock (fixture.Server.Games)
            {
                fixture.Server.Games.Add(new HallGame(MahjongTable.GameId, "hbxlchmj", "血流成河", 1));
            }
            fixture.Server.DropClients();
            Tick(() =>
            {
                MajiangFu now = GamingData.CardPlayers[(int)self].pai;
                return now != null && now != hand && now.mopai != null && !GameMain.IsOfflineReIn && NetMsgQueue.Count == 0;
            }, "the game restored", 30000);
            EngineLoop.Tick(0.05f);

            MajiangFu restored = GamingData.CardPlayers[(int)self].pai;
            Assert.Equal(MjGameStateType.PlayCard, MaJiangGameModule.Instance.GameState);
            Assert.Equal(self, GamingData.SetTurn);
            Assert.Equal(13, restored.shouzhong.MjList.Count);
            Assert.Equal(tiles, Tiles(restored));
            for (int seat = 0; seat < 4; seat++)
            {
                Assert.Equal(discards[seat], GamingData.CardPlayers[seat].pai.dachu.MjList.ConvertAll(p => p.ToString()));
            }
            PlayToTheResult(self);
            Assert.Equal(MjGameStateType.GameEnd, MaJiangGameModule.Instance.GameState);
        }

        /// <summary>
        /// The hand's tiles with the one drawn, in order.
        /// </summary>
        private static List<string> Tiles(MajiangFu hand)
        {
            List<string> tiles = hand.shouzhong.MjList.ConvertAll(p => p.ToString());
            tiles.Add(hand.mopai.ToString());
            tiles.Sort();
            return tiles;
        }

        [Fact]
        public void Table_PlaysTheTrustedPlayersGame_ToTheResult()
        {
            SitDirection self = SitDown(7);
            PrepareUtil.PrepareAction();
            // The round's begin gives each seat a new hand.
            Tick(() => GamingData.CardPlayers[(int)self].pai.mopai != null, "the deal and the first draw");
            MajiangFu hand = GamingData.CardPlayers[(int)self].pai;

            // The top bar's robot button; from here the table changes, discards and claims for
            // the player.
            TopBar topBar = MahjongScene.Placeholder("TopBar").AddComponent<TopBar>();
            topBar.RobotClick(null);
            Tick(() => Object.FindObjectsOfType<Count>().Length == 4, "the game result", 60000);
            Assert.True(TopBar.isTrust);
            Assert.True(GamingData.CardPlayers[(int)self].IsTrust);
            Assert.NotEmpty(hand.dachu.MjList);

            // The robot button again after the game: the table takes the seat off trust.
            topBar.RobotClick(null);
            Tick(() => !GamingData.CardPlayers[(int)self].IsTrust, "the seat off trust");
            Assert.False(TopBar.isTrust);
        }

        /// <summary>
        /// The hall tips' panel given no time stays up, and its cancel runs only when tapped.
        /// </summary>
        [Fact]
        public void HallTips_WithNoTime_StayUpUntilCancelIsTapped()
        {
            MahjongScene.Build();
            bool cancelled = false;
            GameRootPanel.CreateHallTipsPanel("要离开牌桌吗？", null, () => cancelled = true);
            for (int i = 0; i < 20; i++)
            {
                EngineLoop.Tick(0.05f);
            }
            Transform tips = GameObject.Find("PanelRoot").transform.Find("Panel_Tips_Hall");
            Assert.NotNull(tips);
            Assert.False(cancelled);
            tips.Find("Btn_cancel").gameObject.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
            Assert.True(cancelled);
        }

        [Fact]
        public void TableChat_ComesBackFromThePlayer()
        {
            SitDirection self = SitDown(1);
            ClickBtnChatFace.OnClickChatItem("快点吧");
            Tick(() => Array.Exists(Object.FindObjectsOfType<UILabel>(), l => l.text == "快点吧"), "the chat back");
            // The seat's next message takes the place of its bubble.
            ClickBtnChatFace.OnClickChatItem("等一下");
            Tick(() => Array.Exists(Object.FindObjectsOfType<UILabel>(), l => l.text == "等一下"), "the second chat back");
            Assert.False(Array.Exists(Object.FindObjectsOfType<UILabel>(), l => l.text == "快点吧"), "the first bubble is still up");
            // The bubble goes after 2.5 s of frames (one more for the rounding of the frame times).
            float shown = Time.time;
            while (Time.time < shown + 2.5f)
            {
                EngineLoop.Tick(0.05f);
            }
            EngineLoop.Tick(0.05f);
            Assert.False(Array.Exists(Object.FindObjectsOfType<UILabel>(), l => l.text == "等一下"), "the bubble is still up");
        }
    }
}
