/*
 * Checks that confirming the leave tip on a game's table scene cuts the user from the game server.
 * The test seats the hall account in room 101 on HallFixture's server, loads the XLCH scene and
 * clicks LeftTipPan's confirm. It then expects the Hall scene and a cut reply listing that room
 * with no users. The listener and HallController's listening are put back in finally.
 */
using System.Linq;
using Eldeto.Common;
using GameServer;
using RenbeRio;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static RenbeRio.Tests.HallTests;

namespace RenbeRio.Tests
{
    public class CutGameTests : IClassFixture<HallFixture>
    {
        private readonly HallFixture fixture;

        public CutGameTests(HallFixture fixture)
        {
            this.fixture = fixture;
            // The constructor runs for each test, so every test starts with an empty shared queue.
            NetMsgQueue.Clear();
        }

        [Fact]
        public void LeaveTipConfirmed_CutsTheGameServer_FreesTheSeatAndGoesBackToTheHall()
        {
            ControllerOf("HallController");
            // Installs a MahjongTable for the game id on the server before the room is entered.
            fixture.Server.Tables[HallFixture.GameId] = new MahjongTable(1);
            HallUserState state = fixture.Server.HallStateOf(fixture.Account.UserId);
            // The game picked in the hall; none of its rooms is listed on the client, so its rooms
            // are hidden and the way back from its table is the hall.
            JYHallModel.Singleton.CurSelectSubGame = new BaseSubGame(new SubGameInfo { GameId = HallFixture.GameId, GameName = "xlch", PkgName = "com.solravan.xlch", GameSceneName = "XLCH" }, null);
            CommModule.EnterRoom(101, HallFixture.GameId);
            WPServer_EnterRoomResp entered = HallFixture.WaitFor<WPServer_EnterRoomResp>();
            Assert.True(entered.Success, entered.RetInfo);
            // The room object is kept so its player count can be checked after state.Room is
            // cleared.
            HallRoom room = state.Room;
            Assert.Equal(1, room.Players);

            WP_WPServe_User_CutGameServer_Ret ret = null;
            Callback<WP_WPServe_User_CutGameServer_Ret> onRet = r => ret = r;
            // The listener is registered before the click so the reply cannot arrive unheard. The
            // finally block removes it even when an assertion fails.
            BaseNetMsgHandler.AddListener(NetMsgType.WPM_ID_HALL_USER_CUTGAMESERVER_RET, onRet);
            try
            {
                // The game's table scene, and the confirm button of its leave tip.
                SceneManager.LoadScene("XLCH");
                EngineLoop.Tick(0.02f);
                new GameObject("SceneManage").AddComponent<XLCH_SceneManage>();
                new GameObject("XLPanel_LeftTip").AddComponent<LeftTipPan>().ClickConfirm();
                EngineLoop.Tick(0.02f);

                Assert.Equal("Hall", SceneManager.GetActiveScene().name);
                Assert.Null(PermanentModel.CutUserReturn);
                // The hall listens again as its scene's controller has it on entering.
                HallController.Singleton.ListenMessage(true, true);
                RunFramesUntil(() => ret != null, "the cut answer");

                Assert.True(ret.Success, ret.ToString());
                // Single throws unless exactly one listed room has wActID 101.
                ST_Simple_RoomInfo left = ret.Items.Single(r => r.wActID == 101);
                Assert.Equal(0, left.wUsers);
                Assert.Null(state.Room);
                Assert.Equal(0, room.Players);
            }
            finally
            {
                BaseNetMsgHandler.RemoveListener(NetMsgType.WPM_ID_HALL_USER_CUTGAMESERVER_RET, onRet);
                HallController.Singleton.ListenMessage(true, true);
            }
        }
    }
}
