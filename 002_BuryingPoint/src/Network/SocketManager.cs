/*
 * Keeps one process-wide TCP connection that sends framed request messages and feeds received
 * bytes to MsgPktManager. Connect resolves a host name if needed, opens the socket and sends the
 * stored launch record until that succeeds once. It then starts a receive thread and a heartbeat
 * thread, which loop only while the shared state field stays Connect. Send reconnects to the last
 * address when the state is Close, puts a 4-byte header in front of an XOR-masked payload and
 * passes it to SendMsg, which sets state to Close on any send exception. Close works on a
 * background thread: it waits, sets the static closed flag that makes later Sends fail, shuts the
 * socket down and aborts both workers. The socket, state and heartbeat timer are shared by all
 * these threads, and socket work locks on the instance.
 */
using BuryingPoint.Core;
using System;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text.RegularExpressions;
using System.Threading;

namespace BuryingPoint.Network
{
    public sealed class SocketManager
    {
        /// <summary>
        /// Connect keeps both worker loops running; Close makes them exit at their next check and
        /// makes the next Send reconnect first.
        /// </summary>
        private enum SocketState
        {
            Connect,
            Close
        };

        private static readonly object locker = new object();

        /// <summary>
        /// Volatile so that the unlocked first check in Instance reads the most recently published
        /// instance.
        /// </summary>
        private static volatile SocketManager sInstance;

        private SocketManager()
        {
            isClose = false;
        }

        //指向socket实例
        private Socket m_socket = null;

        //超时计时器
        private float time = 0.0f;

        /// <summary>
        /// Set by the close thread; once true, every Send returns false before touching the socket.
        /// </summary>
        private static bool isClose;
        /// <summary>
        /// These thread fields are null while the loop is not running; each loop nulls its own
        /// field on exit so a later Connect can start a new one.
        /// </summary>
        private Thread receiveThread;
        private Thread checkThread;

        //socket连接状态
        private SocketState state = SocketState.Close;

        /// <summary>
        /// Last address that connected, used by Send to reconnect; after DNS resolution this holds
        /// the resolved IP, not the host name.
        /// </summary>
        private string currentIP;
        private int currentPort;

        //解析获取Ip地址
        private string GetIp(string url)
        {
            if (string.IsNullOrEmpty(url))
                return "";
            try
            {
                // Only the first address in the list is used; any failure, including an empty
                // list, yields "", which then fails IPAddress.Parse in Connect and makes it return
                // false.
                var hostEntry = Dns.GetHostEntry(url);
                var parsedIp = hostEntry.AddressList[0];
                Common.Log.Info("ip:" + parsedIp.ToString());
                return parsedIp.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 是不是ip地址
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private bool IsIpAddress(string address)
        {
            if (string.IsNullOrEmpty(address))
                return false;
            //验证Ip地址
            var result = Regex.IsMatch(address,
                @"\d+\.\d+\.\d+\.\d+");

            return result;
        }

        public bool Connect(string ip, int port = 9090)
        {
            // An already connected socket makes this return false, the same value a failure gives.
            if (m_socket != null && m_socket.Connected)
            {
                Common.Log.Info("你已连接，请勿重复连接");
                return false;
            }
            else
            {
                if (string.IsNullOrEmpty(ip))
                    return false;
                if (!IsIpAddress(ip))
                {
                    ip = GetIp(ip);
                    Common.Log.Info("解析得到的ip：" + ip);
                }
                // Same lock as SendMsg, Close and Receive, so creating or connecting the socket
                // cannot interleave with a send or a shutdown.
                lock (this)
                {
                    try
                    {
                        // An existing socket is reused; after a failure it is set to null, so the
                        // next attempt builds a new one whose address family matches the parsed
                        // IP.
                        if (m_socket == null)
                            m_socket = new Socket(IPAddress.Parse(ip).AddressFamily, SocketType.Stream,
                                ProtocolType.Tcp);
                        if (m_socket != null)
                        {
                            Common.Log.Info("端口号：" + port);
                            m_socket.Connect(ip, port);
                        }
                    }
                    catch (SocketException sex)
                    {
                        Common.Log.Exception(">>SocketException: ", sex);
                        m_socket = null;
                        return false;
                    }
                    catch (Exception ex)
                    {
                        Common.Log.Exception(">>Exception: ", ex);
                        m_socket = null;
                        return false;
                    }

                    // Connected before the launch record below, so its Send does not try to connect again.
                    state = SocketState.Connect;
                    if (m_socket.Connected)
                    {
                        // SendLaunchInfoSuccess stays false when the send fails, so the launch
                        // record is retried on the next successful Connect. Send locks this again
                        // inside SendMsg, which works because Monitor locks are reentrant on the
                        // same thread.
                        if (!Common.SendLaunchInfoSuccess)
                        {
                            if (Common.LaunchInfoBRMsg != null)
                            {
                                Common.SendLaunchInfoSuccess =
                                    Send(new JsonMsg.Msg_Json_Req(JsonMsg.EM_JsonReqMsgType.Launch,
                                            Common.LaunchInfoBRMsg), Common.LaunchInfoBRMsg.ID_MAIN,
                                        Common.LaunchInfoBRMsg.ID_SUB);
                            }
                        }
                    }
                }


                Common.Log.Info("Connect Success");

                currentIP = ip;
                currentPort = port;

                // A worker is started only when its field is null, so reconnecting after a worker
                // has exited brings it back.
                if (receiveThread == null)
                {
                    Common.Log.Info("开启receiveThread线程");
                    receiveThread = new Thread(Receive);
                    receiveThread.IsBackground = true;
                    receiveThread.Start();
                }

                if (checkThread == null)
                {
                    Common.Log.Info("开启checkThread线程");
                    checkThread = new Thread(CheckConnect);
                    checkThread.IsBackground = true;
                    checkThread.Start();
                }

                return true;
            }
        }

        internal bool Send(JsonMsg.Msg_Json_Req msg, byte mainId, byte subId)
        {
            // Every message, heartbeats included, waits 50 ms here before anything is sent.
            Thread.Sleep(50);
            if (isClose)
            {
                Common.Log.Info("已经退出");
                return false;
            }

            //发送前检查状态
            if (state != SocketState.Connect)
            {
                Common.Log.Info("重新连接");
                // Before any successful Connect, currentIP is null, so this reconnect fails and
                // Send returns false.
                var ret = Connect(currentIP, currentPort);
                if (!ret)
                {
                    Common.Log.Info("重连失败");
                    return false;
                }

                state = SocketState.Connect;
                Common.Log.Info("Reconnect success");
            }

            var sendBufer = new byte[1024];
            ushort size = 0;

            var isContinued = true;
            var enhanceCRYSFlag = false;
            var isContinuationPackage = false;

            // A null result sends a header with a payload length of zero.
            var msgBuff = Utils.StructToBytes(msg);
            if (msgBuff != null)
            {
                size = (ushort) msgBuff.Length;
                Buffer.BlockCopy(msgBuff, 0, sendBufer, 4, size);
            }

            // The length written to the header counts the 4 header bytes as well as the payload.
            size += 4;

            // Only payload bytes are masked; the header stays readable.
            for (var i = 4; i < size; ++i)
            {
                sendBufer[i] = (byte) (sendBufer[i] ^ 0x7B);
            }

            // Bytes 0 and 1 hold the length low byte first, byte 2 holds mainId shifted left two
            // bits with the low two bits left for flags, and byte 3 holds subId. Example: a
            // 100-byte payload gives size 104, so byte 0 is 0x68 and byte 1 is 0x00; the
            // heartbeat's mainId 6 and subId 19 give 0x18 and 0x13.
            sendBufer[0] = (byte) (size & 0xFF);
            sendBufer[1] = (byte) ((size >> 8) & 0xFF);
            sendBufer[2] = (byte) ((mainId << 2) & 0xFF);
            sendBufer[3] = (byte) subId;
            // isContinued is always true here, so byte 1 always carries 0x80, while the other two
            // flags stay clear.
            if (isContinued)
                sendBufer[1] |= 0x80;
            if (enhanceCRYSFlag)
                sendBufer[2] |= 0x01;
            if (isContinuationPackage)
                sendBufer[2] |= 0x02;

            var success = SendMsg(sendBufer, size);
            if (success)
            {
                Common.Log.Info("Send| {0}", msg);
            }

            msg = null;

            return success;
        }

        /// <summary>
        ///     发送消息
        /// </summary>
        private bool SendMsg(byte[] data, int size)
        {
            // These early returns leave state unchanged; only a send exception below switches it
            // to Close.
            if (m_socket == null)
                return false;
            if (!m_socket.Connected)
            {
                return false;
            }

            lock (this)
            {
                try
                {
                    m_socket.Send(data, size, SocketFlags.None);
                }
                catch (SocketException sex)
                {
                    // Setting Close also stops both worker loops and makes the next Send
                    // reconnect.
                    state = SocketState.Close;
                    Common.Log.Exception("Send SocketException", sex);
                    return false;
                }
                catch (Exception e)
                {
                    state = SocketState.Close;
                    Common.Log.Exception("Send Exception", e);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 断开Socket连接
        /// </summary>
        public void Close()
        {
            if (isClose)
            {
                Common.Log.Info("SocketManager Close 请勿重复调用");
                return;
            }

            // Runs on its own thread so the caller is not blocked by the 200 ms wait or the socket
            // shutdown.
            var closeThread = new Thread(() =>
            {
                Thread.Sleep(200); //保证最后一条消息发送完毕

                //shutdown之前确定不再send
                isClose = true;
                // Taken after isClose is set, so no new Send proceeds while the socket is being
                // shut down.
                lock (this)
                {
                    if (m_socket != null && m_socket.Connected)
                    {
                        try
                        {
                            m_socket.Shutdown(SocketShutdown.Both);
                            // Gives the socket up to 50 ms to finish sending queued data before it
                            // is released.
                            m_socket.Close(50);
                        }
                        catch (Exception exception)
                        {
                            Common.Log.Exception("Scoket colse exp", exception);
                            time = 0f;
                        }
                        finally
                        {
                            time = 0f;
                        }

                        m_socket = null;
                    }
                }

                try
                {
                    // Both worker loops also stop on their own once state is Close; the abort ends
                    // them without waiting for their next check.
                    if (checkThread != null && checkThread.IsAlive)
                        checkThread.Abort();

                    if (receiveThread != null && receiveThread.IsAlive)
                        receiveThread.Abort();
                }
                catch (ThreadAbortException tex)
                {
                    Common.Log.Exception(">>Security ThreadAbortException :", tex);
                }
                catch (SecurityException sex)
                {
                    Common.Log.Exception(">>Security Exception :", sex);
                }

                // Set last so the loops see Close even if they had not yet exited.
                state = SocketState.Close;
                Common.Log.Info("全部关闭");
            });
            closeThread.IsBackground = true;
            closeThread.Start();
        }


        /// <summary>
        /// 检查socket是否正常连接
        /// </summary>
        private void CheckConnect()
        {
            // The timer grows by 0.1 every 100 ms, so it counts about one unit per second; about
            // 20 s with no received data triggers a heartbeat, because Receive resets the timer
            // whenever data arrives.
            while (state == SocketState.Connect)
            {
                if (time > 20f)
                {
                    try
                    {
                        Common.Log.Info("send heart beat...");
                        // The return value is ignored and the timer resets either way; SendMsg
                        // catches socket errors, so this catch sees only other exceptions.
                        Send(Common.HeartBeatReqMsg, 6, 19);
                        time = 0f;
                    }
                    catch (Exception ex)
                    {
                        Common.Log.Exception("CheckConnect exp...", ex);
                        state = SocketState.Close;
                        time = 0f;
                        break;
                    }
                }

                time += 0.1f; //线程频率，每隔0.1s+0.1
                Thread.Sleep(100);
            }

            // Clearing the field lets the next Connect start a new heartbeat thread.
            time = 0f;
            checkThread = null;
        }

        /// <summary>
        /// 接受消息
        /// </summary>
        private void Receive()
        {
            while (state == SocketState.Connect)
            {
                var socket = m_socket;
                if (socket != null)
                {
                    if (socket.Connected)
                    {
                        try
                        {
                            var tmpBufer = new byte[1024];
                            // Received bytes are appended to the packet manager and unpacked right
                            // away; any data resets the heartbeat timer.
                            var size = m_socket.Receive(tmpBufer);
                            if (size > 0)
                            {
                                MsgPktManager.Singleton.Append(tmpBufer, size);
                                MsgPktManager.Singleton.Unpack();
                                Common.Log.Info("Recevie msg success, reset heart beat timer!");
                                time = 0f; //收到数据说明连接正常
                            }
                            else
                            {
                                Thread.Sleep(100);
                            }
                        }
                        catch (Exception ex)
                        {
                            // On a receive error the socket is closed and dropped under the lock
                            // and state becomes Close, which ends the heartbeat loop and makes the
                            // next Send reconnect.
                            Common.Log.Exception(">>Recevie exception...", ex);
                            receiveThread = null;
                            lock (this)
                            {
                                if (m_socket != null)
                                    m_socket.Close();
                                m_socket = null;
                            }
                            state = SocketState.Close;
                            break;
                        }
                    }
                }

                Thread.Sleep(100);
            }

            receiveThread = null;
            state = SocketState.Close;
        }

        ~SocketManager()
        {
            // No thread may start while the domain unloads; its sockets are released with it.
            if (!AppDomain.CurrentDomain.IsFinalizingForUnload())
            {
                // Close only schedules the shutdown on a background thread, so the finalizer
                // returns right away.
                Close();
            }
        }


        public static SocketManager Instance
        {
            get
            {
                if (sInstance != null) return sInstance;
                // Second check inside the lock keeps two threads from both creating an instance; a
                // constructor exception is swallowed and null is returned.
                lock (locker)
                {
                    if (sInstance != null) return sInstance;
                    try
                    {
                        sInstance = new SocketManager();
                    }
                    catch (Exception)
                    {
                    }
                }

                return sInstance;
            }
        }

        public bool IsConnected
        {
            // Reflects only the socket, not the state field, so it can differ from what Send uses
            // to decide whether to reconnect.
            get { return m_socket != null && m_socket.Connected; }
        }
    }
}
