using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Eldeto.Common;
using GameServer;
using ICSharpCode.SharpZipLib.Zip;
using Lunity;
using RenbeRio.Modules;
using SLua;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

namespace RenbeRio.Tests
{
    /// <summary>
    /// A Lua sub-game started from the hall: its bundle (in the engine stand-in's layout, a zip of
    /// script files) lies where the downloaded game is unpacked, and the game's main script is run
    /// from it by the activity the game session makes in the game scene.
    /// </summary>
    public class LunityTests : IClassFixture<HallFixture>
    {
        private readonly HallFixture fixture;

        public LunityTests(HallFixture fixture)
        {
            this.fixture = fixture;
            NetMsgQueue.Clear();
        }

        // What the game's own scripts would be: the main one requires a module of the game and reads
        // the session through its binder.
        private const string LuaMain = @"
local gs = Lunity.GameSession.Instance
local helper = require('game.helper')
lua_main_ran = gs.gameName .. '|' .. gs.gameLuaMain .. '|' .. tostring(gs.gameController ~= nil) .. '|' .. helper
";
        private const string LuaHelper = "return 'helper'";

        // A game that talks with its table: it listens for the hall's messages, starts the game, answers
        // the table's first game frame with one of its own and goes back to the hall on the next.
        private const string LuaTableMain = @"
local gc = Lunity.GameSession.Instance.gameController
local frames = 0
Lunity.Messenger.AddListener(Lunity.GameController.EVENT_MSG_FROM_HALL, function(msg)
	if msg.mainId ~= 18 or msg.subId ~= 54 then return end
	frames = frames + 1
	if frames == 1 then
		gc:SendMsgToHall(Lunity.MessageItem(18, 54, msg.data))
	else
		gc:ReturnToHall(false, false)
	end
end)
gc:StartGame()
lua_main_ran = 'started'
";

        [Fact]
        public void HallStartsLuaGameAndItsMainRunsFromTheBundle()
        {
            StartGame("LuaTestGame", 901, LuaMain, () =>
            {
                Assert.Equal("LuaTestGame|lua_main|true|helper", Lua.Inst["lua_main_ran"]);
                Assert.Equal("LuaGameScene", JYHallModel.Singleton.LastGameScene);
                Assert.Same(LuaActivity.GetGameController(), GameSession.Instance.gameController);
            });
        }

        [Fact]
        public void LuaGameTradesAFrameWithItsTableAndReturnsToTheHall()
        {
            HallTests.ControllerOf("HallController");
            // The build's version settings, which the game controller reads when it sends a frame.
            if (VersionManager.mVersionSetter == null)
            {
                VersionManager.mVersionSetter = ScriptableObject.CreateInstance<VersionSetting>();
            }
            HallUserState state = fixture.Server.HallStateOf(fixture.Account.UserId);
            CommModule.EnterRoom(101, HallFixture.GameId);
            WPServer_EnterRoomResp entered = HallFixture.WaitFor<WPServer_EnterRoomResp>();
            Assert.True(entered.Success, entered.RetInfo);
            List<MessageItem> frames = new List<MessageItem>();
            StartGame("LuaTableGame", 902, LuaTableMain, () =>
            {
                Assert.Equal("started", Lua.Inst["lua_main_ran"]);
                Action<object> seen = o =>
                {
                    MessageItem m = (MessageItem)o;
                    if (m.mainId == HallServer.GameMain && m.subId == HallServer.GameSub)
                    {
                        frames.Add(m);
                    }
                };
                Messenger.AddListener(GameController.EVENT_MSG_FROM_HALL, seen);
                // The table's frame (the table stand-in plays a frame back to its sender).
                byte[] body = { 7, 0, 0, 0, 0x01, 0x10, 0, 0, 0x7B, 0x00, 0xFF };
                CommModule.SendMsgUnknown(new MsgItem(HallServer.GameMain, HallServer.GameSub, body));

                HallTests.RunFramesUntil(() => SceneManager.GetActiveScene().name == "Hall", "the way back to the hall");
                Assert.Equal(2, frames.Count);
                byte[] first = ((SLua.ByteArray)frames[0].data).GetData();
                Assert.Equal(body, first.Skip(MsgPacket.HEAD_SIZE).ToArray());
                // The game's own frame reached the table: the table played back what the game sent.
                Assert.Equal(first, ((SLua.ByteArray)frames[1].data).GetData().Skip(MsgPacket.HEAD_SIZE).ToArray());
                HallTests.RunFramesUntil(() => state.Room == null && LuaState.main == null, "the room left and the game's Lua closed");
            });
        }

        private void StartGame(string game, ushort gameId, string luaMain, Action check)
        {
            string pkg = "com.solravan." + game.ToLower();
            string gameDir = Path.Combine(Path.Combine(Application.persistentDataPath, "Games"), game.ToLower());
            Directory.CreateDirectory(gameDir);
            using (ZipOutputStream bundle = new ZipOutputStream(File.Create(Path.Combine(gameDir, "game." + game.ToLower()))))
            {
                AddScript(bundle, "Lua/lua_main.txt", luaMain);
                AddScript(bundle, "Lua/game/helper.txt", LuaHelper);
            }
            SubGameManager manager = Singleton<SubGameManager>.Instance;
            if (manager.SubGamesConfig == null)
            {
                manager.SubGamesConfig = new SubGameConfig();
            }
            SubGameInfo info = new SubGameInfo { PkgName = pkg, GameName = game, CNName = game, GameId = gameId, IsAssetBundle = true };
            manager.SubGamesConfig.SubGames.Add(info);
            bool hallListened = HallController.Singleton.Active;
            JYHallModel hall = JYHallModel.Singleton;
            BaseSubGame selected = hall.CurSelectSubGame;
            string selectedPkg = hall.SelectGamePkgName;
            ushort selectedId = hall.SelectGameId;
            try
            {
                bool needDownload;
                Assert.True(manager.GameCheck(pkg, new GameNode { gameID = gameId }, out needDownload, false));
                Assert.False(needDownload);
                Assert.IsType<AssetBundleSubGame>(hall.CurSelectSubGame);

                // The hall's answer to entering a room of the game.
                HallController.Singleton.PlayGame(hall.CurSelectSubGame);

                Assert.True(EngineLoop.TickUntil(() => LuaState.main != null && LuaState.main["lua_main_ran"] != null, 0.02f, 10f));
                check();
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
