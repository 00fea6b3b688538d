/*
 * Holds process-wide state for the BuryingPoint client: a machine number set by SetInfo, a
 * level-filtered logger that stays silent until SetLogger is called, and the launch message with a
 * flag for whether it was sent. It also provides a heartbeat request built fresh on each read.
 */
using BuryingPoint.JsonMsg;

namespace BuryingPoint.Core
{
    /// <summary>
    /// 埋点公共信息：机器码、日志、启动消息
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// 机器码，每条埋点消息都会带上
        /// </summary>
        internal static string MACHINE_NUMBER = "";

        /// <summary>
        /// 日志，SetLogger之前不输出
        /// </summary>
        internal static ILogger Log = new LevelLogger(null, EM_LOG_LEVEL.NONE);

        /// <summary>
        /// 启动消息，连接成功后若未发送成功则补发
        /// </summary>
        internal static ReqLaunchBRMsg LaunchInfoBRMsg;

        /// <summary>
        /// 启动消息是否已发送成功
        /// </summary>
        internal static bool SendLaunchInfoSuccess;

        /// <summary>
        /// 心跳消息
        /// </summary>
        internal static Msg_Json_Req HeartBeatReqMsg
        {
            // Builds a new message on every read, so callers never share one instance.
            get { return new Msg_Json_Req(EM_JsonReqMsgType.HeartBeat, new CheckConnect()); }
        }

        public static void SetInfo(string machineNumber)
        {
            MACHINE_NUMBER = machineNumber;
        }

        /// <summary>
        /// 设置日志，低于level的日志不输出
        /// </summary>
        public static void SetLogger(ILogger logger, EM_LOG_LEVEL level)
        {
            // Replaces the logger outright, so a later call drops the earlier target and level.
            Log = new LevelLogger(logger, level);
        }
    }
}
