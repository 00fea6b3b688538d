/*
 * Base for outgoing requests: Serialize turns the subclass's fields into JsonStr, converts that
 * text to GBK bytes in sCmd with the byte count in iCmdLen, and logs the JSON under the full type
 * name.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public abstract class Json_Req_Base
    {

        [JsonIgnore]
        public string JsonStr;
        private const int byteLenth = 0x3fa;
        [JsonIgnore]
        protected string TAG { get { return GetType().ToString(); } }
        [JsonIgnore]
        internal int iCmdLen;
        [JsonIgnore]
        internal byte[] sCmd;

        public void Serialize()
        {
            JsonStr = Eldeto.Common.JsonUtils.ToJson(this);
            sCmd = Utils.Utf8StringToGBKBytes(JsonStr, byteLenth, out iCmdLen);
            Debugger.LogTime("{0}:{1}", TAG, JsonStr); 
        }
    }
}
