/*
 * Carries one disconnect or missed-heartbeat report: whether it is an error, how many heartbeats
 * were missed, and the reason. A static volatile flag, set by ReportToUI and read through
 * IsReportToUI, is shared by every instance and thread.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 断线或心跳丢失，(1,255) 交给 UI
    /// </summary>
    public class SCMDisconnectOrHeartMissed
    {
        public enum FailReason
        {
            Disconnect = 0,
            HeartMissed = 1,
        }

        private static volatile bool mReportToUI = true;

        public bool IsError;
        public int CountOfHeartBeatMissed;
        public FailReason Reason;

        public SCMDisconnectOrHeartMissed(bool isError, int countOfHeartBeatMissed, FailReason reason)
        {
            IsError = isError;
            CountOfHeartBeatMissed = countOfHeartBeatMissed;
            Reason = reason;
        }

        /// <summary>
        /// 是否把断线/心跳丢失报告给 UI (重连期间关闭)
        /// </summary>
        public static void ReportToUI(bool report)
        {
            mReportToUI = report;
        }

        public static bool IsReportToUI
        {
            get { return mReportToUI; }
        }

        public override string ToString()
        {
            // base.ToString yields the type's full name, which prefixes the field values.
            return string.Format("{0}: isError={1}, missed={2}, reason={3}", base.ToString(), IsError, CountOfHeartBeatMissed, Reason);
        }
    }
}
