using System;
using System.Collections.Generic;
using System.IO;
using DownloadServer;
using GameServer;
using Host;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What one start against a server version showed, handed back from the run's own application domain.
    /// </summary>
    [Serializable]
    public sealed class VersionUpdateResult
    {
        public bool DialogShown;
        public bool HallUp;
        public int LocalResVersion;
        public bool PatchUnpacked;
        public string Package;
        public bool InstallFailShown;
        public bool NewestShown;
        public List<string> Scenes = new List<string>();
        public string Output;
    }

    /// <summary>
    /// A new player's start through the host's loop while the download stand-in serves a version file,
    /// with the player's answer to the dialog the version check shows.
    /// </summary>
    public sealed class VersionUpdateRun : MarshalByRefObject
    {
        public VersionUpdateResult Run(string urlPrefix, int serverPort, string persistent, string mode, string stagedPatch, string servedPatch)
        {
            StringWriter output = new StringWriter();
            VersionUpdateResult result = new VersionUpdateResult();
            HostLoop host = HostRuns.Start(urlPrefix, serverPort, persistent, "player1", "secret", output);
            if (mode == "osx")
            {
                // A Mac player: set before the first frame, which wakes the Launcher.
                EngineLoop.Platform = RuntimePlatform.OSXPlayer;
            }
            if (mode != "current" && mode != "osx")
            {
                result.DialogShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_ConfirmLand"), 30);
            }
            if (mode == "patch")
            {
                // The retry once the patch is there.
                File.Copy(stagedPatch, servedPatch);
                HostRuns.Tap(host, "Panel_ConfirmLand", "UI/Content/Buttons/Button_Right");
            }
            else if (mode == "force")
            {
                string folder = Path.Combine(persistent, "apk");
                HostRuns.Tap(host, "Panel_ConfirmLand", "UI/Content/Buttons/Button_Right");
                host.RunUntil(() => Directory.Exists(folder) && Directory.GetFiles(folder).Length > 0, 30);
                result.Package = Directory.Exists(folder) ? string.Join(",", Array.ConvertAll(Directory.GetFiles(folder), Path.GetFileName)) : null;
                result.InstallFailShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_ConfirmLand"), 10);
            }
            else if (mode == "optional")
            {
                HostRuns.Tap(host, "Panel_ConfirmLand", "UI/Content/Buttons/Button_Left");
            }
            result.HallUp = host.RunUntil(() => host.HallIsUp, mode == "force" ? 3 : 60);
            if (result.HallUp && mode == "current")
            {
                HostRuns.Tap(host, "Panel_Hall", "Btn_set");
                host.RunUntil(() => HostLoop.PanelIsShowing("Panel_LobbySetting"), 10);
                HostRuns.Tap(host, "Panel_LobbySetting", "Update_btn");
                string newest = HelperConfig.Get("hotfix_about_newest");
                result.NewestShown = newest.Length > 0 && host.RunUntil(() => HostRuns.Toasts().Contains(newest), 20);
            }
            result.LocalResVersion = Singleton<VersionManager>.Instance.LocalVersionInfo.InternalResVersion;
            result.PatchUnpacked = File.Exists(Path.Combine(persistent, "windows/Config/PatchNote.txt"));
            HostRuns.Shutdown(host);
            result.Output = output.ToString();
            result.Scenes = HostRuns.Scenes(result.Output);
            return result;
        }
    }

    public class VersionUpdateTests
    {
        /// <summary>
        /// A start while the download stand-in serves the shipped version file given (its addresses
        /// pointed at the stand-in's port), the patch zip held back when asked; served are the paths it answered.
        /// </summary>
        private static VersionUpdateResult Start(string versionFile, string mode, List<string> served)
        {
            string scratch = Path.Combine(Path.GetTempPath(), "VersionUpdateTests-" + Guid.NewGuid().ToString("N"));
            string files = Path.Combine(scratch, "files");
            string shipped = Path.Combine(HostRuns.Bin, "files/mobile/windows/solravan");
            string platform = mode == "osx" ? "osx" : "windows";
            using (FileServer download = new FileServer(files, 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 1000) }))
            {
                foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
                {
                    string copy = Path.Combine(files, "mobile/" + platform + "/solravan", file.Substring(shipped.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    if (file.EndsWith(".txt"))
                    {
                        File.WriteAllText(copy, File.ReadAllText(file).Replace("http://127.0.0.1:8080/", download.Url));
                    }
                    else
                    {
                        File.Copy(file, copy);
                    }
                }
                string servedPatch = Path.Combine(files, "mobile/windows/solravan/1/patch_1_1.zip");
                string stagedPatch = Path.Combine(scratch, "patch_1_1.zip");
                if (mode == "patch")
                {
                    File.Move(servedPatch, stagedPatch);
                }
                download.VersionFile = versionFile;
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
                VersionUpdateResult result = HostRuns.InOwnDomain<VersionUpdateRun, VersionUpdateResult>(run =>
                    run.Run(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "persistent"), mode, stagedPatch, servedPatch));
                Directory.Delete(scratch, true);
                return result;
            }
        }

        /// <summary>
        /// A patch for the client's version, missing at first (404): the code's retry dialog; its retry
        /// once the patch is there downloads it, unpacks it under the persistent folder, the local
        /// resource version rises and the start goes on to login and the hall.
        /// </summary>
        [Fact]
        public void MissingPatchRetriedThenPatchedAndOnToHall()
        {
            List<string> served = new List<string>();
            VersionUpdateResult run = Start("VersionInfo.patch.txt", "patch", served);
            Assert.True(run.DialogShown, run.Output);
            Assert.True(run.HallUp, run.Output);
            Assert.True(run.PatchUnpacked);
            Assert.Equal(1, run.LocalResVersion);
            Assert.Equal(new[] { "Launch", "Loading", "Hall" }, run.Scenes);
            Assert.Equal(new[] { "404 /mobile/windows/solravan/1/patch_1_1.zip", "200 /mobile/windows/solravan/1/patch_1_1.zip" },
                served.FindAll(s => s.EndsWith("patch_1_1.zip")));
        }

        /// <summary>
        /// A minimum version above the client's: the forced update's dialog, whose confirm downloads
        /// the package; the desktop cannot install it (the install's retry dialog), and no login follows.
        /// </summary>
        [Fact]
        public void ForcedUpdateConfirmDownloadsThePackage()
        {
            List<string> served = new List<string>();
            VersionUpdateResult run = Start("VersionInfo.force.txt", "force", served);
            Assert.True(run.DialogShown, run.Output);
            Assert.NotNull(run.Package);
            Assert.EndsWith("_2.0.0.apk", run.Package);
            Assert.Contains("200 /mobile/windows/solravan/2/solravan_2.0.apk", served);
            Assert.True(run.InstallFailShown, run.Output);
            Assert.False(run.HallUp, run.Output);
            Assert.Equal(new[] { "Launch", "Loading" }, run.Scenes);
        }

        /// <summary>
        /// A newer optional version: its dialog's "later" goes on to login and the hall, without the package.
        /// </summary>
        [Fact]
        public void OptionalUpdateLaterGoesOnToLogin()
        {
            List<string> served = new List<string>();
            VersionUpdateResult run = Start("VersionInfo.optional.txt", "optional", served);
            Assert.True(run.DialogShown, run.Output);
            Assert.True(run.HallUp, run.Output);
            Assert.DoesNotContain(served, s => s.EndsWith(".apk"));
        }

        /// <summary>
        /// The setting view's update check against the current version file reports "up to date".
        /// </summary>
        [Fact]
        public void SettingViewCheckReportsUpToDate()
        {
            List<string> served = new List<string>();
            VersionUpdateResult run = Start(null, "current", served);
            Assert.True(run.HallUp, run.Output);
            Assert.True(run.NewestShown, run.Output);
            Assert.Equal(2, served.FindAll(s => s == "200 /mobile/windows/solravan/1/VersionInfo.txt").Count);
        }

        /// <summary>
        /// A Mac player's start asks for the version file and configs in the server's osx folder
        /// (served here with the shipped files) and goes on to the hall.
        /// </summary>
        [Fact]
        public void MacStartTakesTheOsxFolder()
        {
            List<string> served = new List<string>();
            VersionUpdateResult run = Start(null, "osx", served);
            Assert.True(run.HallUp, run.Output);
            Assert.Contains("200 /mobile/osx/solravan/1/VersionInfo.txt", served);
            Assert.Contains("200 /mobile/osx/solravan/1/GameListsConfig.txt", served);
        }
    }
}
