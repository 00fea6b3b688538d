using System;
using System.Collections.Generic;
using System.IO;
using DownloadServer;
using Eldeto.Common;
using GameServer;
using Host;
using RenbeRio.Modules;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What the hall did after the stand-in dropped its connection, handed back from the run's own
    /// application domain.
    /// </summary>
    [Serializable]
    public sealed class NetDropResult
    {
        public bool HallUp;
        public List<string> LoginsAfterDrop = new List<string>();
        public bool Redrawn;
        public bool Connected;
        public string Scene;
        public List<string> EnterRooms = new List<string>();
        public bool NetTipShown;
        public bool NetTipShowing;
        public string Output;
    }

    /// <summary>
    /// The hall stand-in's log, which drops the player at the first enter-room it logs: the
    /// stand-in has seated him and not answered yet.
    /// </summary>
    public sealed class DropAtEnterRoom : StringWriter
    {
        public HallServer Hall;
        public volatile bool Dropped;

        public override void WriteLine(string value)
        {
            lock (this)
            {
                base.WriteLine(value);
            }
            if (!Dropped && value.StartsWith("[HallServer] enter room "))
            {
                Dropped = true;
                Hall.DropClients();
            }
        }

        /// <summary>
        /// The lines logged so far that begin with start, without the "[HallServer] " prefix.
        /// </summary>
        public List<string> Lines(string start)
        {
            string text;
            lock (this)
            {
                text = ToString();
            }
            List<string> lines = new List<string>();
            foreach (string line in text.Split('\n'))
            {
                if (line.StartsWith("[HallServer] " + start))
                {
                    lines.Add(line.Substring("[HallServer] ".Length).Trim());
                }
            }
            return lines;
        }
    }

    /// <summary>
    /// The host's loop up to the hall, with a hall stand-in of the run's own; the stand-in drops the
    /// player (after his password changed, when one is given) and the loop runs on.
    /// </summary>
    public sealed class NetDropRun : MarshalByRefObject
    {
        public NetDropResult Run(string urlPrefix, string persistent, string changedPassword)
        {
            NetDropResult result = new NetDropResult();
            HallAccount account = new HallAccount("player1", "secret", 700200u, "Player", 1000);
            StringWriter hallLog = new StringWriter();
            StringWriter output = new StringWriter();
            using (HallServer hall = new HallServer(new[] { account }))
            {
                hall.AddBuiltInGames();
                hall.Start();
                HostSettings settings = HostRuns.Settings(urlPrefix, hall.Port, persistent, account.Name, account.Password);
                settings.FillDefaults();
                HostLoop host = new HostLoop(settings, output);
                host.Start();
                result.HallUp = host.RunUntil(() => host.HallIsUp, 60);

                NotifyHandler<bool> onRedraw = inRoomList => result.Redrawn = true;
                BaseController.AddNotifyHandler(NotifyType.REDRAW_VIEW, onRedraw);
                hall.Log = TextWriter.Synchronized(hallLog);
                if (changedPassword != null)
                {
                    account.Password = changedPassword;
                }
                hall.DropClients();
                if (changedPassword == null)
                {
                    // A moment more after the redraw, for a second login that would follow.
                    host.RunUntil(() => result.Redrawn, 30);
                    host.RunUntil(() => false, 1);
                }
                else
                {
                    host.RunUntil(() => host.CurrentScene == "Loading", 30);
                }
                result.Connected = SyComPacker.Singleton.Connected;
                result.Scene = host.CurrentScene;
                BaseController.DelNotifyHandler(NotifyType.REDRAW_VIEW, onRedraw);
                host.Shutdown();
                // The analytics socket closes on a thread of its own a moment after its object goes.
                System.Threading.Thread.Sleep(500);
            }
            foreach (string line in hallLog.ToString().Split('\n'))
            {
                if (line.StartsWith("[HallServer] login "))
                {
                    result.LoginsAfterDrop.Add(line.Substring("[HallServer] ".Length).Trim());
                }
            }
            result.Output = output.ToString();
            return result;
        }

        /// <summary>
        /// The host's --play taps from the hall to the gold-room tile, whose enter-room the stand-in
        /// takes and drops the player before its answer; the loop runs on until the stand-in saw
        /// a second enter-room and the reconnect tip is gone.
        /// </summary>
        public NetDropResult RunInRoom(string urlPrefix, string persistent)
        {
            NetDropResult result = new NetDropResult();
            HallAccount account = new HallAccount("player1", "secret", 700200u, "Player", 1000);
            StringWriter output = new StringWriter();
            using (HallServer hall = new HallServer(new[] { account }))
            {
                hall.AddBuiltInGames();
                // The room he holds has no game table: the login names it, with no seat at a table to return to (4,51).
                hall.Tables.Clear();
                // And no queue: the enter-room itself seats him, and he is dropped before its answer.
                hall.Rooms.Find(r => r.ServerId == 1011).QueueRoom = false;
                hall.Start();
                HostSettings settings = HostRuns.Settings(urlPrefix, hall.Port, persistent, account.Name, account.Password);
                settings.FillDefaults();
                HostLoop host = new HostLoop(settings, output);
                host.Start();
                result.HallUp = host.RunUntil(() => host.HallIsUp, 60);

                NotifyHandler<bool> onRedraw = inRoomList => result.Redrawn = true;
                BaseController.AddNotifyHandler(NotifyType.REDRAW_VIEW, onRedraw);
                DropAtEnterRoom hallLog = new DropAtEnterRoom { Hall = hall };
                hall.Log = hallLog;
                PlayGame play = new PlayGame(MahjongTable.GameId, output);
                host.RunUntil(() =>
                {
                    play.Step();
                    return hallLog.Dropped;
                }, 60);
                host.RunUntil(() =>
                {
                    result.NetTipShown |= HostLoop.PanelIsShowing("Panel_NetTip");
                    return hallLog.Lines("enter room ").Count == 2 && !HostLoop.PanelIsShowing("Panel_NetTip");
                }, 30);
                result.NetTipShowing = HostLoop.PanelIsShowing("Panel_NetTip");
                result.Connected = SyComPacker.Singleton.Connected;
                result.EnterRooms = hallLog.Lines("enter room ");
                result.LoginsAfterDrop = hallLog.Lines("login ");
                BaseController.DelNotifyHandler(NotifyType.REDRAW_VIEW, onRedraw);
                host.Shutdown();
                System.Threading.Thread.Sleep(500);
                result.Output = output.ToString() + hallLog;
            }
            return result;
        }
    }

    public class NetDropTests
    {
        private static NetDropResult DropInOwnDomain(Func<NetDropRun, string, string, NetDropResult> run)
        {
            string scratch = Path.Combine(Path.GetTempPath(), "NetDropTests-" + Guid.NewGuid().ToString("N"));
            NetDropResult result;
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            {
                download.Start();
                result = HostRuns.InOwnDomain<NetDropRun, NetDropResult>(domainRun => run(domainRun, download.Url + "mobile/", Path.Combine(scratch, "persistent")));
            }
            Directory.Delete(scratch, true);
            Assert.True(result.HallUp, result.Output);
            return result;
        }

        /// <summary>
        /// The drop reaches the hall (HallController) as 003's disconnect report; the hall logs in
        /// again by itself, once, and with no room held ends its recovery by redrawing the hall.
        /// </summary>
        [Fact]
        public void DroppedConnection_TheHallLogsInAgainByItself()
        {
            NetDropResult result = DropInOwnDomain((run, urlPrefix, persistent) => run.Run(urlPrefix, persistent, null));

            Assert.Equal(new[] { "login player1: 0" }, result.LoginsAfterDrop);
            Assert.True(result.Redrawn, result.Output);
            Assert.True(result.Connected);
            Assert.Equal("Hall", result.Scene);
        }

        /// <summary>
        /// The password changed on the server meanwhile: the hall's login is refused and the player
        /// goes back to the Loading scene.
        /// </summary>
        [Fact]
        public void DroppedConnection_ARefusedLoginReturnsToTheLoadingScene()
        {
            NetDropResult result = DropInOwnDomain((run, urlPrefix, persistent) => run.Run(urlPrefix, persistent, "changed"));

            Assert.Equal("login player1: " + (int)WPServer_Login_Ret._RES.INVALID_PASSWORD, result.LoginsAfterDrop[0]);
            Assert.Equal("Loading", result.Scene);
            Assert.False(result.Redrawn);
        }

        /// <summary>
        /// The connection drops while the player enters a room (the stand-in has seated him and not
        /// answered): the hall logs in again, the login's user data names the room he holds, and
        /// the hall enters it again by itself; its answer ends the recovery (the reconnect tip goes)
        /// with no redraw of the hall.
        /// </summary>
        [Fact]
        public void DroppedConnectionWhileEnteringARoom_TheHallEntersItAgain()
        {
            NetDropResult result = DropInOwnDomain((run, urlPrefix, persistent) => run.RunInRoom(urlPrefix, persistent));

            Assert.Equal(new[] { "login player1: 0" }, result.LoginsAfterDrop);
            Assert.Equal(2, result.EnterRooms.Count);
            Assert.All(result.EnterRooms, line => Assert.StartsWith("enter room 700200: server 1011,", line));
            Assert.True(result.NetTipShown, result.Output);
            Assert.False(result.NetTipShowing, result.Output);
            Assert.False(result.Redrawn);
            Assert.True(result.Connected);
        }
    }
}
