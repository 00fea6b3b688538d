using System;
using System.Collections.Generic;
using System.IO;
using DownloadServer;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using GameServer;
using Host;
using RenbeRio.Modules;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What one run into a table room showed, handed back from the run's own application domain.
    /// </summary>
    [Serializable]
    public sealed class TableGameResult
    {
        public List<bool> OtherTablePlaying = new List<bool>();
        public bool TableEntered;
        public bool OwnTablePlaying;
        public bool OwnTableEnded;
        public string Output;
    }

    /// <summary>
    /// The other player's round at a table of the room, as his game table deals it and ends it;
    /// called from the run's domain.
    /// </summary>
    public sealed class OtherPlayerGame : MarshalByRefObject
    {
        private readonly HallServer mHall;
        private readonly HallRoom mRoom;

        public OtherPlayerGame(HallServer hall, HallRoom room)
        {
            mHall = hall;
            mRoom = room;
        }

        public void Set(int table, bool begun)
        {
            mHall.TableGame(mRoom, table, begun);
        }
    }

    /// <summary>
    /// The host's loop up to the hall and the player's taps into the table room (the host's own
    /// --play steps); in the Table scene the other player's round begins and ends, then the player
    /// taps a chair of another table, and in the game says he is ready.
    /// </summary>
    public sealed class TableGameRun : MarshalByRefObject
    {
        public TableGameResult Run(string urlPrefix, int serverPort, string persistent, OtherPlayerGame other, byte otherTable, byte table, byte chair)
        {
            StringWriter output = new StringWriter();
            HostSettings settings = HostRuns.Settings(urlPrefix, serverPort, persistent, "player1", "secret");
            settings.FillDefaults();

            TableGameResult result = new TableGameResult();
            HostLoop host = new HostLoop(settings, output);
            host.Start();
            if (HostRuns.ToTableList(host, HallGame.XlchMahjongId, output))
            {
                table_data others = TableModel.Singleton.GetTableDataByTable(otherTable);
                result.OtherTablePlaying.Add(others.IsPlaying());
                other.Set(otherTable, true);
                result.OtherTablePlaying.Add(host.RunUntil(others.IsPlaying, 30));
                other.Set(otherTable, false);
                result.OtherTablePlaying.Add(!host.RunUntil(() => !others.IsPlaying(), 30));

                table_data data = TableModel.Singleton.GetTableDataByTable(table);
                HelperScene.TableSceneControl.OnClickTable(false, data.IsLocked(), data, chair,
                    HallLogic.m_tableDataManager.m_GameServerInfo.IsSubscribeSeatGame(), HallLogic.m_tableDataManager.m_GameServerInfo.CanQuene());
                result.TableEntered = host.RunUntil(SubGameScene.TableEntered, 60);
                if (result.TableEntered)
                {
                    // The ready button.
                    PrepareUtil.PrepareAction();
                    result.OwnTablePlaying = host.RunUntil(data.IsPlaying, 30);
                    // The top bar's robot button: the table plays the player's round to its end.
                    host.RunUntil(() => (int)MaJiangGameModule.Instance.GameState >= 1, 30);
                    MahjongScene.Placeholder("TopBar").AddComponent<TopBar>().RobotClick(null);
                    result.OwnTableEnded = host.RunUntil(() => !data.IsPlaying(), 90);
                }
            }
            host.Shutdown();
            // The analytics socket closes on a thread of its own a moment after its object goes.
            System.Threading.Thread.Sleep(500);
            result.Output = output.ToString();
            return result;
        }
    }

    /// <summary>
    /// The host's loop up to the table list, where the other player's round at his table begins
    /// and ends: whether the list then takes him for ready (its ready mark, UIHallTableUser).
    /// </summary>
    public sealed class TableReadyMarkRun : MarshalByRefObject
    {
        public string Run(string urlPrefix, int serverPort, string persistent, OtherPlayerGame other, byte otherTable, uint otherId)
        {
            StringWriter output = new StringWriter();
            HostSettings settings = HostRuns.Settings(urlPrefix, serverPort, persistent, "player1", "secret");
            settings.FillDefaults();
            HostLoop host = new HostLoop(settings, output);
            host.Start();
            string shown = "no table list";
            if (HostRuns.ToTableList(host, HallGame.XlchMahjongId, output))
            {
                table_data others = TableModel.Singleton.GetTableDataByTable(otherTable);
                other.Set(otherTable, true);
                host.RunUntil(others.IsPlaying, 30);
                other.Set(otherTable, false);
                host.RunUntil(() => !others.IsPlaying(), 30);
                HallLogic.UserData user = HallLogic.m_hallUserDataManager.GetUser(otherId);
                shown = user == null ? "no user" : "ready " + user.IsReady();
            }
            host.Shutdown();
            System.Threading.Thread.Sleep(500);
            return shown;
        }
    }

    public class TableGameTests
    {
        /// <summary>
        /// In the mahjong game's table room (3 tables of 4 chairs, another player at table 1) the
        /// table list hears the other player's round begin (4,84) and end (4,85) and shows table 1
        /// in play meanwhile; the player sits down at table 2 and says he is ready: the game table
        /// deals, and the room hears that table 2's game has begun.
        /// </summary>
        [Fact]
        public void TableRoom_HearsTheGamesAtItsTablesBeginAndEnd()
        {
            string scratch = Path.Combine(Path.GetTempPath(), "TableGameTests-" + Guid.NewGuid().ToString("N"));
            HallAccount other = new HallAccount("player2", "secret", 700201u, "Other", 1000);
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 1000), other }))
            {
                download.Start();
                hall.Tables[MahjongTable.GameId] = new MahjongTable(584);
                HallRoom room = new HallRoom(1013, HallGame.XlchMahjongId, "血流成河", 0, 3, 4);
                room.TableRoom = true;
                room.SeatAt(other.UserId, 1, 1);
                HostRuns.AddMahjongRooms(hall, room);
                hall.Start();
                OtherPlayerGame otherGame = new OtherPlayerGame(hall, room);

                TableGameResult shown = HostRuns.InOwnDomain<TableGameRun, TableGameResult>(run =>
                    run.Run(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "persistent"), otherGame, 1, 2, 3));

                Assert.Equal(new[] { false, true, false }, shown.OtherTablePlaying);
                Assert.True(shown.TableEntered, shown.Output);
                Assert.True(shown.OwnTablePlaying, shown.Output);
                Assert.True(shown.OwnTableEnded, shown.Output);
                Assert.Empty(room.PlayingTables());
            }
            Directory.Delete(scratch, true);
        }

        /// <summary>
        /// The other player at table 1 never said he was ready; after his table's round begins and
        /// ends, the table list does not take him for ready.
        /// </summary>
        [Fact]
        public void TableRoom_AfterARoundEnds_NoPlayerWhoNeverReadiedShowsReady()
        {
            string scratch = Path.Combine(Path.GetTempPath(), "TableGameTests-" + Guid.NewGuid().ToString("N"));
            HallAccount other = new HallAccount("player2", "secret", 700201u, "Other", 1000);
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 1000), other }))
            {
                download.Start();
                HallRoom room = new HallRoom(1013, HallGame.XlchMahjongId, "血流成河", 0, 3, 4);
                room.TableRoom = true;
                room.SeatAt(other.UserId, 1, 1);
                HostRuns.AddMahjongRooms(hall, room);
                hall.Start();
                OtherPlayerGame otherGame = new OtherPlayerGame(hall, room);

                string shown = HostRuns.InOwnDomain<TableReadyMarkRun, string>(run =>
                    run.Run(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "persistent"), otherGame, 1, other.UserId));

                Assert.Equal("ready False", shown);
            }
            Directory.Delete(scratch, true);
        }
    }
}
