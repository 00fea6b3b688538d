/*
 * Wraps one shared AutoResetEvent, initially unsignaled: Set releases a single WaitOne caller,
 * WaitOne returns false when its timeout elapses first, and Reset drops a pending signal.
 */
using System.Threading;

namespace Eldeto.Common
{
    /// <summary>
    /// 收到返回消息的通知
    /// </summary>
    static class MsgRecvEvent
    {
        private static readonly AutoResetEvent mEvent = new AutoResetEvent(false);

        public static void Set()
        {
            mEvent.Set();
        }

        public static void Reset()
        {
            mEvent.Reset();
        }

        public static bool WaitOne(int millisecondsTimeout)
        {
            return mEvent.WaitOne(millisecondsTimeout);
        }
    }
}
