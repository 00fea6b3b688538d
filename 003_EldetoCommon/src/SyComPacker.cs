/*
 * Sends and receives framed messages over one SySocket owned by a single process-wide instance.
 * Outgoing objects are turned into bytes by toBytes, wrapped with their two message ids by
 * MsgPacket.Frame, and written under m_sendLock. Incoming bytes go from onReceive into
 * MsgPktManager. A timer sends a heartbeat each interval and counts the ones left unanswered, and
 * heartbeat replies reset that count in handleMessages. m_closing tells onDisconnect whether a
 * drop was requested by Disconnect or came unexpectedly.
 */
using System;
using System.Threading;

namespace Eldeto.Common
{
    /// <summary>
    /// 通讯打包器: 在 SySocket 之上收发消息。发送时按 Dicts 查消息号并分帧；
    /// 收到的数据经 MsgPktManager 分帧，已登记的消息解为对象交给各模块并放入 MsgAckQueue，
    /// 未登记的消息连同消息头交给各模块的 Unknown 处理；并维持心跳。
    /// </summary>
    public class SyComPacker
    {
        /// <summary>
        /// The constructor is private, so every caller shares this one socket, handler chain and
        /// heartbeat timer.
        /// </summary>
        public static readonly SyComPacker Singleton = new SyComPacker();

        /// <summary>
        /// 连续漏掉这么多心跳后断开连接
        /// </summary>
        const int HEART_MISSED_LIMIT = 3;

        private SySocket m_socket;
        private MsgHandler m_msgHandler;
        private MsgHandlerUnknown m_msgHandlerUnknown;
        /// <summary>
        /// Guards socket writes and swaps of the heartbeat timer. Timer callbacks run on
        /// thread-pool threads, so without the lock heartbeat sends could overlap caller sends.
        /// </summary>
        private readonly object m_sendLock = new object();

        private Timer m_heartTimer;
        /// <summary>
        /// Number of consecutive timer ticks that found the previous heartbeat unanswered; any
        /// heartbeat reply resets it to 0.
        /// </summary>
        private int m_heartMissed;
        /// <summary>
        /// Cleared when a heartbeat is sent and set when a reply arrives; volatile because the
        /// timer thread reads it while the receive path writes it.
        /// </summary>
        private volatile bool m_heartAnswered = true;
        /// <summary>
        /// True while this class itself is closing the socket, which keeps onDisconnect silent;
        /// Connect sets it back to false.
        /// </summary>
        private volatile bool m_closing;

        /// <summary>
        /// 为 true 时，心跳回应不再交给各模块
        /// </summary>
        public bool m_forceEatHeartRate;

        private SyComPacker()
        {
            // Built once with only the receive and disconnect callbacks; the other three callback
            // slots stay null.
            m_socket = new SySocket(onReceive, null, null, null, onDisconnect);
        }

        #region 连接
        public bool Connected
        {
            get { return m_socket != null && m_socket.Connected; }
        }

        public bool Connect(string host, int port)
        {
            return Connect(host, port, null, null);
        }

        public bool Connect(uint ip, int port)
        {
            return Connect(Utils.IpString(ip), port, null, null);
        }

        private bool Connect(string host, int port, CbOnConnect onConnect, CbOnConnectReturn onConnectReturn)
        {
            // Drops leftover bytes from an earlier connection so they are not joined to the new
            // stream.
            MsgPktManager.Singleton.ClearAll();
            // Reset before connecting so that a later unexpected drop is reported by onDisconnect.
            m_closing = false;
            return m_socket.Connect(host, port, onConnect, onConnectReturn);
        }

        public bool Reconnect(string host, int port, CbOnConnect onConnect = null, CbOnConnectReturn onConnectReturn = null)
        {
            // Disconnect stops the heartbeat timer and nothing here restarts it, so heartbeats
            // resume only after StartHeartBeat is called again.
            Disconnect();
            bool ok = Connect(host, port, onConnect, onConnectReturn);
            if (onConnectReturn != null)
            {
                onConnectReturn(ok, host, port, ok ? SocketConnPhase.OK : SocketConnPhase.CONNECT,
                    ok ? ENUM_CONN_STATE.OK : ENUM_CONN_STATE.FAIL);
            }
            return ok;
        }

        public bool Reconnect(uint ip, int port)
        {
            return Reconnect(Utils.IpString(ip), port);
        }

        public bool IsSameConnect(string host, int port)
        {
            // Spaces are stripped from host before comparing, so a host typed with spaces still
            // matches. The result is false whenever not connected or host is null.
            return Connected && host != null && host.Replace(" ", "") == m_socket.CurrentHost && port == m_socket.CurrentPort;
        }

        public void Disconnect()
        {
            // The timer stops first so no tick sends on a closing socket. m_closing is set before
            // Close so onDisconnect ignores the callback that closing raises.
            StopHeartBeat();
            m_closing = true;
            m_socket.Close();
            MsgPktManager.Singleton.ClearAll();
        }

        public void StopUnpacker()
        {
            // Stops frame splitting and drops buffered bytes without closing the socket.
            MsgPktManager.Singleton.StopUnpack();
            MsgPktManager.Singleton.ClearAll();
        }
        #endregion

        #region 发送
        /// <summary>
        /// 发送已在 Dicts 中登记的消息
        /// </summary>
        public bool SendMsg(object obj)
        {
            Pub.TMsgIds ids;
            // The lookup key is the full type name, so only types registered in Dicts can be sent;
            // a null obj short-circuits before GetType.
            if (obj == null || !Dicts.Singleton.GetMsgIds(obj.GetType().FullName, out ids))
            {
                Debugger.Log("ERROR: SendMsg, NOT IN Dictionary! [{0}]", obj);
                return false;
            }
            return sendBody(ids.idMain, ids.idSub, toBytes(obj));
        }

        /// <summary>
        /// 按消息自带的消息号(MsgItem 的 idMain/idSub, 或 am)发送
        /// </summary>
        public bool SendMsgUnknown(object obj)
        {
            // A MsgItem takes priority: its inner msg is packed and sent with the ids it carries.
            MsgItem item = obj as MsgItem;
            if (item != null)
            {
                return SendMsgUnknownStruct(item.msg, item.idMain, item.idSub);
            }
            MsgUnknownPacker packer = obj as MsgUnknownPacker;
            // Otherwise the object must be a MsgUnknownPacker with am set, and am's ids are used.
            if (packer == null || packer.am == null)
            {
                Debugger.Log("ERROR: SendMsgUnknown, no message ids! [{0}]", obj);
                return false;
            }
            return sendBody(packer.am.ids.idMain, packer.am.ids.idSub, toBytes(obj));
        }

        /// <summary>
        /// 按指定的消息号发送
        /// </summary>
        public bool SendMsgUnknownStruct(object obj, byte idMain, byte idSub)
        {
            byte[] body = toBytes(obj);
            if (body == null)
            {
                Debugger.Log("ERROR: SendMsgUnknownStruct, can NOT pack [{0}]", obj);
                return false;
            }
            return sendBody(idMain, idSub, body);
        }

        public bool SendData(byte[] data, int len)
        {
            lock (m_sendLock)
            {
                return m_socket.Send(data, len);
            }
        }

        private static byte[] toBytes(object obj)
        {
            // Tried in order: BasePacker serializes itself, MsgUnknownPacker packs itself, and a
            // byte array is used as it is. Anything else is converted by Utils.StructToBytes; null
            // gives null.
            if (obj is BasePacker)
            {
                return ((BasePacker)obj).ToBytes();
            }
            if (obj is MsgUnknownPacker)
            {
                return ((MsgUnknownPacker)obj).Pack();
            }
            if (obj is byte[])
            {
                return (byte[])obj;
            }
            return obj == null ? null : Utils.StructToBytes(obj);
        }

        private bool sendBody(byte idMain, byte idSub, byte[] body)
        {
            // A null body returns false without logging or sending.
            if (body == null)
            {
                return false;
            }
            // Both the logged size and the length passed to SendData are those of the whole frame,
            // not just the body.
            byte[] frame = MsgPacket.Frame(idMain, idSub, body, body.Length);
            Debugger.LogTime("==> SEND ({0},{1}) {2} bytes", idMain, idSub, frame.Length);
            return SendData(frame, frame.Length);
        }
        #endregion

        #region 接收
        public void RegisterMsgHandler(MsgHandler msgHandler, MsgHandlerUnknown msgHandlerUnknown)
        {
            if (msgHandler != null)
            {
                // Handlers are combined into one multicast delegate with no removal here.
                // Registering the same delegate twice makes it run twice.
                m_msgHandler += msgHandler;
            }
            if (msgHandlerUnknown != null)
            {
                m_msgHandlerUnknown += msgHandlerUnknown;
            }
        }

        private void onReceive(bool success, Pub.SocketResult errId, int length, byte[] data)
        {
            // Failed or empty reads are dropped.
            if (!success || length <= 0)
            {
                return;
            }
            // Appended first so that Unpack works on everything buffered so far, including bytes
            // left over from earlier reads.
            MsgPktManager.Singleton.Append(data, length);
            MsgPktManager.Singleton.Unpack();
        }

        private void onDisconnect(bool success, Pub.SocketResult errId)
        {
            if (m_closing)
            {
                return;
            }
            // 非主动断开
            // Reported once: the socket's own Close after the drop calls back again.
            m_closing = true;
            // Stopped so that no further heartbeat ticks run after the drop.
            StopHeartBeat();
            HallLogic.HeartBeatMissedReason = EM_HeartBeatMissedReason.SocketDisconnect_Error;
            reportDisconnect(0, SCMDisconnectOrHeartMissed.FailReason.Disconnect);
        }

        private void reportDisconnect(int missed, SCMDisconnectOrHeartMissed.FailReason reason)
        {
            // Sent only when UI reporting is on and a handler exists. It goes straight to
            // m_msgHandler, so it is neither logged as RECV nor added to MsgAckQueue; missed is 0
            // for a socket drop.
            if (SCMDisconnectOrHeartMissed.IsReportToUI && m_msgHandler != null)
            {
                m_msgHandler(Msg.CMain, Msg.SCMDisconnectOrHeartMissed, new SCMDisconnectOrHeartMissed(true, missed, reason));
            }
        }

        /// <summary>
        /// 已登记的消息: 交给各模块，再放入返回消息队列
        /// </summary>
        public bool handleMessages(byte idMain, byte idSub, object obj)
        {
            Debugger.LogTime("<== RECV ({0},{1}) {2}", idMain, idSub, obj);
            bool handled = false;
            try
            {
                // Either reply type counts as an answer, so the next tick sends a fresh heartbeat
                // instead of counting a miss.
                if (obj is WPServer_Heart_Rate || obj is WPServer_Heart_RateEx)
                {
                    m_heartAnswered = true;
                    m_heartMissed = 0;
                    HallLogic.HeartBeatMissedReason = EM_HeartBeatMissedReason.HeartBeatNormal;
                    if (m_forceEatHeartRate)
                    {
                        // Returning here still runs the finally block, so an eaten reply reaches
                        // MsgAckQueue but not the modules.
                        return true;
                    }
                }
                if (m_msgHandler != null)
                {
                    // For a multicast delegate, handled keeps only the return value of the last
                    // handler.
                    handled = m_msgHandler(idMain, idSub, obj);
                }
            }
            catch (Exception ex)
            {
                // If a handler throws, the handlers after it in the chain are skipped and handled
                // stays false.
                Debugger.LogTimeException("handleMessages ({0},{1})", ex, idMain, idSub);
            }
            finally
            {
                // Runs on every path, including exceptions and eaten heartbeats, so each call
                // queues its message once.
                MsgAckQueue.Singleton.Add(new MsgAck(new Pub.TMsgIds(idMain, idSub), obj));
            }
            return handled;
        }

        /// <summary>
        /// 未登记的消息: 整帧(含消息头)交给各模块
        /// </summary>
        public bool handleMessagesUnknown(byte[] data, int len, int offset = 0, Pub.CMsgIds cids = null)
        {
            // No handler and a throwing handler both give false, so callers cannot tell the two
            // cases apart.
            if (m_msgHandlerUnknown == null)
            {
                return false;
            }
            try
            {
                return m_msgHandlerUnknown(data, len, offset, cids);
            }
            catch (Exception ex)
            {
                Debugger.LogTimeException("handleMessagesUnknown {0}", ex, cids);
                return false;
            }
        }
        #endregion

        #region 心跳
        /// <summary>
        /// 每 interval 毫秒发一次心跳；连续 HEART_MISSED_LIMIT 次没有回应时断开并报告
        /// </summary>
        public void StartHeartBeat(int interval = 15000)
        {
            lock (m_sendLock)
            {
                // Replaces any running timer, so calling this twice does not start two heartbeat
                // loops.
                if (m_heartTimer != null)
                {
                    m_heartTimer.Dispose();
                }
                m_heartMissed = 0;
                m_heartAnswered = true;
                // The first tick comes one interval after start. With the default 15000 ms and a
                // silent server, the ticks at 15 s send, at 30 s and 45 s count misses 1 and 2,
                // and at 60 s the third miss disconnects.
                m_heartTimer = new Timer(onHeartBeat, null, interval, interval);
            }
        }

        public void StopHeartBeat()
        {
            lock (m_sendLock)
            {
                if (m_heartTimer != null)
                {
                    m_heartTimer.Dispose();
                    m_heartTimer = null;
                }
            }
        }

        private void onHeartBeat(object state)
        {
            // While disconnected, ticks neither count misses nor send.
            if (!Connected)
            {
                return;
            }
            if (!m_heartAnswered)
            {
                m_heartMissed++;
                HallLogic.HeartBeatMissedReason = EM_HeartBeatMissedReason.BeatMissed_Once;
                if (m_heartMissed >= HEART_MISSED_LIMIT)
                {
                    int missed = m_heartMissed;
                    HallLogic.HeartBeatMissedReason = EM_HeartBeatMissedReason.BeatMissed_AboveLimit;
                    // Disconnect sets m_closing, so onDisconnect stays silent and the heart-missed
                    // report below is the only one.
                    Disconnect();
                    reportDisconnect(missed, SCMDisconnectOrHeartMissed.FailReason.HeartMissed);
                    return;
                }
            }
            // Cleared before sending, so a reply arriving any time before the next tick marks this
            // heartbeat answered.
            m_heartAnswered = false;
            SendMsg(new WPServer_Heart_Rate(1));
        }
        #endregion
    }
}
