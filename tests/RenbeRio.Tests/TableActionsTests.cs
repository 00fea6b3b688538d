using System;
using System.IO;
using Eldeto.Common;
using GameServer;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace RenbeRio.Tests
{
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
