/*
 * Checks that a client which loses its connection while in a room and then logs in again is sent
 * back to that room's game. The test enters a room on the fixture's server, drops the connection
 * and logs in with the fixture's account. It then runs frames until the hall model names the
 * game's scene, and compares the cut-user return the permanent model holds against the enter-room
 * reply. The finally block puts the shared hall state back, because the class fixture and the
 * static models outlive this test.
 */
using Eldeto.Common;
using GameServer;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static RenbeRio.Tests.HallTests;

namespace RenbeRio.Tests
{
    public class HallReconnectTests : IClassFixture<HallFixture>
    {
        private readonly HallFixture fixture;

        public HallReconnectTests(HallFixture fixture)
        {
            this.fixture = fixture;
            // The message queue is static, so clearing it for each test instance keeps replies
            // left by earlier tests from satisfying a later wait.
            NetMsgQueue.Clear();
        }

        [Fact]
        public void LoginAgainWhileSeatedAtATable_TakesTheClientBackToItsGame()
        {
            fixture.Server.Tables[HallFixture.GameId] = new MahjongTable(1);
            ControllerOf("PermanentController");
            ControllerOf("LoginController");
            SceneManager.LoadScene("Room");
            // SceneManager.LoadScene takes effect on the next frame, so one tick runs before the
            // Room scene is relied on.
            EngineLoop.Tick(0.02f);
            // The game the hall picked before entering its room, as SubGameManager.GameCheck leaves it.
            JYHallModel.Singleton.CurSelectSubGame = new BaseSubGame(new SubGameInfo { GameId = HallFixture.GameId, GameName = "xlch", PkgName = "com.solravan.xlch", GameSceneName = "XLCH" }, null);
            // Cleared so that the wait below can only pass once the login's return path sets it to
            // the game's scene.
            JYHallModel.Singleton.LastGameScene = null;

            try
            {
                CommModule.EnterRoom(101, HallFixture.GameId);
                WPServer_EnterRoomResp entered = HallFixture.WaitFor<WPServer_EnterRoomResp>();
                Assert.True(entered.Success, entered.RetInfo);

                // The connection drops; the player logs in again.
                CommModule.Disconnect();
                // Clearing here means the waits that follow see only the traffic of the new login,
                // not what the room entry left.
                NetMsgQueue.Clear();
                CommModule.Login(CommonLoginTests.NameLogin(fixture.Account.Name, fixture.Account.Password));
                RunFramesUntil(() => JYHallModel.Singleton.LastGameScene == "XLCH", "the way back to the game", 30000);

                WP_WPServe_CutUser_Return back = PermanentModel.CutUserReturn;
                Assert.Equal(entered.roomID, back.roomID);
                Assert.Equal(entered.roomStation, back.roomStation);
                // The login result must mark this login as a return of a cut user, not as a fresh
                // one.
                Assert.True(TSingleton<TLoginResult>.Singleton.IsCutUserReturn);
            }
            finally
            {
                // Back to the room list, as HallController.GameToHall leaves the game: no return
                // pending, and the hall listening again as RoomSceneController.OnEnter has it.
                PermanentModel.CutUserReturn = null;
                SceneManager.LoadScene("Room");
                EngineLoop.Tick(0.02f);
                HallController.Singleton.ListenMessage(true, true);
            }
        }
    }
}
