using System;
using System.Collections.Generic;
using System.IO;
using Eldeto.Common;
using GameServer;
using Host;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What one run into a table room showed, handed back from the run's own application domain.
    /// </summary>
    [Serializable]
    public sealed class TableSceneResult
    {
        public List<string> Scenes = new List<string>();
        public int Tables;
        public bool OtherPlayerShown;
        public bool TableEntered;
        public int SelfTable;
        public int SelfChair;
        public string Output;
    }

    /// <summary>
    /// The host's loop up to the hall, the player's taps to the room list's gold tile (the host's
    /// own --play steps), then in the Table scene a tap on a chair of the room's table list.
    /// </summary>
    public sealed class TableSceneRun : MarshalByRefObject
    {
        public TableSceneResult Run(string urlPrefix, int serverPort, string persistent, ushort gameId, byte table, byte chair)
        {
            StringWriter output = new StringWriter();
            HostSettings settings = HostRuns.Settings(urlPrefix, serverPort, persistent, "player1", "secret");
            settings.FillDefaults();

            TableSceneResult result = new TableSceneResult();
            HostLoop host = new HostLoop(settings, output);
            host.Start();
            if (HostRuns.ToTableList(host, gameId, output))
            {
                result.Tables = TableModel.Singleton.GetTableDatasBySection(SectionType.Normal).Count;
                table_data data = TableModel.Singleton.GetTableDataByTable(table);
                result.OtherPlayerShown = data.HasUserInChair(1);
                // The chair's click as UIHallTableUser hands it to the scene.
                HelperScene.TableSceneControl.OnClickTable(false, data.IsLocked(), data, chair,
                    HallLogic.m_tableDataManager.m_GameServerInfo.IsSubscribeSeatGame(), HallLogic.m_tableDataManager.m_GameServerInfo.CanQuene());
                result.TableEntered = host.RunUntil(SubGameScene.TableEntered, 60);
            }
            if (HallLogic.MsgSelfComeInRoomEX != null)
            {
                result.SelfTable = HallLogic.MsgSelfComeInRoomEX.roomID;
                result.SelfChair = HallLogic.MsgSelfComeInRoomEX.roomStation;
            }
            host.Shutdown();
            // The analytics socket closes on a thread of its own a moment after its object goes.
            System.Threading.Thread.Sleep(500);
            result.Output = output.ToString();
            result.Scenes = HostRuns.Scenes(result.Output);
            return result;
        }
    }

    public class TableSceneTests
    {
        /// <summary>
        /// The mahjong game's room open to all is a table room with another player at table 2, chair 1
        /// (its other room, a match room, is beyond the purse): the gold tile enters it, the hall goes to the Table scene instead of the game, whose model
        /// holds the room's tables and who sits at them; a tap on chair 3 of table 2 seats the
        /// player there (the user-in-room message) and the table's enter-room answer starts the game.
        /// </summary>
        [Fact]
        public void TableRoom_ChairTappedInTheTableList_SeatsThePlayerAndStartsTheGame()
        {
            HostRuns.InTableRoom<TableSceneRun, TableSceneResult>(2,
                (run, urlPrefix, port, persistent) => run.Run(urlPrefix, port, persistent, HallGame.XlchMahjongId, 2, 3),
                (shown, room) =>
                {
                    Assert.True(shown.TableEntered, shown.Output);
                    Assert.Equal(new[] { "Launch", "Loading", "Hall", "Room", "Table", "GameLoading", "XLCH" }, shown.Scenes);
                    Assert.Equal(3, shown.Tables);
                    Assert.True(shown.OtherPlayerShown);
                    Assert.Equal(2, shown.SelfTable);
                    Assert.Equal(3, shown.SelfChair);
                    Assert.Equal(2, room.Players);
                });
        }
    }
}
