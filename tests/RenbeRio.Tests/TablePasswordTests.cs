using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using DownloadServer;
using Eldeto.Common;
using GameServer;
using Host;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What one run into a table room showed, handed back from the run's own application domain.
    /// </summary>
    [Serializable]
    public sealed class TablePasswordResult
    {
        public bool[] Locked;
        public bool[] Playing;
        public List<string> Outcomes = new List<string>();
        public bool TableEntered;
        public int SelfTable;
        public int SelfChair;
        public int SelfStatus;
        public List<string> Toasts = new List<string>();
        public string Output;
    }

    /// <summary>
    /// The host's loop up to the hall and the player's taps into the table room (the host's own
    /// --play steps), then in the Table scene the table list's password and entry tasks as
    /// RoomLockView and the chairs hand them to TableController, or a chair's tap.
    /// </summary>
    public sealed class TablePasswordRun : MarshalByRefObject
    {
        /// <summary>
        /// Sets the table password (RoomLockView's Set mode), then taps the chair.
        /// </summary>
        public TablePasswordResult SetPasswordAndSit(string urlPrefix, int serverPort, string persistent, string password, byte table, byte chair)
        {
            return Run(urlPrefix, serverPort, persistent, (host, result) =>
            {
                SetPassword(password);
                table_data data = TableModel.Singleton.GetTableDataByTable(table);
                HelperScene.TableSceneControl.OnClickTable(false, data.IsLocked(), data, chair,
                    HallLogic.m_tableDataManager.m_GameServerInfo.IsSubscribeSeatGame(), HallLogic.m_tableDataManager.m_GameServerInfo.CanQuene());
                result.TableEntered = host.RunUntil(SubGameScene.TableEntered, 60);
            });
        }

        /// <summary>
        /// Enters each chair of the table with its password in turn (RoomLockView's Input mode, an
        /// empty password as the plain entry), each answer awaited before the next: the refusal's
        /// text, or "entered".
        /// </summary>
        public TablePasswordResult Enter(string urlPrefix, int serverPort, string persistent, byte table, byte[] chairs, string[] passwords)
        {
            return Run(urlPrefix, serverPort, persistent, (host, result) =>
            {
                List<string> refusals = new List<string>();
                NotifyHandler<string> onFail = text => refusals.Add(text);
                BaseController.AddNotifyHandler(NotifyType.ENTER_ROOM_FAIL, onFail);
                try
                {
                    for (int i = 0; i < chairs.Length; i++)
                    {
                        refusals.Clear();
                        EnterTable(table, chairs[i], passwords[i]);
                        result.TableEntered = host.RunUntil(() => refusals.Count > 0 || SubGameScene.TableEntered(), 60) && refusals.Count == 0;
                        result.Outcomes.Add(result.TableEntered ? "entered" : refusals.Count > 0 ? refusals[0] : "no answer");
                    }
                }
                finally
                {
                    BaseController.DelNotifyHandler(NotifyType.ENTER_ROOM_FAIL, onFail);
                }
            });
        }

        /// <summary>
        /// Taps a held chair of a table in play: the seated player's info (a gold room), whose
        /// watch button is tapped as the event system hands it on.
        /// </summary>
        public TablePasswordResult WatchHeldChair(string urlPrefix, int serverPort, string persistent, byte table, byte chair)
        {
            return Run(urlPrefix, serverPort, persistent, (host, result) =>
            {
                table_data data = TableModel.Singleton.GetTableDataByTable(table);
                HelperScene.TableSceneControl.OnClickTable(data.HasUserInChair(chair), data.IsLocked(), data, chair,
                    HallLogic.m_tableDataManager.m_GameServerInfo.IsSubscribeSeatGame(), HallLogic.m_tableDataManager.m_GameServerInfo.CanQuene());
                // The info panel's watch button gets the project's click relay, which finds its view when it starts.
                GameObject watch = GameObject.Find(LobbyScene.PanelRootPath + "/Panel_OtherUserInfo").transform.Find("Button_Watch").gameObject;
                watch.GetComponent<UGUIClickTrigger>();
                EngineLoop.Tick(0.02f);
                PointerEventData tap = new PointerEventData(EventSystem.current);
                tap.pointerPress = watch;
                ExecuteEvents.Execute(watch, tap, ExecuteEvents.pointerClickHandler);
                string refused = HelperConfig.Get("game_inGame_tip");
                result.TableEntered = host.RunUntil(() => SubGameScene.TableEntered() || HostRuns.Toasts().Contains(refused), 60) && SubGameScene.TableEntered();
                result.Toasts = HostRuns.Toasts();
            });
        }

        /// <summary>
        /// Quick start (TABLE_QUCIK_SATRT) as TableView.QuickStart asks for it.
        /// </summary>
        public TablePasswordResult QuickStart(string urlPrefix, int serverPort, string persistent)
        {
            return Run(urlPrefix, serverPort, persistent, (host, result) =>
            {
                if (QuickStartRun.QuickStart())
                {
                    DialogMgr.ShowWaiting();
                    result.TableEntered = host.RunUntil(SubGameScene.TableEntered, 60);
                }
            });
        }

        private static TablePasswordResult Run(string urlPrefix, int serverPort, string persistent, Action<HostLoop, TablePasswordResult> inTableList)
        {
            StringWriter output = new StringWriter();
            TablePasswordResult result = new TablePasswordResult();
            HostLoop host = HostRuns.Start(urlPrefix, serverPort, persistent, "player1", "secret", output);
            if (HostRuns.ToTableList(host, HallGame.XlchMahjongId, output))
            {
                List<table_data> tables = TableModel.Singleton.GetTableDatasBySection(SectionType.Normal);
                result.Locked = tables.ConvertAll(t => t.IsLocked()).ToArray();
                result.Playing = tables.ConvertAll(t => t.IsPlaying()).ToArray();
                inTableList(host, result);
            }
            if (HallLogic.MsgSelfComeInRoomEX != null)
            {
                result.SelfTable = HallLogic.MsgSelfComeInRoomEX.roomID;
                result.SelfChair = HallLogic.MsgSelfComeInRoomEX.roomStation;
                result.SelfStatus = (int)HallLogic.MsgSelfComeInRoomEX.PlayerStatus;
            }
            HostRuns.Shutdown(host);
            result.Output = output.ToString();
            return result;
        }

        /// <summary>
        /// Apart from the runs, so that the controller is made once the Table scene is up, as in the program.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetPassword(string password)
        {
            TableController.Singleton.DoTask(TaskType.TABLE_SET_PASSWORD, password);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EnterTable(byte table, byte chair, string password)
        {
            TableController.Singleton.DoTask(TaskType.TABLE_ENTER_TABLE,
                HelperHashTable.Hash("TableId", (short)table, "ChairId", (int)chair, "Password", password, "Watcher", TableModel.Singleton.GetTableDataByTable(table).IsPlaying()));
        }
    }

    public class TablePasswordTests
    {
        private const string Password = "1234";

        /// <summary>
        /// The mahjong game's table room (3 tables of 4 chairs) with another player at table 1,
        /// chair 1, whose table password is set when given.
        /// </summary>
        private static TablePasswordResult InTableRoom(string otherPassword, Func<TablePasswordRun, string, int, string, TablePasswordResult> run, out HallRoom room, out HallServer server, Action<HallRoom> setUp = null)
        {
            string scratch = Path.Combine(Path.GetTempPath(), "TablePasswordTests-" + Guid.NewGuid().ToString("N"));
            HallAccount other = new HallAccount("player2", "secret", 700201u, "Other", 1000);
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 1000), other }))
            {
                download.Start();
                room = new HallRoom(1013, HallGame.XlchMahjongId, "血流成河", 0, 3, 4);
                room.TableRoom = true;
                room.SeatAt(other.UserId, 1, 1);
                hall.SetTablePassword(other.UserId, otherPassword);
                if (setUp != null)
                {
                    setUp(room);
                }
                HostRuns.AddMahjongRooms(hall, room);
                hall.Start();
                server = hall;

                string url = download.Url + "mobile/";
                int port = hall.Port;
                TablePasswordResult result = HostRuns.InOwnDomain<TablePasswordRun, TablePasswordResult>(r => run(r, url, port, Path.Combine(scratch, "persistent")));
                Directory.Delete(scratch, true);
                return result;
            }
        }

        /// <summary>
        /// The password set in the table list (TABLE_SET_PASSWORD, (4,65)) locks the table the
        /// player then sits down at.
        /// </summary>
        [Fact]
        public void SetPassword_LocksTheTableThePlayerSitsAt()
        {
            HallRoom room;
            HallServer hall;
            TablePasswordResult shown = InTableRoom(null, (run, url, port, persistent) => run.SetPasswordAndSit(url, port, persistent, Password, 2, 1), out room, out hall);

            Assert.True(shown.TableEntered, shown.Output);
            Assert.Equal(new[] { 2, 1 }, new[] { shown.SelfTable, shown.SelfChair });
            Assert.Equal(Password, hall.TablePassword(room, 2));
            Assert.Equal("", hall.TablePassword(room, 1));
        }

        /// <summary>
        /// Another player's locked table is marked in the table list (4,43); its chair is refused
        /// with a wrong password (4,57) and with none (4,56), "密码错误", and taken with the right one.
        /// </summary>
        [Fact]
        public void LockedTable_IsEnteredOnlyWithItsPassword()
        {
            HallRoom room;
            HallServer hall;
            TablePasswordResult shown = InTableRoom(Password, (run, url, port, persistent) =>
                run.Enter(url, port, persistent, 1, new byte[] { 2, 2, 2 }, new[] { "4321", "", Password }), out room, out hall);

            Assert.Equal(new[] { true, false, false }, shown.Locked);
            string wrong = WPServer_ComeInRoomFail.GetStateInfo(EM_COME_IN_ROOM_STATE.FAIL_PSW_FAIL);
            Assert.True(shown.TableEntered, shown.Output);
            Assert.Equal(new[] { wrong, wrong, "entered" }, shown.Outcomes);
            Assert.Equal(new[] { 1, 2, (int)EM_PlayerStatus.Normal }, new[] { shown.SelfTable, shown.SelfChair, shown.SelfStatus });
            byte table;
            byte chair;
            Assert.True(room.SeatOf(700200u, out table, out chair));
            Assert.Equal(new[] { 1, 2 }, new[] { (int)table, (int)chair });
        }

        /// <summary>
        /// Quick start (4,120) passes over another player's locked table, as the client's own quick
        /// find does: the player is seated at the next table, not beside him.
        /// </summary>
        [Fact]
        public void QuickStart_PassesOverALockedTable()
        {
            HallRoom room;
            HallServer hall;
            TablePasswordResult shown = InTableRoom(Password, (run, url, port, persistent) => run.QuickStart(url, port, persistent), out room, out hall);

            Assert.True(shown.TableEntered, shown.Output);
            Assert.Equal(new[] { 2, 1 }, new[] { shown.SelfTable, shown.SelfChair });
        }

        /// <summary>
        /// The other player's game at table 1 is in play when the player enters the room: the
        /// table list shows it in play (4,41), and a tap on his chair opens his info, whose watch
        /// button (4,58) has the player watch him: his user-in-room message gives him the
        /// watcher's status, and he takes no seat.
        /// </summary>
        [Fact]
        public void Watcher_TapsAHeldChairOfATableInPlayAndWatchesWithoutTakingASeat()
        {
            HallRoom room;
            HallServer hall;
            TablePasswordResult shown = InTableRoom(null, (run, url, port, persistent) => run.WatchHeldChair(url, port, persistent, 1, 1), out room, out hall,
                r => r.SetPlaying(1, true));

            Assert.Equal(new[] { true, false, false }, shown.Playing);
            Assert.True(shown.TableEntered, shown.Output);
            Assert.Equal(new[] { 1, 1, (int)EM_PlayerStatus.Watching }, new[] { shown.SelfTable, shown.SelfChair, shown.SelfStatus });
            Assert.Equal(1, room.Players);
        }

        /// <summary>
        /// A tap on his chair while his table is not in play: his info's watch button is refused
        /// with its text (InfoConfig's game_inGame_tip) as a toast, and the player watches no one.
        /// </summary>
        [Fact]
        public void Watcher_IsRefusedWithItsTextAtATableNotInPlay()
        {
            HallRoom room;
            HallServer hall;
            TablePasswordResult shown = InTableRoom(null, (run, url, port, persistent) => run.WatchHeldChair(url, port, persistent, 1, 1), out room, out hall);

            Assert.Equal(new[] { false, false, false }, shown.Playing);
            Assert.False(shown.TableEntered, shown.Output);
            Assert.Contains("该座位已有玩家，游戏开始后才能观战", shown.Toasts);
        }
    }
}
