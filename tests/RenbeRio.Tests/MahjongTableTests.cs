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

        [Fact]
        public void Table_DealsThePlayerDiscardsAndClaims_CountShowsEachSeatsScore()
        {
            fixture.Server.Rooms.Add(new HallRoom(ServerId, MahjongTable.GameId, "血流成河", 1000));
            // The room reaches the client's RoomManager through its score limit, as the hall's
            // limit list would bring it.
            HallLogic.SetScoreLimits(new List<ST_GameScoreLimit> { new ST_GameScoreLimit { serverID = ServerId } });
            // With this wall the hand waits once its Tiao 1 goes out, and North's discard wins it.
            fixture.Server.Tables[MahjongTable.GameId] = new MahjongTable(240);
            MaJiangPai first = new MaJiangPai(MaJiangPaiTypes.Tiao, MaJiangPaiValues.V1);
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
            root = MahjongScene.Placeholder("GameRootPanel");
            root.AddComponent<GameRootPanel>();
            SitDirection self = (SitDirection)(entered.roomStation - 1);
            NetMsgDispatcher.Singleton.OnStart();
            EngineLoop.Tick(0.02f);

            // The ready button.
            PrepareUtil.PrepareAction();
            MajiangFu hand = GamingData.CardPlayers[(int)self].pai;
            Tick(() => hand.mopai != null, "the deal and the first draw");
            Assert.Equal(13, hand.shouzhong.MjList.Count);
            Assert.Equal(self, GamingData.Banker);

            // The Tiao 1, then every drawn tile goes out as its click sends it, once the last
            // discard is back from the table; every claim is passed, the win is taken.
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
                    MJPUIInfo tile = played == 0
                        ? MJPUI.Instance.Data.Get(self, MJPUIType.SHOU).Find(i => MaJiangPaiDefaultComparer.CompareTo(i.value, first) == 0)
                        : drawn[0];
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
    }
}
