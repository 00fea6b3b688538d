namespace BuryingPoint
{
    /// <summary>
    /// Starts at Launch = 0, while EM_JsonReqMsgType starts at None = 0. The two do not convert by
    /// cast.
    /// </summary>
    public enum EM_BuryingPointType
    {
        Launch,
        ButtonClick,
        Event,
        Msg
    }

    public enum EM_Platform
    {
        Other,
        Android,
        Iphone
    }

    public enum EM_NetType
    {
        NONE,
        WIFI, //1
        DT2G, //2
        DT3G, //3
        DT4G //4
    }

    /// <summary>
    /// Values rise with severity, and NONE sits above every real level.
    /// </summary>
    public enum EM_LOG_LEVEL
    {
        INFO = 10,
        WARNING = 20,
        ERROR = 30,
        EXCEPTION = 40,
        NONE = 60
    }

    /// <summary>
    /// 网络是否可用
    /// </summary>
    public enum NetworkReachability //UnityEngine.NetworkReachability
    {
        /// <summary>
        /// Network is not reachable.
        /// </summary>
        NotReachable = 0,

        /// <summary>
        /// Network is reachable via carrier data network.
        /// </summary>
        ReachableViaCarrierDataNetwork = 1,

        /// <summary>
        /// Network is reachable via WiFi or cable.
        /// </summary>
        ReachableViaLocalAreaNetwork = 2
    }
}
