using System;

namespace BuryingPoint.JsonMsg
{
    /// <summary>
    /// Fields marked JsonIgnore stay out of the JSON, and only subclass payload fields are
    /// serialized.
    /// </summary>
    abstract class Json_Req_Base
    {
        /// <summary>
        /// 类型名称
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        protected string TAG { get { return this.GetType().ToString(); } }
        /// <summary>
        /// 主命令字
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public  byte ID_MAIN;
        /// <summary>
        /// 子命令字
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public  byte ID_SUB;
        /// <summary>
        /// JSON字符串
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string JsonStr;
        /// <summary>
        /// 命令长度
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        internal int iCmdLen;
        /// <summary>
        /// 命令数据
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        internal byte[] sCmd;

        /// <summary>
        /// The encoded JSON is capped at 1012 bytes, and longer text is cut without regard to JSON
        /// validity.
        /// </summary>
        private const int byteLenth = 1012; ////1024-4-8
        /// <summary>
        /// 打印信息
        /// </summary>
        /// <returns>JsonStr</returns>
        public override string ToString()
        {
            return JsonStr;
        }

        /// <summary>
        /// Object To Json String
        /// </summary>
        public void Serialize()
        {
            // Serializes through the base type parameter. Whether subclass fields appear depends
            // on JsonUtils, which resolves the runtime type.
            this.JsonStr = JsonUtils.ToJson<Json_Req_Base>(this);
            // Overwrites sCmd and iCmdLen on each call, so call it again after changing any field.
            sCmd = Utils.Utf8StringToGBKBytes(JsonStr, byteLenth, out iCmdLen);
        }
    }
}
