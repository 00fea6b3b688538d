using System;
using System.Collections.Generic;
using System.Linq;
using Eldeto.Common;
using Eldeto.DDZ4P;
using GameServer;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static RenbeRio.Tests.HallTests;

namespace RenbeRio.Tests
{
    /// <summary>
    /// A dou-di-zhu round the client plays in the game's scene, its connection dropped and the
    /// player logged in again: the scene's own re-entry brings the table's state back to it.
    /// </summary>
    public class DdzRestoreTests
    {
        /// <summary>
        /// The scenes the hall loads for the game, on the engine stand-in's placeholders: the
        /// loading scene's part (it loads the game's scene) and the game's scene.
        /// </summary>
        private static void BuildScene(string name)
        {
            if (name == "GameLoading")
            {
                SceneManager.LoadScene(JYHallModel.Singleton.LastGameScene);
            }
            else if (name == "DDZ4P")
            {
                BuildDdz4P();
            }
            else if (name == "DDZ3P")
            {
                BuildDdz3P();
            }
        }

        /// <summary>
        /// The three-player table scene as Ddz3PFixture builds it.
        /// </summary>
        private static void BuildDdz3P()
        {
            List<GameObject> objects = new[] { "UGUIPanels", "PlayerNode", "CardPlay0", "CardPlay1", "CardPlay2", "ChatNode", "HandCard", "Panels", "ServerInfo", "TableInfo" }
                .Select(Blank).ToList();
            foreach (string clock in new[] { "CardPlay0/Clock", "CardPlay1/Clock", "CardPlay2/Clock", "UGUIPanels/SettlePanel/Clock" })
            {
                GameObject root = GameObject.Find(clock.Substring(0, clock.IndexOf('/')));
                root.transform.Find(clock.Substring(clock.IndexOf('/') + 1)).GetComponent<UnityEngine.UI.Text>();
            }
            new GameObject("SceneManage").AddComponent<SceneManageDDZ3P>();
            GameObject table = Blank("Table");
            table.SetActive(false);
            table.AddComponent<PlayCardTypeDDZ3P>();
            table.AddComponent<TipsLogicDDZ3P>();
            GameObject title = Blank("Title");
            table.AddComponent<TitleButtonDDZ3P>()._ListTitleButton =
                Enumerable.Range(1, 5).Select(i => title.transform.Find("Button_" + i).GetComponent<UnityEngine.UI.Button>()).ToList();
            table.AddComponent<PlayerNodeShowDDZ3P>();
            table.AddComponent<SettleScriptDDZ3P>();
            PanelControlDDZ3P panel = table.AddComponent<PanelControlDDZ3P>();
            panel.root = objects[0];
            panel.root_panel = GameObject.Find("Panels");
            table.AddComponent<PlayControlDDZ3P>();
            table.SetActive(true);
        }

        private static GameObject Blank(string name)
        {
            GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefebs/" + name));
            go.name = name;
            return go;
        }

        /// <summary>
        /// The four-player table scene as DdzTests' table builds it: the objects the scripts look
        /// up, and the table object with the scripts and its scene controller.
        /// </summary>
        private static void BuildDdz4P()
        {
            GameObject panels = SceneObject("UGUIPanels");
            panels.transform.Find("SettlePanel/Clock").GetComponent<UnityEngine.UI.Text>();
            foreach (string name in new[] { "PlayerNode", "TableInfo", "HandCard", "ChatNode", "ServerInfo" })
            {
                SceneObject(name);
            }
            for (int i = 0; i < 4; i++)
            {
                SceneObject("CardPlay" + i).transform.Find("Clock").GetComponent<UnityEngine.UI.Text>();
            }
            GameObject table = new GameObject("DDZ4P");
            table.SetActive(false);
            table.AddComponent<DDZ4P_SceneManage>();
            table.AddComponent<PlayCardType>();
            table.AddComponent<TipsLogic>();
            GameObject title = SceneObject("Title");
            table.AddComponent<TitleButton>()._ListTitleButton =
                Enumerable.Range(1, 5).Select(i => title.transform.Find("Button_" + i).GetComponent<UnityEngine.UI.Button>()).ToList();
            table.AddComponent<PlayerNodeShow>();
            table.AddComponent<SettleScript>();
            PanelControl panel = table.AddComponent<PanelControl>();
            panel.root = panels;
            panel.root_panel = SceneObject("Panels");
            PlayControl play = table.AddComponent<PlayControl>();
            play.OtherImage = SceneObject("OtherImage").GetComponent<ImageTitle>();
            play.CardImage = SceneObject("CardImage");
            table.SetActive(true);
        }

        private static GameObject SceneObject(string name)
        {
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/DDZ4P/" + name));
            go.name = name;
            return go;
        }

        /// <summary>
        /// Logs the account in, enters the room and plays the game from the hall, as the hall's
        /// enter-room answer does, until the table has started.
        /// </summary>
        private static void EnterGame(HallServer server, HallAccount account, ushort serverId, SubGameInfo game, Func<bool> started)
        {
            ControllerOf("PermanentController");
            HallFixture.LogIn(server, account);
            JYHallModel.Singleton.CurSelectSubGame = new BaseSubGame(game, null);
            WPServer_EnterRoomResp entered = HallFixture.EnterQueueRoom(serverId, (ushort)game.GameId);
            Assert.True(entered.Success, entered.RetInfo);
            HallFixture.WaitUntil(() => HallLogic.CurrentRoom != null && HallLogic.CurrentRoom.server_id == serverId, "the room entered");
            HallController.Singleton.PlayGame(JYHallModel.Singleton.CurSelectSubGame);
            RunFramesUntil(() => SceneManager.GetActiveScene().name == game.GameSceneName && PermanentModel.HasBeenToGame && started(), "the table", 30000);
        }

        /// <summary>
        /// The connection drops and the player logs in again from the game's scene; returns when
        /// the hall has seated him again (4,94) and the frames after it are handled.
        /// </summary>
        private static void DropAndLogInAgain(HallAccount account)
        {
            WP_WPServe_UserComeInRoomEX seated = HallLogic.MsgSelfComeInRoomEX;
            CommModule.Disconnect();
            NetMsgQueue.Clear();
            CommModule.Login(CommonLoginTests.NameLogin(account.Name, account.Password));
            RunFramesUntil(() => HallLogic.MsgSelfComeInRoomEX != seated, "the seat taken again");
            RunFramesUntil(() => NetMsgQueue.Count == 0, "the frames after it");
            EngineLoop.Tick(0.02f);
        }

        /// <summary>
        /// The client's card for a table slot: colour slot % 4 + 1, points 3..13, the ace 1, the
        /// two 2 and the jokers 514 and 515.
        /// </summary>
        private static List<int> ClientCards(byte[] slots)
        {
            List<int> cards = new List<int>();
            for (int slot = 0; slot < slots.Length; slot++)
            {
                int point = slot / 4;
                int card = point >= Ddz4PPlay.SmallJoker ? 500 + point + 1 : (slot % 4 + 1) * 100 + (point >= 11 ? point - 10 : point + 3);
                cards.AddRange(Enumerable.Repeat(card, slots[slot]));
            }
            cards.Sort();
            return cards;
        }

        /// <summary>
        /// The client's card for the three-player table's card: colour columns 0..3 are suits 1,
        /// 2, 4, 3, the point p is p + 2 with the ace at 12 (1), the jokers 514 and 515.
        /// </summary>
        private static int ClientCard3P(int card)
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
        /// The bottom cards the three-player table shows (PlayControlDDZ3P's private BankerCard).
        /// </summary>
        private static List<int> BankerCards(PlayControlDDZ3P play)
        {
            return (List<int>)typeof(PlayControlDDZ3P).GetField("BankerCard", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(play);
        }

        [Fact]
        public void Ddz3P_AnswerLostInTheDrop_IsRestoredAfterTheLoginAgain()
        {
            HallAccount account = new HallAccount("remy", "pa55word", 800471u, "Remy", 100000);
            Ddz3PTable tables = new Ddz3PTable(new System.Random(3));
            using (HallServer server = new HallServer(new[] { account }))
            {
                server.AddBuiltInGames();
                server.Tables[Ddz3PTable.GameId] = tables;
                server.Start();
                Resources.Load<GameObject>("VFX/dizhu/dizhu").GetComponent<Animator>();
                Resources.Load<GameObject>("VFX/nonmin/nongmi").GetComponent<Animator>();
                Resources.Load<GameObject>("VFX/FX_guexchange");
                Resources.Load<GameObject>("VFX/FX_gustart");
                Resources.Load<GameObject>("Prefebs/CardNewBig").GetComponent<UnityEngine.UI.Image>();
                EngineLoop.BuildScene += BuildScene;
                try
                {
                    EnterGame(server, account, 1031, new SubGameInfo { GameId = Ddz3PTable.GameId, GameName = "ddz", PkgName = Contants.PKGNAME_THREEDDZ, GameSceneName = "DDZ3P" },
                        () => PlayControlDDZ3P.GetInstance() != null && PlayControlDDZ3P.GetInstance().StationNode != null);
                    PlayControlDDZ3P play = PlayControlDDZ3P.GetInstance();

                    // Dealt and bid 3: the client is the banker and leads.
                    play.ClickReady();
                    Ddz3PFixture.Tick(() => play.Player1.Count == 17 && play._script_panel.GetCallScorePanel(), "the deal and the bid");
                    play.sendCallScore(3);
                    Ddz3PFixture.Tick(() => play.Player1.Count == 20 && play._script_panel.GetActionPanel(), "the banker's lead");

                    // The lowest card led; the connection drops once the table has taken it and
                    // its seats have answered, before the client has read the answers.
                    byte tableNo;
                    byte chair;
                    HallRoom room = server.Rooms.Find(r => r.ServerId == 1031);
                    Assert.True(room.SeatOf(account.UserId, out tableNo, out chair));
                    int seat = chair - 1;
                    Ddz3PGame game = tables.GameAt(server, room, tableNo);
                    int lowest = play.Player1.OrderBy(c => c % 100 == 1 ? 11 : c % 100 == 2 ? 12 : c % 100 >= 14 ? c % 100 - 1 : c % 100 - 3).First();
                    Assert.True(play.OnCheckAvi(new List<int> { lowest }));
                    HallFixture.WaitUntil(() => { lock (game) { return game.HandOf(seat).Count == 19 && game.Turn == seat; } }, "the lead taken and answered");
                    List<int> bottom = new List<int>(BankerCards(play));
                    Assert.Equal(3, bottom.Count);
                    DropAndLogInAgain(account);

                    // The hand and whose turn it is come back as the table has them.
                    Assert.Equal(Ddz3PGame.Phase.Playing, game.State);
                    Assert.DoesNotContain(lowest, play.Player1);
                    Assert.Equal(game.HandOf(seat).Select(ClientCard3P).OrderBy(c => c).ToList(), play.Player1.OrderBy(c => c).ToList());
                    Assert.Equal(Eldeto.DDZ3P.GameStateType.PlayCard, play._GAME_STATE_);
                    Assert.Equal(game.Turn == seat, play._script_panel.GetActionPanel() || play._script_panel.GetYaoBuQiButton());
                    // The bottom cards are the table's three again, not added to those shown.
                    Assert.Equal(bottom.OrderBy(c => c), BankerCards(play).OrderBy(c => c));
                }
                finally
                {
                    EngineLoop.BuildScene -= BuildScene;
                    CommModule.Disconnect();
                    SceneManager.LoadScene("Room");
                    EngineLoop.Tick(0.02f);
                    HallController.Singleton.ListenMessage(true, true);
                }
            }
        }

        [Fact]
        public void Ddz4P_RoundDroppedMidPlay_IsRestoredAfterTheLoginAgain()
        {
            HallAccount account = new HallAccount("rita", "pa55word", 800470u, "Rita", 100000);
            Ddz4PTable tables = new Ddz4PTable(5);
            using (HallServer server = new HallServer(new[] { account }))
            {
                server.AddBuiltInGames();
                server.Tables[Ddz4PTable.GameId] = tables;
                server.Start();
                // The card prefab's face and the seats' animations the table loads by path.
                Resources.Load<GameObject>("Prefebs/CardNewBig").GetComponent<UnityEngine.UI.Image>();
                Resources.Load<GameObject>("VFX/dizhu/dizhu").GetComponent<Animator>();
                Resources.Load<GameObject>("VFX/nonmin/nongmi").GetComponent<Animator>();
                EngineLoop.BuildScene += BuildScene;
                try
                {
                    EnterGame(server, account, 1021, new SubGameInfo { GameId = Ddz4PTable.GameId, GameName = "ddz4p", PkgName = Contants.PKGNAME_FOURDDZ, GameSceneName = "DDZ4P" },
                        () => PlayControl.GetInstance() != null);
                    PlayControl play = PlayControl.GetInstance();
                    Func<bool> playPanel = () => play._script_panel.root.transform.Find("ActionPanel").gameObject.activeSelf;

                    // Dealt, bid 3 and the banker with the hand hidden; the lowest single led and
                    // the table's seats answered until the play is the client's again.
                    play.ClickReady();
                    Ddz3PFixture.Tick(() => play.Player1.Count == Ddz4PGame.HandSize && play._script_panel.GetCallScorePanel(), "the deal and the bid", 30000);
                    play.sendCallScore(3);
                    Ddz3PFixture.Tick(() => play._DZ_STATION == 1 && play._script_panel.GetPlayModelPanel(), "the bid won");
                    play.sendSelectMode(0);
                    Ddz3PFixture.Tick(() => play._GAME_STATE_ == emGameStateDDZ.gsPlaying && playPanel(), "the banker's lead");
                    int lowest = play.Player1.OrderBy(c => MessageSendInterface.Singleton.ExchangeMyCardToCard(c) % 100).First();
                    Assert.True(play.OnCheckAvi(new List<int> { lowest }));
                    Ddz3PFixture.Tick(() => play.Player1.Count == Ddz4PGame.HandSize + Ddz4PGame.BackSize - 1 && playPanel(), "the table's answer");

                    int seat;
                    Ddz4PGame game = tables.GameOf(server, server.Rooms.Find(r => r.ServerId == 1021), account.UserId, out seat);
                    DropAndLogInAgain(account);

                    // The hall's seat message clears the banker; the table's state sets it again,
                    // with the hand, the game state and whose turn it is as the table has them.
                    Assert.Equal(emGameStateDDZ.gsPlaying, game.State);
                    Assert.Equal(1, play._DZ_STATION);
                    Assert.Equal(seat, game.Banker);
                    Assert.Equal(ClientCards(game.HandOf(seat)), play.Player1.OrderBy(c => c).ToList());
                    Assert.Equal(game.State, play._GAME_STATE_);
                    Assert.Equal(game.Turn == seat, playPanel());
                }
                finally
                {
                    EngineLoop.BuildScene -= BuildScene;
                    CommModule.Disconnect();
                    // Back to the room list, the hall listening again as RoomSceneController.OnEnter has it.
                    SceneManager.LoadScene("Room");
                    EngineLoop.Tick(0.02f);
                    HallController.Singleton.ListenMessage(true, true);
                }
            }
        }
    }
}
