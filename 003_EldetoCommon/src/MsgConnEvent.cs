/*
 * Signals across threads that a connection attempt has finished and whether it worked.
 */
using System.Threading;

namespace Eldeto.Common
{
    /// <summary>
    /// 连接完成的通知及其结果
    /// </summary>
    static class MsgConnEvent
    {
        private static readonly ManualResetEvent mEvent = new ManualResetEvent(false);

        public static bool Result { get; private set; }

        public static void Set(bool result)
        {
            // Result is stored before the event is set, so a waiter woken by it reads the new
            // value.
            Result = result;
            mEvent.Set();
        }

        public static void Reset()
        {
            Result = false;
            mEvent.Reset();
        }

        public static bool WaitOne(int millisecondsTimeout)
        {
            // False on a timeout or a failed connection; the event stays set until Reset, so call
            // Reset before each attempt.
            return mEvent.WaitOne(millisecondsTimeout) && Result;
        }
    }
}
