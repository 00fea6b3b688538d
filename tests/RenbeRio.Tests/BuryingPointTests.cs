/*
 * Tests the analytics client against a loopback TCP server that reads back the frames the client
 * sends. BuryingPointServer sets up the client, connects it once and accepts the socket. Each test
 * then makes the client send one record, through a node singleton, a view, or CommonManager's
 * methods by reflection, and reads the next non-heartbeat frame from the server socket. ReadRecord
 * checks the header and body layout and parses the GBK JSON that the test asserts against. All
 * tests read from one shared stream in order, so a frame one test leaves unread would be read by
 * the next.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using BuryingID;
using BuryingPoint;
using BuryingPoint.BuryingNode;
using BuryingPoint.Core;
using BuryingPoint.Network;
using Eldeto.Common;
using Newtonsoft.Json.Linq;
using RenbeRio.Modules;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// A loopback analytics server: configures the analytics client as Launcher.Awake does and
    /// connects it here once. SocketManager is a process singleton that cannot reopen after Close,
    /// so it is closed only when the tests of the class are done.
    /// </summary>
    public sealed class BuryingPointServer : IDisposable
    {
        /// <summary>
        /// Passed to Common.SetInfo before connecting; every record's "mac" field is asserted to
        /// equal it.
        /// </summary>
        public const string MachineNumber = "MN-20261213";

        private readonly TcpListener listener;

        public readonly int Port;

        /// <summary>Server side of the client's current connection.</summary>
        public Socket Client;

        public BuryingPointServer()
        {
            // Port 0 lets the operating system pick a free port, which is read back from
            // LocalEndpoint and handed to the client.
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;

            Common.SetInfo(MachineNumber);
            Common.SetLogger(new TraceLogger(), EM_LOG_LEVEL.INFO);
            // Connect runs before Accept; the listener queues the incoming connection, so the
            // Accept below finds it waiting.
            if (!SocketManager.Instance.Connect("127.0.0.1", Port))
                throw new InvalidOperationException("SocketManager could not connect to 127.0.0.1:" + Port);
            Client = Accept();
        }

        /// <summary>
        /// Waits up to 5 seconds for the client to connect or reconnect. The 5-second
        /// ReceiveTimeout makes a read with no frame throw instead of blocking the test run
        /// forever.
        /// </summary>
        public Socket Accept()
        {
            var accept = listener.AcceptSocketAsync();
            if (!accept.Wait(5000))
                throw new TimeoutException("no connection on 127.0.0.1:" + Port);
            accept.Result.ReceiveTimeout = 5000;
            return accept.Result;
        }

        /// <summary>
        /// Reads the next frame other than a heartbeat; returns the 4 header bytes and the body with
        /// the XOR undone.
        /// </summary>
        public void ReadFrame(out byte[] head, out byte[] body)
        {
            // A frame whose fourth header byte is 0x13 is a heartbeat and is read and dropped, so
            // a heartbeat arriving between records never reaches a test's assertions.
            do
            {
                head = ReadExactly(4);
                // The size is 15 bits: the low byte is head[0] and the high 7 bits come from
                // head[1], whose top bit is a flag. The size counts the 4 header bytes, so for
                // head[0]=0x00 and head[1]=0x84 it is 1024 and 1020 body bytes follow.
                var size = head[0] | ((head[1] & 0x7F) << 8);
                body = ReadExactly(size - 4);
                // XOR with the same byte twice gives back the original byte, so this undoes the
                // client's XOR in place.
                for (var i = 0; i < body.Length; ++i)
                    body[i] ^= 0x7B;
            } while (head[3] == 0x13);
        }

        private byte[] ReadExactly(int count)
        {
            var buf = new byte[count];
            var got = 0;
            while (got < count)
            {
                // Receive may return fewer bytes than asked for, so the loop continues until count
                // bytes have arrived.
                var n = Client.Receive(buf, got, count - got, SocketFlags.None);
                // Receive returns 0 only when the peer has closed. Throwing here makes a dropped
                // client fail the test instead of looping forever.
                if (n == 0)
                    throw new SocketException((int)SocketError.ConnectionReset);
                got += n;
            }
            return buf;
        }

        public void Dispose()
        {
            // The client is closed first, and the loop waits up to 5 seconds for it to report
            // disconnected, so its side ends before the server socket and listener go.
            SocketManager.Instance.Close();
            var watch = Stopwatch.StartNew();
            while (SocketManager.Instance.IsConnected && watch.ElapsedMilliseconds < 5000)
                Thread.Sleep(50);
            // This is whichever socket was accepted last, since the reconnect tests replace
            // Client.
            Client.Close();
            listener.Stop();
        }

        private class TraceLogger : ILogger
        {
            public void Info(string content, params object[] args) { Trace.WriteLine(Format(content, args)); }
            public void Warning(string content, params object[] args) { Trace.WriteLine(Format(content, args)); }
            public void Error(string content, params object[] args) { Trace.WriteLine(Format(content, args)); }
            public void Exception(string content, Exception exp, params object[] args) { Trace.WriteLine(Format(content, args) + exp); }

            private static string Format(string content, object[] args)
            {
                // string.Format runs only when arguments are given, so a message containing braces
                // and no arguments is logged as is.
                return args == null || args.Length == 0 ? content : string.Format(content, args);
            }
        }
    }

    /// <summary>The analytics connection is one per process, so every class that sends records shares one server.</summary>
    [CollectionDefinition("BuryingPoint")]
    public class BuryingPointCollection : ICollectionFixture<BuryingPointServer>
    {
    }

    [Collection("BuryingPoint")]
    public class BuryingPointTests
    {
        /// <summary>
        /// Code page 936 is GBK, the encoding the records' JSON is decoded with.
        /// </summary>
        private static readonly Encoding Gbk = Encoding.GetEncoding(936);

        private readonly BuryingPointServer server;

        public BuryingPointTests(BuryingPointServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// Checks the frame layout and returns the JSON record: u16 msgType, u32 msgID, i16 length,
        /// then GBK JSON.
        /// </summary>
        private static JObject ReadRecord(byte[] head, byte[] body, byte sub, ushort msgType)
        {
            // The size field must equal the whole frame's length. The top bit of head[1] must be
            // set, head[2] must be 0x06<<2 = 24, and head[3] is the sub code: 0x11 for the launch
            // record and 0x12 for the others in these tests.
            Assert.Equal(head.Length + body.Length, head[0] | ((head[1] & 0x7F) << 8));
            Assert.Equal(0x80, head[1] & 0x80);
            Assert.Equal(0x06 << 2, head[2]);
            Assert.Equal(sub, head[3]);

            // The msgType is 1 for a launch, 2 for a button, 3 for an event and 4 for a message
            // record. The msgID is always 0 here, and the i16 at offset 6 must equal the body
            // length minus the 8-byte prefix.
            Assert.Equal(msgType, BitConverter.ToUInt16(body, 0));
            Assert.Equal(0u, BitConverter.ToUInt32(body, 2));
            var jsonLen = BitConverter.ToInt16(body, 6);
            Assert.Equal(body.Length - 8, jsonLen);
            return JObject.Parse(Gbk.GetString(body, 8, jsonLen));
        }

        [Fact]
        public void LaunchRecordIsSentAsGbkJsonFrame()
        {
            // Goes out over the connection the fixture opened. The "mac" field comes from
            // Common.SetInfo, not from these arguments.
            LunachNode.Singleton.LaunchBR("860000000000011", "860000000000012", "A0000000000021", "A0000000000022",
                "sort-7", "华为 P30", "Android 10", "10.1.2.3", "1.2.3", true, EM_Platform.Android, EM_NetType.WIFI);

            byte[] head, body;
            server.ReadFrame(out head, out body);
            var json = ReadRecord(head, body, 0x11, 1);

            Assert.Equal(0, (int)json["brType"]);
            Assert.Equal("860000000000011", (string)json["imei1"]);
            Assert.Equal("860000000000012", (string)json["imei2"]);
            Assert.Equal("A0000000000021", (string)json["meid1"]);
            Assert.Equal("A0000000000022", (string)json["meid2"]);
            Assert.Equal(BuryingPointServer.MachineNumber, (string)json["mac"]);
            Assert.Equal("sort-7", (string)json["sortId"]);
            Assert.True((bool)json["isEmulator"]);
            Assert.Equal("华为 P30", (string)json["deviceModel"]);
            Assert.Equal("Android 10", (string)json["deviceVersion"]);
            Assert.Equal("10.1.2.3", (string)json["ipAdress"]);
            Assert.Equal("1.2.3", (string)json["clientVersion"]);
            Assert.Equal((int)EM_Platform.Android, (int)json["platform"]);
            Assert.Equal((int)EM_NetType.WIFI, (int)json["network"]);
        }

        /// <summary>
        /// The server resets the connection; waits until the client sees it, then lets the receive
        /// and heartbeat threads finish after the reset.
        /// </summary>
        private void DropServerConnection()
        {
            var dropped = server.Client;
            // Lingering enabled with a 0-second timeout makes Close abort the connection with a
            // reset instead of a graceful shutdown, so the client sees a broken connection.
            dropped.LingerState = new LingerOption(true, 0);
            dropped.Close();
            var watch = Stopwatch.StartNew();
            // If the client never notices the reset within 5 seconds, the caller's Assert.False
            // fails instead of the test hanging.
            while (SocketManager.Instance.IsConnected && watch.ElapsedMilliseconds < 5000)
                Thread.Sleep(50);
            Thread.Sleep(300);
        }

        [Fact]
        public void RecordAfterServerDropsConnectionGoesOverNewConnection()
        {
            DropServerConnection();
            Assert.False(SocketManager.Instance.IsConnected);

            // Sent while disconnected. The test expects the client to open a new connection for
            // it, which the Accept below picks up.
            ButtonNode.Singleton.OnClick(77u, 3, 4, 5, "再试一次");

            // Replacing server.Client means later tests and Dispose read from and close the new
            // socket.
            server.Client = server.Accept();
            byte[] head, body;
            server.ReadFrame(out head, out body);
            var json = ReadRecord(head, body, 0x12, 2);

            Assert.Equal(1, (int)json["brType"]);
            Assert.Equal(77u, (uint)json["uid"]);
            Assert.Equal(3, (int)json["viewId"]);
            Assert.Equal(4, (int)json["moduleId"]);
            Assert.Equal(5, (int)json["btnId"]);
            Assert.Equal("再试一次", (string)json["des"]);
            Assert.Equal(BuryingPointServer.MachineNumber, (string)json["mac"]);
            Assert.True(SocketManager.Instance.IsConnected);
        }

        [Fact]
        public void LaunchRecordNotYetSentGoesFirstOverNewConnection()
        {
            LunachNode.Singleton.LaunchBR("860000000000031", "", "", "", "sort-9", "华为 P40", "Android 11", "10.1.2.4",
                "1.2.4", false, EM_Platform.Android, EM_NetType.WIFI);
            byte[] head, body;
            // Consumes the first launch frame on the old connection, so the frames read after the
            // reconnect are only the ones resent and newly sent.
            server.ReadFrame(out head, out body);
            // As when the launch record's send failed: it waits for the next connection.
            typeof(Common).GetField("SendLaunchInfoSuccess", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);

            DropServerConnection();

            ButtonNode.Singleton.OnClick(78u, 3, 4, 6, "启动");

            server.Client = server.Accept();
            server.ReadFrame(out head, out body);
            // The order is checked: the launch record (sub 0x11, type 1) must arrive before the
            // button record on the new connection.
            Assert.Equal("860000000000031", (string)ReadRecord(head, body, 0x11, 1)["imei1"]);
            server.ReadFrame(out head, out body);
            Assert.Equal(78u, (uint)ReadRecord(head, body, 0x12, 2)["uid"]);
        }

        /// <summary>
        /// Set as dwUserID for the duration of each RecordAs call and expected back as the record's
        /// "uid".
        /// </summary>
        private const uint UserId = 800123u;

        /// <summary>
        /// Calls one of CommonManager's record methods (internal to 001) as the views call it,
        /// with the player's id set as the login sets it.
        /// </summary>
        private static void RecordAs(string name, Type data, params object[] args)
        {
            // Single throws if no overload, or more than one, matches the name, generic-ness and
            // argument count, so a bad lookup fails the test instead of calling the wrong
            // overload.
            MethodInfo method = typeof(ConfirmView).Assembly.GetType("CommonManager", true)
                .GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Single(m => m.Name == name && m.IsGenericMethod == (data != null) && m.GetParameters().Length == args.Length);
            // The old id is restored in finally, so later tests see it unchanged even when the
            // call throws; Invoke wraps such exceptions in TargetInvocationException.
            uint saved = HallLogic.m_selfinfo.dwUserID;
            HallLogic.m_selfinfo.dwUserID = UserId;
            try
            {
                (data == null ? method : method.MakeGenericMethod(data)).Invoke(null, args);
            }
            finally
            {
                HallLogic.m_selfinfo.dwUserID = saved;
            }
        }

        [Fact]
        public void ConfirmViewsButtonClickIsSentAsButtonRecord()
        {
            // ConfirmView's right button.
            RecordAs("ButtonBuryingClickAccount", null, EM_ModuleId.TIP, EM_ViewId.CONFIRMVIEW,
                EM_ButtonId.CONFIRMVIEW_click_right, string.Empty);

            byte[] head, body;
            server.ReadFrame(out head, out body);
            JObject json = ReadRecord(head, body, 0x12, 2);
            Assert.Equal(1, (int)json["brType"]);
            Assert.Equal(UserId, (uint)json["uid"]);
            Assert.Equal((int)EM_ViewId.CONFIRMVIEW, (int)json["viewId"]);
            Assert.Equal((int)EM_ModuleId.TIP, (int)json["moduleId"]);
            Assert.Equal((int)EM_ButtonId.CONFIRMVIEW_click_right, (int)json["btnId"]);
            Assert.Equal("", (string)json["des"]);
            Assert.Equal("", (string)json["expand"]);
            Assert.Equal(BuryingPointServer.MachineNumber, (string)json["mac"]);
        }

        [Fact]
        public void ShareViewsCloseIsSentAsItsCloseButton()
        {
            // ShareView (internal to 001): its close button.
            BaseView share = (BaseView)Activator.CreateInstance(typeof(ConfirmView).Assembly.GetType("RenbeRio.Modules.ShareView", true), "Panel_Share");
            // Only the object's name tells which button was clicked. "Button_Close" is expected to
            // produce a button record with the SHARE view and WECHAT_SHARE module.
            share.OnClick(new UnityEngine.GameObject("Button_Close"), null);

            byte[] head, body;
            server.ReadFrame(out head, out body);
            JObject json = ReadRecord(head, body, 0x12, 2);
            Assert.Equal((int)EM_ViewId.SHARE, (int)json["viewId"]);
            Assert.Equal((int)EM_ModuleId.WECHAT_SHARE, (int)json["moduleId"]);
            Assert.Equal((int)EM_ButtonId.SHARE_click_close, (int)json["btnId"]);
        }

        [Fact]
        public void HallGameIconEventIsSentWithItsFromViewAndData()
        {
            // JYHallView's game slot, when the game is there to show.
            RecordAs("EventBuryingPoint", typeof(ushort), EM_ModuleId.HALL, EM_ViewId.SUBGAME,
                EM_EventId.SUBGAME_click_game_icon_show_next, EM_ViewId.HALL, "扩展参数：游戏id", (ushort)101);

            byte[] head, body;
            server.ReadFrame(out head, out body);
            // Event records use sub 0x12, msgType 3 and brType 2. The ushort type argument makes
            // "expand" the number 101, where the button test has an empty string.
            JObject json = ReadRecord(head, body, 0x12, 3);
            Assert.Equal(2, (int)json["brType"]);
            Assert.Equal(UserId, (uint)json["uid"]);
            Assert.Equal((int)EM_ViewId.SUBGAME, (int)json["viewId"]);
            Assert.Equal((int)EM_ModuleId.HALL, (int)json["moduleId"]);
            Assert.Equal((int)EM_EventId.SUBGAME_click_game_icon_show_next, (int)json["eventId"]);
            Assert.Equal((int)EM_ViewId.HALL, (int)json["fromViewId"]);
            Assert.Equal("扩展参数：游戏id", (string)json["des"]);
            Assert.Equal(101, (int)json["expand"]);
            Assert.Equal(BuryingPointServer.MachineNumber, (string)json["mac"]);
        }

        [Fact]
        public void EventLongerThanAFrameIsCutToTheFrameInsteadOfThrowing()
        {
            // VersionManager on a patch it cannot unpack, with the exception's message as data.
            string message = "解压失败：" + new string('x', 1200);
            // The message alone is over 1200 characters, more than one frame holds. The client is
            // expected to cut the record to 1024 bytes in all: 4 header bytes, an 8-byte body
            // prefix and 1012 JSON bytes.
            RecordAs("EventBuryingPoint", typeof(string), EM_ModuleId.HOTFIX, EM_ViewId.NONE,
                EM_EventId.HOTFIX_DEPRESS_PATCH_SINGLE_FAIL, EM_ViewId.NONE, "扩展参数：解压失败exp信息", message);

            byte[] head, body;
            server.ReadFrame(out head, out body);
            // The body is checked as text rather than through ReadRecord, which would parse it as
            // JSON. Contains only confirms that the start of the message survived the cut.
            Assert.Equal(1024, head[0] | ((head[1] & 0x7F) << 8));
            Assert.Equal(3, BitConverter.ToUInt16(body, 0));
            Assert.Equal(body.Length - 8, BitConverter.ToInt16(body, 6));
            Assert.Contains("解压失败：xxx", Gbk.GetString(body, 8, body.Length - 8));
        }

        [Fact]
        public void VipPushMessageIsSentAsMsgRecord()
        {
            // PermanentView on a VIP level-up push with no new prop.
            RecordAs("MsgBuryingPoint", null, EM_ModuleId.SHOP, EM_ViewId.VIPUPDATE,
                EM_MsgId.PUSHMSG_vip_uplevel, true, "收到vip升级消息，没有新道具");

            byte[] head, body;
            server.ReadFrame(out head, out body);
            // Message records use sub 0x12, msgType 4 and brType 3.
            JObject json = ReadRecord(head, body, 0x12, 4);
            Assert.Equal(3, (int)json["brType"]);
            Assert.Equal(UserId, (uint)json["uid"]);
            Assert.Equal((int)EM_ViewId.VIPUPDATE, (int)json["viewId"]);
            Assert.Equal((int)EM_ModuleId.SHOP, (int)json["moduleId"]);
            Assert.Equal((int)EM_MsgId.PUSHMSG_vip_uplevel, (int)json["msgId"]);
            Assert.Equal("收到vip升级消息，没有新道具", (string)json["des"]);
            Assert.Equal(BuryingPointServer.MachineNumber, (string)json["mac"]);
        }
    }
}
