using System.IO;
using System.Text;
using Eldeto.Common;
using ICSharpCode.SharpZipLib.Zip;
using Lunity;
using RenbeRio.Modules;
using SLua;
using UnityEngine;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// A Lua sub-game started from the hall: its bundle (in the engine stand-in's layout, a zip of
    /// script files) lies where the downloaded game is unpacked, and the game's main script is run
    /// from it by the activity the game session makes in the game scene.
    /// </summary>
    public class LunityTests
    {
        private const string Game = "LuaTestGame";
        private const string Pkg = "com.solravan.luatestgame";

        // What the game's own scripts would be: the main one requires a module of the game and reads
        // the session through its binder.
        private const string LuaMain = @"
local gs = Lunity.GameSession.Instance
local helper = require('game.helper')
lua_main_ran = gs.gameName .. '|' .. gs.gameLuaMain .. '|' .. tostring(gs.gameController ~= nil) .. '|' .. helper
";
        private const string LuaHelper = "return 'helper'";

        [Fact]
        public void HallStartsLuaGameAndItsMainRunsFromTheBundle()
        {
            string gameDir = Path.Combine(Path.Combine(Application.persistentDataPath, "Games"), "luatestgame");
            Directory.CreateDirectory(gameDir);
            using (ZipOutputStream bundle = new ZipOutputStream(File.Create(Path.Combine(gameDir, "game.luatestgame"))))
            {
                AddScript(bundle, "Lua/lua_main.txt", LuaMain);
                AddScript(bundle, "Lua/game/helper.txt", LuaHelper);
            }
            SubGameManager manager = Singleton<SubGameManager>.Instance;
            if (manager.SubGamesConfig == null)
            {
                manager.SubGamesConfig = new SubGameConfig();
            }
            SubGameInfo info = new SubGameInfo { PkgName = Pkg, GameName = Game, CNName = Game, GameId = 901, IsAssetBundle = true };
            manager.SubGamesConfig.SubGames.Add(info);
            bool hallListened = HallController.Singleton.Active;
            JYHallModel hall = JYHallModel.Singleton;
            BaseSubGame selected = hall.CurSelectSubGame;
            string selectedPkg = hall.SelectGamePkgName;
            ushort selectedId = hall.SelectGameId;
            try
            {
                bool needDownload;
                Assert.True(manager.GameCheck(Pkg, new GameNode { gameID = 901 }, out needDownload, false));
                Assert.False(needDownload);
                Assert.IsType<AssetBundleSubGame>(hall.CurSelectSubGame);

                // The hall's answer to entering a room of the game.
                HallController.Singleton.PlayGame(hall.CurSelectSubGame);

                Assert.True(EngineLoop.TickUntil(() => LuaState.main != null && LuaState.main["lua_main_ran"] != null, 0.02f, 10f));
                Assert.Equal("LuaTestGame|lua_main|true|helper", Lua.Inst["lua_main_ran"]);
                Assert.Equal("LuaGameScene", hall.LastGameScene);
                Assert.Same(LuaActivity.GetGameController(), GameSession.Instance.gameController);
            }
            finally
            {
                GameObject activity = GameObject.Find("Lunity.LuaActivity");
                if (activity != null)
                {
                    Object.Destroy(activity);
                    EngineLoop.Tick(0.02f);
                }
                Lua.DestoryInstance();
                manager.SubGamesConfig.SubGames.Remove(info);
                HallController.Singleton.ListenMessage(hallListened);
                hall.CurSelectSubGame = selected;
                hall.SelectGamePkgName = selectedPkg;
                hall.SelectGameId = selectedId;
                Directory.Delete(gameDir, true);
            }
        }

        private static void AddScript(ZipOutputStream bundle, string path, string script)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(script);
            bundle.PutNextEntry(new ZipEntry(path));
            bundle.Write(bytes, 0, bytes.Length);
            bundle.CloseEntry();
        }
    }
}
