/*
 * Startup request. It derives directly from Json_Req_Base rather than ReqBRMsg_Base, so it carries
 * no uid, viewId or moduleId, and it uses the launch sub ID instead of the tracking one. Its
 * public fields serialize under their own names, while the internal brType needs JsonProperty and
 * is set to 0.
 */
namespace BuryingPoint.JsonMsg
{
    /// <summary>
    /// 启动消息
    /// </summary>
    class ReqLaunchBRMsg : Json_Req_Base
    {
        /// <summary>
        /// Without this attribute the internal field would be left out of the JSON.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "brType")]
        internal int brType;

        /// <summary>
        /// Public fields serialize under their C# names, for example imei1 and ipAdress.
        /// </summary>
        public string imei1;
        public string imei2;
        public string meid1;
        public string meid2;
        public string mac;
        public string sortId;
        public bool isEmulator;
        public string deviceModel;
        public string deviceVersion;
        public string ipAdress;
        public string clientVersion;
        public int platform;
        public int network;

        /// <summary>
        /// 发送启动消息
        /// </summary>
        /// <param name="IMEI1"></param>
        /// <param name="IMEI2"></param>
        /// <param name="MEID1"></param>
        /// <param name="MEID2"></param>
        /// <param name="machineNum"></param>
        /// <param name="deviceModel"></param>
        /// <param name="deviceVersion"></param>
        /// <param name="ip"></param>
        /// <param name="clientVersion"></param>
        /// <param name="isEmulator"></param>
        /// <param name="platform"></param>
        /// <param name="net"></param>
        public ReqLaunchBRMsg(string IMEI1, string IMEI2, string MEID1, string MEID2, string machineNum,
            string sortId,
            string deviceModel, string deviceVersion, string ip, string clientVersion,
            bool isEmulator, EM_Platform platform,
            EM_NetType net)
        {
            ID_MAIN = CONSTANT.ID_MAIN_SEND;//0x06;
            ID_SUB = CONSTANT.ID_SUB_LAUNCH;//0x11;
            this.imei1 = IMEI1;
            this.imei2 = IMEI2;
            this.meid1 = MEID1;
            this.meid2 = MEID2;
            // The machine number is passed in by the caller here, unlike ReqBRMsg_Base, which
            // reads it from Common.
            this.mac = machineNum;
            this.sortId = sortId;
            this.isEmulator = isEmulator;
            this.deviceModel = deviceModel;
            this.deviceVersion = deviceVersion;
            this.ipAdress = ip;
            this.clientVersion = clientVersion;
            // Both enums are stored as their integer values, so the JSON carries numbers rather
            // than names.
            this.platform = (int)platform;
            this.network = (int)net;
            brType = 0;

        }
    }
}
