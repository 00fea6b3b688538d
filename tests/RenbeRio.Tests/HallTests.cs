using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Eldeto.Common;
using GameServer;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

// CommModule, HallModule and NetMsgQueue are process-wide singletons holding one hall connection,
// so test classes that log in must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
// They share the engine's and those singletons' state, so they run in one order, by class name,
// rather than in the runner's new order each run.
[assembly: TestCollectionOrderer("RenbeRio.Tests.CollectionsByName", "RenbeRio.Tests")]

namespace RenbeRio.Tests
{
    /// <summary>
    /// Returns collections sorted by display name, so the singletons' state carries over from one
    /// class to the next in the same way on every run.
    /// </summary>
    public sealed class CollectionsByName : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            // Copies into a List because Sort works in place and needs an indexable list, not a
            // plain sequence.
            List<ITestCollection> ordered = new List<ITestCollection>(testCollections);
            // Ordinal comparison uses character codes and ignores culture. For names holding
            // HallPopupTests, HallPushTests and HallTests, 'o' sorts before 'u' and 'P' before
            // 'T', so those classes run in that order.
            ordered.Sort((x, y) => string.CompareOrdinal(x.DisplayName, y.DisplayName));
            return ordered;
        }
    }

    /// <summary>
    /// A hall stand-in holding one account with a safe box password, mails, coupons and an exchange
    /// record, two rooms, an exchange catalogue and a share rule, and a client logged in to it the
    /// way 001's login does.
    /// </summary>
    public sealed class HallFixture : IDisposable
    {
        /// <summary>
        /// Stored as the account's safe box password on the server, and sent back by the safe box
        /// test so that its draws get past the password check.
        /// </summary>
        public const string SafeboxPassword = "654321";
        /// <summary>
        /// Game of room 101, whose entry minimum of 1000 the account can meet.
        /// </summary>
        public const ushort GameId = 20;
        /// <summary>
        /// Game of room 201, whose minimum of 100000 the room test expects to be refused with a
        /// too-little-gold message.
        /// </summary>
        public const ushort RichGameId = 21;
        /// <summary>
        /// Key of the share rule in Server.ShareRules; the share test sends it and expects it back
        /// in HallLogic.ShareInfo.Key.
        /// </summary>
        public const ushort ShareRuleId = 101;

        public readonly HallAccount Account = new HallAccount("bob", "pa55word", 800456u, "Bob", 5000);
        public readonly HallServer Server;

        public HallFixture()
        {
            Server = new HallServer(new[] { Account });
            Server.Rooms.Add(new HallRoom(101, GameId, "新手场", 1000));
            Server.Rooms.Add(new HallRoom(201, RichGameId, "富豪场", 100000));
            // Server-side per-user state. Tests compare it with the client's HallLogic copy after
            // each request.
            HallUserState state = Server.HallStateOf(Account.UserId);
            state.SafeboxPassword = SafeboxPassword;
            // Two mails, with 100 and 1000 gold. The mail-list test expects exactly these two,
            // with the welcome mail carrying one gold item of 100.
            state.Mails.Add(Mail(1, "欢迎", 100));
            state.Mails.Add(Mail(2, "签到奖励", 1000));
            // 300 coupons cover the gold item's price of 100 but never the phone fee's 1000, which
            // is why the exchange test expects the phone fee to be refused.
            state.Coupons = 300;
            // Starting safe box deposit. The login test expects it in both of the client's bank
            // fields.
            state.Deposit = 4321;
            Server.ExchangeItems.Add(Exchange(1, EM_ExchangeType.Gold, "一万金币", 100, 10000));
            Server.ExchangeItems.Add(Exchange(2, EM_ExchangeType.PhoneFee, "十元话费", 1000, 10));
            // Stock count for item 2 only; the stock test asks for item 2 and expects 5.
            Server.ExchangeStocks[2] = 5;
            // One delivered record, order 900. The records test finds it by that order id after
            // asking the server for the list.
            state.ExchangeRecords.Add(new ExchangeRecordItem { Name = "十元话费", OrderId = 900, Mobile = "13800000000", UniqueId = 2, Status = (int)EM_ExchangeRecordStatus.Delivered });
            // Share rule with one gold award of 500. The share test expects it to be paid on the
            // first confirm only.
            Server.ShareRules[ShareRuleId] = new Json_ShareInfo
            {
                Key = ShareRuleId,
                HasReward = true,
                Des = "每日分享",
                AwardItems = new List<AwardInfo> { new AwardInfo { AwardType = EM_AwardType.Gold, count = 500, des = "金币" } },
            };
            // Started before logging in, because the login needs the port the server is listening
            // on.
            Server.Start();

            // Logging in at construction lets every test in the class start from a logged-in hall
            // connection.
            LogIn(Server, Account);
        }

        /// <summary>
        /// Logs the account in at the hall stand-in through CommModule, as the login view does.
        /// </summary>
        internal static void LogIn(HallServer server, HallAccount account)
        {
            // Overload that takes the account's name and password from the HallAccount.
            LogIn(server.Port, account.Name, account.Password);
        }

        internal static void LogIn(int port, string name, string password)
        {
            // Registers the message types before any traffic, so the login reply can be decoded
            // into SCMLoginResult.
            NetMsgHelper.Init();
            NetMsgQueue queue = NetMsgQueue.Singleton;
            CommModule.SetSvrIpPort("127.0.0.1", port, "127.0.0.1", port, 20160701u);
            Pub.SetProxyIpPort("127.0.0.1", port);

            // Cleared before logging in, so that a SCMLoginResult left over from an earlier login
            // cannot answer this one. The login test calls this a second time on a live
            // connection.
            NetMsgQueue.Clear();
            CommModule.Login(CommonLoginTests.NameLogin(name, password));
            // Waits 30 s instead of WaitFor's default 10 s, because the login reply is the first
            // one on a new connection.
            SCMLoginResult result = WaitFor<SCMLoginResult>(30000);
            // A failed login throws, so a broken fixture fails every test in the class at
            // construction instead of failing them one at a time later.
            if (!result.Success)
            {
                throw new InvalidOperationException("login to the hall stand-in failed: " + result);
            }
        }

        /// <summary>
        /// Builds a mail whose content repeats its title, with GoldNum as its one attachment.
        /// </summary>
        private static MailDataManager.MailAttachItem Mail(int id, string title, int gold)
        {
            MailDataManager.MailAttachItem mail = new MailDataManager.MailAttachItem();
            mail.Id = id;
            mail.Title = title;
            mail.Content = title;
            mail.GoldNum = gold;
            return mail;
        }

        /// <summary>
        /// Builds a catalogue item whose description repeats its name. FaceValue is what the gold
        /// exchange test expects to be added to the client's gold.
        /// </summary>
        private static ExchangeItem Exchange(int id, EM_ExchangeType type, string name, int price, int faceValue)
        {
            ExchangeItem item = new ExchangeItem();
            item.UniqueId = id;
            item.ExchangeType = type;
            item.Name = name;
            item.Price = price;
            item.FaceValue = faceValue;
            item.Des = name;
            return item;
        }

        /// <summary>
        /// Enters a queue room (3,96), as the hall does, and joins its queue (4,224), which seats the
        /// player; returns the answer that seats him, or the refusal.
        /// </summary>
        internal static WPServer_EnterRoomResp EnterQueueRoom(ushort serverId, ushort gameId)
        {
            // The first reply only confirms entry into the room.
            CommModule.EnterRoom(serverId, gameId);
            WPServer_EnterRoomResp entered = WaitFor<WPServer_EnterRoomResp>();
            // A refused entry is returned as it is, with no queue join sent.
            if (entered.Success)
            {
                // Joining the queue produces a second EnterRoomResp, and that second reply is the
                // one carrying the seat.
                CommModule.Singleton.SendHallQueneJoin(1);
                entered = WaitFor<WPServer_EnterRoomResp>();
            }
            return entered;
        }

        /// <summary>
        /// Takes UI messages off NetMsgQueue until one of type T arrives.
        /// </summary>
        public static T WaitFor<T>(int timeoutMs = 10000) where T : class
        {
            // Empties the queue, then sleeps 20 ms, until the timeout. Messages of any other type
            // are taken off and dropped, so a test must not expect them to stay queued for a later
            // WaitFor.
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < timeoutMs)
            {
                while (NetMsgQueue.Count > 0)
                {
                    MsgItem item = NetMsgQueue.Next;
                    // A null item or a message of another type is skipped instead of ending the
                    // wait.
                    T msg = item == null ? null : item.msg as T;
                    if (msg != null)
                    {
                        return msg;
                    }
                }
                Thread.Sleep(20);
            }
            // The message names the type that never came, e.g. "no WPServer_EnterRoomResp within
            // 10000 ms".
            throw new TimeoutException("no " + typeof(T).Name + " within " + timeoutMs + " ms");
        }

        /// <summary>
        /// Waits until the condition holds, for what 003 keeps outside the UI queue.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, string what, int timeoutMs = 10000)
        {
            // The condition is checked before any sleep, so a condition that already holds returns
            // at once. This loop runs no engine frames, so it only suits state updated outside the
            // dispatcher.
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > timeoutMs)
                {
                    throw new TimeoutException(what + " not within " + timeoutMs + " ms");
                }
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            // Disconnects before stopping the server, so the client is not left holding a
            // connection to a stopped server while the next class logs in.
            CommModule.Disconnect();
            Server.Stop();
        }
    }

    /// <summary>
    /// xUnit builds one HallFixture for the whole class and a new HallTests instance for each test.
    /// </summary>
    public class HallTests : IClassFixture<HallFixture>
    {
        private readonly HallFixture fixture;

        public HallTests(HallFixture fixture)
        {
            this.fixture = fixture;
            // Runs before each test, so replies and pushes that an earlier test left unread cannot
            // satisfy this test's WaitFor.
            NetMsgQueue.Clear();
        }

        private uint UserId
        {
            get { return fixture.Account.UserId; }
        }

        /// <summary>
        /// A controller's Singleton, as its view takes it (some controllers are internal to 001),
        /// with the net message dispatcher started as JYInitController starts it.
        /// </summary>
        internal static ModuleController ControllerOf(string name)
        {
            // Tries the bare type name first, then the RenbeRio.Modules namespace. The second
            // lookup throws if the type is missing, so a wrong name fails clearly instead of
            // returning null.
            Type type = typeof(HallController).Assembly.GetType(name, false) ?? typeof(HallController).Assembly.GetType("RenbeRio.Modules." + name, true);
            // Reads the public static Singleton field by reflection, because some controller types
            // cannot be named from this assembly.
            ModuleController controller = (ModuleController)type.GetField("Singleton").GetValue(null);
            // Tests run in any order: the first may find no dispatcher yet, or one an engine reset ended.
            HallPasswordTests.StartDispatcher();
            return controller;
        }

        /// <summary>
        /// Runs the program's frames until the condition holds: the engine frame, where
        /// NetMsgDispatcher hands queued replies to the controllers, and the main-thread callbacks
        /// Launcher.Update runs, where JSON replies are broadcast.
        /// </summary>
        internal static void RunFramesUntil(Func<bool> condition, string what, int timeoutMs = 10000)
        {
            // Each pass ticks one 0.02 s engine frame, runs the queued main-thread callbacks, then
            // sleeps 20 ms. Notifications sent through BaseController only arrive during these
            // passes.
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > timeoutMs)
                {
                    throw new TimeoutException(what + " not within " + timeoutMs + " ms");
                }
                EngineLoop.Tick(0.02f);
                RenbeRio.Singleton<AsyncModel>.Instance.RunCallBackOnMainThread();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void Rename_IsAcceptedThenRefusedForAnEmptyName()
        {
            // UserInfoController's MODIFY_NICKNAME sends the second-version modify request.
            CommModule.ModifyInfo(UserId, 0, string.Empty, "Bobby", string.Empty, string.Empty, false);
            // The reply to the rename is taken straight off NetMsgQueue.
            WPServer_Modify_Info_Resp accepted = HallFixture.WaitFor<WPServer_Modify_Info_Resp>();

            Assert.True(accepted.Success, accepted.ToString());
            Assert.True(accepted.IsStepNickname);
            Assert.Equal("Bobby", fixture.Account.NickName);
            // HallLogic's copy of the name is updated outside the UI queue, so this test polls it
            // instead of waiting for a message.
            HallFixture.WaitUntil(() => HallLogic.m_selfinfo.Nickname == "Bobby", "the new nickname in HallLogic");

            // An empty nickname must be refused with a failure text and must leave both the
            // server's and the client's name as they were.
            CommModule.ModifyInfo(UserId, 0, string.Empty, string.Empty, string.Empty, string.Empty, false);
            WPServer_Modify_Info_Resp refused = HallFixture.WaitFor<WPServer_Modify_Info_Resp>();

            Assert.False(refused.Success);
            Assert.False(refused.IsStepNickname);
            Assert.False(string.IsNullOrEmpty(refused.FailInfo));
            Assert.Equal("Bobby", fixture.Account.NickName);
            Assert.Equal("Bobby", HallLogic.m_selfinfo.Nickname);
        }

        [Fact]
        public void MailList_ComesFromTheAccountsMailBox()
        {
            // Another class's hall may have filled the list already.
            MailDataManager.Instance.MailItems = null;
            // Clearing MailItems first means the wait below can only end on this request's answer.
            CommModule.SendGetMailListReq();

            HallFixture.WaitUntil(() => MailDataManager.Instance.MailItems != null && MailDataManager.Instance.MailItems.Count == 2,
                "two mails in MailDataManager");
            Assert.Contains(MailDataManager.Instance.MailItems, m => m.Id == 1 && m.Title == "欢迎");
            Assert.Contains(MailDataManager.Instance.MailItems, m => m.Id == 2 && m.Title == "签到奖励");

            // JYMailInfoView shows an attachment mail's items with its claim button, and hands
            // them to the reward popup once claimed.
            MailDataManager.MailAttachItem welcome = (MailDataManager.MailAttachItem)MailDataManager.Instance.MailItems.Find(m => m.Id == 1);
            // The welcome mail's GoldNum of 100 shows up as a single gold PropItem of 100.
            PropItem gold = Assert.Single(welcome.PropItems);
            Assert.Equal(EM_RewardType.Gold, gold.rewardType);
            Assert.Equal(100, gold.Num);
        }

        [Fact]
        public void SignIn_MarksTodaySignedAndPaysTheDaysAward()
        {
            // Purse and gold are read now, so the award can be checked as a change whatever
            // earlier tests did to them.
            HallUserState state = fixture.Server.HallStateOf(UserId);
            int purse = fixture.Account.Money;
            long gold = HallLogic.m_selfinfo.Gold;

            // A list an earlier login asked for is refilled in place: start from none, so the day
            // picked is an item of this answer.
            SignDataManager.Instance.signItems = null;
            CommModule.SendSignReq();
            HallFixture.WaitUntil(() => SignDataManager.Instance.signItems != null && SignDataManager.Instance.signItems.Count == 7,
                "the seven-day sign list");
            // isSign 1 marks the day that can be signed now. After signing, the client changes the
            // same item to 3.
            SignDataManager.SignItem today = SignDataManager.Instance.signItems.Find(i => i.isSign == 1);
            Assert.NotNull(today);

            CommModule.SendSignInReq(today.awardId);
            // The wait watches the same SignItem object it found above, so it passes only if the
            // client updates that item in place.
            HallFixture.WaitUntil(() => today.isSign == 3, "today marked signed");

            Assert.True(state.SignedToday);
            Assert.Equal(today.dayFlag, state.SignedDays);
            // The award is dayFlag times 1000; on day 3, for example, the purse grows by 3000.
            Assert.Equal(purse + today.dayFlag * 1000, fixture.Account.Money);
            HallFixture.WaitUntil(() => HallLogic.m_selfinfo.Gold == gold + today.dayFlag * 1000, "the client's gold raised by the award");
        }

        [Fact]
        public void EnterRoom_SeatsThePlayerOrReportsTooLittleMoney()
        {
            // As HallController does for a room of the hall's list.
            CommModule.EnterRoom(101, HallFixture.GameId);
            // The first player in room 101 gets room 1, station 1, and the reply carries the
            // account's current money.
            WPServer_EnterRoomResp entered = HallFixture.WaitFor<WPServer_EnterRoomResp>();

            Assert.True(entered.Success, entered.RetInfo);
            Assert.Equal(101, entered.ServerId);
            Assert.Equal(1, entered.roomID);
            Assert.Equal(1, entered.roomStation);
            Assert.Equal(fixture.Account.Money, entered.eMoney);
            // HallLogic switches to in-game on its own path, so it is polled.
            HallFixture.WaitUntil(() => HallLogic.IsInGame, "HallLogic in game");
            Assert.Equal(101, (int)HallLogic.curr_serverId);

            // The player is still seated in room 101 when asking for room 201; the expected
            // refusal comes from room 201's higher minimum.
            CommModule.EnterRoom(201, HallFixture.RichGameId);
            WPServer_EnterRoomResp refused = HallFixture.WaitFor<WPServer_EnterRoomResp>();

            Assert.False(refused.Success);
            Assert.Contains("金币不足", refused.RetInfo);
        }

        [Fact]
        public void EnterRoom_AgainSeatsThePlayerAtTheSeatHeldInTheGame()
        {
            // Game 22 and rooms 301 and 302 are used by no other test, so they start empty.
            const ushort gameId = 22;
            HallRoom first = new HallRoom(301, gameId, "一号场", 0);
            HallRoom second = new HallRoom(302, gameId, "二号场", 0);
            // Locked because the server's threads read Rooms while the test adds to it.
            lock (fixture.Server.Rooms)
            {
                fixture.Server.Rooms.Add(first);
                fixture.Server.Rooms.Add(second);
            }
            // Marks the player as already seated at room 2, station 3, in room 302. Entering room
            // 302 must give back that seat instead of a new one, and room 301 must stay empty.
            second.SeatAt(UserId, 2, 3);

            // As the hall enters the room the login's user data names, after a drop.
            CommModule.EnterRoom(302, gameId);
            WPServer_EnterRoomResp entered = HallFixture.WaitFor<WPServer_EnterRoomResp>();

            Assert.True(entered.Success, entered.RetInfo);
            Assert.Equal(302, entered.ServerId);
            Assert.Equal(2, entered.roomID);
            Assert.Equal(3, entered.roomStation);
            Assert.Equal(0, first.Players);
            Assert.Equal(1, second.Players);
        }

        [Fact]
        public void SafeBoxController_SavesAndDrawsAndReportsADrawBeyondTheDeposit()
        {
            // The room tests leave HallLogic in game, so this test starts from the hall state the
            // safe box view is used in.
            HallLogic.IsInGame = false;
            ModuleController safeBox = ControllerOf("SafeBoxController");
            HallUserState state = fixture.Server.HallStateOf(UserId);
            int purse = fixture.Account.Money;
            long deposit = state.Deposit;
            long gold = HallLogic.m_selfinfo.Gold;
            long bank = HallLogic.m_selfinfo.eBankMoney;
            List<string> results = new List<string>();
            // The save and draw results arrive as notifications. Each is recorded as "op result
            // amount", which the asserts below compare against.
            NotifyHandler<TSafeBoxResult> onSave = r => results.Add("save " + r.res + " " + r.deltaMoney);
            NotifyHandler<TSafeBoxResult> onDraw = r => results.Add("draw " + r.res + " " + r.deltaMoney);
            BaseController.AddNotifyHandler(NotifyType.SAFEBOX_SAVE_MONEY, onSave);
            BaseController.AddNotifyHandler(NotifyType.SAFEBOX_DRAW_MONEY, onDraw);
            try
            {
                // SafeBoxLandView.OnConfirmSaveMoney passes the amount as a long; nothing is sent
                // for no money.
                Assert.False(safeBox.DoTask(TaskType.SAFEBOX_SAVE_MONEY, (object)0L));
                Assert.True(safeBox.DoTask(TaskType.SAFEBOX_SAVE_MONEY, (object)1000L));
                RunFramesUntil(() => results.Count == 1, "the save result");
                Assert.Equal("save " + EM_SAFEBOX_MONEYOP_RESP.BANK_SAVEMONEY_SUCCESS + " 1000", results[0]);

                // OnConfirmDrawMoney passes the password and amount fields' text; the server
                // refuses more than the deposit and the controller reports no money moved.
                Hashtable tooMuch = HelperHashTable.Hash("DrawMoneyPwd", HallFixture.SafeboxPassword, "DrawMoneyMoney", (state.Deposit + 1).ToString());
                Assert.True(safeBox.DoTask(TaskType.SAFEBOX_DRAW_MONEY, tooMuch));
                RunFramesUntil(() => results.Count == 2, "the refused draw's result");
                Assert.Equal("draw " + EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_FAIL_MONEY_L + " 0", results[1]);

                Hashtable draw = HelperHashTable.Hash("DrawMoneyPwd", HallFixture.SafeboxPassword, "DrawMoneyMoney", "400");
                Assert.True(safeBox.DoTask(TaskType.SAFEBOX_DRAW_MONEY, draw));
                RunFramesUntil(() => results.Count == 3, "the draw result");
                Assert.Equal("draw " + EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_SUCCESS + " 400", results[2]);
            }
            finally
            {
                // Removed in finally, so a failed assert does not leave handlers that would hear
                // later tests' notifications.
                BaseController.DelNotifyHandler(NotifyType.SAFEBOX_SAVE_MONEY, onSave);
                BaseController.DelNotifyHandler(NotifyType.SAFEBOX_DRAW_MONEY, onDraw);
            }
            // 1000 saved minus 400 drawn moves 600 from the purse into the deposit, and the
            // client's gold and bank fields must show the same.
            Assert.Equal(purse - 600, fixture.Account.Money);
            Assert.Equal(deposit + 600, state.Deposit);
            Assert.Equal(gold - 600, HallLogic.m_selfinfo.Gold);
            Assert.Equal(bank + 600, HallLogic.m_selfinfo.eBankMoney);
        }

        [Fact]
        public void RedPacket_HandedOutIsOpenedOnceThroughRedPacketController()
        {
            ModuleController redPacket = ControllerOf("RedPacketController");
            int purse = fixture.Account.Money;
            long gold = HallLogic.m_selfinfo.Gold;
            // A packet with id 7 worth 888 gold. The server pushes it, and the client files it in
            // RedPacketManager.
            fixture.Server.GiveRedPacket(UserId, new HallRedPacket(7, EM_RedPacketType.RechargeBigUser, "充值红包", 888));
            RedPacketItem item = null;
            // The found item is assigned inside the condition, so the loop both waits for the
            // packet and captures it.
            HallFixture.WaitUntil(() => (item = RedPacketManager.Instance.GetAvailablePacketItem(EM_RedPacketType.RechargeBigUser)) != null,
                "the red packet in RedPacketManager");
            Assert.Equal(7, item.Id);

            List<Json_GetRedPacketRewardResp> replies = new List<Json_GetRedPacketRewardResp>();
            NotifyHandler<Json_GetRedPacketRewardResp> onReward = r => replies.Add(r);
            BaseController.AddNotifyHandler(NotifyType.GET_REDPACKET_REWARD_RESP, onReward);
            try
            {
                // RedPacketView's open button: the packet's id and type as the list gave them.
                redPacket.DoTask(TaskType.GET_REDPACKET_REWARD, item.Id, item.RedPacketType);
                RunFramesUntil(() => replies.Count == 1, "the red packet reward");
                Assert.True(replies[0].Success, replies[0].errorStr);
                Assert.Equal(888, replies[0].PropItems[0].Num);
                Assert.Equal(EM_RewardType.Gold, replies[0].PropItems[0].rewardType);
                Assert.Equal(gold + 888, HallLogic.m_selfinfo.Gold);
                Assert.Equal(purse + 888, fixture.Account.Money);

                // Opening the same packet a second time must be refused, and both balances must
                // stay at the first payout.
                redPacket.DoTask(TaskType.GET_REDPACKET_REWARD, item.Id, item.RedPacketType);
                RunFramesUntil(() => replies.Count == 2, "the second reward reply");
                Assert.False(replies[1].Success);
                Assert.Equal(gold + 888, HallLogic.m_selfinfo.Gold);
                Assert.Equal(purse + 888, fixture.Account.Money);
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.GET_REDPACKET_REWARD_RESP, onReward);
            }
        }

        [Fact]
        public void Login_HoldsTheCouponsAndDeposit_SoTheExchangeViewExchanges()
        {
            HallUserState state = fixture.Server.HallStateOf(UserId);
            // A second login on the live connection. The coupons and deposit must come back in the
            // login's user data, not from later requests.
            HallFixture.LogIn(fixture.Server, fixture.Account);
            HallFixture.WaitUntil(() => HallLogic.m_selfinfo.Coupon == state.Coupons, "the coupons of the login's user data");
            Assert.Equal(state.Deposit, HallLogic.m_selfinfo.eBankMoney);
            Assert.Equal(state.Deposit, HallLogic.m_selfinfo.GoldBankDeposit);

            bool listed = false;
            NotifyHandler<Json_GetCouponExchangeListResp> onList = r => listed = r.Success;
            BaseController.AddNotifyHandler(NotifyType.GET_EXCHANGE_LIST, onList);
            try
            {
                // The catalogue must be in ExchangeManager before the detail view can exchange its
                // gold item.
                ControllerOf("CouponExchangeController").DoTask(TaskType.GET_EXCHANGE_ITEMS_LIST, new object[0]);
                RunFramesUntil(() => listed, "the exchange list");
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.GET_EXCHANGE_LIST, onList);
            }
            ExchangeItem goldItem = ExchangeManager.Instance[EM_ExchangeType.Gold][0];
            int coupons = state.Coupons;

            // The catalogue's item picked (UICouponExchangeItem), then the detail view's exchange
            // button, which checks the client's coupons first.
            HallMoreTests.LoadInfoConfig();
            // The detail view reads the selected item from the model, the way the catalogue's cell
            // leaves it.
            CouponExchangeModel.Singleton.CurSelectedExchangeItem = goldItem;
            CouponExchangeItemDetailView detail = new CouponExchangeItemDetailView("Panel_ExchangeItemDetail");
            detail.OnCreate();
            detail.OnActive(true);
            // The click is given a bare GameObject with the button's name.
            detail.OnClick(new GameObject("Button_Exchange"), null);
            // The client's coupons and the server's coupons must both drop by the item's price.
            RunFramesUntil(() => HallLogic.m_selfinfo.Coupon == coupons - goldItem.Price, "the exchange's coupons taken");
            Assert.Equal(coupons - goldItem.Price, state.Coupons);
        }

        [Fact]
        public void ViewHandlers_TwoOfOneTypeAreBothRemoved()
        {
            CouponExchangeItemDetailView view = new CouponExchangeItemDetailView("Panel_ExchangeItemDetail");
            List<string> heard = new List<string>();
            NotifyHandler<int> first = n => heard.Add("first");
            NotifyHandler<int> second = n => heard.Add("second");
            // Two handlers of one delegate type on one notification. Each removal must take out
            // only its own handler, and both must end up gone.
            view.AddNotifyHandler(NotifyType.SDK_SHARE_SUCCESS, first);
            view.AddNotifyHandler(NotifyType.SDK_SHARE_SUCCESS, second);
            view.DelNotifyHandler(NotifyType.SDK_SHARE_SUCCESS, first);
            view.DelNotifyHandler(NotifyType.SDK_SHARE_SUCCESS, second);

            // As PlatformHandle reports a share.
            HallController.Singleton.Notify(NotifyType.SDK_SHARE_SUCCESS, 0);
            // With both removed, the broadcast must reach neither of them.
            Assert.Empty(heard);
        }

        [Fact]
        public void CouponExchange_GoldIsPaidForCouponsAndTooFewCouponsAreRefused()
        {
            ModuleController exchange = ControllerOf("CouponExchangeController");
            HallUserState state = fixture.Server.HallStateOf(UserId);
            int coupons = state.Coupons;
            int coupon = HallLogic.m_selfinfo.Coupon;
            long gold = HallLogic.m_selfinfo.Gold;
            List<Json_ExchanegProductResultResp> results = new List<Json_ExchanegProductResultResp>();
            bool listed = false;
            NotifyHandler<Json_GetCouponExchangeListResp> onList = r => listed = r.Success;
            NotifyHandler<Json_ExchanegProductResultResp> onResult = r => results.Add(r);
            BaseController.AddNotifyHandler(NotifyType.GET_EXCHANGE_LIST, onList);
            BaseController.AddNotifyHandler(NotifyType.GET_EXCHANGE_PRODUCT_RESULT, onResult);
            try
            {
                // As BaseGameConfig.OnLoginSuccess asks for the list.
                exchange.DoTask(TaskType.GET_EXCHANGE_ITEMS_LIST, new object[0]);
                // The gold and phone-fee items are looked up by type in the catalogue loaded here.
                RunFramesUntil(() => listed, "the exchange list");
                ExchangeItem goldItem = ExchangeManager.Instance[EM_ExchangeType.Gold][0];
                ExchangeItem phoneFee = ExchangeManager.Instance[EM_ExchangeType.PhoneFee][0];

                // CouponExchangeItemDetailView exchanges a gold item at once.
                Assert.True(exchange.DoTask(TaskType.EXCHANGE_GOLD, goldItem.UniqueId));
                // The exchange result and the client's coupon change arrive separately, so the
                // wait needs both.
                RunFramesUntil(() => results.Count == 1 && HallLogic.m_selfinfo.Coupon != coupon, "the gold exchange and its wealth change");
                Assert.True(results[0].Success, results[0].ErrorStr);
                Assert.Equal(coupon - goldItem.Price, HallLogic.m_selfinfo.Coupon);
                // The gold item's FaceValue of 10000 is added to the client's gold.
                Assert.Equal(gold + goldItem.FaceValue, HallLogic.m_selfinfo.Gold);
                Assert.Equal(coupons - goldItem.Price, state.Coupons);

                // CouponExchangeInputInfoView sends a phone fee with the number typed in.
                Assert.True(exchange.DoTask(TaskType.EXCHANGE_PHONEFEE, phoneFee.UniqueId, "13800000000"));
                // The phone fee costs 1000 coupons, more than the account holds, so it is refused
                // and neither side's coupons change.
                RunFramesUntil(() => results.Count == 2, "the phone fee exchange");
                Assert.False(results[1].Success);
                Assert.Equal(coupons - goldItem.Price, state.Coupons);
                Assert.Equal(coupon - goldItem.Price, HallLogic.m_selfinfo.Coupon);
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.GET_EXCHANGE_LIST, onList);
                BaseController.DelNotifyHandler(NotifyType.GET_EXCHANGE_PRODUCT_RESULT, onResult);
            }
        }

        [Fact]
        public void CouponExchange_StockAndRecordsComeFromTheServer()
        {
            ModuleController exchange = ControllerOf("CouponExchangeController");
            List<Json_GetExchanegProductStockResp> stocks = new List<Json_GetExchanegProductStockResp>();
            List<Json_GetExchanegRecordResp> records = new List<Json_GetExchanegRecordResp>();
            NotifyHandler<Json_GetExchanegProductStockResp> onStock = r => stocks.Add(r);
            NotifyHandler<Json_GetExchanegRecordResp> onRecords = r => records.Add(r);
            BaseController.AddNotifyHandler(NotifyType.GET_EXCHANGE_ITEM_STOCK, onStock);
            BaseController.AddNotifyHandler(NotifyType.GET_EXCHANGE_RECORD, onRecords);
            try
            {
                // CouponExchangeItemDetailView asks a phone fee's stock with its type and id.
                Assert.True(exchange.DoTask(TaskType.GET_EXCHANGE_ITEM_STOCK, EM_ExchangeType.PhoneFee, 2));
                RunFramesUntil(() => stocks.Count == 1, "the stock reply");
                Assert.True(stocks[0].Success, stocks[0].ErrorStr);
                // Reply for item 2, with the stock of 5 the fixture set.
                Assert.Equal(2, stocks[0].UniqueId);
                Assert.Equal(5, stocks[0].Count);

                // CouponExchangeRecordView asks for the records when it is shown.
                Assert.True(exchange.DoTask(TaskType.GET_EXCHANGE_RECORD));
                RunFramesUntil(() => records.Count == 1, "the exchange records");
                Assert.True(records[0].Success, records[0].ErrorStr);
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.GET_EXCHANGE_ITEM_STOCK, onStock);
                BaseController.DelNotifyHandler(NotifyType.GET_EXCHANGE_RECORD, onRecords);
            }
            // The record list is kept in ExchangeManager after the reply, so it is read there.
            ExchangeRecordItem delivered = ExchangeManager.Instance.ExchangeRecordItems.Find(r => r.OrderId == 900);
            Assert.NotNull(delivered);
            Assert.Equal(EM_ExchangeRecordStatus.Delivered, delivered.EM_Status);
            Assert.Equal("13800000000", delivered.Mobile);
        }

        [Fact]
        public void Succour_IsRefusedWhileRichAndPaidWhenPoor()
        {
            HallController hall = HallController.Singleton;
            // Started directly here instead of through ControllerOf, so SUCCOUR_RESP replies can
            // reach the handler.
            NetMsgDispatcher.Singleton.OnStart();
            HallUserState state = fixture.Server.HallStateOf(UserId);
            // Saved so the finally block can restore it for other tests.
            long limit = fixture.Server.SuccourLimit;
            long gold = HallLogic.m_selfinfo.Gold;
            List<Json_GetSuccourResp> replies = new List<Json_GetSuccourResp>();
            NotifyHandler<Json_GetSuccourResp> onSuccour = r => replies.Add(r);
            BaseController.AddNotifyHandler(NotifyType.SUCCOUR_RESP, onSuccour);
            try
            {
                // JYHallView's succour button.
                hall.DoTask(TaskType.SUCCOUR);
                RunFramesUntil(() => replies.Count == 1, "the succour reply");
                // With the default limit the player counts as having enough gold, and nothing is
                // paid.
                Assert.Equal(EM_SuccourResp.GoldEnough, replies[0].Result);
                Assert.Equal(gold, HallLogic.m_selfinfo.Gold);

                // The limit is moved to one above the account's purse plus deposit, so the player
                // now falls below it.
                fixture.Server.SuccourLimit = fixture.Account.Money + state.Deposit + 1;
                hall.DoTask(TaskType.SUCCOUR);
                RunFramesUntil(() => replies.Count == 2 && HallLogic.m_selfinfo.Gold != gold, "the relief money");
                Assert.Equal(EM_SuccourResp.Success, replies[1].Result);
                Assert.Equal(fixture.Server.SuccourGold, replies[1].GoldNum);
                // Each paid succour uses up one of the remaining times.
                Assert.Equal(replies[0].LeftTimes - 1, replies[1].LeftTimes);
                Assert.Equal(gold + replies[1].GoldNum, HallLogic.m_selfinfo.Gold);
            }
            finally
            {
                fixture.Server.SuccourLimit = limit;
                BaseController.DelNotifyHandler(NotifyType.SUCCOUR_RESP, onSuccour);
            }
        }

        [Fact]
        public void ShareConfirm_PaysTheRulesRewardOnceADay()
        {
            // Cleared, so the wait can only end on this confirm's answer.
            long gold = HallLogic.m_selfinfo.Gold;
            HallLogic.ShareInfo = null;

            // As PlatformHandle confirms a WeChat share.
            CommModule.SendShareConfirm("wx-open-id", HallFixture.ShareRuleId);
            HallFixture.WaitUntil(() => HallLogic.ShareInfo != null && HallLogic.m_selfinfo.Gold != gold, "the share rule and its reward");
            Assert.Equal(HallFixture.ShareRuleId, HallLogic.ShareInfo.Key);
            Assert.True(HallLogic.ShareInfo.HasReward);
            Assert.Equal(gold + 500, HallLogic.m_selfinfo.Gold);

            // A second confirm on the same day returns the rule with no reward and no award items,
            // and gold stays one award up.
            HallLogic.ShareInfo = null;
            CommModule.SendShareConfirm("wx-open-id", HallFixture.ShareRuleId);
            HallFixture.WaitUntil(() => HallLogic.ShareInfo != null, "the second share's rule");
            Assert.False(HallLogic.ShareInfo.HasReward);
            Assert.Empty(HallLogic.ShareInfo.AwardItems);
            Assert.Equal(gold + 500, HallLogic.m_selfinfo.Gold);
        }

        /// <summary>
        /// Drops PartIdConfig from the engine's, ResourceManager's and HelperConfig's caches, so the
        /// next read loads it from the resources path.
        /// </summary>
        private static void ForgetPartIdConfig()
        {
            // Unloads the engine's cached asset, empties ResourceManager's cache and clears
            // HelperConfig's config, so no cached copy survives.
            Resources.UnloadAsset(Resources.Load<TextAsset>("Config/PartIdConfig"));
            RenbeRio.Singleton<ResourceManager>.Instance.ClearResourceAssetsCache();
            HelperConfig.ClearConfig();
        }

        private static string ProjectConfigs()
        {
            // Walks up from the test's base directory until a folder with
            // 001_RenbeRio/Resources/Config is found.
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, Path.Combine("001_RenbeRio", Path.Combine("Resources", "Config")));
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            // Thrown only when no parent directory holds that folder.
            throw new DirectoryNotFoundException("001_RenbeRio/Resources/Config above " + AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Asks for the activity tabs, as BaseGameConfig.OnLoginSuccess does, from the web service
        /// made on the fixed port that the project's PartIdConfig names, and gives the result.
        /// </summary>
        private static WebResult FetchActivityTabs(Func<int, WebServer> makeServer)
        {
            // Saved so the finally block can restore the engine's resources path.
            string resources = EngineLoop.ResourcesPath;
            WebResult result = null;
            NotifyHandler<WebResult> onResult = r => result = r;
            // Forgotten before the path changes, so the next read of PartIdConfig comes from the
            // project's folder.
            ForgetPartIdConfig();
            // Set to the Resources folder, the parent of the Config folder found above.
            EngineLoop.ResourcesPath = Path.GetDirectoryName(ProjectConfigs());
            try
            {
                // The web server listens on the port from the activity URL that the project's
                // config gives, so the controller's request reaches it.
                using (WebServer web = makeServer(new Uri(UtilPartUrl.WebActivityUrl).Port))
                {
                    web.Start();
                    // Success and failure go to one handler, so either one ends the wait with a
                    // WebResult.
                    BaseController.AddNotifyHandler(NotifyType.ACTIVITY_WEB_RESULT, onResult);
                    BaseController.AddNotifyHandler(NotifyType.ACTIVITY_WEB_FAIL, onResult);

                    ActivityController.Singleton.DoTask(TaskType.GET_ACTIVITY_TAB_INFO);
                    RunFramesUntil(() => result != null, "the activity list");
                }
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.ACTIVITY_WEB_RESULT, onResult);
                BaseController.DelNotifyHandler(NotifyType.ACTIVITY_WEB_FAIL, onResult);
                // Forgotten again, so later tests do not read the project's PartIdConfig from the
                // caches.
                ForgetPartIdConfig();
                EngineLoop.ResourcesPath = resources;
            }
            return result;
        }

        [Fact]
        public void Activities_ComeFromTheWebServiceForTheClientsSort()
        {
            WebResult result = FetchActivityTabs(port =>
            {
                ActivityWebServer web = new ActivityWebServer(port);
                // The client's own sort id. The activity under sort plus "0" belongs to another
                // sort and must be filtered out.
                string sort = UtilPartUrl.SortId.ToString();
                // ImgLink's gameId=20 becomes PartId "20" and a JumpGame activity; Extends1 "hot"
                // becomes the Hot recommendation.
                web.Activities.Add(new WebActivity { ID = "1", ActiveName = "新手场送金币", ImgLink = "jump?gameId=20", ImgUrl = "a1.png", SortId = sort, Extends1 = "hot" });
                web.Activities.Add(new WebActivity { ID = "2", ActiveName = "别的渠道", ImgLink = "jump?keyword=share", ImgUrl = "a2.png", SortId = sort + "0" });
                // The test expects the bracketed part of this title to be dropped from RealTitle,
                // and the numeric NewsId to come back as the string ID "42".
                web.News.Add(new NewsInfo { NewsId = 42, Title = "维护公告（周二）", Content = "周二维护", AddTime = "2026-12-01" });
                return web;
            });

            Assert.True(result.WebStatusIsSuccess, result.ToString());
            ActivityTabInfo activity = Assert.Single(ActivityModel.Singleton.ActivityTabInfos);
            Assert.Equal("新手场送金币", activity.ADName);
            Assert.Equal(EM_ActivityType.JumpGame, activity.ActivityType);
            Assert.Equal("20", activity.PartId);
            Assert.Equal(EM_ActivityRecoType.Hot, activity.ActivityRecoType);
            NewsInfo news = Assert.Single(ActivityModel.Singleton.NewsInfos);
            Assert.Equal("42", news.ID);
            Assert.Equal("维护公告", news.RealTitle);
        }

        [Fact]
        public void News_AreKeptWhenOneHasNoContent()
        {
            WebResult result = FetchActivityTabs(port =>
            {
                ActivityWebServer web = new ActivityWebServer(port);
                // The second news item has no content. Both must be kept, and the second one's
                // Content must stay null.
                web.News.Add(new NewsInfo { NewsId = 42, Title = "维护公告", Content = "周二维护" });
                web.News.Add(new NewsInfo { NewsId = 43, Title = "新版上线" });
                return web;
            });

            Assert.Equal(EM_HttpResult.Success, result.Result);
            Assert.Equal(2, ActivityModel.Singleton.NewsInfos.Count);
            Assert.Null(ActivityModel.Singleton.NewsInfos[1].Content);
        }

        /// <summary>
        /// The activity service's address answering with a page in place of its JSON, as a proxy's
        /// error page would.
        /// </summary>
        private sealed class ErrorPageWebServer : WebServer
        {
            public ErrorPageWebServer(int port)
                : base("web", port)
            {
            }

            protected override string Answer(System.Net.HttpListenerRequest request, string body, System.Net.HttpListenerResponse response)
            {
                // The same HTML page for every request, which the client cannot parse as its JSON.
                return "<html><body>Service Unavailable</body></html>";
            }
        }

        [Fact]
        public void Activities_AnErrorPageInPlaceOfTheListIsReportedAsAParseFailure()
        {
            WebResult result = FetchActivityTabs(port => new ErrorPageWebServer(port));

            // Reported as a parse failure, not as a success or a plain network failure.
            Assert.Equal(EM_HttpResult.ParseRespException, result.Result);
            Assert.False(result.WebStatusIsSuccess);
        }

        /// <summary>
        /// A room banner cell filled with an activity, as its scroll list fills it, shows the
        /// activity's picture (a banner without one opens nothing when tapped).
        /// </summary>
        [Fact]
        public void RoomBanner_ShowsTheActivitysPicture()
        {
            // A unique temporary name, so runs running at once do not share the file.
            string png = Path.Combine(Path.GetTempPath(), "banner-" + Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(png, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            GameObject cell = new GameObject("ActivityItem");
            UnityEngine.UI.Button button = cell.AddComponent<UnityEngine.UI.Button>();
            button.targetGraphic = cell.AddComponent<UnityEngine.UI.Image>();
            // UIActivityItem is internal to the game's scripts.
            cell.AddComponent(typeof(JYScene).Assembly.GetType("UIActivityItem", true));
            // The picture is given as a file URI, so the cell loads it from the temporary file.
            ActivityInfo info = new ActivityInfo { Image = new Uri(png).AbsoluteUri, PartId = "20", Title = "新手场送金币" };
            try
            {
                // RequireReceiver makes the call fail if no component on the cell handles
                // ScrollCellContent.
                cell.SendMessage("ScrollCellContent", info, SendMessageOptions.RequireReceiver);
                // The picture is loaded asynchronously, so frames run until the button's image has
                // a sprite.
                RunFramesUntil(() => button.image.sprite != null, "the banner's picture");
            }
            finally
            {
                // Destroyed immediately and the file deleted, even if the wait timed out.
                UnityEngine.Object.DestroyImmediate(cell);
                File.Delete(png);
            }
        }

        [Fact]
        public void Feedback_ReachesTheServerWithItsSubjectAndPhone()
        {
            // As FeedbackView's submit button sends it.
            CommModule.SendFeedback(EM_FeedbackSubject.Game, "出牌按钮没有反应", "1.0.3", 13800000000L);

            // The server appends received feedback to this list on its own threads.
            List<Json_Req_GameFeedback> feedbacks = fixture.Server.Feedbacks;
            // Counted under a lock, because the server writes to the list while this test reads
            // it.
            HallFixture.WaitUntil(() => { lock (feedbacks) { return feedbacks.Count == 1; } }, "the feedback at the server");
            Json_Req_GameFeedback feedback = feedbacks[0];
            Assert.Equal(UserId, feedback.UserId);
            // The subject is sent as a byte, so the enum is cast to byte before comparing.
            Assert.Equal((byte)EM_FeedbackSubject.Game, feedback.Subject);
            Assert.Equal("出牌按钮没有反应", feedback.Content);
            Assert.Equal("1.0.3", feedback.Version);
            Assert.Equal(13800000000L, feedback.PhoneNumber);
        }
    }
}
