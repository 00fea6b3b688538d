using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using DownloadServer;
using GameServer;
using Host;
using ICSharpCode.SharpZipLib.Zip;
using Lunity;
using UnityEngine;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What one download run showed, handed back from the run's own application domain.
    /// </summary>
    [Serializable]
    public sealed class SubGameDownloadResult
    {
        public bool HallUp;
        public bool NeededDownload;
        public bool FailTipShown;
        public bool FailEnded;
        public bool NeedsDownloadAfterFail;
        public bool SlotNameAfterFail;
        public bool TipShown;
        public bool Downloaded;
        public bool NeedsDownloadAfter;
        public bool BundleInPlace;
        public bool PackLeft;
        public int LocalVersion;
        public bool RoomSceneReached;
        public bool LuaClosed;
        public List<string> Scenes = new List<string>();
        public string Output;
    }

    /// <summary>
    /// The host's loop to the hall, on mobile data, then the player's taps on a Lua game's slot: its
    /// download tip confirmed while the download stand-in has no pack, then again once it has one.
    /// </summary>
    public sealed class SubGameDownloadRun : MarshalByRefObject
    {
        public SubGameDownloadResult Run(string urlPrefix, int serverPort, string persistent, string stagedPack, string servedPack)
        {
            StringWriter output = new StringWriter();
            SubGameDownloadResult result = new SubGameDownloadResult();
            HostLoop host = HostRuns.Start(urlPrefix, serverPort, persistent, "player1", "secret", output);
            result.HallUp = host.RunUntil(() => host.HallIsUp, 60);
            if (result.HallUp)
            {
                // The player first closes the sign-in view the hall pops up at login.
                if (host.RunUntil(() => HostLoop.PanelIsShowing("Panel_Sign"), 5))
                {
                    HostRuns.Tap(host, "Panel_Sign", "Button_Close");
                    host.RunUntil(() => !HostLoop.PanelIsShowing("Panel_Sign"), 5);
                }
                EngineLoop.InternetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
                SubGameManager manager = Singleton<SubGameManager>.Instance;
                BaseSubGame game = Singleton<SubGameFactory>.Instance.GetSubGame(SubGameDownloadTests.Pkg);
                result.NeededDownload = game != null && game.NeedDownloadGame();

                new PlayGame(SubGameDownloadTests.GameId, output).Step();
                result.FailTipShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_ConfirmLand"), 10);
                HostRuns.Tap(host, "Panel_ConfirmLand", "UI/Content/Buttons/Button_Right");
                result.FailEnded = host.RunUntil(() => !manager.IsDownloading && !game.DownloadingProgress.IsDownloading, 30);
                result.NeedsDownloadAfterFail = game.NeedDownloadGame();
                // The game's slot in the hall, its progress bar gone: its name label.
                UIHallGameItem slot = Array.Find(UnityEngine.Object.FindObjectsOfType<UIHallGameItem>(), s => s.PkgName == SubGameDownloadTests.Pkg);
                result.SlotNameAfterFail = slot != null && ((Component)typeof(UIHallGameItem).GetField("Name", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(slot)).gameObject.activeSelf;

                File.Copy(stagedPack, servedPack);
                new PlayGame(SubGameDownloadTests.GameId, output).Step();
                result.TipShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_ConfirmLand"), 10);
                HostRuns.Tap(host, "Panel_ConfirmLand", "UI/Content/Buttons/Button_Right");
                result.Downloaded = host.RunUntil(() => game.GameInfo.HasDownload, 30);
                result.NeedsDownloadAfter = game.NeedDownloadGame();
                result.BundleInPlace = File.Exists(PathManager.GetAssetBundlePathForGame(game.GameName));
                result.PackLeft = File.Exists(PathManager.GetAssetBundlePackPathForGame(game.GameName));
                result.LocalVersion = game.GameInfo.InnerVersion;
                result.RoomSceneReached = host.RunUntil(() => host.CurrentScene == "Room", 10);
            }
            HostRuns.Shutdown(host);
            result.Output = output.ToString();
            result.Scenes = HostRuns.Scenes(result.Output);
            return result;
        }

        /// <summary>
        /// From the hall the player taps the Lua game's slot (the game downloads without a tip on the
        /// local network) and, in its rooms, the gold tile; the game's main script leaves at once.
        /// </summary>
        public SubGameDownloadResult PlayAndReturn(string urlPrefix, int serverPort, string persistent)
        {
            StringWriter output = new StringWriter();
            SubGameDownloadResult result = new SubGameDownloadResult();
            HostLoop host = HostRuns.Start(urlPrefix, serverPort, persistent, "player1", "secret", output);
            PlayGame play = new PlayGame(SubGameDownloadTests.GameId, output);
            result.HallUp = host.RunUntil(() => host.HallIsUp, 60);
            if (result.HallUp && host.RunUntil(() => HostLoop.PanelIsShowing("Panel_Sign"), 5))
            {
                HostRuns.Tap(host, "Panel_Sign", "Button_Close");
            }
            result.RoomSceneReached = result.HallUp && host.RunUntil(() =>
            {
                play.Step();
                return HostRuns.Scenes(output.ToString()).Contains("Lunity/LuaGameScene") && host.CurrentScene == "Room";
            }, 60);
            result.LuaClosed = SLua.LuaState.main == null;
            HostRuns.Shutdown(host);
            result.Output = output.ToString();
            result.Scenes = HostRuns.Scenes(result.Output);
            return result;
        }
    }

    public class SubGameDownloadTests
    {
        public const ushort GameId = 902;
        public const string Pkg = "com.solravan.luadown";

        /// <summary>
        /// A Lua game the game list config names with a newer version than the player has: on mobile
        /// data the slot's tap asks first (its size is over 20), and the tip's confirm fetches the
        /// pack from the download stand-in. While the pack is not there the download fails, the
        /// game still needs it and its slot shows its name again; once it is, the pack is unpacked
        /// into the game's folder, the game counts as downloaded at the server's version, and the
        /// hall goes on to its rooms.
        /// </summary>
        [Fact]
        public void ConfirmedTipDownloadsTheGameAndTheHallGoesOnToItsRooms()
        {
            WithLuaGame("lua_main_ran = true", (download, hall, versionDir, scratch) =>
            {
                string stagedPack = Path.Combine(scratch, "luadown.zip");
                File.Move(Path.Combine(versionDir, "luadown.zip"), stagedPack);
                List<string> served = new List<string>();
                download.Served += (path, status) =>
                {
                    lock (served)
                    {
                        served.Add(status + " " + path);
                    }
                };

                SubGameDownloadResult run = HostRuns.InOwnDomain<SubGameDownloadRun, SubGameDownloadResult>(r =>
                    r.Run(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "persistent"), stagedPack, Path.Combine(versionDir, "luadown.zip")));

                Assert.True(run.HallUp, run.Output);
                Assert.True(run.NeededDownload);
                Assert.True(run.FailTipShown, run.Output);
                Assert.True(run.FailEnded, run.Output);
                Assert.True(run.NeedsDownloadAfterFail);
                Assert.True(run.SlotNameAfterFail, run.Output);
                Assert.True(run.TipShown, run.Output);
                Assert.True(run.Downloaded, run.Output);
                Assert.False(run.NeedsDownloadAfter);
                Assert.True(run.BundleInPlace);
                Assert.False(run.PackLeft);
                Assert.Equal(2, run.LocalVersion);
                Assert.True(run.RoomSceneReached, run.Output);
                Assert.Equal(new[] { "Launch", "Loading", "Hall", "Room" }, run.Scenes);
                lock (served)
                {
                    Assert.Equal(new[] { "404 /mobile/windows/solravan/1/luadown.zip", "200 /mobile/windows/solravan/1/luadown.zip" },
                        served.FindAll(s => s.EndsWith("luadown.zip")));
                }
            });
        }

        /// <summary>
        /// A Lua game's ReturnToHall(false, false) from its table, entered from its room list: the room
        /// is left (4,62)/(4,63), the game server cut, and the player is back at the game's room list with
        /// the game's Lua state closed and his seat free.
        /// </summary>
        [Fact]
        public void LuaGameReturnToHall_GoesBackToItsRoomList()
        {
            const string main = "local gc = Lunity.GameSession.Instance.gameController\ngc:StartGame()\ngc:ReturnToHall(false, false)";
            WithLuaGame(main, (download, hall, versionDir, scratch) =>
            {
                SubGameDownloadResult run = HostRuns.InOwnDomain<SubGameDownloadRun, SubGameDownloadResult>(r =>
                    r.PlayAndReturn(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "persistent")));

                Assert.True(run.RoomSceneReached, run.Output);
                Assert.Equal(new[] { "Launch", "Loading", "Hall", "Room", "Lunity/LuaGameScene", "Room" }, run.Scenes);
                Assert.True(run.LuaClosed);
                Assert.Equal(0, hall.Rooms.Find(r => r.ServerId == 9021).Players);
            });
        }

        // The download stand-in with a game list naming the Lua game (version 2, its pack served with
        // the main script given) and a hall with the game's two queue rooms, for run.
        private static void WithLuaGame(string main, Action<FileServer, HallServer, string, string> run)
        {
            string scratch = Path.Combine(Path.GetTempPath(), "SubGameDownloadTests-" + Guid.NewGuid().ToString("N"));
            string files = Path.Combine(scratch, "files");
            string versionDir = Path.Combine(files, "mobile/windows/solravan/1");
            Directory.CreateDirectory(versionDir);
            File.Copy(Path.Combine(HostRuns.Bin, "files/mobile/windows/solravan/1/VersionInfo.txt"), Path.Combine(versionDir, "VersionInfo.txt"));
            WritePack(Path.Combine(versionDir, "luadown.zip"), main);
            using (FileServer download = new FileServer(files, 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 1000) }))
            {
                File.WriteAllText(Path.Combine(versionDir, "GameListsConfig.txt"), "{\"VersionIndex\":1,\"SubGames\":[{\"PkgName\":\"" + Pkg
                    + "\",\"CNName\":\"下载测试\",\"GameName\":\"LuaDown\",\"GameId\":902,\"IsAssetBundle\":true,\"InnerVersion\":2,\"Version\":\"1.1\",\"Size\":35,"
                    + "\"URL\":\"" + download.Url + "mobile/{$PLATFORM}/luadown.zip\"}]}");
                download.Start();
                hall.Games.Add(new HallGame(GameId, "luadown", "下载测试", 1));
                hall.Rooms.Add(new HallRoom(9021, GameId, "下载测试新手场", 0) { QueueRoom = true });
                hall.Rooms.Add(new HallRoom(9022, GameId, "下载测试高手场", 10000) { QueueRoom = true });
                hall.Start();
                run(download, hall, versionDir, scratch);
            }
            Directory.Delete(scratch, true);
        }

        // The game's pack: the bundle (in the engine stand-in's layout, a zip of script files) that
        // unpacks into the game's folder.
        private static void WritePack(string path, string main)
        {
            MemoryStream bundle = new MemoryStream();
            using (ZipOutputStream scripts = new ZipOutputStream(bundle))
            {
                scripts.IsStreamOwner = false;
                byte[] script = Encoding.UTF8.GetBytes(main);
                scripts.PutNextEntry(new ZipEntry("Lua/lua_main.txt"));
                scripts.Write(script, 0, script.Length);
                scripts.CloseEntry();
            }
            using (ZipOutputStream pack = new ZipOutputStream(File.Create(path)))
            {
                pack.PutNextEntry(new ZipEntry("game.luadown"));
                byte[] bytes = bundle.ToArray();
                pack.Write(bytes, 0, bytes.Length);
                pack.CloseEntry();
            }
        }
    }
}
