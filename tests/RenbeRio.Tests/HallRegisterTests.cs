/*
 * Registers accounts through both of CommModule's registration calls and reads each result off the
 * static NetMsgQueue. Every registration is then checked by logging in with the new name and
 * password. Registering a name that is already taken must be refused. WaitForRegisterResult polls
 * the queue for up to 30 seconds and keeps every message taken before the result in the caller's
 * list, so the raw reply's ids can be inspected. Each test clears the queue before each step whose
 * reply it waits for, so an older reply cannot answer a newer request.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Eldeto.Common;
using GameServer;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// Account registration before login: 003's CommModule registration tasks against the
    /// register server (here the same stand-in), then a login with the new account.
    /// </summary>
    public class HallRegisterTests : IClassFixture<HallFixture>
    {
        private readonly HallFixture fixture;

        public HallRegisterTests(HallFixture fixture)
        {
            this.fixture = fixture;
            NetMsgQueue.Clear();
        }

        /// <summary>
        /// Takes UI messages off NetMsgQueue until the registration result, keeping the ones
        /// before it.
        /// </summary>
        private static SCMRegisterResult WaitForRegisterResult(List<MsgItem> before)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // The queue is drained fully on each pass, then the loop sleeps 20 ms. Waiting stops
            // after 30000 ms.
            while (sw.ElapsedMilliseconds < 30000)
            {
                while (NetMsgQueue.Count > 0)
                {
                    MsgItem item = NetMsgQueue.Next;
                    // Null items and all other messages fall through to the list, so the caller
                    // sees everything that arrived before the result.
                    if (item != null && item.msg is SCMRegisterResult)
                    {
                        return (SCMRegisterResult)item.msg;
                    }
                    before.Add(item);
                }
                Thread.Sleep(20);
            }
            throw new TimeoutException("no SCMRegisterResult");
        }

        private static SCMLoginResult LogIn(string name, string password)
        {
            // Cleared first, so an SCMLoginResult left by an earlier login cannot be taken as this
            // one's reply.
            NetMsgQueue.Clear();
            CommModule.Login(CommonLoginTests.NameLogin(name, password));
            return HallFixture.WaitFor<SCMLoginResult>(30000);
        }

        [Fact]
        public void RegisterMachineNumber_MakesAnAccountThatLogsInAndRefusesATakenName()
        {
            List<MsgItem> before = new List<MsgItem>();
            CommModule.RegisterMachineNumber("1.0.0", "javgame", "carol7", "Carol", "c4rolPass", "mac-0001", 3);
            SCMRegisterResult made = WaitForRegisterResult(before);
            Assert.True(made.Success, made.FailInfo);
            Assert.Equal("carol7", made.ResData.LoginName);
            Assert.NotEqual(0u, made.ResData.UserId);
            // The reply carries the MD5 of the plain password given, not the password itself.
            Assert.Equal(MD5Helper.GetMD5Str("c4rolPass"), made.ResData.PswMD5);
            // The reply reaches the UI under the id 001's handler is registered at.
            MsgItem reply = before.Find(m => m.msg is WRServer_Reg_Resp);
            Assert.NotNull(reply);
            Assert.Equal((byte)Define.enMainMsg.MS_MSG_WPM_CONN, reply.idMain);
            Assert.Equal((byte)Define.enSubMsg.MS_MSG_WRM_ID_REG_RESP, reply.idSub);

            SCMLoginResult login = LogIn("carol7", "c4rolPass");
            Assert.True(login.Success, login.ToString());
            // The account the login opened must be the one the registration made, matched by user
            // id.
            Assert.Equal(made.ResData.UserId, login.UserData.userID);

            NetMsgQueue.Clear();
            // Uses the fixture's existing account name and omits the last argument, so the only
            // reason left for a refusal is the taken name.
            CommModule.RegisterMachineNumber("1.0.0", "javgame", fixture.Account.Name, "Other", "an0ther", "mac-0002");
            SCMRegisterResult refused = WaitForRegisterResult(before);
            Assert.False(refused.Success);
            Assert.Equal("账号已被注册", refused.FailInfo);
            // The refused attempt must leave the fixture's account with the password it had.
            Assert.Equal("pa55word", fixture.Account.Password);
        }

        [Fact]
        public void RegisterNewGame_MakesAnAccountThatLogsInAndRefusesATakenName()
        {
            List<MsgItem> before = new List<MsgItem>();
            CommModule.Register_NewGame("javgame", "1.0.0", "dave8", "Dave", "d4vePass", "mac-0003", 5);
            SCMRegisterResult made = WaitForRegisterResult(before);
            Assert.True(made.Success, made.FailInfo);
            Assert.Equal("dave8", made.ResData.LoginName);
            Assert.Equal("Dave", made.ResData.NickName);

            SCMLoginResult login = LogIn("dave8", "d4vePass");
            Assert.True(login.Success, login.ToString());
            Assert.Equal(login.UserData.userID, made.ResData.UserId);

            NetMsgQueue.Clear();
            // This reuses the name just registered, with a different nickname and password.
            CommModule.Register_NewGame("javgame", "1.0.0", "dave8", "Dave2", "other1", "mac-0004", 0);
            SCMRegisterResult refused = WaitForRegisterResult(before);
            Assert.False(refused.Success);
            Assert.Equal("账号已被注册", refused.FailInfo);
            // The original password still logs in, so the refused registration did not overwrite
            // the account.
            Assert.True(LogIn("dave8", "d4vePass").Success);
        }
    }
}
