/*
 * Seats the shared fixture's account in room 101, clicks the mahjong scene's change-desk button
 * and checks that the hall moves it to another table. The client's table, chair and station must
 * match the seat the server records. The button is destroyed and the room left in a finally block,
 * which waits until the server clears the account's room.
 */
using Eldeto.Common;
using GameServer;
using UnityEngine;
using Xunit;

namespace RenbeRio.Tests
{
    public class ChangeDeskTests : IClassFixture<HallFixture>
    {
        private readonly HallFixture fixture;

        public ChangeDeskTests(HallFixture fixture)
        {
            this.fixture = fixture;
            // Messages left by earlier tests are cleared, so the WaitFor calls see only this
            // test's replies.
            NetMsgQueue.Clear();
        }

        [Fact]
        public void ChangeDesk_MovesThePlayerToAnotherTableOfHisRoom()
        {
            HallUserState state = fixture.Server.HallStateOf(fixture.Account.UserId);
            CommModule.EnterRoom(101, HallFixture.GameId);
            WPServer_EnterRoomResp entered = HallFixture.WaitFor<WPServer_EnterRoomResp>();
            Assert.True(entered.Success, entered.RetInfo);
            HallRoom room = state.Room;
            // The mahjong scene's change-desk button, with the seats GameRootPanel sets up when the table starts.
            GamingData.Init();
            GameObject button = Host.SubGameScene.ChangeDeskButton();
            try
            {
                // As NGUI's UICamera hands the button its click; ChangeDesk.FindNewSeat asks for a new seat.
                button.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
                WP_WPServe_UserComeInRoomEX comeIn = HallFixture.WaitFor<WP_WPServe_UserComeInRoomEX>();
                HallFixture.WaitUntil(() => HallLogic.curr_table == comeIn.roomID, "the new table");

                Assert.NotEqual(entered.roomID, comeIn.roomID);
                Assert.Equal(comeIn.roomStation, HallLogic.curr_chair);
                // The station counts from zero and the chair from one, so chair 2 gives station 1.
                Assert.Equal(comeIn.roomStation - 1, HallLogic.curr_station);
                byte table;
                byte chair;
                Assert.True(room.SeatOf(fixture.Account.UserId, out table, out chair));
                Assert.Equal(comeIn.roomID, table);
                Assert.Equal(comeIn.roomStation, chair);
            }
            finally
            {
                Object.DestroyImmediate(button);
                CommModule.Singleton.SendRoomLeft();
                // Waiting here keeps the next test from starting while the account is still
                // seated.
                HallFixture.WaitUntil(() => state.Room == null, "the room left");
            }
        }
    }
}
