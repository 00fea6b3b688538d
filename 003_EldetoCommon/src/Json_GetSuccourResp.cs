/*
 * Reply with no Success flag; callers read Result, which the Code setter refreshes on every
 * assignment by casting result to EM_SuccourResp, even numbers the enum does not name.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_GetSuccourResp
    {
        [JsonProperty(PropertyName = "error")]
        public string ErrorStr;

        [JsonProperty(PropertyName = "result")]
        public int Code { get { return mCode; } set { mCode = value; Result = (EM_SuccourResp)mCode; } }
        private int mCode;

        public EM_SuccourResp Result { get; private set; }
        [JsonProperty(PropertyName = "goldNum")]
        public int GoldNum;

        [JsonProperty(PropertyName = "times")]
        public int LeftTimes;

    }
}
