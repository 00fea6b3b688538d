/*
 * Connects SyComPacker to layered message handlers and forwards connection and send calls to it.
 * Each constructor registers MessageHandler and MessageUnknownHandler with the packer. A decoded
 * message first goes to the virtual HandleMessages, which subclasses override. It reaches the
 * m_msgHandlerUI delegate chain only when that method returns false or throws, or when
 * Debugger._alwaysCallUiMsgHandler is set. Unknown raw data follows the same two-step path.
 * RegisterMsg adds message ids to Dicts, and SendMsg and MsgCmdManager depend on those entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;		//Marshal
using System.IO;                            //Stream, MemoryStream
using System.Threading;
using static Eldeto.Common.Pub;

namespace Eldeto.Common
{
    public class RootModule
    {
        /// <summary>
        /// An instance field, not static; only the parameterless constructor sets it, to the
        /// instance itself.
        /// </summary>
        public readonly RootModule Singleton;

        System.Threading.Timer m_timer;
        CbOnConnect m_onConnect;                            //状态: 连接成功
        CbOnDisconnect m_onDisconnect;                      //状态: 连接断开
        CbOnSendOk m_onSendOk;                              //事件: 发送数据成功
        CbOnError m_onError;                                //事件: ERR_?????

        AutoResetEvent m_areStop = new AutoResetEvent(false);
        AutoResetEvent m_areResult = new AutoResetEvent(false);

        internal SyComPacker m_packer = SyComPacker.Singleton;
        internal Dicts m_dicts = Dicts.Singleton;

        #region Constructors
        public RootModule()
        {
            m_onError = null;
            m_onSendOk = null;
            m_onConnect = null;
            m_onDisconnect = null;

            m_packer.RegisterMsgHandler(MessageHandler, MessageUnknownHandler);

            Singleton = this;
        }

        //供内部调用直接调用，因为直接调用ServerModule中的SendMsgToClient方法也需要验证TsMsg
        public void UploadToUI(byte idMain,byte idSub,object obj)
        {
            // Goes straight to the UI handler chain, bypassing the virtual HandleMessages.
            HandleUiMessages(idMain, idSub, obj);
        }

        public RootModule(CbOnError onError,
            CbOnSendOk onSendOk = null, CbOnConnect onConnect = null, CbOnDisconnect onDisconnect = null)
        {
            m_onError = onError;
            m_onSendOk = onSendOk;
            m_onConnect = onConnect;
            m_onDisconnect = onDisconnect;

            m_packer.RegisterMsgHandler(MessageHandler, MessageUnknownHandler);
        }
        #endregion

        public bool RegisterMsg(string name, TMsgIds ids,
                        AckMsgHandler handler = null, params TMsgIds[] ackMsgIdsAry)
        {
            return m_dicts.AddItem(name, ids, handler, ackMsgIdsAry);
        }

        public bool RegisterMsg(string name, byte idMain, byte idSub, bool isUiMsg,
            AckMsgHandler handler = null, params TMsgIds[] ackMsgIdsAry)
        {
            TMsgIds ids = new TMsgIds(idMain, idSub, isUiMsg, 0);
            return m_dicts.AddItem(name, ids, handler, ackMsgIdsAry);
        }

        /// <summary>
        /// The default handler reports every message as handled.
        /// </summary>
        protected MsgHandler m_msgHandlerUI = new MsgHandler((_1, _2, _3) => { return true; });   //默认处理函数，消息均已被处理
        protected MsgHandlerUnknown m_msgHandlerUnknownUI;
        public void UnRegisterMsgHandlers()
        {
            Debugger.LogTimeErr("RootModule _UnRegisterMsgHandlers");
            m_msgHandlerUI = null;
            // Putting the default back, rather than leaving null, matters because SendMsg calls
            // m_msgHandlerUI directly without a null check.
            m_msgHandlerUI = new MsgHandler((_1, _2, _3) => { return true; });
            m_msgHandlerUnknownUI = null;
        }

        /// <summary>
        /// With forceUnRegisterOthers, the chain is reset to the default and the new handler is
        /// appended; its return value is the one the combined delegate returns. Otherwise the
        /// handler is chained onto whatever is registered.
        /// </summary>
        public void RegisterMsgHandler(
            MsgHandler msgHandler, MsgHandlerUnknown msgHandlerUnknown = null,
            bool forceUnRegisterOthers = true)
        {
            if (forceUnRegisterOthers)
            {
                UnRegisterMsgHandlers();
            }
            // A null msgHandler returns early, so an unknown-message handler passed with it is
            // ignored.
            if (msgHandler == null) return;
            if (m_msgHandlerUI == null) m_msgHandlerUI = msgHandler;
            else m_msgHandlerUI += msgHandler;

            if (msgHandlerUnknown == null) return;
            if (m_msgHandlerUnknownUI == null) m_msgHandlerUnknownUI = msgHandlerUnknown;
            else m_msgHandlerUnknownUI += msgHandlerUnknown;
        }

        public void RegisterMsgHandlerUnknown(MsgHandlerUnknown msgHandlerUnknown)
        {
            if (msgHandlerUnknown == null) return;
            if (m_msgHandlerUnknownUI == null) m_msgHandlerUnknownUI = msgHandlerUnknown;
            else m_msgHandlerUnknownUI += msgHandlerUnknown;
        }

        public virtual bool SendMsg(object msgObj, int timeout = 100)
        {
            // When disconnected, a synthetic disconnect message is sent to the UI handlers with
            // ids 1 and 255, the heartbeat-miss reason is recorded, and false is returned.
            if (SyComPacker.Singleton.Connected == false)
            {
                m_msgHandlerUI(1, 255, new SCMDisconnectOrHeartMissed(true, 0, SCMDisconnectOrHeartMissed.FailReason.Disconnect));  //连接异常

                HallLogic.HeartBeatMissedReason = EM_HeartBeatMissedReason.SocketDisconnect_Error;
                Debugger.LogTime("HeartBeatMissedReason : {0},  SendMsg",HallLogic.HeartBeatMissedReason);

                return false;
            }

            TMsgIds ids;
            if (m_dicts.GetMsgIds(msgObj.GetType().FullName, out ids) == false)
            {
                Debugger.Log("ERROR: NOT IN Dictionary! [{0}]", msgObj.GetType().FullName);
                return false;
            }
            // The result of the packer's send is not checked; once the type is found in Dicts, the
            // method returns true.
            m_packer.SendMsg(msgObj);

            return true;
        }

        public virtual bool SendMsgUnknown(object obj)
        {
            return m_packer.SendMsgUnknown(obj);
        }

        #region 连接管理
        /// <summary>
        /// 连接服务
        /// </summary>
        /// <param name="host">服务器host</param>
        /// <param name="port">服务器端口</param>
        /// <returns>成功状态</returns>
        public bool Connect(string host, int port)
        {
            return m_packer.Connect(host, port);
        }
        public void Connect(uint ip, int port)
        {
            m_packer.Connect(ip, port);
        }

        public void Reconnect(string host, int port, CbOnConnect onConnect = null)
        {
            m_packer.Reconnect(host, port, onConnect);
        }

        public void Reconnect(uint ip, int port)
        {
            m_packer.Reconnect(ip, port);
        }

        /// <summary>
        /// 主动断开连接
        /// </summary>
        public void Disconnect()
        {
            m_packer.Disconnect();
        }

        public void SendData(byte[] data)
        {
            m_packer.SendData(data, data.Length);
        }

        public bool Connected
        {
            get
            {
                return m_packer.Connected;
            }
        }
        #endregion

        /// <summary>
        /// 发送结构消息
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="idMain"></param>
        /// <param name="idSub"></param>
        public bool SendMsgUnknownStruct(object obj, byte idMain, byte idSub)
        {
            return m_packer.SendMsgUnknownStruct(obj, idMain, idSub);
        }

        public virtual bool HandleMessagesUnknown(byte[] data, int length, int offset = 0, CMsgIds cids = null)
        {
            return false;
        }

        protected virtual bool HandleMessages(ref byte idMain, ref byte idSub, ref object obj)
        {
            return false;
        }

        /// <summary>
        /// Unlike MessageHandler, this calls the UI chain first and the virtual handler second; the
        /// virtual handler's result is returned.
        /// </summary>
        protected bool HandleMessages(CMsgIds cids, object obj)
        {
            if (cids == null) return false;
            HandleUiMessages(cids.ids.idMain, cids.ids.idSub, obj);
            return HandleMessages(ref cids.ids.idMain, ref cids.ids.idSub, ref obj);
        }


        #region internal/private functions

        /// <summary>
        /// Finalizing any instance disconnects the shared packer and stops MsgCmdManager's current
        /// task.
        /// </summary>
        ~RootModule()
        {
            Disconnect();
            ClearTask();
        }

        protected virtual bool HandleUiMessages(byte idMain, byte idSub, object obj)
        {
            return m_msgHandlerUI != null ? m_msgHandlerUI(idMain, idSub, obj) : false;
        }
        private bool HandleUiMessagesUnknown(byte[] data, int length, int offset = 0, CMsgIds cids = null)
        {
            return m_msgHandlerUnknownUI != null ? m_msgHandlerUnknownUI(data, length,  offset,  cids) : false;
        }
        private bool MessageHandler(byte idMain, byte idSub, object obj)
        {
            TMsgIds cids = new TMsgIds(idMain, idSub, false, 0);
            try
            {
                // If HandleMessages throws, the exception is logged and the message still goes to
                // the UI handlers.
                if (HandleMessages(ref idMain, ref idSub, ref obj) && !Debugger._alwaysCallUiMsgHandler)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Debugger.LogTimeException("0x{0:X2}--{1:X2} {2}, {3}", idMain, idSub, obj.GetType(), ex.ToString());
            }

            return HandleUiMessages(idMain, idSub, obj);
        }

        /// <summary>
        /// The subclass gets the raw data first; the UI unknown handler runs only when
        /// HandleMessagesUnknown returns false.
        /// </summary>
        private bool MessageUnknownHandler(byte[] data, int length, int offset = 0, CMsgIds cids = null)
        {
            if (HandleMessagesUnknown(data, length, offset, cids))
            {
                return true;
            }

            return HandleUiMessagesUnknown(data, length, offset, cids);
        }

        public void ClearTask()
        {
            // A user-style stop: it empties MsgCmdManager's pending queue and waits up to about
            // 550 ms for the task to end.
            MsgCmdManager.Singleton.StopTask(true);
        }

        void OnConnect(bool success, SocketResult errId, string dns = "", string ip = "")
        {
        }
        public void Log(object obj)
        {
            Debugger.Log(obj);
        }

        public bool LogInfo
        {
            get { return Debugger.LogInfo; }
            set { Debugger.LogInfo = value; }
        }
        #endregion
    }
}
