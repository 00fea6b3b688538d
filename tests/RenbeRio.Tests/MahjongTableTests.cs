using System;
using System.Collections.Generic;
using System.Threading;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using GameServer;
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

        [Fact]
        public void Table_DealsChangesThreeThePlayerDiscardsAndClaims_CountShowsEachSeatsScore()
        {
            // With this wall and these dice the hand, having changed its first three of a suit and
            // discarding every tile it draws, wins on North's discard.
            SitDirection self = SitDown(584);

            // The ready button.
            PrepareUtil.PrepareAction();
            MajiangFu hand = GamingData.CardPlayers[(int)self].pai;
            Tick(() => hand.mopai != null, "the deal and the first draw");
            Assert.Equal(13, hand.shouzhong.MjList.Count);
            Assert.Equal(self, GamingData.Banker);

            // Change three: the table's seats give theirs at once, and a second later the hand is
            // offered for the choice; the first three of the first suit holding three are picked
            // and confirmed.
            Tick(() => Change3Cards.HasShowHeapNum == 3, "the seats' three tiles");
            for (int i = 0; i < 30; i++)
            {
                EngineLoop.Tick(0.05f);
            }
            List<string> kept = hand.shouzhong.MjList.ConvertAll(p => p.ToString());
            kept.Add(hand.mopai.ToString());
            List<MJPUIInfo> shou = MJPUI.Instance.Data.Get(self, MJPUIType.SHOU);
            MaJiangPaiTypes suit = shou.Find(i => shou.FindAll(j => j.value.MjType == i.value.MjType).Count >= 3).value.MjType;
            foreach (MJPUIInfo tile in shou.FindAll(i => i.value.MjType == suit).GetRange(0, 3))
            {
                kept.Remove(tile.value.ToString());
                MJPUIEvent ev = new MJPUIEvent();
                ev.type = MJPUIEvent.EVENT.SELECT;
                ev.state = MJPUIOPState.MULTI;
                ev.value = tile.value;
                ev.obj = tile.obj;
                MJPUIOp.Handle(ev);
            }
            PaiOperation.ConfirmButton.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
            Tick(() => MaJiangGameModule.Instance.GameState == MjGameStateType.PlayCard, "the three tiles changed");
            Assert.Equal(14, PaiOperation.GetHandMjNum());
            List<string> now = hand.shouzhong.MjList.ConvertAll(p => p.ToString());
            now.Add(hand.mopai.ToString());
            Assert.All(kept, pai => Assert.True(now.Remove(pai), pai + " kept"));
            Assert.Equal(3, now.Count);

            // Every drawn tile goes out as its click sends it, once the last discard is back from
            // the table; every claim is passed, the win is taken.
            int played = -1;
            Tick(() =>
            {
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
                    MJPUIInfo tile = drawn[0];
                    MJPUIEvent ev = new MJPUIEvent();
                    ev.type = MJPUIEvent.EVENT.OUTCARD;
                    ev.state = MJPUIOPState.OUTCARD;
                    ev.value = tile.value;
                    ev.obj = tile.obj;
                    MJPUIOp.Handle(ev);
                }
                return Object.FindObjectsOfType<Count>().Length == 4;
            }, "the game result", 60000);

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

        [Fact]
        public void Table_PlaysTheTrustedPlayersGame_ToTheResult()
        {
            SitDirection self = SitDown(7);
            PrepareUtil.PrepareAction();
            MajiangFu hand = GamingData.CardPlayers[(int)self].pai;
            Tick(() => hand.mopai != null, "the deal and the first draw");

            // The top bar's robot button; from here the table changes, discards and claims for
            // the player.
            MahjongScene.Placeholder("TopBar").AddComponent<TopBar>().RobotClick(null);
            Tick(() => Object.FindObjectsOfType<Count>().Length == 4, "the game result", 60000);
            Assert.True(TopBar.isTrust);
            Assert.True(GamingData.CardPlayers[(int)self].IsTrust);
            Assert.NotEmpty(hand.dachu.MjList);
        }

        [Fact]
        public void TableChat_ComesBackFromThePlayer()
        {
            SitDirection self = SitDown(1);
            // The bubble prefab's parts: each seat's bubble holds its text and its background.
            Transform speak = ((GameObject)Resources.Load("Prefabs/Game/Speak", typeof(GameObject))).transform;
            foreach (string bubble in new[] { "pre_self", "game_self" })
            {
                speak.Find(bubble + "/text").GetComponent<UILabel>();
                speak.Find(bubble + "/speak_bg").GetComponent<UISprite>();
            }

            ClickBtnChatFace.OnClickChatItem("快点吧");
            Tick(() => Array.Exists(Object.FindObjectsOfType<UILabel>(), l => l.text == "快点吧"), "the chat back");
        }
    }
}
