/*
 * Collects received bytes into one shared MsgPacket and unpacks them, passing
 * SyComPacker.Singleton's handlers for known and unknown messages. Append and Unpack both lock on
 * the single instance, so adding bytes and unpacking never work on the packet at the same time.
 * Unpack returns early when the buffer holds no data. It logs any exception instead of rethrowing
 * it, along with the packet's mInfoUnpacking.
 */
using System;
using System.Threading;

namespace Eldeto.Common
{
    class MsgPktManager
    {
        private MsgPktManager() 
        {
            // Logs the creating stack trace, which shows where the singleton was first touched.
            Debugger.Log("MsgPktManager created --> {0}", new System.Diagnostics.StackTrace());
        }

        private MsgPacket m_msgPkt;
        public MsgPacket msgPkt
        {
            get
            {
                // Created on first use as a packet marked RECEIVED, with no initial data.
                if (m_msgPkt == null)
                {
                    m_msgPkt = new MsgPacket(null , 0, MsgPacketSource.RECEIVED);
                }
                return m_msgPkt;
            }
        } 

        private AutoResetEvent m_arEvent = new AutoResetEvent(false);

        public static readonly MsgPktManager Singleton = new MsgPktManager();

        ~MsgPktManager()
        {
        }

        public void Append(byte[] data, int len)
        {
            lock (this)
            {
                msgPkt.Append(data, len);
            }
        }

        public void Unpack()
        {
            // The constructor is private, so Singleton is the only instance and this checks this
            // same buffer.
            if (Singleton.IsEmpty)
            {
                return;
            }
            try {
                lock (this)
                {
                    msgPkt.Unpack(SyComPacker.Singleton.handleMessages,
                            SyComPacker.Singleton.handleMessagesUnknown
                        );
                }
            }
            catch (Exception ex)
            {
                Debugger.LogTimeErr("XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX");
                Debugger.LogTimeException(" {0}, {1}", ex, msgPkt.mInfoUnpacking, ex.ToString());
                Debugger.LogTimeErr("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx");
            }
        }

        public void StopUnpack()
        {
            Debugger.LogTime(">>>>>>> StopUnpack");
            try
            {
                // Setting the AutoResetEvent releases one thread waiting on m_arEvent, if there is
                // one.
                m_arEvent.Set();
            }
            catch (Exception ex)
            {
                Debugger.LogTimeException("StopUnpack exp", ex);
            }
        }

        public bool IsEmpty
        {
            // The buffer counts as empty when realLen is zero or below.
            get { return msgPkt.realLen <= 0; }
        }

        public void ClearAll()
        {
            msgPkt.ClearBuf();
        }
    }
}
