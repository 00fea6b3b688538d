/*
 * Runs password change, password retrieval, phone binding and account-name checks through
 * controller tasks, the way the views start them. Each test checks the reported ControllerResult
 * and also the account or HallUserState on the server. Passwords reaches PasswordController by
 * reflection and starts the net-message dispatcher. TaskObject builds internal task objects
 * through their static InitWithParams. Report runs one task and pumps frames until its
 * notification arrives. Tests in a class share one HallFixture, so a password changed by one test
 * stays changed, and every test reads the current password from the fixture.
 * HallPasswordOfflineTests clears the client's user data first, so retrieval reports on the
 * by-account notification, and then logs in with the reset password.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Eldeto.Common;
using GameServer;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The account-security jobs through the controllers' tasks, as the password, bind-phone and
    /// register views start them, against the hall stand-in.
    /// </summary>
    public class HallPasswordTests : IClassFixture<HallFixture>
    {
        /// <summary>
        /// An 11-digit number starting with 1, which PhoneNumber_ also uses as the valid case.
        /// </summary>
        private const string Phone = "13900000001";

        private readonly HallFixture fixture;

        public HallPasswordTests(HallFixture fixture)
        {
            this.fixture = fixture;
            NetMsgQueue.Clear();
        }

        /// <summary>
        /// PasswordController's Singleton, as its views take it (it is internal to 001), with the net
        /// message dispatcher started as JYInitController starts it.
        /// </summary>
        internal static BaseController Passwords()
        {
            // throwOnError true, so a renamed or missing type fails here with a clear exception
            // instead of a null.
            Type type = typeof(HallController).Assembly.GetType("RenbeRio.Modules.PasswordController", true);
            StartDispatcher();
            // Singleton is a static field, so GetValue takes null as its target.
            return (BaseController)type.GetField("Singleton").GetValue(null);
        }

        internal static void StartDispatcher()
        {
            // The message handlers are set up before the dispatcher is started.
            BaseNetMsgHandler.Init();
            // A new dispatcher object is made only when none exists, so repeated calls reuse the
            // one already running.
            if (NetMsgDispatcher.Singleton == null)
            {
                // An engine reset in an earlier test ended the one made then.
                new GameObject("Messenger").AddComponent<NetMsgDispatcher>();
            }
            // Called every time, whether the dispatcher was just made or already existed.
            NetMsgDispatcher.Singleton.OnStart();
        }

        /// <summary>
        /// Fills the shared task object of one of 001's internal TSingleton types, as its view does.
        /// </summary>
        internal static object TaskObject(string name, params object[] args)
        {
            Type type = typeof(HallController).Assembly.GetType("RenbeRio.Modules." + name, true);
            // InitWithParams is static, so it is invoked with a null target. The argument count
            // and types must match its parameters, or Invoke throws.
            return type.GetMethod("InitWithParams").Invoke(null, args);
        }

        /// <summary>
        /// Runs the task and the frames until the controller reports on notifyType, and returns the
        /// report as it stood then.
        /// </summary>
        internal static ControllerResult Report(BaseController controller, TaskType task, object obj, NotifyType notifyType)
        {
            ControllerResult got = null;
            // Copies the three fields during the notification, whatever later happens to the
            // object the controller passed in.
            NotifyHandler<ControllerResult> onResult = r => got = new ControllerResult { Success = r.Success, FailInfo = r.FailInfo, UserId = r.UserId };
            BaseController.AddNotifyHandler(notifyType, onResult);
            try
            {
                controller.DoTask(task, obj);
                // Throws if the wait gives up, so a test never gets null from Report.
                HallTests.RunFramesUntil(() => got != null, notifyType.ToString());
            }
            finally
            {
                BaseController.DelNotifyHandler(notifyType, onResult);
            }
            return got;
        }

        private static string WrongCode(string code)
        {
            // Changes only the first character, so the length is kept and the code always differs.
            // For example, "4821" becomes "9821" and "9821" becomes "0821". An empty code would
            // throw.
            return (code[0] == '9' ? "0" : "9") + code.Substring(1);
        }

        [Fact]
        public void ChangePassword_IsAcceptedThenRefusedForAWrongOldPassword()
        {
            BaseController passwords = HallPasswordTests.Passwords();
            string old = fixture.Account.Password;

            // The current password goes along as the old one, so this change is expected to be
            // accepted.
            object change = TModifyUserInfo.InitWithParams(string.Empty, string.Empty, "n3wPass", old, TModifyUserInfo.ModifyOption.Password);
            ControllerResult accepted = Report(passwords, TaskType.MODIFYPASSWORD, change, NotifyType.MODIFY_PASSWORD_RESULT);
            Assert.True(accepted.Success, accepted.FailInfo);
            Assert.Equal("n3wPass", fixture.Account.Password);

            // The old password stays the original, which is no longer the account's, so the server
            // must refuse this change.
            change = TModifyUserInfo.InitWithParams(string.Empty, string.Empty, "other1", old, TModifyUserInfo.ModifyOption.Password);
            ControllerResult refused = Report(passwords, TaskType.MODIFYPASSWORD, change, NotifyType.MODIFY_PASSWORD_RESULT);
            Assert.False(refused.Success);
            Assert.False(string.IsNullOrEmpty(refused.FailInfo));
            // The refusal leaves the password set by the accepted change.
            Assert.Equal("n3wPass", fixture.Account.Password);
        }

        [Fact]
        public void RetrievePassword_ResetsWithTheCodeSentToTheBoundPhoneOnly()
        {
            BaseController passwords = HallPasswordTests.Passwords();
            // The phone is bound on the server first, since the code is sent only to the bound
            // phone.
            fixture.Server.HallStateOf(fixture.Account.UserId).Mobile = Phone;
            string old = fixture.Account.Password;

            object phone = TaskObject("TRetrievePassword1", fixture.Account.Name, Phone);
            ControllerResult sent = Report(passwords, TaskType.FETCH_AUTHENTICATION_CODE, phone, NotifyType.FETCH_AUTHENTICATIONCODE_RESULT);
            Assert.True(sent.Success, sent.FailInfo);
            // The server reports whose account the phone belongs to.
            Assert.Equal(fixture.Account.UserId, sent.UserId);
            // The code the server recorded for this user and phone, which the reset must quote.
            string code = fixture.Server.CheckCodeSentTo(fixture.Account.UserId, Phone);
            Assert.NotNull(code);

            // The wrong code must be refused and must leave the password alone.
            object wrong = TaskObject("TRetrievePassword2", WrongCode(code), "r3setPass");
            ControllerResult refused = Report(passwords, TaskType.RETRIEVEPASSWORD, wrong, NotifyType.RETRIEVE_PASSWORD_RESULT);
            Assert.False(refused.Success);
            Assert.False(string.IsNullOrEmpty(refused.FailInfo));
            Assert.Equal(old, fixture.Account.Password);

            object reset = TaskObject("TRetrievePassword2", code, "r3setPass");
            ControllerResult accepted = Report(passwords, TaskType.RETRIEVEPASSWORD, reset, NotifyType.RETRIEVE_PASSWORD_RESULT);
            Assert.True(accepted.Success, accepted.FailInfo);
            Assert.Equal("r3setPass", fixture.Account.Password);

            // The code is used up.
            ControllerResult again = Report(passwords, TaskType.RETRIEVEPASSWORD, TaskObject("TRetrievePassword2", code, "an0ther"), NotifyType.RETRIEVE_PASSWORD_RESULT);
            // A used code cannot reset again, so the password stays at the first reset.
            Assert.False(again.Success);
            Assert.Equal("r3setPass", fixture.Account.Password);
        }

        [Fact]
        public void BindMobilePhone_NeedsThePasswordAndTheCodeSentToThePhone()
        {
            BaseController passwords = HallPasswordTests.Passwords();
            HallUserState state = fixture.Server.HallStateOf(fixture.Account.UserId);
            // Clears the binding so both the refusal and the bind can be checked against the
            // server field.
            state.Mobile = "";
            const string newPhone = "13700000002";

            // The bind view asks for a code with the bare number.
            ControllerResult sent = Report(passwords, TaskType.FETCH_AUTHENTICATION_CODE, newPhone, NotifyType.FETCH_AUTHENTICATIONCODE_RESULT);
            Assert.True(sent.Success, sent.FailInfo);
            // The code the server recorded for the new number, used with both the wrong and the
            // right password.
            string code = fixture.Server.CheckCodeSentTo(fixture.Account.UserId, newPhone);

            // The right code with the wrong password must not bind.
            TBindMobilePhone wrongPassword = TBindMobilePhone.InitWithParams("not-it", newPhone, code);
            ControllerResult refused = Report(passwords, TaskType.BINDMOBILEPHONE, wrongPassword, NotifyType.BIND_MOBILEPHONE_RESULT);
            Assert.False(refused.Success);
            Assert.Equal("", state.Mobile);

            // The same code is reused after the refusal, so the failed attempt must have left it
            // valid.
            TBindMobilePhone bind = TBindMobilePhone.InitWithParams(fixture.Account.Password, newPhone, code);
            ControllerResult bound = Report(passwords, TaskType.BINDMOBILEPHONE, bind, NotifyType.BIND_MOBILEPHONE_RESULT);
            Assert.True(bound.Success, bound.FailInfo);
            Assert.Equal(newPhone, state.Mobile);
            // The client's own info shows the bound number as well.
            Assert.Equal(newPhone, PermanentModel.SelfInfo.BindMobieNum);
        }

        [Fact]
        public void Countdowns_BegunAfterOneEndedByItsOwnKill_EachEnd()
        {
            // As JYBindPhoneView's resend countdown ends: its end (UpdateUI) kills its own flag.
            bool firstEnded = false;
            // Zero length, so it ends on the next frames. Its end callback kills the same flag it
            // runs under.
            HelperCountdown.Begin(0, "Time", null, null, () => { firstEnded = true; HelperCountdown.KillByFlag("Time"); });
            HallTests.RunFramesUntil(() => firstEnded, "the first countdown's end");

            List<string> ended = new List<string>();
            // A new countdown under the flag that was just killed, started next to a second flag.
            // Both ends must fire, and the last argument gives the wait 2000.
            HelperCountdown.Begin(0, "Time", null, null, () => ended.Add("Time"));
            HelperCountdown.Begin(0, "NetTip", null, null, () => ended.Add("NetTip"));
            HallTests.RunFramesUntil(() => ended.Count == 2, "both countdowns' ends", 2000);
        }

        [Fact]
        public void BindPhoneView_CodeRequestThenConfirmBindsThePhone()
        {
            HallUserState state = fixture.Server.HallStateOf(fixture.Account.UserId);
            state.Mobile = "";
            const string newPhone = "13600000003";
            // Started directly because no PasswordController is involved here.
            StartDispatcher();
            List<WPServer_Bind_Mobile_Resp> replies = new List<WPServer_Bind_Mobile_Resp>();
            NotifyHandler<WPServer_Bind_Mobile_Resp> onBind = r => replies.Add(r);
            BaseController.AddNotifyHandler(NotifyType.BIND_PHONE, onBind);
            try
            {
                // The view's controller, which hands every bind reply on as BIND_PHONE.
                ModuleController controller = JYBindPhoneController.Singleton;

                // JYBindPhoneView's get-code button (67) and its confirm button (130).
                CommModule.SendBindMobileReq(newPhone, string.Empty, string.Empty, (EM_BIND_TYPE)67);
                // Collected through the JYBindPhoneController's BIND_PHONE notification.
                HallTests.RunFramesUntil(() => replies.Count == 1, "the code reply");
                Assert.True(replies[0].Success, replies[0].ResultInfo);
                // The reply's op bits show a code request without a bind, and the server mobile
                // stays empty.
                Assert.NotEqual(0, replies[0].byOP & (byte)EM_BIND_TYPE.enGetVerifyCode);
                Assert.Equal(0, replies[0].byOP & (byte)EM_BIND_TYPE.enBind);
                Assert.Equal("", state.Mobile);

                string code = fixture.Server.CheckCodeSentTo(fixture.Account.UserId, newPhone);
                // A wrong code sent with the confirm must be refused and must leave the mobile
                // unbound.
                CommModule.SendBindMobileReq(newPhone, string.Empty, WrongCode(code), (EM_BIND_TYPE)130);
                HallTests.RunFramesUntil(() => replies.Count == 2, "the refused confirm");
                Assert.False(replies[1].Success);
                Assert.Equal("", state.Mobile);

                CommModule.SendBindMobileReq(newPhone, string.Empty, code, (EM_BIND_TYPE)130);
                HallTests.RunFramesUntil(() => replies.Count == 3, "the confirm reply");
                Assert.True(replies[2].Success, replies[2].ResultInfo);
                // The accepted confirm sets the bind bit in its op and stores the number on the
                // server.
                Assert.NotEqual(0, replies[2].byOP & (byte)EM_BIND_TYPE.enBind);
                Assert.Equal(newPhone, state.Mobile);
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.BIND_PHONE, onBind);
            }
        }

        [Fact]
        public void PhoneNumber_IsElevenDigitsFromAOneAndNoMore()
        {
            // The register view's phone field, the match sign-up and the exchange forms check a number so.
            UserInputValidator.PhoneNumberErrorCode code;
            // Eleven digits pass. Twelve digits fail with the format error code.
            Assert.True(UserInputValidator.ValidatePhoneNumber(Phone, out code));
            Assert.False(UserInputValidator.ValidatePhoneNumber(Phone + "2", out code));
            Assert.Equal(UserInputValidator.PhoneNumberErrorCode.PhoneNumberFormatIncorrect, code);
        }

        /// <summary>
        /// Starts the dispatcher and collects each VERIFY_ACCOUNT_RESULT; the caller removes onResult.
        /// </summary>
        private List<ControllerResult> ListenForVerifyResults(out NotifyHandler<ControllerResult> onResult)
        {
            StartDispatcher();
            List<ControllerResult> results = new List<ControllerResult>();
            // Only Success and FailInfo are copied, at the moment the result is reported.
            onResult = r => results.Add(new ControllerResult { Success = r.Success, FailInfo = r.FailInfo });
            BaseController.AddNotifyHandler(NotifyType.VERIFY_ACCOUNT_RESULT, onResult);
            return results;
        }

        [Fact]
        public void VerifyAccount_ATakenNameIsRefusedAndAFreeOneAccepted()
        {
            VerifyAccountController verify = VerifyAccountController.Singleton;
            NotifyHandler<ControllerResult> onResult;
            List<ControllerResult> results = ListenForVerifyResults(out onResult);
            try
            {
                // The register view's account field: a local check, then the server's.
                verify.DoTask(TaskType.VERIFY_ACCOUNT, fixture.Account.Name);
                // A name that passes the local check gives two results, the local one first, so
                // results[1] is the server's answer.
                HallTests.RunFramesUntil(() => results.Count == 2, "the server's answer for a taken name");
                Assert.False(results[1].Success);
                // The controller also keeps the server's answer per name, which
                // AccountVerificationResult reads back.
                Assert.False(verify.AccountVerificationResult(fixture.Account.Name));

                // The controller sends at most one request a second.
                Thread.Sleep(1100);
                // Sent after the pause, so it is not held back by the request for the taken name.
                verify.DoTask(TaskType.VERIFY_ACCOUNT, "freshname7");
                // Four results in total: two for the taken name and two for this one.
                HallTests.RunFramesUntil(() => results.Count == 4, "the server's answer for a free name");
                Assert.True(results[3].Success, results[3].FailInfo);
                Assert.True(verify.AccountVerificationResult("freshname7"));

                // A blank name is refused here.
                verify.DoTask(TaskType.VERIFY_ACCOUNT, "  ");
                // No frames are run, so the blank name's single result comes from the local check
                // alone. That makes 2 + 2 + 1 = 5.
                Assert.Equal(5, results.Count);
                Assert.False(results[4].Success);
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.VERIFY_ACCOUNT_RESULT, onResult);
            }
        }

        [Fact]
        public void VerifyAccount_ANameTypedWithinTheSecondIsCheckedOnceItIsOver()
        {
            VerifyAccountController verify = VerifyAccountController.Singleton;
            NotifyHandler<ControllerResult> onResult;
            List<ControllerResult> results = ListenForVerifyResults(out onResult);
            try
            {
                // A taken name goes to the server; the free one typed next, within the second,
                // is sent once the second is over.
                Thread.Sleep(1100);
                // The pause above ensures no earlier request falls within the same second, so the
                // taken name goes to the server at once.
                verify.DoTask(TaskType.VERIFY_ACCOUNT, fixture.Account.Name);
                // Typed within the same second, so its server check is held until the second is
                // over.
                verify.DoTask(TaskType.VERIFY_ACCOUNT, "freshname8");
                // Both local results arrive first, so indices 2 and 3 hold the server answers for
                // the taken and then the free name.
                HallTests.RunFramesUntil(() => results.Count == 4, "the server's answer for the free name");
                Assert.False(results[2].Success);
                Assert.True(results[3].Success, results[3].FailInfo);
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.VERIFY_ACCOUNT_RESULT, onResult);
            }
        }
    }

    /// <summary>
    /// Before login the code and the reset go to the register server (here the same stand-in).
    /// </summary>
    public class HallPasswordOfflineTests : IClassFixture<HallFixture>
    {
        /// <summary>
        /// The number bound on the server for this offline retrieval.
        /// </summary>
        private const string Phone = "13500000004";

        private readonly HallFixture fixture;

        public HallPasswordOfflineTests(HallFixture fixture)
        {
            this.fixture = fixture;
            NetMsgQueue.Clear();
        }

        [Fact]
        public void RetrievePassword_BeforeLoginGoesThroughTheRegisterServerAndTheNewPasswordLogsIn()
        {
            BaseController passwords = HallPasswordTests.Passwords();
            fixture.Server.HallStateOf(fixture.Account.UserId).Mobile = Phone;
            // With the client's user data cleared, the controller reports on
            // FETCH_AUTHENTICATIONCODE_BYACCOUNT_RESULT, which the Report calls below listen on.
            HallLogic.ClearUserData();

            // A number other than the bound one: it must be refused, and no code may be recorded
            // for it.
            object otherPhone = HallPasswordTests.TaskObject("TRetrievePassword1", fixture.Account.Name, "13500000009");
            ControllerResult refused = HallPasswordTests.Report(passwords, TaskType.FETCH_AUTHENTICATION_CODE, otherPhone, NotifyType.FETCH_AUTHENTICATIONCODE_BYACCOUNT_RESULT);
            Assert.False(refused.Success);
            Assert.Null(fixture.Server.CheckCodeSentTo(fixture.Account.UserId, "13500000009"));

            object phone = HallPasswordTests.TaskObject("TRetrievePassword1", fixture.Account.Name, Phone);
            ControllerResult sent = HallPasswordTests.Report(passwords, TaskType.FETCH_AUTHENTICATION_CODE, phone, NotifyType.FETCH_AUTHENTICATIONCODE_BYACCOUNT_RESULT);
            Assert.True(sent.Success, sent.FailInfo);
            // Even before login, the reply names the account's user id.
            Assert.Equal(fixture.Account.UserId, sent.UserId);

            // The code for the bound number, which then resets the password.
            string code = fixture.Server.CheckCodeSentTo(fixture.Account.UserId, Phone);
            object reset = HallPasswordTests.TaskObject("TRetrievePassword2", code, "0ffl1ne");
            ControllerResult accepted = HallPasswordTests.Report(passwords, TaskType.RETRIEVEPASSWORD, reset, NotifyType.RETRIEVE_PASSWORD_RESULT);
            Assert.True(accepted.Success, accepted.FailInfo);
            Assert.Equal("0ffl1ne", fixture.Account.Password);

            // Clears queued messages so WaitFor returns this login's result.
            NetMsgQueue.Clear();
            CommModule.Login(CommonLoginTests.NameLogin(fixture.Account.Name, "0ffl1ne"));
            // The login uses the password the reset just set, so success shows the reset took
            // effect on the server.
            SCMLoginResult login = HallFixture.WaitFor<SCMLoginResult>(30000);
            Assert.True(login.Success, login.ToString());
        }
    }
}
