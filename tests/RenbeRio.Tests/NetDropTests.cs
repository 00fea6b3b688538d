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
        public string Output;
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
    }

    public class NetDropTests
    {
        private static NetDropResult DropInOwnDomain(string changedPassword)
        {
            string scratch = Path.Combine(Path.GetTempPath(), "NetDropTests-" + Guid.NewGuid().ToString("N"));
            NetDropResult result;
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            {
                download.Start();
                result = HostRuns.InOwnDomain<NetDropRun, NetDropResult>(run => run.Run(download.Url + "mobile/", Path.Combine(scratch, "persistent"), changedPassword));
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
            NetDropResult result = DropInOwnDomain(null);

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
            NetDropResult result = DropInOwnDomain("changed");

            Assert.Equal("login player1: " + (int)WPServer_Login_Ret._RES.INVALID_PASSWORD, result.LoginsAfterDrop[0]);
            Assert.Equal("Loading", result.Scene);
            Assert.False(result.Redrawn);
        }
    }
}
