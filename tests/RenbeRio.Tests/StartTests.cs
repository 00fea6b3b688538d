using System;
using System.Collections.Generic;
using System.IO;
using DownloadServer;
using Eldeto.Common;
using GameServer;
using Host;
using RenbeRio.Modules;
using UnityEngine;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What one start of the game showed, handed back from the run's own application domain.
    /// </summary>
    [Serializable]
    public sealed class StartResult
    {
        public List<string> Scenes = new List<string>();
        public bool AutoLoginShown;
        public bool HallUp;
        public bool LoginViewShown;
        public bool LoginSucceeded;
        public bool FirstLoginInDay;
        public string LoginFailInfo;
        public int LoginRes;
        public List<string> Games = new List<string>();
        public int ActivityBanner = -1;
        public bool BannerOpened;
        public List<string> NoPrefab = new List<string>();
        public int CouponTasks = -1;
        public string RegisterServer;
        public List<string> Unhandled = new List<string>();
        public string Output;
    }

    /// <summary>
    /// One start of the game: the host's loop in a fresh application domain of this process, so each
    /// start begins with the game's static state new, as a new player process would.
    /// </summary>
    public sealed class StartRun : MarshalByRefObject
    {
        public StartResult Run(string urlPrefix, int serverPort, string persistent, string account, string password, double timeoutSeconds)
        {
            StringWriter output = new StringWriter();
            StartResult result = new StartResult();
            UnhandledExceptionEventHandler onUnhandled = (sender, e) => result.Unhandled.Add(e.ExceptionObject.ToString());
            AppDomain.CurrentDomain.UnhandledException += onUnhandled;
            Application.logMessageReceived += (text, stack, type) =>
            {
                if (text.StartsWith("[LoopScrollRect] no prefab"))
                {
                    result.NoPrefab.Add(text);
                }
            };
            HostLoop host = HostRuns.Start(urlPrefix, serverPort, persistent, account, password, output);
            host.RunUntil(() =>
            {
                result.AutoLoginShown |= HostLoop.PanelIsShowing("Panel_AutoLogin");
                result.LoginViewShown = HostLoop.PanelIsShowing("Panel_Login");
                return host.HallIsUp || result.LoginViewShown;
            }, timeoutSeconds);
            result.HallUp = host.HallIsUp;
            if (result.HallUp)
            {
                // The hall's activity banner, then its coupon button's view with the coupon tasks.
                result.ActivityBanner = GameObject.Find(LobbyScene.PanelRootPath + "/Panel_Hall").GetComponent<UIHallViewRef_New>().ActivityScrollRect.totalCount;
                HostRuns.Tap(host, "Panel_Hall", "Add_quanBtn");
                host.RunUntil(() => HostLoop.PanelIsShowing("Panel_CouponTask"), 10);
                GameObject coupons = GameObject.Find(LobbyScene.PanelRootPath + "/Panel_CouponTask");
                result.CouponTasks = coupons == null ? -1 : coupons.GetComponent<JYCouponTaskRef>().ScrollView.totalCount;
                // The banner's cell opens its activity: the game it names, in the Room scene.
                HostRuns.TapObject(host, GameObject.Find(LobbyScene.PanelRootPath + "/Panel_Hall").GetComponent<UIHallViewRef_New>().ActivityScrollRect.content.GetChild(0).Find("Btn").gameObject);
                result.BannerOpened = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_Rooms"), 30) && JYHallModel.Singleton.CurSelectSubGame.GameId == HallGame.XlchMahjongId;
            }
            // Where the registration before login goes.
            result.RegisterServer = Pub.REGISTER_SERVER_IP + ":" + Pub.REGISTER_SERVER_PORT;
            TLoginResult login = TSingleton<TLoginResult>.Singleton;
            result.LoginSucceeded = login.Success;
            result.FirstLoginInDay = PermanentModel.IsFirstLoginInDay;
            result.LoginFailInfo = login.FailInfo;
            result.LoginRes = login.LoginRetMsg == null ? -1 : login.LoginRetMsg.iRes;
            // Each game the hall lists: its short name, id, rooms, and whether the downloaded game
            // list config has it as a built-in sub-game.
            foreach (GameNode node in SCMGameList.Singleton.GetServers())
            {
                result.Games.Add(string.Format("{0}:{1}:{2}:{3}", node.GameEName, node.gameID,
                    BaseSingleton<RoomManager>.Instance.GetNormalRoomsByGameId(node.gameID).Count,
                    Singleton<SubGameManager>.Instance.IsBuildinGame("com.solravan." + node.GameEName.ToLower())));
            }
            HostRuns.Shutdown(host);
            AppDomain.CurrentDomain.UnhandledException -= onUnhandled;
            result.Output = output.ToString();
            result.Scenes = HostRuns.Scenes(result.Output);
            return result;
        }
    }

    public class StartTests
    {
        private static StartResult StartInOwnDomain(string urlPrefix, int serverPort, string persistent, string account, string password)
        {
            return HostRuns.InOwnDomain<StartRun, StartResult>(run => run.Run(urlPrefix, serverPort, persistent, account, password, 60));
        }

        /// <summary>
        /// A returning user's saved login: Launch, Loading with the version check against the download
        /// stand-in, the auto-login view, the login at the hall stand-in with its game list (each game with
        /// its rooms and in the downloaded game list config), then the Hall scene's Panel_Hall.
        /// The next start with a saved password the server no longer takes ends on the login view, with
        /// the failure the code reports. Another account on the device (its id part of the first's)
        /// then logs in for the first time that day.
        /// </summary>
        [Fact]
        public void SavedLoginReachesHallAndWrongSavedPasswordEndsOnLoginView()
        {
            string scratch = Path.Combine(Path.GetTempPath(), "StartTests-" + Guid.NewGuid().ToString("N"));
            string persistent = Path.Combine(scratch, "persistent");
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 1000), new HallAccount("player2", "s3cret", 200u, "Other", 1000) }))
            {
                List<string> served = new List<string>();
                download.Served += (path, status) =>
                {
                    lock (served)
                    {
                        served.Add(status + " " + path);
                    }
                };
                download.Start();
                hall.AddBuiltInGames();
                hall.Start();

                StartResult ok = StartInOwnDomain(download.Url + "mobile/", hall.Port, persistent, "player1", "secret");
                Assert.True(ok.HallUp, ok.Output);
                Assert.Equal(new[] { "Launch", "Loading", "Hall", "Room" }, ok.Scenes);
                Assert.True(ok.AutoLoginShown);
                Assert.True(ok.LoginSucceeded, ok.LoginFailInfo);
                Assert.Empty(ok.Unhandled);
                Assert.Equal(new[] { "hbxlchmj:101:3:True", "ddz4p:102:2:True", "ddz:103:2:True" }, ok.Games);
                Assert.Equal(1, ok.ActivityBanner);
                Assert.True(ok.BannerOpened, ok.Output);
                Assert.Empty(ok.NoPrefab);
                Assert.Equal(4, ok.CouponTasks);
                Assert.Equal("127.0.0.1:" + hall.Port, ok.RegisterServer);
                lock (served)
                {
                    Assert.Contains("200 /mobile/windows/solravan/1/VersionInfo.txt", served);
                    Assert.Contains("200 /mobile/windows/solravan/1/GameListsConfig.txt", served);
                    Assert.Contains("200 /mobile/windows/solravan/1/DebugConfig.txt", served);
                    Assert.Contains("200 /mobile/windows/solravan/1/ActivityConfig.txt", served);
                    Assert.Contains("200 /mobile/windows/solravan/1/CouponTaskConfig.txt", served);
                }

                StartResult wrong = StartInOwnDomain(download.Url + "mobile/", hall.Port, persistent, "player1", "not-the-password");
                Assert.False(wrong.HallUp, wrong.Output);
                Assert.Equal(new[] { "Launch", "Loading" }, wrong.Scenes);
                Assert.True(wrong.AutoLoginShown, wrong.Output);
                Assert.True(wrong.LoginViewShown, wrong.Output);
                Assert.False(wrong.LoginSucceeded);
                Assert.Empty(wrong.Unhandled);
                Assert.Equal((int)Eldeto.Common.WPServer_Login_Ret._RES.INVALID_PASSWORD, wrong.LoginRes);
                Assert.False(string.IsNullOrEmpty(wrong.LoginFailInfo));
                Assert.Empty(wrong.Games);

                StartResult other = StartInOwnDomain(download.Url + "mobile/", hall.Port, persistent, "player2", "s3cret");
                Assert.True(other.HallUp, other.Output);
                Assert.True(other.FirstLoginInDay);
                Assert.Empty(other.Unhandled);
            }
            Directory.Delete(scratch, true);
        }

        /// <summary>
        /// A first start with no record stops on the login view, where the player logs in with his
        /// id and password and then changes the password; the next start with the same persistent
        /// folder logs in by itself, with the new password.
        /// </summary>
        [Fact]
        public void LoginFromTheLoginView_NextStartLogsInByItself()
        {
            HostRuns.InHall(1000, hall => hall.AddBuiltInGames(), (hall, urlPrefix, persistent) =>
            {
                Assert.True(HostRuns.InOwnDomain<LeaveAndJoinRun, bool>(player =>
                {
                    try
                    {
                        return player.ToLoginView(urlPrefix, hall.Port, persistent) && player.LogInAgain(700200u, "secret")
                            && player.ChangePassword("secret", "n3wPass");
                    }
                    finally
                    {
                        player.Shutdown();
                    }
                }));

                StartResult next = StartInOwnDomain(urlPrefix, hall.Port, persistent, null, null);
                Assert.True(next.AutoLoginShown, next.Output);
                Assert.True(next.HallUp, next.Output);
                return true;
            });
        }

        /// <summary>
        /// A saved password with a comma in it: the next start reads the record back and logs in
        /// by itself.
        /// </summary>
        [Fact]
        public void SavedPasswordWithAComma_NextStartLogsInByItself()
        {
            string scratch = Path.Combine(Path.GetTempPath(), "StartTests-" + Guid.NewGuid().ToString("N"));
            string persistent = Path.Combine(scratch, "persistent");
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "se,cret", 700200u, "Player", 1000) }))
            {
                download.Start();
                hall.AddBuiltInGames();
                hall.Start();

                StartResult first = StartInOwnDomain(download.Url + "mobile/", hall.Port, persistent, "player1", "se,cret");
                Assert.True(first.HallUp, first.Output);

                StartResult next = StartInOwnDomain(download.Url + "mobile/", hall.Port, persistent, null, null);
                Assert.True(next.HallUp, next.Output);
                Assert.Empty(next.Unhandled);
            }
            Directory.Delete(scratch, true);
        }

        /// <summary>
        /// The game list a start downloaded stays on the device: the next start, whose download of it
        /// fails (404), still lists the three games with their GameListsConfig entries.
        /// </summary>
        [Fact]
        public void GameListFromTheLastStartServesWhenItsDownloadFails()
        {
            string scratch = Path.Combine(Path.GetTempPath(), "StartTests-" + Guid.NewGuid().ToString("N"));
            string persistent = Path.Combine(scratch, "persistent");
            string files = Path.Combine(scratch, "files");
            string shipped = Path.Combine(HostRuns.Bin, "files");
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(files, file.Substring(shipped.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            using (FileServer download = new FileServer(files, 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 1000) }))
            {
                download.Start();
                hall.AddBuiltInGames();
                hall.Start();

                StartResult first = StartInOwnDomain(download.Url + "mobile/", hall.Port, persistent, "player1", "secret");
                Assert.True(first.HallUp, first.Output);

                File.Delete(Path.Combine(files, "mobile/windows/solravan/1/GameListsConfig.txt"));
                StartResult next = StartInOwnDomain(download.Url + "mobile/", hall.Port, persistent, null, null);
                Assert.True(next.HallUp, next.Output);
                Assert.Equal(new[] { "hbxlchmj:101:3:True", "ddz4p:102:2:True", "ddz:103:2:True" }, next.Games);
            }
            Directory.Delete(scratch, true);
        }
    }
}
