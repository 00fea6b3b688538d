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
        public string CellFee;
        public string CellStart;
        public bool MatchViewShown;
        public string MatchInfo;
        public List<string> AwardCells = new List<string>();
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
                UIHallRoomItem cell = list.content.GetChild(0).GetComponent<UIHallRoomItem>();
                result.CellFee = cell.MatchFee.text;
                result.CellStart = cell.MatchTime.text;
                HostRuns.TapObject(host, cell.MatchInfoBtn.gameObject);
                result.MatchViewShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_MatchRoom"), 10);
                Transform view = GameObject.Find(LobbyScene.PanelRootPath + "/Panel_MatchRoom").transform;
                result.MatchInfo = view.Find("MatchInfo").GetComponent<Text>().text;
                foreach (Transform award in view.Find("AwardScroll").GetComponent<LoopVerticalScrollRect>().content)
                {
                    result.AwardCells.Add(award.Find("RewardCount").GetComponent<Text>().text);
                }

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
        /// match room list holding it, its cell with the fee and start rule the hall pushed after the
        /// login; the cell opens its view, with the match's info and its award places, whose enter
        /// button enters a room of the game and plays it.
        /// </summary>
        [Fact]
        public void MatchTile_ListsTheMatchRoom_WhoseEnterButtonPlaysTheGame()
        {
            MatchRoomResult shown = HostRuns.InHall(1000, hall => hall.AddBuiltInGames(), (hall, urlPrefix, persistent) =>
                HostRuns.InOwnDomain<MatchRoomRun, MatchRoomResult>(run => run.Run(urlPrefix, hall.Port, persistent)));

            Assert.True(shown.InRoomList, shown.Output);
            Assert.True(shown.MatchListShown, shown.Output);
            Assert.Equal(1, shown.MatchRoomsListed);
            Assert.Equal("200金币", shown.CellFee);
            Assert.Equal("满4人开赛", shown.CellStart);
            Assert.True(shown.MatchViewShown, shown.Output);
            Assert.Equal("比赛时间：10:00-22:00  报名费：200金币  四人一桌，按积分排名发奖", shown.MatchInfo);
            Assert.Equal(new[] { "×5000", "×10", "×2000", "×500" }, shown.AwardCells);
            Assert.True(shown.TableEntered, shown.Output);
            Assert.Equal(new[] { "Launch", "Loading", "Hall", "Room", "GameLoading", "XLCH" }, shown.Scenes);
            // The enter button's request (the smart method) names the game and no room: the
            // hall seats him in the first room of the game his purse reaches.
            Assert.Equal(1011, shown.RoomServerId);
        }
    }
}
