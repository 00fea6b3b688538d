using System;
using System.Diagnostics;
using System.Threading;
using Eldeto.Common;
using GameServer;
using Xunit;

// CommModule, HallModule and NetMsgQueue are process-wide singletons holding one hall connection,
// so test classes that log in must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenbeRio.Tests
{
    /// <summary>
    /// A hall stand-in holding one account with a safe box password, a mail and two rooms, and a
    /// client logged in to it the way 001's login does.
    /// </summary>
    public sealed class HallFixture : IDisposable
    {
        public const string SafeboxPassword = "654321";
        public const ushort GameId = 20;
        public const ushort RichGameId = 21;

        public readonly HallAccount Account = new HallAccount("bob", "pa55word", 800456u, "Bob", 5000);
        public readonly HallServer Server;

        public HallFixture()
        {
            Server = new HallServer(new[] { Account });
            Server.Rooms.Add(new HallRoom(101, GameId, "新手场", 1000));
            Server.Rooms.Add(new HallRoom(201, RichGameId, "富豪场", 100000));
            HallUserState state = Server.HallStateOf(Account.UserId);
            state.SafeboxPassword = SafeboxPassword;
            state.Mails.Add(Mail(1, "欢迎", 100));
            state.Mails.Add(Mail(2, "签到奖励", 1000));
            Server.Start();

            NetMsgHelper.Init();
            NetMsgQueue queue = NetMsgQueue.Singleton;
            CommModule.SetSvrIpPort("127.0.0.1", Server.Port, "127.0.0.1", Server.Port, 20160701u);
            Pub.SetProxyIpPort("127.0.0.1", Server.Port);

            NetMsgQueue.Clear();
            CommModule.Login(new LoginInfo
            {
                LoginAccountType = EM_LoginAccountType.Name,
                LoginWithCodeType = EM_LoginWithCodeType.WithoutCode,
                UserName = Account.Name,
                Password = Account.Password,
                PasswordMd5 = "",
                LoginCode = "",
            });
            SCMLoginResult result = WaitFor<SCMLoginResult>(30000);
            if (!result.Success)
            {
                throw new InvalidOperationException("login to the hall stand-in failed: " + result);
            }
        }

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
        /// Takes UI messages off NetMsgQueue until one of type T arrives.
        /// </summary>
        public static T WaitFor<T>(int timeoutMs = 10000) where T : class
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < timeoutMs)
            {
                while (NetMsgQueue.Count > 0)
                {
                    MsgItem item = NetMsgQueue.Next;
                    T msg = item == null ? null : item.msg as T;
                    if (msg != null)
                    {
                        return msg;
                    }
                }
                Thread.Sleep(20);
            }
            throw new TimeoutException("no " + typeof(T).Name + " within " + timeoutMs + " ms");
        }

        /// <summary>
        /// Waits until the condition holds, for what 003 keeps outside the UI queue.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, string what, int timeoutMs = 10000)
        {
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
            CommModule.Disconnect();
            Server.Stop();
        }
    }

    public class HallTests : IClassFixture<HallFixture>
    {
        private readonly HallFixture fixture;

        public HallTests(HallFixture fixture)
        {
            this.fixture = fixture;
            NetMsgQueue.Clear();
        }

        private uint UserId
        {
            get { return fixture.Account.UserId; }
        }

        [Fact]
        public void SafeBox_DepositThenDraw_MovesMoneyBetweenPurseAndBox()
        {
            // In the hall, not at a table: the purse shown is the hall gold.
            HallLogic.IsInGame = false;
            HallUserState state = fixture.Server.HallStateOf(UserId);
            int purse = fixture.Account.Money;
            long deposit = state.Deposit;
            long gold = HallLogic.m_selfinfo.Gold;
            long bank = HallLogic.m_selfinfo.eBankMoney;

            CommModule.SendSafeboxMoneyReq(UserId, EM_SAFEBOX_OP.SAVE, 2000);
            WPServer2_SafeboxMoney_Resp saved = HallFixture.WaitFor<WPServer2_SafeboxMoney_Resp>();

            Assert.True(saved.Success, saved.ToString());
            Assert.Equal(EM_SAFEBOX_MONEYOP_RESP.BANK_SAVEMONEY_SUCCESS, saved.SafeboxOPResp);
            Assert.Equal(purse - 2000, fixture.Account.Money);
            Assert.Equal(deposit + 2000, state.Deposit);
            Assert.Equal(gold - 2000, HallLogic.m_selfinfo.Gold);
            Assert.Equal(bank + 2000, HallLogic.m_selfinfo.eBankMoney);

            CommModule.SendSafeboxMoneyReq(UserId, EM_SAFEBOX_OP.DRAW, 500, HallFixture.SafeboxPassword);
            WPServer2_SafeboxMoney_Resp drawn = HallFixture.WaitFor<WPServer2_SafeboxMoney_Resp>();

            Assert.True(drawn.Success, drawn.ToString());
            Assert.Equal(EM_SAFEBOX_OP.DRAW, drawn.SafeboxOP);
            Assert.Equal(purse - 1500, fixture.Account.Money);
            Assert.Equal(deposit + 1500, state.Deposit);
            Assert.Equal(gold - 1500, HallLogic.m_selfinfo.Gold);
            Assert.Equal(bank + 1500, HallLogic.m_selfinfo.eBankMoney);
        }

        [Fact]
        public void SafeBox_DrawBeyondDeposit_IsRefusedAndNothingMoves()
        {
            HallLogic.IsInGame = false;
            HallUserState state = fixture.Server.HallStateOf(UserId);
            int purse = fixture.Account.Money;
            long deposit = state.Deposit;
            long gold = HallLogic.m_selfinfo.Gold;

            CommModule.SendSafeboxMoneyReq(UserId, EM_SAFEBOX_OP.DRAW, deposit + 1, HallFixture.SafeboxPassword);
            WPServer2_SafeboxMoney_Resp refused = HallFixture.WaitFor<WPServer2_SafeboxMoney_Resp>();

            Assert.False(refused.Success);
            Assert.Equal(EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_FAIL_MONEY_L, refused.SafeboxOPResp);
            Assert.Equal(purse, fixture.Account.Money);
            Assert.Equal(deposit, state.Deposit);
            Assert.Equal(gold, HallLogic.m_selfinfo.Gold);
        }

        [Fact]
        public void Rename_IsAcceptedThenRefusedForAnEmptyName()
        {
            // UserInfoController's MODIFY_NICKNAME sends the second-version modify request.
            CommModule.ModifyInfo(UserId, 0, string.Empty, "Bobby", string.Empty, string.Empty, false);
            WPServer_Modify_Info_Resp accepted = HallFixture.WaitFor<WPServer_Modify_Info_Resp>();

            Assert.True(accepted.Success, accepted.ToString());
            Assert.True(accepted.IsStepNickname);
            Assert.Equal("Bobby", fixture.Account.NickName);
            HallFixture.WaitUntil(() => HallLogic.m_selfinfo.Nickname == "Bobby", "the new nickname in HallLogic");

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
            CommModule.SendGetMailListReq();

            HallFixture.WaitUntil(() => MailDataManager.Instance.MailItems != null && MailDataManager.Instance.MailItems.Count == 2,
                "two mails in MailDataManager");
            Assert.Contains(MailDataManager.Instance.MailItems, m => m.Id == 1 && m.Title == "欢迎");
            Assert.Contains(MailDataManager.Instance.MailItems, m => m.Id == 2 && m.Title == "签到奖励");
        }

        [Fact]
        public void SignIn_MarksTodaySignedAndPaysTheDaysAward()
        {
            HallUserState state = fixture.Server.HallStateOf(UserId);
            int purse = fixture.Account.Money;

            CommModule.SendSignReq();
            HallFixture.WaitUntil(() => SignDataManager.Instance.signItems != null && SignDataManager.Instance.signItems.Count == 7,
                "the seven-day sign list");
            SignDataManager.SignItem today = SignDataManager.Instance.signItems.Find(i => i.isSign == 1);
            Assert.NotNull(today);

            CommModule.SendSignInReq(today.awardId);
            HallFixture.WaitUntil(() => today.isSign == 3, "today marked signed");

            Assert.True(state.SignedToday);
            Assert.Equal(today.dayFlag, state.SignedDays);
            Assert.Equal(purse + today.dayFlag * 1000, fixture.Account.Money);
        }

        [Fact]
        public void EnterRoom_SeatsThePlayerOrReportsTooLittleMoney()
        {
            // As HallController does for a room of the hall's list.
            CommModule.EnterRoom(101, HallFixture.GameId);
            WPServer_EnterRoomResp entered = HallFixture.WaitFor<WPServer_EnterRoomResp>();

            Assert.True(entered.Success, entered.RetInfo);
            Assert.Equal(101, entered.ServerId);
            Assert.Equal(1, entered.roomID);
            Assert.Equal(1, entered.roomStation);
            Assert.Equal(fixture.Account.Money, entered.eMoney);
            HallFixture.WaitUntil(() => HallLogic.IsInGame, "HallLogic in game");
            Assert.Equal(101, (int)HallLogic.curr_serverId);

            CommModule.EnterRoom(201, HallFixture.RichGameId);
            WPServer_EnterRoomResp refused = HallFixture.WaitFor<WPServer_EnterRoomResp>();

            Assert.False(refused.Success);
            Assert.Contains("金币不足", refused.RetInfo);
        }
    }
}
