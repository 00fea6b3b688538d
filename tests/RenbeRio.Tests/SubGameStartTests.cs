using System;
using System.Collections.Generic;
using System.IO;
using DownloadServer;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using GameServer;
using Host;
using RenbeRio.Modules;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What one start with --play showed, handed back from the run's own application domain.
    /// </summary>
    [Serializable]
    public sealed class PlayResult
    {
        public List<string> Scenes = new List<string>();
        public bool TableEntered;
        public string LastGameScene;
        public string LastGamePkgName;
        public int RoomServerId;
        public bool TableStarted;
        public string Output;
        public bool RoundPlayed;
        public bool TipShown;
        public bool BackInRoomList;
        public string Exceptions = string.Empty;
        public string Melds;
    }

    /// <summary>
    /// One start of the game with --play: the host's loop up to the hall, then the player's taps
    /// through to the game's table, in a fresh application domain of this process.
    /// </summary>
    public sealed class PlayRun : MarshalByRefObject
    {
        public PlayResult Run(string urlPrefix, int serverPort, string persistent, ushort gameId)
        {
            StringWriter output = new StringWriter();
            HostSettings settings = HostRuns.Settings(urlPrefix, serverPort, persistent, "player1", "secret");
            settings.PlayGameId = gameId;
            settings.FillDefaults();

            PlayResult result = new PlayResult();
            HostLoop host = new HostLoop(settings, output);
            host.Start();
            if (host.RunUntil(() => host.HallIsUp, 60))
            {
                result.TableEntered = new PlayGame(gameId, output).Run(host, 60);
            }
            result.LastGameScene = JYHallModel.Singleton.LastGameScene;
            result.LastGamePkgName = JYHallModel.Singleton.LastGamePkgName;
            result.RoomServerId = HallLogic.CurrentRoom == null ? 0 : HallLogic.CurrentRoom.server_id;
            result.TableStarted = XLCH_SceneManage.Instance != null && PermanentModel.HasBeenToGame
                && MaJiangGameModule.Instance.GameState == MjGameStateType.Inited;
            host.Shutdown();
            // The analytics socket closes on a thread of its own a moment after its object goes.
            System.Threading.Thread.Sleep(500);
            result.Output = output.ToString();
            result.Scenes = HostRuns.Scenes(result.Output);
            return result;
        }

        /// <summary>
        /// After --play 101, 103 or 102, the player in the host's table scene taps its ready button and, once
        /// dealt, its robot button; the table plays the round for him to its result panel.
        /// </summary>
        public PlayResult PlayRound(string urlPrefix, int serverPort, string persistent, ushort gameId)
        {
            StringWriter output = new StringWriter();
            PlayResult result = new PlayResult();
            UnityEngine.Application.LogCallback onLog = (condition, stackTrace, type) =>
            {
                if (type == UnityEngine.LogType.Exception)
                {
                    result.Exceptions += condition + "\n" + stackTrace + "\n";
                }
            };
            UnityEngine.Application.logMessageReceived += onLog;
            HostLoop host;
            result.TableEntered = HostRuns.ToTable(urlPrefix, serverPort, persistent, gameId, output, out host);
            if (result.TableEntered && gameId == HallGame.Ddz4PId)
            {
                PlayControl play = PlayControl.GetInstance();
                play.ClickReady();
                result.RoundPlayed = host.RunUntil(() => play.Player1.Count > 0, 30);
                play.SendTrust(true);
                result.RoundPlayed &= host.RunUntil(() => play._GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsEnd
                    && play._script_panel.root.transform.Find("SettlePanel").gameObject.activeSelf, 90);
            }
            else if (result.TableEntered && gameId == HallGame.XlchMahjongId)
            {
                // The ready button on PanelRoot, then the top bar's robot button once dealt; the result
                // panel shows each seat's score.
                UnityEngine.GameObject.Find("/PanelRoot").SendMessage("Prepare", UnityEngine.SendMessageOptions.RequireReceiver);
                result.RoundPlayed = host.RunUntil(() => (int)MaJiangGameModule.Instance.GameState >= 1, 30);
                UnityEngine.GameObject.Find("/TopBar").GetComponent<TopBar>().RobotClick(null);
                result.RoundPlayed &= host.RunUntil(() => UnityEngine.Object.FindObjectsOfType<Count>().Length == 4, 120);
            }
            else if (result.TableEntered)
            {
                PlayControlDDZ3P play = PlayControlDDZ3P.GetInstance();
                play.ClickReady();
                result.RoundPlayed = host.RunUntil(() => play.Player1.Count > 0, 30);
                play.SendTrust(true);
                result.RoundPlayed &= host.RunUntil(() => play._GAME_STATE_ == Eldeto.DDZ3P.GameStateType.GameEnd
                    && play._script_panel.root.transform.Find("SettlePanel").gameObject.activeSelf, 90);
            }
            host.Shutdown();
            UnityEngine.Application.logMessageReceived -= onLog;
            System.Threading.Thread.Sleep(500);
            result.Output = output.ToString();
            return result;
        }

        /// <summary>
        /// After --play 101 the player taps ready and gives three tiles, then discards each tile he draws
        /// (after a peng, the last in his hand) and takes what the claim panel offers (hu, else gang, else
        /// peng) with its buttons, to the result panel; the melds he took are handed back.
        /// </summary>
        public PlayResult ClaimRound(string urlPrefix, int serverPort, string persistent)
        {
            StringWriter output = new StringWriter();
            PlayResult result = new PlayResult();
            HostLoop host;
            result.TableEntered = HostRuns.ToTable(urlPrefix, serverPort, persistent, HallGame.XlchMahjongId, output, out host);
            if (result.TableEntered)
            {
                UnityEngine.GameObject root = UnityEngine.GameObject.Find("/PanelRoot");
                root.SendMessage("Prepare", UnityEngine.SendMessageOptions.RequireReceiver);
                SitDirection self = GamingData.CurrentIdx;
                MahjongTableTests.ChangeThree(self);
                int played = -1;
                result.RoundPlayed = host.RunUntil(() =>
                {
                    MajiangFu hand = GamingData.CardPlayers[(int)self].pai;
                    List<MJPUIInfo> drawn = MJPUI.Instance.Data.Get(self, MJPUIType.MO);
                    List<MJPUIInfo> shou = MJPUI.Instance.Data.Get(self, MJPUIType.SHOU);
                    UnityEngine.Transform panel = root.transform.Find("ButtonPanel(Clone)");
                    if (panel != null)
                    {
                        string take = Array.Find(new[] { "Hu", "Gang", "Peng", "Pass" }, b => panel.Find(b + "Button").gameObject.activeSelf);
                        root.SendMessage(take + "Action", UnityEngine.SendMessageOptions.RequireReceiver);
                    }
                    else if (GamingData.SetTurn == self && hand.dachu.MjList.Count != played && (drawn.Count > 0 || shou.Count % 3 == 2))
                    {
                        played = hand.dachu.MjList.Count;
                        MahjongTableTests.Discard(drawn.Count > 0 ? drawn[0] : shou[shou.Count - 1]);
                    }
                    return UnityEngine.Object.FindObjectsOfType<Count>().Length == 4;
                }, 120);
                result.Melds = string.Join(",", GamingData.CardPlayers[(int)self].pai.pengGangList.ConvertAll(m => m.Type.ToString()));
            }
            host.Shutdown();
            System.Threading.Thread.Sleep(500);
            result.Output = output.ToString();
            return result;
        }

        /// <summary>
        /// After --play 101, the top bar's leave before the round, mid-round (once dealt; the tip opens and
        /// its confirm is tapped) or after it (the ready and robot buttons play it to its result); the run
        /// goes on until the Room scene's room list is up.
        /// </summary>
        public PlayResult Leave(string urlPrefix, int serverPort, string persistent, string when)
        {
            StringWriter output = new StringWriter();
            PlayResult result = new PlayResult();
            HostLoop host;
            result.TableEntered = HostRuns.ToTable(urlPrefix, serverPort, persistent, HallGame.XlchMahjongId, output, out host);
            if (result.TableEntered && when != "before")
            {
                UnityEngine.GameObject.Find("/PanelRoot").SendMessage("Prepare", UnityEngine.SendMessageOptions.RequireReceiver);
                result.RoundPlayed = host.RunUntil(() => MaJiangGameModule.Instance.GameState == MjGameStateType.DealBaseCard, 30);
                if (when == "after")
                {
                    UnityEngine.GameObject.Find("/TopBar").GetComponent<TopBar>().RobotClick(null);
                    result.RoundPlayed = host.RunUntil(() => UnityEngine.Object.FindObjectsOfType<Count>().Length == 4, 120);
                }
            }
            if (result.TableEntered)
            {
                UnityEngine.GameObject.Find("/TopBar").GetComponent<TopBar>().LeaveClick(null);
                UnityEngine.GameObject tip = UnityEngine.GameObject.Find("/LeftTipPan");
                result.TipShown = tip != null;
                if (result.TipShown)
                {
                    // As NGUI's camera hands the tip's confirm button its click.
                    tip.transform.Find("Btn_confirm").gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.RequireReceiver);
                }
                result.BackInRoomList = host.RunUntil(() => host.CurrentScene == "Room" && HostLoop.PanelIsShowing("Panel_Rooms"), 30);
            }
            host.Shutdown();
            System.Threading.Thread.Sleep(500);
            result.Output = output.ToString();
            result.Scenes = HostRuns.Scenes(result.Output);
            return result;
        }
    }

    public class SubGameStartTests
    {
        /// <summary>
        /// From the hall the player taps the mahjong slot (the slot's click relay, JYHallView.OnClickGame,
        /// SubGameManager's check) and lands in the Room scene; a tap on the gold-room tile enters a room of
        /// the game at the hall stand-in, a queue room with the match background, whose queue seats him; the hall then
        /// plays the game: GameLoading loads the scene GameListsConfig names, whose table root starts
        /// XLCH_SceneManage and the mahjong module.
        /// </summary>
        [Fact]
        public void PlayFromTheHallReachesTheMahjongTable()
        {
            string scratch = Path.Combine(Path.GetTempPath(), "SubGameStartTests-" + Guid.NewGuid().ToString("N"));
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 1000) }))
            {
                download.Start();
                hall.AddBuiltInGames();
                hall.Start();

                PlayResult played = HostRuns.InOwnDomain<PlayRun, PlayResult>(run =>
                    run.Run(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "persistent"), HallGame.XlchMahjongId));

                Assert.True(played.TableEntered, played.Output);
                Assert.Equal(new[] { "Launch", "Loading", "Hall", "Room", "GameLoading", "XLCH" }, played.Scenes);
                Assert.Contains("[host] tap: game slot 1 hbxlchmj", played.Output);
                Assert.Equal("XLCH", played.LastGameScene);
                Assert.Equal(Contants.PKGNAME_XLCHMJ, played.LastGamePkgName);
                // The first room of the game the purse reaches, where the queue seated the player.
                Assert.Equal(1011, played.RoomServerId);
                Assert.Equal(1, hall.Rooms.Find(r => r.ServerId == 1011).Players);
                Assert.True(played.TableStarted);
            }
            Directory.Delete(scratch, true);
        }

        /// <summary>
        /// The mahjong and the three- and four-player games from --play, in the host's own table scene: the
        /// table's ready button, then its robot button once dealt, bring the round to its result panel, with
        /// no exception on the way.
        /// </summary>
        [Theory]
        [InlineData(HallGame.XlchMahjongId)]
        [InlineData(HallGame.Ddz3PId)]
        [InlineData(HallGame.Ddz4PId)]
        public void ReadyAndRobot_PlayARoundToItsResult(ushort gameId)
        {
            string scratch = Path.Combine(Path.GetTempPath(), "SubGameStartTests-" + Guid.NewGuid().ToString("N"));
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 100000) }))
            {
                download.Start();
                hall.AddBuiltInGames();
                hall.Start();

                PlayResult played = HostRuns.InOwnDomain<PlayRun, PlayResult>(run =>
                    run.PlayRound(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "persistent"), gameId));

                Assert.True(played.TableEntered, played.Output);
                Assert.True(played.RoundPlayed, played.Output + played.Exceptions);
                Assert.Equal(string.Empty, played.Exceptions);
            }
            Directory.Delete(scratch, true);
        }

        /// <summary>
        /// --play 101 on a table whose wall gives the player a gang on a discard and then a peng: both are
        /// taken from the claim panel, their effects play in the host's scene, and the round goes on to
        /// its result panels.
        /// </summary>
        [Fact]
        public void ClaimPanel_GangAndPengTaken_RoundReachesTheResult()
        {
            string scratch = Path.Combine(Path.GetTempPath(), "SubGameStartTests-" + Guid.NewGuid().ToString("N"));
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 100000) }))
            {
                download.Start();
                hall.AddBuiltInGames();
                hall.Tables[MahjongTable.GameId] = new MahjongTable(9);
                hall.Start();

                PlayResult played = HostRuns.InOwnDomain<PlayRun, PlayResult>(run =>
                    run.ClaimRound(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "persistent")));

                Assert.True(played.RoundPlayed, played.Output);
                Assert.Equal("mingGang,peng", played.Melds);
            }
            Directory.Delete(scratch, true);
        }

        /// <summary>
        /// The top bar's leave at the mahjong table before the round, mid-round (through the leave tip's
        /// confirm) and after it: the player is back at the game's room list and his seat is free.
        /// </summary>
        [Theory]
        [InlineData("before")]
        [InlineData("mid")]
        [InlineData("after")]
        public void LeaveFromTheTable_ReturnsToTheRoomListWithTheSeatFreed(string when)
        {
            string scratch = Path.Combine(Path.GetTempPath(), "SubGameStartTests-" + Guid.NewGuid().ToString("N"));
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 1000) }))
            {
                download.Start();
                hall.AddBuiltInGames();
                hall.Start();

                PlayResult played = HostRuns.InOwnDomain<PlayRun, PlayResult>(run =>
                    run.Leave(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "persistent"), when));

                Assert.True(played.TableEntered, played.Output);
                Assert.True(when == "before" || played.RoundPlayed, played.Output);
                Assert.Equal(when == "mid", played.TipShown);
                Assert.True(played.BackInRoomList, played.Output);
                Assert.Equal(new[] { "Launch", "Loading", "Hall", "Room", "GameLoading", "XLCH", "Room" }, played.Scenes);
                Assert.Equal(0, hall.Rooms.Find(r => r.ServerId == 1011).Players);
            }
            Directory.Delete(scratch, true);
        }
    }
}
