/*
 * Version request with no user id; mind the keys: DeviceSys goes out as "devices" and Device as
 * "device", which differ only by the trailing s.
 */
using System;
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_Req_VersionInfo : Json_Req_Base
    {
        [JsonProperty(PropertyName = "devices")]
        public string DeviceSys;

        [JsonProperty(PropertyName = "device")]
        public string Device;

        [JsonProperty(PropertyName = "version")]
        public string Version;

        public Json_Req_VersionInfo(string deviceSys, string device, string version)
        {
            DeviceSys = deviceSys;
            Device = device;
            Version = version;
        }
    }
}
