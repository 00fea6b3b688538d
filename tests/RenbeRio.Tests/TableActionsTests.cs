using System;
using System.IO;
using DownloadServer;
using Eldeto.Common;
using GameServer;
using Host;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// A player's run of the host in its own application domain, after --play 101 at the mahjong
    /// table: the heads he sees there and what his taps on one of them do.
    /// </summary>
    public sealed class TablePlayer : MarshalByRefObject
    {
        private readonly StringWriter mOutput = new StringWriter();
        private HostLoop mHost;

        public bool Play(string urlPrefix, int serverPort, string persistent, string account)
        {
            HostSettings settings = HostRuns.Settings(urlPrefix, serverPort, persistent, account, "secret");
            settings.PlayGameId = HallGame.XlchMahjongId;
            settings.FillDefaults();
            mHost = new HostLoop(settings, mOutput);
            mHost.Start();
            return mHost.RunUntil(() => mHost.HallIsUp, 60) && new PlayGame(HallGame.XlchMahjongId, mOutput).Run(mHost, 60);
        }

        /// <summary>
        /// Whether the player's head is drawn at the table (with shown false, has gone) within 30 s.
        /// </summary>
        public bool HeadShows(uint userId, bool shown)
        {
            return mHost.RunUntil(() => (Head(userId) != null) == shown, 30);
        }

        /// <summary>
        /// Taps the player's head, then the kick button of the card it opens, as NGUI's camera hands
        /// them their clicks: the name on the card and the message the table shows after.
        /// </summary>
        public string TapHeadAndKick(uint userId)
        {
            UI_UserHeadRef head = Head(userId);
            head.HeadImage.gameObject.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
            UI_UserInfoPanelRef card = head.UserInfoPanel.GetComponent<UI_UserInfoPanelRef>();
            if (!card.gameObject.activeInHierarchy || !card.KickOne.activeInHierarchy)
            {
                return "no card or kick";
            }
            card.KickOne.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
            Transform shown = GameObject.Find("/PanelRoot").transform.Find("Panel_Tips_ShowMsg");
            return card.UserName.text + ":" + (shown == null ? "" : shown.Find("Text").GetComponent<UILabel>().text);
        }

        private static UI_UserHeadRef Head(uint userId)
        {
            foreach (UI_UserHeadRef head in UnityEngine.Object.FindObjectsOfType<UI_UserHeadRef>())
            {
                UserInfo user = GamingData.CardPlayers[(int)head.SitDir];
                if (user.Uid == userId && !user.leave && head.HeadImage.gameObject.activeInHierarchy)
                {
                    return head;
                }
            }
            return null;
        }

        public string Output
        {
            get { return mOutput.ToString(); }
        }

        public void Shutdown()
        {
            if (mHost != null)
            {
                HostRuns.Shutdown(mHost);
            }
        }
    }

    /// <summary>
    /// What a player does to the others at his table: a VIP asking one of them to leave it
    /// (the kick button of the player's card, UI_UserInfoPanelRef).
    /// </summary>
    public class TableActionsTests
    {
        private const ushort RoomId = 1031;
        private const byte Table = 2;

        /// <summary>
        /// A hall with the mahjong table room where the target sits at chair 1 of table 2; the
        /// kicker (a VIP of the grade given, 0 for none) logs in, enters the room and sits at
        /// chair 2 of that table, then the card of the target is opened.
        /// </summary>
        private static void AtTheTargetsTable(uint kickerId, uint targetId, byte vipGrade, Action<HallRoom, UI_UserInfoPanelRef> act)
        {
            HallAccount kicker = new HallAccount("kicker" + kickerId, "secret", kickerId, "Kicker", 1000);
            HallAccount target = new HallAccount("target" + targetId, "secret", targetId, "Target", 1000);
            GameObject cardObject = null;
            using (HallServer hall = new HallServer(new[] { kicker, target }))
            {
                HallRoom room = new HallRoom(RoomId, HallGame.XlchMahjongId, "血流成河", 0, 3, 4);
                room.TableRoom = true;
                room.SeatAt(target.UserId, Table, 1);
                HostRuns.AddMahjongRooms(hall, room);
                hall.SetVip(kicker.UserId, vipGrade);
                hall.Start();
                try
                {
                    HallFixture.LogIn(hall, kicker);
                    CommModule.EnterRoom(RoomId, HallGame.XlchMahjongId);
                    Assert.True(HallFixture.WaitFor<WPServer_EnterRoomResp>().Success);
                    // The table list's chair tap.
                    CommModule.Singleton.ComeinRoom(Table, 2);
                    Assert.Equal(Table, HallFixture.WaitFor<WPServer_EnterRoomResp>().roomID);
                    HallFixture.WaitUntil(() => HallLogic.curr_table == Table, "the seat");

                    // The table scene's root, where its messages show, and the card the head's
                    // click opens for the target.
                    SceneManager.LoadScene("TableActions");
                    EngineLoop.Tick(0.02f);
                    new GameObject("PanelRoot");
                    Host.BlankArt.Fill();
                    Strings();
                    UI_UserInfoPanelRef card = MahjongScene.Placeholder("UserInfoPanel").AddComponent<UI_UserInfoPanelRef>();
                    cardObject = card.gameObject;
                    card.SetUserInfo(new UserInfo { Uid = target.UserId, Nickname = target.NickName, Money = target.Money });
                    Assert.True(card.KickOne.activeSelf);
                    Assert.StartsWith("胜局：", card.Win.text);
                    act(room, card);
                }
                finally
                {
                    CommModule.Disconnect();
                    UnityEngine.Object.DestroyImmediate(cardObject);
                }
            }
        }

        /// <summary>
        /// The game's texts (Config/string), loaded from the project's Resources as the host points
        /// the engine at them.
        /// </summary>
        private static void Strings()
        {
            string saved = EngineLoop.ResourcesPath;
            EngineLoop.ResourcesPath = ShopOrderFixture.ProjectResources();
            try
            {
                Assert.NotNull(HelperConfig.Load("string"));
            }
            finally
            {
                EngineLoop.ResourcesPath = saved;
            }
        }

        /// <summary>
        /// Two players at one mahjong table after --play 101, each in the host's own scene, see each
        /// other's head. A tap on the VIP's head opens his card, whose kick the other, no VIP, is
        /// refused; the VIP's kick on the other's card sends him from the table, and his head goes.
        /// </summary>
        [Fact]
        public void TwoPlayersAtATable_SeeEachOther_AndTheVipsKickSendsTheOtherAway()
        {
            string scratch = Path.Combine(Path.GetTempPath(), "TableActionsTests-" + Guid.NewGuid().ToString("N"));
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Vip", 1000), new HallAccount("player2", "secret", 700201u, "Other", 1000) }))
            {
                download.Start();
                hall.AddBuiltInGames();
                hall.SetVip(700200u, 3);
                hall.Start();
                HostRuns.InOwnDomain<TablePlayer, bool>(vip => HostRuns.InOwnDomain<TablePlayer, bool>(other =>
                {
                    try
                    {
                        Assert.True(vip.Play(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "vip", "persistent"), "player1"), vip.Output);
                        Assert.True(other.Play(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "other", "persistent"), "player2"), other.Output);
                        Assert.True(vip.HeadShows(700201u, true), vip.Output);
                        Assert.True(other.HeadShows(700200u, true), other.Output);

                        Assert.Equal("Vip:您不是会员玩家，无法踢人！", other.TapHeadAndKick(700200u));
                        Assert.Equal("Other:", vip.TapHeadAndKick(700201u));
                        Assert.True(vip.HeadShows(700201u, false), vip.Output);
                        byte table;
                        byte chair;
                        Assert.False(hall.Rooms.Find(r => r.ServerId == 1011).SeatOf(700201u, out table, out chair));
                    }
                    finally
                    {
                        vip.Shutdown();
                        other.Shutdown();
                    }
                    return true;
                }));
            }
            Directory.Delete(scratch, true);
        }

        /// <summary>
        /// A VIP's kick sends the target away from the table: the hall frees his chair and the
        /// kicker hears him leave (4,54), so his chair of the table is empty; no message shows.
        /// </summary>
        [Fact]
        public void Kick_ByAVip_SendsThePlayerAwayFromTheTable()
        {
            AtTheTargetsTable(700310u, 700311u, 3, (room, card) =>
            {
                card.KickOutThisPeople();

                table_data table = HallLogic.m_tableDataManager.GetTableData(Table);
                HallFixture.WaitUntil(() => !table.HasUserInChair(1), "the target's leave");
                byte seatTable;
                byte seatChair;
                Assert.False(room.SeatOf(700311u, out seatTable, out seatChair));
                Assert.True(room.SeatOf(700310u, out seatTable, out seatChair));
                Assert.Null(GameObject.Find("PanelRoot").transform.Find("Panel_Tips_ShowMsg"));
            });
        }

        /// <summary>
        /// A player who is no VIP is told he cannot kick, with the text of its result code, and
        /// nothing is sent: the target keeps his chair.
        /// </summary>
        [Fact]
        public void Kick_ByAPlayerWhoIsNoVip_IsRefusedWithItsText()
        {
            AtTheTargetsTable(700312u, 700313u, 0, (room, card) =>
            {
                card.KickOutThisPeople();

                Transform shown = GameObject.Find("PanelRoot").transform.Find("Panel_Tips_ShowMsg");
                Assert.NotNull(shown);
                Assert.Equal("您不是会员玩家，无法踢人！", shown.Find("Text").GetComponent<UILabel>().text);
                UnityEngine.Object.DestroyImmediate(shown.gameObject);
                byte seatTable;
                byte seatChair;
                Assert.True(room.SeatOf(700313u, out seatTable, out seatChair));
            });
        }
    }
}
