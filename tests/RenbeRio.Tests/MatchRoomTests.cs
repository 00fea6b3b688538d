using System;
using System.Collections.Generic;
using System.IO;
using Eldeto.Common;
using GameServer;
using Host;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What one run to a match room showed, handed back from the run's own application domain.
    /// </summary>
    [Serializable]
    public sealed class MatchRoomResult
    {
        public bool InRoomList;
        public bool MatchListShown;
        public int MatchRoomsListed;
        public bool MatchViewShown;
        public bool TableEntered;
        public int RoomServerId;
        public List<string> Scenes = new List<string>();
        public string Output;
    }

    /// <summary>
    /// From the hall, the mahjong slot, the room list's match tile, the match room's view and its
    /// enter button, in a fresh application domain of this process.
    /// </summary>
    public sealed class MatchRoomRun : MarshalByRefObject
    {
        public MatchRoomResult Run(string urlPrefix, int serverPort, string persistent)
        {
            StringWriter output = new StringWriter();
            MatchRoomResult result = new MatchRoomResult();
            HostLoop host = HostRuns.Start(urlPrefix, serverPort, persistent, "player1", "secret", output);
            if (host.RunUntil(() => host.HallIsUp, 60))
            {
                PlayGame play = new PlayGame(HallGame.XlchMahjongId, output);
                result.InRoomList = host.RunUntil(() =>
                {
                    if (SceneManager.GetActiveScene().name == "Hall")
                    {
                        play.Step();
                    }
                    return host.CurrentScene == "Room" && HostLoop.PanelIsShowing("Panel_Rooms");
                }, 60);
            }
            if (result.InRoomList)
            {
                HostRuns.Tap(host, "Panel_Rooms", "match");
                result.MatchListShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_MatchRoomList"), 10);
                LoopVerticalScrollRect list = GameObject.Find(LobbyScene.PanelRootPath + "/Panel_MatchRoomList").transform.Find("UI/Content/ScrollMatch").GetComponent<LoopVerticalScrollRect>();
                result.MatchRoomsListed = list.totalCount;
                HostRuns.TapObject(host, list.content.GetChild(0).GetComponent<UIHallRoomItem>().MatchInfoBtn.gameObject);
                result.MatchViewShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_MatchRoom"), 10);

                HostRuns.Tap(host, "Panel_MatchRoom", "Button_Enter");
                result.TableEntered = host.RunUntil(() => SubGameScene.TableEntered(), 60);
                result.RoomServerId = HallLogic.CurrentRoom == null ? 0 : HallLogic.CurrentRoom.server_id;
            }
            HostRuns.Shutdown(host);
            result.Output = output.ToString();
            result.Scenes = HostRuns.Scenes(result.Output);
            return result;
        }
    }

    public class MatchRoomTests
    {
        /// <summary>
        /// The hall stand-in's match room: the room list shows the match tile, whose tap opens the
        /// match room list holding it; the room's cell opens its view, whose enter button enters a
        /// room of the game and plays it.
        /// </summary>
        [Fact]
        public void MatchTile_ListsTheMatchRoom_WhoseEnterButtonPlaysTheGame()
        {
            MatchRoomResult shown = HostRuns.InHall(1000, hall => hall.AddBuiltInGames(), (hall, urlPrefix, persistent) =>
                HostRuns.InOwnDomain<MatchRoomRun, MatchRoomResult>(run => run.Run(urlPrefix, hall.Port, persistent)));

            Assert.True(shown.InRoomList, shown.Output);
            Assert.True(shown.MatchListShown, shown.Output);
            Assert.Equal(1, shown.MatchRoomsListed);
            Assert.True(shown.MatchViewShown, shown.Output);
            Assert.True(shown.TableEntered, shown.Output);
            Assert.Equal(new[] { "Launch", "Loading", "Hall", "Room", "GameLoading", "XLCH" }, shown.Scenes);
            // The enter button's request (the smart method) names the game and no room: the
            // hall seats him in the first room of the game his purse reaches.
            Assert.Equal(1011, shown.RoomServerId);
        }
    }
}
