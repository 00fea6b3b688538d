/*
 * Runs the Launcher's Awake the way the engine would, with engine paths under a fresh scratch
 * folder and every server address on loopback. It then checks four things: no logged exception,
 * one framed launch record read from the shared analytics listener, the persistent objects
 * created, and the Loading scene active after one tick. The public test saves the process-wide
 * server settings and engine paths before RunLauncher changes them, and restores them in a
 * finally. ProjectResources supplies the real resources folder so the launcher can load its
 * assets.
 */
using System;
using System.IO;
using System.Text;
using BuryingPoint;
using Eldeto.Common;
using Newtonsoft.Json.Linq;
using RenbeRio;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// Tests in this xUnit collection share one BuryingPointServer fixture and do not run in
    /// parallel with each other, so only this test's frames reach the listener.
    /// </summary>
    [Collection("BuryingPoint")]
    public class LauncherTests
    {
        private readonly BuryingPointServer server;

        /// <summary>
        /// xUnit injects the collection's shared listener, which outlives this instance.
        /// </summary>
        public LauncherTests(BuryingPointServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// The Launch scene's object as the engine makes it: Awake sends the launch record over the
        /// analytics connection (here the local listener), brings up the controllers and asks for Loading.
        /// </summary>
        [Fact]
        public void LauncherAwakeRunsStartUpAndRequestsLoading()
        {
            // Awake sets the process-wide server addresses and paths; the other classes' hall
            // connections get theirs back afterwards.
            string centerHost = Pub.CENTER_SERVER_HOST, registerHost = Pub.REGISTER_SERVER_IP, proxyIp = Pub.PROXY_SERVER_IP;
            int centerPort = Pub.CENTER_SERVER_PORT, registerPort = Pub.REGISTER_SERVER_PORT, proxyPort = Pub.PROXY_SERVER_PORT;
            bool proxyFixed = Pub.PROXY_IP_PORT_FIXED;
            uint clientVersion = Pub.ClientVersionUint;
            string dataPath = EngineLoop.DataPath, persistentDataPath = EngineLoop.PersistentDataPath, resourcesPath = EngineLoop.ResourcesPath;
            // The finally restores the settings even when an assertion in RunLauncher fails, so
            // later tests still see their own addresses.
            try
            {
                RunLauncher();
            }
            finally
            {
                Pub.SetSvrIpPort(centerHost, centerPort, registerHost, registerPort, clientVersion);
                Pub.SetProxyIpPort(proxyIp, proxyPort);
                Pub.PROXY_IP_PORT_FIXED = proxyFixed;
                EngineLoop.DataPath = dataPath;
                EngineLoop.PersistentDataPath = persistentDataPath;
                EngineLoop.ResourcesPath = resourcesPath;
            }
        }

        private void RunLauncher()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each run gets a new, empty
            // data and persistent folder.
            string scratch = Path.Combine(Path.GetTempPath(), "RenbeRioLauncher-" + Guid.NewGuid().ToString("N"));
            EngineLoop.Platform = RuntimePlatform.WindowsPlayer;
            EngineLoop.DataPath = Path.Combine(scratch, "Data");
            EngineLoop.PersistentDataPath = Path.Combine(scratch, "persistent");
            EngineLoop.ResourcesPath = ProjectResources();
            VersionSetting versionSetting = ScriptableObject.CreateInstance<VersionSetting>();
            // Every address and port here points at loopback, so anything the launcher tries to
            // reach stays on the local machine.
            versionSetting.UrlPrefix = "http://127.0.0.1:1/mobile/";
            VersionManager.mVersionSetter = versionSetting;
            GameConfig.Instance.MainSvrIp = "127.0.0.1";
            GameConfig.Instance.MainSvrPort = 1;
            GameConfig.Instance.ProxySvrIp = "127.0.0.1";
            GameConfig.Instance.ProxySvrPort = 1;
            GameConfig.Instance.RegisterSvrIp = "127.0.0.1";
            GameConfig.Instance.RegisterSvrPort = 1;

            // The engine logs an exception thrown by Awake and goes on; none may occur.
            StringBuilder exceptions = new StringBuilder();
            // Only Exception entries are kept; ordinary logs and warnings from Awake are ignored.
            Application.LogCallback onLog = (condition, stackTrace, type) =>
            {
                if (type == LogType.Exception)
                {
                    exceptions.AppendLine(condition).AppendLine(stackTrace);
                }
            };
            Application.logMessageReceived += onLog;
            Launcher launcher;
            try
            {
                launcher = new GameObject("Launcher").AddComponent<Launcher>();
            }
            finally
            {
                // Unhooked in the finally so the handler never outlives the construction, even if
                // AddComponent throws.
                Application.logMessageReceived -= onLog;
                // Awake set the game's machine number on the shared analytics client.
                BuryingPoint.Core.Common.SetInfo(BuryingPointServer.MachineNumber);
            }
            // Comparing with the empty string puts any collected messages and stacks into the
            // failure output.
            Assert.Equal(string.Empty, exceptions.ToString());

            byte[] head, body;
            server.ReadFrame(out head, out body);
            Assert.Equal(0x11, head[3]);
            // The JSON starts after the body's first 8 bytes and is decoded as code page 936.
            JObject json = JObject.Parse(Encoding.GetEncoding(936).GetString(body, 8, body.Length - 8));
            Assert.Equal(0, (int)json["brType"]);
            Assert.Equal(PermanentModel.MachineNumber, (string)json["mac"]);
            Assert.Equal((int)EM_Platform.Other, (int)json["platform"]);

            Assert.Same(launcher, Launcher.Instance);
            Assert.NotNull(launcher.GetComponent<DontDestoryMe>());
            Assert.NotNull(GameObject.Find("Messenger"));
            Assert.NotNull(GameObject.Find("UIGlobalEventListener"));
            Assert.Equal(UniWebViewLogger.Level.Off, UniWebViewLogger.Instance.LogLevel);

            // A single 0.02 s tick is enough for the requested scene load to take effect.
            EngineLoop.Tick(0.02f);
            Assert.Equal("Loading", SceneManager.GetActiveScene().name);
            // The launcher's object must survive the scene change with its marker component still
            // attached.
            Assert.NotNull(Launcher.Instance.gameObject.GetComponent<DontDestoryMe>());
        }

        // 001_RenbeRio/Resources, found from the test's folder upwards.
        private static string ProjectResources()
        {
            // The search walks upward through each parent of the test's base directory until the
            // root, whose Parent is null; the nearest match wins.
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(Path.Combine(dir.FullName, "001_RenbeRio"), "Resources");
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            // Fails loudly instead of handing the launcher a path that does not exist.
            throw new DirectoryNotFoundException("001_RenbeRio/Resources");
        }
    }
}
