/*
 * Drives the client's login path end to end against a local HallServer. The class fixture starts
 * the server once and points CommModule and Pub's proxy at its port. Each login test then sends a
 * LoginInfo through CommModule.Login and polls NetMsgQueue for the UI message that results.
 * NetMsgQueue, Pub's proxy settings and the SyComPacker singleton are static and shared, so every
 * login test clears the queue and sets the proxy itself. Other tests cover the disconnect report
 * after a server stops, the finalizing of a second socket object, and MsgPacket framing across
 * arbitrary read boundaries.
 */
using System;
using System.Diagnostics;
using Eldeto.Common;
using GameServer;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The hall stand-in on a free loopback port, configured into 003 the way 001's
    /// BaseGameConfig.InitNetwork does (fixed proxy plus CommModule.SetSvrIpPort).
    /// </summary>
    public sealed class HallServerFixture : IDisposable
    {
        /// <summary>
        /// This is the only account the server is built with. The tests log in with its name and
        /// password and compare the returned user id and nickname against it.
        /// </summary>
        public static readonly HallAccount Account = new HallAccount("alice", "s3cret", 700123u, "Alice", 5000);

        public readonly HallServer Server;

        public HallServerFixture()
        {
            Server = new HallServer(new[] { Account });
            // Start comes before the client setup so that Server.Port holds the listening port
            // when it is handed to SetSvrIpPort and SetProxyIpPort.
            Server.Start();

            NetMsgHelper.Init();
            NetMsgQueue queue = NetMsgQueue.Singleton;
            // Both address pairs name the one local server.
            CommModule.SetSvrIpPort("127.0.0.1", Server.Port, "127.0.0.1", Server.Port, 20160701u);
            Pub.SetProxyIpPort("127.0.0.1", Server.Port);
        }

        public void Dispose()
        {
            // The client disconnects before the server stops, the reverse of the setup order.
            CommModule.Disconnect();
            Server.Stop();
        }
    }

    /// <summary>
    /// With IClassFixture, xUnit builds one HallServerFixture for all tests in this class and
    /// disposes it after the last one.
    /// </summary>
    public class CommonLoginTests : IClassFixture<HallServerFixture>
    {
        private readonly HallServerFixture fixture;

        public CommonLoginTests(HallServerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Builds a login by name without a code. PasswordMd5 and LoginCode are empty strings, and
        /// the MD5 test overwrites PasswordMd5 itself.
        /// </summary>
        internal static LoginInfo NameLogin(string name, string password)
        {
            return new LoginInfo
            {
                LoginAccountType = EM_LoginAccountType.Name,
                LoginWithCodeType = EM_LoginWithCodeType.WithoutCode,
                UserName = name,
                Password = password,
                PasswordMd5 = "",
                LoginCode = "",
            };
        }

        /// <summary>
        /// Takes UI messages off NetMsgQueue until one of type T arrives; returns it with its ids.
        /// </summary>
        private static T WaitFor<T>(out MsgItem item, int timeoutMs = 30000) where T : class
        {
            // Each pass drains every queued message and throws away those not of type T, then
            // sleeps 20 ms. With the default 30000 ms this polls about every 20 ms before
            // throwing. A message of another type that arrives first is lost, so callers must wait
            // in arrival order.
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < timeoutMs)
            {
                while (NetMsgQueue.Count > 0)
                {
                    item = NetMsgQueue.Next;
                    // A null item, or one whose msg is not a T, makes the as-cast give null, and
                    // the loop moves on.
                    T msg = item == null ? null : item.msg as T;
                    if (msg != null)
                    {
                        return msg;
                    }
                }
                System.Threading.Thread.Sleep(20);
            }
            throw new TimeoutException("no " + typeof(T).Name + " within " + timeoutMs + " ms");
        }

        private static SCMLoginResult WaitLoginResult()
        {
            MsgItem item;
            SCMLoginResult result = WaitFor<SCMLoginResult>(out item);
            // Checks that the payload type matched and also that the message came under main id
            // CMain and sub id SCMLoginResult.
            Assert.Equal(Msg.CMain, item.idMain);
            Assert.Equal(Msg.SCMLoginResult, item.idSub);
            return result;
        }

        [Fact]
        public void Login_AgainstHallStandIn_YieldsSuccessWithUserData()
        {
            // The proxy is set again because the no-fixed-proxy test clears it, and xUnit does not
            // fix the order of tests within a class.
            Pub.SetProxyIpPort("127.0.0.1", fixture.Server.Port);
            // Clearing the queue keeps a result left by an earlier test from being read as this
            // login's reply.
            NetMsgQueue.Clear();
            CommModule.Login(NameLogin(HallServerFixture.Account.Name, HallServerFixture.Account.Password));

            SCMLoginResult result = WaitLoginResult();

            Assert.True(result.Success, result.ToString());
            Assert.NotNull(result.UserData);
            Assert.Equal(HallServerFixture.Account.UserId, result.UserData.userID);
            Assert.Equal(HallServerFixture.Account.NickName, result.UserData.NickName);
            Assert.Equal(0, result.LoginRet.iRes);
        }

        [Fact]
        public void Login_WrongPassword_YieldsFailureWithServerCode()
        {
            Pub.SetProxyIpPort("127.0.0.1", fixture.Server.Port);
            NetMsgQueue.Clear();
            CommModule.Login(NameLogin(HallServerFixture.Account.Name, "not-the-password"));

            SCMLoginResult result = WaitLoginResult();

            Assert.False(result.Success);
            // A rejected login sets ErrorFlag to ERR_RET_FAIL and still carries the server's
            // LoginRet. Its iRes holds the reason code, where the success test expects 0.
            Assert.Equal(EM_ERROR_FLAG.ERR_RET_FAIL, result.ErrorFlag);
            Assert.NotNull(result.LoginRet);
            Assert.Equal((int)WPServer_Login_Ret._RES.INVALID_PASSWORD, result.LoginRet.iRes);
        }

        [Fact]
        public void Login_WithPasswordMd5_LogsInTheAccountGiven()
        {
            Pub.SetProxyIpPort("127.0.0.1", fixture.Server.Port);
            NetMsgQueue.Clear();
            LoginInfo info = NameLogin(HallServerFixture.Account.Name, "");
            // The plain Password is empty, so the login can only succeed if the client sends the
            // MD5 of the account password supplied here.
            info.PswEncrypted = true;
            info.PasswordMd5 = MD5Helper.GetMD5Str(HallServerFixture.Account.Password);
            CommModule.Login(info);

            SCMLoginResult result = WaitLoginResult();

            Assert.True(result.Success, result.ToString());
            Assert.Equal(HallServerFixture.Account.UserId, result.UserData.userID);
        }

        [Fact]
        public void Login_WithoutFixedProxy_TakesTheProxyTheCenterNames()
        {
            // A login of another test class saves its own stand-in as today's center server: this one names its own.
            Pub.SetCurrentIpPort("127.0.0.1", fixture.Server.Port);
            // An empty host and port 0 leave the proxy unfixed, as asserted next. Login must then
            // learn the proxy from the current server set just above. Afterwards PROXY_SERVER_IP
            // and PROXY_SERVER_PORT must equal the local server.
            Pub.SetProxyIpPort("", 0);
            Assert.False(Pub.PROXY_IP_PORT_FIXED);
            NetMsgQueue.Clear();
            CommModule.Login(NameLogin(HallServerFixture.Account.Name, HallServerFixture.Account.Password));

            SCMLoginResult result = WaitLoginResult();

            Assert.True(result.Success, result.ToString());
            Assert.Equal("127.0.0.1", Pub.PROXY_SERVER_IP);
            Assert.Equal(fixture.Server.Port, Pub.PROXY_SERVER_PORT);
            Assert.Equal(HallServerFixture.Account.UserId, result.UserData.userID);
        }

        [Fact]
        public void ServerDropAfterLogin_ReportsDisconnectToUi()
        {
            // This test uses a server of its own, so stopping it leaves the fixture's server up.
            // The using block disposes it even when an assertion fails.
            using (HallServer server = new HallServer(new[] { HallServerFixture.Account }))
            {
                server.Start();
                Pub.SetProxyIpPort("127.0.0.1", server.Port);
                NetMsgQueue.Clear();
                CommModule.Login(NameLogin(HallServerFixture.Account.Name, HallServerFixture.Account.Password));
                Assert.True(WaitLoginResult().Success);

                // Stopping the server drops the logged-in socket. Within 10 s the client must
                // queue SCMDisconnectOrHeartMissed with reason Disconnect, set HallLogic's reason
                // to SocketDisconnect_Error and mark SyComPacker as not connected.
                server.Stop();

                MsgItem item;
                SCMDisconnectOrHeartMissed missed = WaitFor<SCMDisconnectOrHeartMissed>(out item, 10000);
                Assert.Equal(Msg.CMain, item.idMain);
                Assert.Equal(Msg.SCMDisconnectOrHeartMissed, item.idSub);
                Assert.True(missed.IsError);
                Assert.Equal(SCMDisconnectOrHeartMissed.FailReason.Disconnect, missed.Reason);
                Assert.Equal(EM_HeartBeatMissedReason.SocketDisconnect_Error, HallLogic.HeartBeatMissedReason);
                Assert.False(SyComPacker.Singleton.Connected);
            }
        }

        [Fact]
        public void DiscardedSecondSocket_Finalized_LeavesTheLoggedInConnectionUp()
        {
            Pub.SetProxyIpPort("127.0.0.1", fixture.Server.Port);
            NetMsgQueue.Clear();
            CommModule.Login(NameLogin(HallServerFixture.Account.Name, HallServerFixture.Account.Password));
            Assert.True(WaitLoginResult().Success);

            // A second SySocket that never connects, made and dropped on a thread of its own.
            Type sySocket = typeof(SyComPacker).Assembly.GetType("Eldeto.Common.SySocket");
            // The five nulls are the constructor's arguments. Join waits for the thread, so
            // nothing holds the new object once it ends.
            System.Threading.Thread maker = new System.Threading.Thread(() => Activator.CreateInstance(sySocket, null, null, null, null, null));
            maker.Start();
            maker.Join();
            // WaitForPendingFinalizers makes sure the dropped socket's finalizer has run before
            // the singleton's connection is checked.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            Assert.True(SyComPacker.Singleton.Connected);
        }

        [Fact]
        public void Framing_RepliesSplitAcrossReadsOrSharingOne_AreEachDecodedOnce()
        {
            WPServer_Login_Ret ret = new WPServer_Login_Ret();
            ret.iRes = (int)WPServer_Login_Ret._RES.INVALID_PASSWORD;
            ret.dwRetVal = (uint)WPServer_Login_Ret._RES2.MS_LOGIN_FAIL_PASSWORD;
            byte[] body = ret.ToBytes();
            // Frames one login-reply body under WPMain/WPServer_Login_Ret. Two copies laid back to
            // back make up the stream.
            byte[] frame = MsgPacket.Frame(Msg.WPMain, Msg.WPServer_Login_Ret, body, body.Length);
            byte[] two = new byte[frame.Length * 2];
            Array.Copy(frame, 0, two, 0, frame.Length);
            Array.Copy(frame, 0, two, frame.Length, frame.Length);

            // Cuts fall at 1, 8, 15 and so on, up to the stream length. For a 30-byte frame the
            // stream is 60 bytes: cut 36 gives one whole frame plus 6 bytes of the next in the
            // first append and the rest in the second. Other cuts land inside the first frame's
            // header or body.
            for (int cut = 1; cut < two.Length; cut += 7)
            {
                var got = new System.Collections.Generic.List<WPServer_Login_Ret>();
                // A fresh packet for each cut, so no buffered bytes carry over between iterations.
                MsgPacket pkt = new MsgPacket(null, 0, MsgPacketSource.RECEIVED);
                MsgHandler handler = (idMain, idSub, obj) =>
                {
                    Assert.Equal(Msg.WPMain, idMain);
                    Assert.Equal(Msg.WPServer_Login_Ret, idSub);
                    got.Add((WPServer_Login_Ret)obj);
                    return true;
                };
                byte[] first = new byte[cut];
                byte[] rest = new byte[two.Length - cut];
                Array.Copy(two, 0, first, 0, cut);
                Array.Copy(two, cut, rest, 0, rest.Length);

                pkt.Append(first, first.Length);
                // Unpack runs after each Append. The first may decode zero or one frame and keep
                // the partial bytes buffered. After the second append, exactly two frames must
                // have been decoded.
                pkt.Unpack(handler, null);
                pkt.Append(rest, rest.Length);
                pkt.Unpack(handler, null);

                Assert.Equal(2, got.Count);
                Assert.All(got, r => Assert.Equal((int)WPServer_Login_Ret._RES.INVALID_PASSWORD, r.iRes));
                Assert.All(got, r => Assert.Equal((uint)WPServer_Login_Ret._RES2.MS_LOGIN_FAIL_PASSWORD, r.dwRetVal));
                // realLen 0 means no bytes are left buffered once both frames are decoded.
                Assert.Equal(0, pkt.realLen);
            }
        }
    }
}
