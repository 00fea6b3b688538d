using System;
using System.IO;
using DownloadServer;
using GameServer;
using Xunit;

namespace RenbeRio.Tests
{
    public class QueueRoomTests
    {
        /// <summary>
        /// The mahjong game's room open to all is a queue room (its other room is beyond the purse):
        /// the gold tile enters it, the enter-room answer seats no one and the game server's flags say
        /// it queues, so the hall sends the queue join; the queue's answer, the seat it finds (4,94)
        /// and the second enter-room answer start the game.
        /// </summary>
        [Fact]
        public void QueueRoom_EnteredFromTheRoomList_JoinsTheQueueIsSeatedAndStartsTheGame()
        {
            string scratch = Path.Combine(Path.GetTempPath(), "QueueRoomTests-" + Guid.NewGuid().ToString("N"));
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 1000) }))
            {
                download.Start();
                HallRoom room = new HallRoom(1015, HallGame.XlchMahjongId, "血流成河", 0, 3, 4);
                room.QueueRoom = true;
                HostRuns.AddMahjongRooms(hall, room);
                hall.Start();

                PlayResult played = HostRuns.InOwnDomain<PlayRun, PlayResult>(run =>
                    run.Run(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "persistent"), HallGame.XlchMahjongId));

                Assert.True(played.TableEntered, played.Output);
                Assert.Equal(new[] { "Launch", "Loading", "Hall", "Room", "GameLoading", "XLCH" }, played.Scenes);
                Assert.Equal("XLCH", played.LastGameScene);
                Assert.Equal(1015, played.RoomServerId);
                // Only the queue join seats a player in a queue room.
                Assert.Equal(1, room.Players);
                Assert.True(played.TableStarted);
            }
            Directory.Delete(scratch, true);
        }
    }
}
