using System;
using System.IO;
using System.Runtime.CompilerServices;
using Eldeto.Common;
using GameServer;
using Host;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The host's loop up to the hall and the player's taps into the table room (the host's own
    /// --play steps), then in the Table scene the quick start as TableView.QuickStart asks for it.
    /// Returns the chair the client was seated at, or null when the game was not entered.
    /// </summary>
    public sealed class QuickStartRun : MarshalByRefObject
    {
        public int[] Run(string urlPrefix, int serverPort, string persistent, ushort gameId)
        {
            HostSettings settings = HostRuns.Settings(urlPrefix, serverPort, persistent, "player1", "secret");
            settings.FillDefaults();

            HostLoop host = new HostLoop(settings, new StringWriter());
            host.Start();
            bool entered = HostRuns.ToTableList(host, gameId, new StringWriter());
            if (entered && QuickStart())
            {
                DialogMgr.ShowWaiting();
                entered = host.RunUntil(SubGameScene.TableEntered, 60);
            }
            int[] seat = entered ? new int[] { HallLogic.MsgSelfComeInRoomEX.roomID, HallLogic.MsgSelfComeInRoomEX.roomStation } : null;
            host.Shutdown();
            System.Threading.Thread.Sleep(500);
            return seat;
        }

        /// <summary>
        /// Apart from Run, so that the controller is made once the Table scene is up, as in the program.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool QuickStart()
        {
            return TableController.Singleton.DoTask(TaskType.TABLE_QUCIK_SATRT);
        }
    }

    public class QuickStartTests
    {
        /// <summary>
        /// In a table room whose first chair another player holds (the game's other room, a match
        /// room, is beyond the purse), quick start asks the server to
        /// find a seat and start (4,120): the player is seated at the next free chair and the
        /// enter-room answer takes TableController's game start into the game's scene.
        /// </summary>
        [Fact]
        public void QuickStart_InATableRoom_SeatsThePlayerAtAFreeChairAndStartsTheGame()
        {
            HostRuns.InTableRoom<QuickStartRun, int[]>(1,
                (run, urlPrefix, port, persistent) => run.Run(urlPrefix, port, persistent, HallGame.XlchMahjongId),
                (seat, room) =>
                {
                    Assert.Equal(new[] { 1, 2 }, seat);
                    byte table;
                    byte chair;
                    Assert.True(room.SeatOf(700200u, out table, out chair));
                    Assert.Equal(1, table);
                    Assert.Equal(2, chair);
                });
        }
    }
}
