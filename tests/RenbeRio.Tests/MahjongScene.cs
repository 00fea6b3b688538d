using System;
using System.IO;
using System.Reflection;
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The XLCH mahjong table scene on the engine stand-in's placeholders, as the table tests share it.
    /// </summary>
    internal static class MahjongScene
    {
        /// <summary>
        /// A scene object made from the placeholder the engine stand-in gives for a missing prefab.
        /// </summary>
        public static GameObject Placeholder(string name)
        {
            GameObject go = (GameObject)Object.Instantiate(Resources.Load("Prefabs/" + name, typeof(GameObject)));
            go.name = name;
            return go;
        }

        /// <summary>
        /// A new table scene with the objects the handlers look up: the NGUI camera, PanelRoot with
        /// the scene's button receiver, the tile panel MJPUI draws into and the tile operations;
        /// the scripts of the prefabs the table loads sit on their placeholders, and the head atlas
        /// holds its images; the claims' effects play.
        /// </summary>
        public static void Build()
        {
            GameConfig();
            // The table's own scene: the last test's scene objects go, the game-wide ones stay.
            SceneManager.LoadScene("MahjongTable");
            EngineLoop.Tick(0.02f);
            MJPUIhelper.Clear();
            ButtonPanelUtil.ini();
            ChaTingUtil.ini();
            // Effects on, as the program starts without a saved setting (the prefs file the tests share may hold one).
            GameMain.IsEffect = true;
            Host.SubGameScene.MahjongTable();
            Host.BlankArt.Fill();
            EngineLoop.Tick(0.02f);
        }

        /// <summary>
        /// The table's settings (Config/game: guide tip counts and texts) are not in the project;
        /// where none is found, the table reads an empty one from a scratch Resources folder.
        /// </summary>
        private static void GameConfig()
        {
            if (HelperConfig.Load("game") != null)
            {
                return;
            }
            string saved = EngineLoop.ResourcesPath;
            string resources = Path.Combine(Path.GetTempPath(), "MahjongTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(resources, "Config"));
            File.WriteAllText(Path.Combine(Path.Combine(resources, "Config"), "game.txt"), string.Empty);
            EngineLoop.ResourcesPath = resources;
            try
            {
                Assert.NotNull(HelperConfig.Load("game"));
            }
            finally
            {
                EngineLoop.ResourcesPath = saved;
                Directory.Delete(resources, true);
            }
        }
    }
}
