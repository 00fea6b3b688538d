using System.Collections;
using System.Collections.Generic;
using Eldeto.Common;
using GameServer;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The safe box password jobs through SafeBoxController's tasks, as the password views and the
    /// login start them, against the hall stand-in.
    /// </summary>
    public class SafeBoxPasswordTests : IClassFixture<HallFixture>
    {
        /// <summary>
        /// The phone number bound to the account in the reset and state tests.
        /// </summary>
        private const string Phone = "13900000002";

        private readonly HallFixture fixture;
        /// <summary>
        /// The hall's stored data for the logged-in account; tests write it directly to set up a
        /// case and read it back to check what the server did.
        /// </summary>
        private readonly HallUserState state;
        private readonly ModuleController safeBox;

        public SafeBoxPasswordTests(HallFixture fixture)
        {
            this.fixture = fixture;
            NetMsgQueue.Clear();
            state = fixture.Server.HallStateOf(fixture.Account.UserId);
            safeBox = HallTests.ControllerOf("SafeBoxController");
        }

        /// <summary>
        /// Runs the task and the frames until the controller reports on notifyType, and returns the
        /// first report.
        /// </summary>
        private T Report<T>(TaskType task, object obj, NotifyType notifyType)
        {
            List<T> got = new List<T>();
            NotifyHandler<T> onResult = r => got.Add(r);
            // The handler is added before DoTask, so a report raised during the task itself is
            // still collected.
            BaseController.AddNotifyHandler(notifyType, onResult);
            try
            {
                Assert.True(safeBox.DoTask(task, obj));
                HallTests.RunFramesUntil(() => got.Count > 0, notifyType.ToString());
            }
            finally
            {
                // Removed even when an assert throws, so later tests on the same notify type never
                // collect into this list.
                BaseController.DelNotifyHandler(notifyType, onResult);
            }
            return got[0];
        }

        private EM_SAFEBOX_MONEYOP_RESP Draw(string password, long money)
        {
            // The amount goes as text. For example, Draw(sent, 100) asks to take 100 out with the
            // password sent to the phone.
            Hashtable draw = HelperHashTable.Hash(TSafeBox.Key_DrawMoney_Pwd, password, TSafeBox.Key_DrawMoney_Money, money.ToString());
            return Report<TSafeBoxResult>(TaskType.SAFEBOX_DRAW_MONEY, draw, NotifyType.SAFEBOX_DRAW_MONEY).res;
        }

        [Fact]
        public void SetPassword_IsSetOnceAndRefusedWhenOneIsSet()
        {
            // An empty stored password is the hall's state for no password set; the client flag is
            // cleared to match.
            state.SafeboxPassword = "";
            TSingleton<TSafeBox>.Singleton.IsPwdSetted = false;

            // SafeboxPswSetLandView sends the checked field's text; nothing is sent for none.
            Assert.False(safeBox.DoTask(TaskType.SAFEBOX_SET_PSW, string.Empty));
            // A set with a password is sent, and the hall stores it because none was set.
            Assert.True(Report<bool>(TaskType.SAFEBOX_SET_PSW, "b0x123", NotifyType.SAFEBOX_SET_PSW));
            Assert.Equal("b0x123", state.SafeboxPassword);
            Assert.True(TSingleton<TSafeBox>.Singleton.IsPwdSetted);

            // A set carries no old password, so it cannot replace one.
            Assert.False(Report<bool>(TaskType.SAFEBOX_SET_PSW, "other9", NotifyType.SAFEBOX_SET_PSW));
            Assert.Equal("b0x123", state.SafeboxPassword);
        }

        [Fact]
        public void ModifyPassword_NeedsTheOldOne()
        {
            state.SafeboxPassword = HallFixture.SafeboxPassword;
            TSingleton<TSafeBox>.Singleton.IsPwdSetted = true;

            // Old password right, so the change goes through.
            Hashtable change = HelperHashTable.Hash(TSafeBox.Key_ModifyPwd_OldPwd, HallFixture.SafeboxPassword, TSafeBox.Key_ModifyPwd_NewPwd, "n3wb0x");
            Assert.Equal(EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_SUCCESS, Report<EM_SAFEBOX_PSW_STATE>(TaskType.SAFEBOX_MODIFY_PSW, change, NotifyType.SAFEBOX_MODIFY_PSW));
            Assert.Equal("n3wb0x", state.SafeboxPassword);

            // The modify views show their "old password wrong" tip for this answer.
            Hashtable wrong = HelperHashTable.Hash(TSafeBox.Key_ModifyPwd_OldPwd, HallFixture.SafeboxPassword, TSafeBox.Key_ModifyPwd_NewPwd, "other9");
            // After the first change the stored password is "n3wb0x", so sending the fixture's
            // original as the old one is refused and nothing changes.
            Assert.Equal(EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_FAIL_OLD, Report<EM_SAFEBOX_PSW_STATE>(TaskType.SAFEBOX_MODIFY_PSW, wrong, NotifyType.SAFEBOX_MODIFY_PSW));
            Assert.Equal("n3wb0x", state.SafeboxPassword);
        }

        [Fact]
        public void ResetPassword_SendsANewOneToTheBoundPhoneOnly()
        {
            state.SafeboxPassword = HallFixture.SafeboxPassword;
            state.Mobile = "";
            // Two draws follow: the refused one must leave the deposit alone, so 300 minus one 100
            // gives the 200 checked at the end.
            state.Deposit = 300;

            // No phone is bound, so the reset fails and the stored password stays as it was.
            Assert.Equal(EM_SAFEBOX_RSTPSW_RESULT.FAIL_MSG, Report<EM_SAFEBOX_RSTPSW_RESULT>(TaskType.SAFEBOX_RESET_PSW, null, NotifyType.SAFEBOX_RESET_PSW));
            Assert.Equal(HallFixture.SafeboxPassword, state.SafeboxPassword);

            state.Mobile = Phone;
            Assert.Equal(EM_SAFEBOX_RSTPSW_RESULT.SUCCESS, Report<EM_SAFEBOX_RSTPSW_RESULT>(TaskType.SAFEBOX_RESET_PSW, null, NotifyType.SAFEBOX_RESET_PSW));
            string sent = state.SafeboxPassword;
            // The reset replaces the stored password with a new one of six characters.
            Assert.Equal(6, sent.Length);

            // The draw checks the password: the old one is refused, the one sent to the phone draws.
            Assert.Equal(EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_FAIL_PASSWORD, Draw(HallFixture.SafeboxPassword, 100));
            Assert.Equal(EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_SUCCESS, Draw(sent, 100));
            Assert.Equal(200, state.Deposit);
        }

        [Fact]
        public void RequestState_TellsTheClientAPasswordIsSet()
        {
            state.SafeboxPassword = HallFixture.SafeboxPassword;
            state.Mobile = Phone;
            // As after a login: the client knows of no password until the state comes.
            TSingleton<TSafeBox>.Singleton.IsPwdSetted = false;

            Assert.True(safeBox.DoTask(TaskType.SAFEBOX_REQ_STATE));
            HallTests.RunFramesUntil(() => TSingleton<TSafeBox>.Singleton.IsPwdSetted, "the safe box state");
            // The state answer also brings the bound phone into HallLogic.MobileNumber.
            Assert.Equal(Phone, HallLogic.MobileNumber);
        }

        [Fact]
        public void AutoSaveWhenQuit_BringsTheAccountsAutoSaveSettings()
        {
            state.AutoSaveBank = true;
            // The hall has auto-save on while the client's copy is off, so the flags checked below
            // come from the answer and not from what was there before.
            HallLogic.m_selfinfo.IsAutoSaveBank = 0;

            WPServer_AutoSave_Resp resp = Report<WPServer_AutoSave_Resp>(TaskType.SAFEBOX_AUTO_SAVE_MONEY_WHEN_QUIT, true, NotifyType.AUTO_SAVE);
            // ResultInfo is shown as the failure message if the answer is not a success.
            Assert.True(resp.Success, resp.ResultInfo);
            Assert.Equal((uint)WPServer_AutoSave_Req.FLAG.EXIT_CLASS_BOKING_BOX, resp.dwFlag);
            Assert.True(TSingleton<TSafeBox>.Singleton.IsAutoSave);
        }
    }
}
