/*
 * Sends hall requests through CommModule and the controllers to the fixture's server, then checks
 * two things: what the server-side state holds afterwards and what the client's HallLogic,
 * managers and notifications report. xUnit shares one HallFixture across this class, so account
 * money, mails and server lists carry over between tests. For that reason tests take snapshots or
 * seed values before they act. Each test seeds the server, sends a request and pumps frames with
 * RunFramesUntil (imported from HallTests) until the expected reply or client field shows up.
 * Notified wraps a request sequence in a notify handler that exists only for that sequence. Tests
 * that change client globals put them back in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Eldeto.Common;
using GameServer;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using Xunit;
using static RenbeRio.Tests.HallTests;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The hall jobs HallTests leaves: shop buy, rank list, mail attachments, VIP levels, real name
    /// and the rename check, user data, win-rate info and room head counts.
    /// </summary>
    public class HallMoreTests : IClassFixture<HallFixture>
    {
        /// <summary>
        /// One instance shared by every test in the class. Money and server state left by one test
        /// are what the next one starts from, so tests compare against values read at their start.
        /// </summary>
        private readonly HallFixture fixture;

        public HallMoreTests(HallFixture fixture)
        {
            this.fixture = fixture;
            // xUnit builds a new instance for each test, so this runs before every test. It drops
            // replies still queued from an earlier test so that a WaitFor here cannot return a
            // stale message.
            NetMsgQueue.Clear();
        }

        /// <summary>
        /// The fixture account's id, used to find its HallUserState on the server and to recognise
        /// its replies.
        /// </summary>
        private uint UserId
        {
            get { return fixture.Account.UserId; }
        }

        /// <summary>
        /// Runs the action with a handler on the notification, collecting what it carries.
        /// </summary>
        private static List<T> Notified<T>(NotifyType type, Action<List<T>> action)
        {
            // The list is passed into the action so that its RunFramesUntil conditions can count
            // replies as they arrive. The same list is returned for the asserts.
            List<T> got = new List<T>();
            // Kept in a variable so that DelNotifyHandler receives the same delegate instance that
            // was added.
            NotifyHandler<T> handler = m => got.Add(m);
            BaseController.AddNotifyHandler(type, handler);
            try
            {
                action(got);
            }
            finally
            {
                // Done in finally so a wait that throws still removes the handler. Otherwise the
                // handler would stay registered into later tests.
                BaseController.DelNotifyHandler(type, handler);
            }
            return got;
        }

        /// <summary>
        /// The texts ShopController reports a buy with (Config/InfoConfig), loaded once from the
        /// project's Resources as the host points the engine at them.
        /// </summary>
        internal static void LoadInfoConfig()
        {
            // If the config already loads from the current ResourcesPath, the path is left
            // untouched.
            if (HelperConfig.Load("InfoConfig") != null)
            {
                return;
            }
            // The engine's path is saved so the finally block can restore it for other tests.
            string saved = EngineLoop.ResourcesPath;
            // Walks up from the test binary's directory, one parent at a time, until a directory
            // holding 001_RenbeRio/Resources is found. If none is found, ResourcesPath stays
            // unchanged and the assert below fails.
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, Path.Combine("001_RenbeRio", "Resources"));
                if (Directory.Exists(candidate))
                {
                    EngineLoop.ResourcesPath = candidate;
                    break;
                }
            }
            try
            {
                // The load happens while the path is swapped. The asserts in ShopBuy call
                // HelperConfig.Get after the path has been restored.
                Assert.NotNull(HelperConfig.Load("InfoConfig"));
            }
            finally
            {
                EngineLoop.ResourcesPath = saved;
            }
        }

        [Fact]
        public void ShopBuy_TakesThePriceAndRefusesABuyBeyondThePurse()
        {
            ControllerOf("ShopController");
            LoadInfoConfig();
            // Item 5 costs 1000. Item 6 costs one more than the purse holds now, so it is
            // unaffordable whatever money earlier tests left. For example, a purse of 50000 makes
            // item 6 cost 50001.
            fixture.Server.ShopPrices[5] = 1000;
            fixture.Server.ShopPrices[6] = fixture.Account.Money + 1;
            // Both the server's money and the client's gold are snapshotted, so the asserts check
            // the deltas rather than absolute values.
            int purse = fixture.Account.Money;
            long gold = HallLogic.m_selfinfo.Gold;

            List<string> results = Notified<string>(NotifyType.SHOP_BUY_RESULT, got =>
            {
                CommModule.ReqShopBuy(5);
                // The wait covers both the result text and the gold change. Waiting on the text
                // alone could let the gold assert run before the wealth update has arrived.
                RunFramesUntil(() => got.Count == 1 && HallLogic.m_selfinfo.Gold != gold, "the buy and its wealth change");
                CommModule.ReqShopBuy(6);
                RunFramesUntil(() => got.Count == 2, "the refused buy");
            });

            Assert.Equal(HelperConfig.Get("shop_exchange_success"), results[0]);
            Assert.Equal("金币不足", results[1]);
            // The refused buy must leave both sides untouched, so the only change on each side is
            // the 1000 from item 5.
            Assert.Equal(purse - 1000, fixture.Account.Money);
            Assert.Equal(gold - 1000, HallLogic.m_selfinfo.Gold);
        }

        [Fact]
        public void RankList_ListsTheAccountsWithTheirMoneyAndPlaceReward()
        {
            // The rank controller instance is touched before the request. The reply is read from
            // HallRankManager, not from this variable.
            JYRankController rank = JYRankController.Instance;
            HallPasswordTests.StartDispatcher();
            // The server's reward for the first place, which is checked below as
            // RankRewards[TodayRank][0][0].
            fixture.Server.RankRewardGold.Add(5000);

            // JYRankView's gold tab.
            List<Json_RankListResp> replies = Notified<Json_RankListResp>(NotifyType.GET_RANK_RESP, got =>
            {
                // Today's rank, page 0.
                CommModule.ReqGetRankingListData(EM_HallRankType.TodayRank, 0);
                RunFramesUntil(() => got.Count == 1, "the rank list");
            });

            Assert.True(replies[0].Success, replies[0].error);
            // Assert.Single requires the server's list to hold exactly this account. That makes it
            // place 1, carrying the account's current money.
            HallRankUserInfo first = Assert.Single(HallRankManager.Instance.RankData[EM_HallRankType.TodayRank][0]);
            Assert.Equal(1, first.rankNo);
            Assert.Equal(fixture.Account.Money, first.money);
            // The player's own entry must be the same object as the list entry, not an equal copy.
            Assert.Same(first, HallRankManager.Instance.MyRankData[EM_HallRankType.TodayRank][0]);
            Assert.Equal(5000, HallRankManager.Instance.RankRewards[EM_HallRankType.TodayRank][0][0].reward.Num);
        }

        [Fact]
        public void MailReward_PaysTheAttachmentOnce()
        {
            ControllerOf("JYMailController");
            // The server-side user state, read after the claims to see whether mail 2 has been
            // removed.
            HallUserState state = fixture.Server.HallStateOf(UserId);
            int purse = fixture.Account.Money;
            long gold = HallLogic.m_selfinfo.Gold;

            // JYMailInfoView's sure button on an attachment mail.
            List<Json_GetMailRewardResp> replies = Notified<Json_GetMailRewardResp>(NotifyType.GET_MAIL_REWARD, got =>
            {
                // Mail 2 is expected among the fixture account's mails with a 1000 attachment, as
                // the asserts below check.
                CommModule.SendGetMailRewardReq(2);
                RunFramesUntil(() => got.Count == 1 && HallLogic.m_selfinfo.Gold != gold, "the mail reward and its wealth change");
                // A second claim of the same mail, which must be refused without paying again.
                CommModule.SendGetMailRewardReq(2);
                RunFramesUntil(() => got.Count == 2, "the second claim");
            });

            Assert.True(replies[0].Success, replies[0].ErrorStr);
            Assert.Equal(2, replies[0].MailId);
            // The refused claim reports MailId 0 together with an error text instead of the id.
            Assert.Equal(0, replies[1].MailId);
            Assert.False(string.IsNullOrEmpty(replies[1].ErrorStr));
            Assert.DoesNotContain(state.Mails, m => m.Id == 2);
            // The money and gold deltas are exactly one attachment, so the second claim paid
            // nothing.
            Assert.Equal(purse + 1000, fixture.Account.Money);
            Assert.Equal(gold + 1000, HallLogic.m_selfinfo.Gold);
        }

        [Fact]
        public void VipList_ComesFromTheServersLevels()
        {
            ControllerOf("PermanentController");
            // Two levels are added on the server. The client count check below expects its list to
            // end up with exactly these.
            fixture.Server.VipLevels.Add(new VipDataManager.VipItem { id = 1, msg = "VIP1" });
            fixture.Server.VipLevels.Add(new VipDataManager.VipItem { id = 2, msg = "VIP2" });

            // JYVipView asks for the levels when it opens.
            List<Json_VipResp> replies = Notified<Json_VipResp>(NotifyType.GET_VIP_DATA, got =>
            {
                CommModule.SendVipListReq();
                RunFramesUntil(() => got.Count == 1, "the VIP list");
            });

            // A count of 2 means the client list holds the server's levels and nothing left over
            // from before.
            Assert.Equal(2, VipDataManager.Instance.vipItems.Count);
            Assert.Equal("VIP2", VipDataManager.Instance.GetItemById(2).msg);
        }

        [Fact]
        public void VipRecharge_AtTheTopLevelIsNone()
        {
            // The self info's type and the manager's level list are client globals, so both are
            // saved for the finally block.
            byte type = HallLogic.m_selfinfo.byType;
            List<VIPLevelItem> levels = HallLogic.m_vipLevelManager.vip_level_list;
            // A copy is taken because levels is the manager's own list, which is cleared and
            // refilled in place.
            List<VIPLevelItem> held = new List<VIPLevelItem>(levels);
            // The low nibble 12 is grade 7; the server lists levels 1 to 7.
            HallLogic.m_selfinfo.byType = 12;
            levels.Clear();
            for (int i = 1; i <= 7; i++)
            {
                // Level i needs i*100 points and i*10 money. For example, level 7 needs 700 points
                // and 70 money.
                levels.Add(new VIPLevelItem { iVIPLevel = i, iNeedPoint = i * 100, iNeedMoney = i * 10 });
            }
            try
            {
                // With the grade at the top of the listed levels there is no higher level to
                // recharge toward, so the needed recharge is expected to be 0.
                Assert.Equal(0, PermanentModel.SelfInfo.UpVipNeedRecharge);
            }
            finally
            {
                // Restoring in place, into the same list object, gives later tests the manager's
                // original levels.
                HallLogic.m_selfinfo.byType = type;
                levels.Clear();
                levels.AddRange(held);
            }
        }

        [Fact]
        public void Csv_EmptyQuotedFieldReadsEmpty()
        {
            // The row has a plain field, a quoted empty field and a quoted field containing a
            // comma. The row must split into exactly three fields.
            List<string[]> rows = HelperCsv.ReadCSV("a,\"\",\"b,c\"\n");
            Assert.Equal(new[] { "a", "", "b,c" }, rows[0]);
        }

        [Fact]
        public void RealName_IsCheckedAndThenLetsTheNameBeChanged()
        {
            ControllerOf("UserInfoController");
            ControllerOf("JYRealNameController");
            // This handler lives outside Notified because the rename checks span both the
            // real-name block and the check after it.
            List<Json_CanModifyNameResp> checks = new List<Json_CanModifyNameResp>();
            NotifyHandler<Json_CanModifyNameResp> onCheck = r => checks.Add(r);
            // Removed in the finally block at the end of the test.
            BaseController.AddNotifyHandler(NotifyType.CAN_MODIFY_NAME_RESULT, onCheck);
            try
            {
                List<Json_RealNameResp> results = Notified<Json_RealNameResp>(NotifyType.REAL_NAME_RESULT, got =>
                {
                    // JYUserInfoView's rename button asks first.
                    CommModule.CanModifyNameReq();
                    // Before any real name is recorded, the rename check is expected to be refused
                    // with an error text.
                    RunFramesUntil(() => checks.Count == 1, "the first rename check");

                    // RealNameView's submit button.
                    CommModule.RealNameReq("张三", "1101051949123", "127.0.0.1");
                    // The 13-character id is refused. The 18-character one sent next is accepted.
                    RunFramesUntil(() => got.Count == 1, "the refused real name");
                    CommModule.RealNameReq("张三", "11010519491231002X", "127.0.0.1");
                    RunFramesUntil(() => got.Count == 2, "the real name");
                });
                // Sent after the real name is accepted, so this check is expected to pass.
                CommModule.CanModifyNameReq();
                RunFramesUntil(() => checks.Count == 2, "the second rename check");

                Assert.False(checks[0].Success);
                Assert.False(string.IsNullOrEmpty(checks[0].errorStr));
                Assert.False(results[0].Success);
                Assert.True(results[1].Success, results[1].errorStr);
                // Both sides must record the real name: the server's flag and the client's
                // IsNotRealName.
                Assert.True(fixture.Server.HasRealName(UserId));
                Assert.False(HallLogic.m_selfinfo.IsNotRealName);
                Assert.True(checks[1].Success);
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.CAN_MODIFY_NAME_RESULT, onCheck);
            }
        }

        [Fact]
        public void UserData_CarriesTheHeadTheServerHolds()
        {
            ControllerOf("HallController");
            HallUserState state = fixture.Server.HallStateOf(UserId);
            // The server's head index is set to 7, the value the wait below looks for.
            state.Logo = 7;

            // AvatarUtil asks for a user's head by id.
            CommModule.GetUserLogoIndex(UserId);
            // The user id is matched as well as the logo, so user data from some other request
            // cannot satisfy the wait.
            RunFramesUntil(() => HallLogic.UserDataEx.userData != null && HallLogic.UserDataEx.userData.dwUserId == UserId && HallLogic.UserDataEx.userData.iLogo == 7,
                "the user data");

            Assert.Equal(0, HallLogic.UserDataEx.userData.iMobileBindState);
        }

        [Fact]
        public void CommonInfo_CarriesThePurseAndTheSafeBox()
        {
            ControllerOf("UserInfoController");
            HallUserState state = fixture.Server.HallStateOf(UserId);
            // The safe-box amount is set to 1234 so the wait below can tell this reply from older
            // common info.
            state.Deposit = 1234;

            // The request UserInfoController's REQUEST_USERINFO sends (for the game the hall's
            // config names, which a test does not load).
            CommModule.GetCommonInfo(UserId, HallFixture.GameId, 0, 0);
            // The wait is on the bank money only. Success, user id and purse are asserted once
            // that field has changed.
            RunFramesUntil(() => HallLogic.UserDataEx.CommonInfo.iBankMoney == 1234, "the common info");

            Assert.True(HallLogic.UserDataEx.CommonInfo.Success);
            // The reply carries the id as a signed int, so the uint UserId is cast before
            // comparing.
            Assert.Equal((int)UserId, HallLogic.UserDataEx.CommonInfo.iUserID);
            Assert.Equal(fixture.Account.Money, HallLogic.UserDataEx.CommonInfo.iMoney);
        }

        /// <summary>
        /// The fixture's rooms belong to games the server does not list, so the client holds none
        /// of them: the game is listed and the client logs in again, as HallFixture does.
        /// </summary>
        private void RelogWithTheGameListed()
        {
            // The check and the add happen under one lock on the games list, so they form one step
            // for any other code that locks it.
            lock (fixture.Server.Games)
            {
                // The game is added only once, so later calls from other tests do not list it
                // twice.
                if (!fixture.Server.Games.Exists(g => g.GameId == HallFixture.GameId))
                {
                    fixture.Server.Games.Add(new HallGame(HallFixture.GameId, "game20", "新手游戏", 1));
                }
            }
            // Clears the queue so that WaitFor below returns this login's result and not an older
            // one.
            NetMsgQueue.Clear();
            CommModule.Login(CommonLoginTests.NameLogin(fixture.Account.Name, fixture.Account.Password));
            // Logging in again makes the server send its game list again, now including this game,
            // so the client learns the rooms.
            Assert.True(HallFixture.WaitFor<SCMLoginResult>(30000).Success);
            // The client's rooms fill in after the login result, so the test waits until room 101
            // is actually present.
            HallFixture.WaitUntil(() => RoomManager.Instance.GetRoomById(101) != null, "room 101 at the client");
        }

        [Fact]
        public void RoomUserCount_CountsThePlayersSeatedInEachRoom()
        {
            ControllerOf("PermanentController");
            HallController hall = HallController.Singleton;
            RelogWithTheGameListed();
            byte table;
            byte chair;
            // Seats two other user ids at room 0. The out table and chair values are not used.
            fixture.Server.Rooms[0].Seat(900001u, out table, out chair);
            fixture.Server.Rooms[0].Seat(900002u, out table, out chair);
            // Read after seating, so the count includes anyone seated there by earlier tests.
            int seated = fixture.Server.Rooms[0].Players;

            // HallController's HALL_UPDATE_USER_CNT for the game shown.
            int refreshed = 0;
            NotifyHandler<NotifyType> onRefresh = t => refreshed++;
            BaseController.AddNotifyHandler(NotifyType.REFRESH_SERVERROOM_USERS, onRefresh);
            try
            {
                // The game id is boxed as an int because the task receives an object.
                hall.DoTask(TaskType.HALL_UPDATE_USER_CNT, (object)(int)HallFixture.GameId);
                RunFramesUntil(() => refreshed > 0, "the room head counts");
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.REFRESH_SERVERROOM_USERS, onRefresh);
            }

            // The client's head count for room 101 must match the server's player count for its
            // room 0.
            Assert.Equal(seated, RoomManager.Instance.GetRoomById(101).users);
        }

        [Fact]
        public void FindSeat_GivesTheSeatHeldInTheRoomEnteredOrReportsNone()
        {
            ModuleController table = ControllerOf("TableController");
            // Counts seat-find failures through its own handler, because the success notification
            // carries a Hashtable while this one does not.
            int failed = 0;
            NotifyHandler<NotifyType> onFail = t => failed++;
            BaseController.AddNotifyHandler(NotifyType.TABLE_FIND_SEAT_FAIL, onFail);
            try
            {
                List<Hashtable> found = Notified<Hashtable>(NotifyType.TABLE_FIND_SEAT_SUCCESS, got =>
                {
                    // The table list's quick find, before any room is entered (no game server's flags
                    // yet: an earlier test's queue room may have left its queue bit).
                    HallLogic.m_tableDataManager.m_GameServerInfo = new GameServerInfo();
                    // No room has been entered yet, so this quick find is expected to fail.
                    table.DoTask(TaskType.TABLE_QUCIK_FIND_SEAT);
                    RunFramesUntil(() => failed > 0, "the failed find");

                    // After entering, the same task is expected to succeed and report the seat the
                    // server gave on entry.
                    CommModule.EnterRoom(101, HallFixture.GameId);
                    WPServer_EnterRoomResp entered = HallFixture.WaitFor<WPServer_EnterRoomResp>();
                    Assert.True(entered.Success, entered.RetInfo);
                    table.DoTask(TaskType.TABLE_QUCIK_FIND_SEAT);
                    RunFramesUntil(() => got.Count == 1, "the seat found");
                    // The found seat's table and chair must equal the roomID and roomStation of
                    // the enter reply.
                    Assert.Equal((int)entered.roomID, (int)got[0]["table"]);
                    Assert.Equal((int)entered.roomStation, (int)got[0]["chair"]);
                });
                Assert.True(TableModel.Singleton.FindSeatInfo.Found);
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.TABLE_FIND_SEAT_FAIL, onFail);
            }
        }

        [Fact]
        public void RoomLeft_FreesTheSeatAndTheTableListIsRefreshed()
        {
            ControllerOf("TableController");
            HallUserState state = fixture.Server.HallStateOf(UserId);
            // Entering room 101 gives the user a seat, which leaving must free.
            CommModule.EnterRoom(101, HallFixture.GameId);
            Assert.True(HallFixture.WaitFor<WPServer_EnterRoomResp>().Success);
            // The room reference is kept, because state.Room is cleared by the leave.
            HallRoom room = state.Room;
            int seated = room.Players;

            // As MaJiangGameModule leaves its table.
            List<TableModel> refreshed = Notified<TableModel>(NotifyType.REFRESH_TABLES_VIEW, got =>
            {
                // Leaving is confirmed by the table list refresh, not by a reply collected here.
                CommModule.Singleton.SendRoomLeft();
                RunFramesUntil(() => got.Count > 0, "the table list refresh");
            });

            Assert.Null(state.Room);
            // Exactly one seat, the user's, is freed in that room.
            Assert.Equal(seated - 1, room.Players);
        }

        [Fact]
        public void EnterTable_SitsAtTheChosenChairOrReportsItTaken()
        {
            ModuleController tables = ControllerOf("TableController");
            HallUserState state = fixture.Server.HallStateOf(UserId);
            CommModule.EnterRoom(101, HallFixture.GameId);
            Assert.True(HallFixture.WaitFor<WPServer_EnterRoomResp>().Success);
            HallRoom room = state.Room;
            byte taken;
            byte takenChair;
            // Seats another user id first. The out values give the table and chair it took, which
            // are then requested.
            room.Seat(900003u, out taken, out takenChair);
            int entered = 0;
            NotifyHandler<NotifyType> onEntered = t => entered++;
            BaseController.AddNotifyHandler(NotifyType.ENTER_ROOM_SUCCESS, onEntered);
            try
            {
                // The table list's chair click, first on a chair another player holds.
                List<string> failures = Notified<string>(NotifyType.ENTER_ROOM_FAIL, got =>
                {
                    // The chair held by the other user, which must be refused as already taken.
                    tables.DoTask(TaskType.TABLE_ENTER_TABLE, HelperHashTable.Hash("TableId", (short)taken, "ChairId", (int)takenChair, "Password", "", "Watcher", false));
                    RunFramesUntil(() => got.Count > 0, "the refused chair");
                    // Asks for table room.Tables and chair room.Chairs. This test expects that
                    // seat to be free.
                    tables.DoTask(TaskType.TABLE_ENTER_TABLE, HelperHashTable.Hash("TableId", (short)room.Tables, "ChairId", room.Chairs, "Password", "", "Watcher", false));
                    RunFramesUntil(() => entered > 0, "the entry");
                });
                // TableController reports a refusal from both of its handlers for it.
                Assert.All(failures, f => Assert.Equal(WPServer_ComeInRoomFail.GetStateInfo(EM_COME_IN_ROOM_STATE.FAIL_ALREADYUSER), f));
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.ENTER_ROOM_SUCCESS, onEntered);
            }

            // The client records the entered table as roomID.
            Assert.Equal(room.Tables, HallLogic.MsgSelfComeInRoomEX.roomID);
            // The chair sent is room.Chairs and the client's station is one less. For example,
            // with Chairs 4 the request sends 4 and curr_station becomes 3.
            Assert.Equal(room.Chairs - 1, HallLogic.curr_station);
            byte table;
            byte chair;
            // Seat called for an already seated user is expected to give back that user's seat,
            // and the asserts compare it with the chosen one.
            room.Seat(UserId, out table, out chair);
            Assert.Equal(room.Tables, table);
            Assert.Equal(room.Chairs, chair);
        }
    }
}
