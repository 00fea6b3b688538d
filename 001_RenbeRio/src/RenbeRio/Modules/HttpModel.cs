/*
 * Holds one shared instance carrying a URL, an ISP name and an array of WiFi ids as public fields,
 * with no logic of its own.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Eldeto.Common;

/// <summary>
/// Http 数据模型层
/// </summary>
namespace RenbeRio.Modules
{
    public class HttpModel : BaseModel
    {

        public string Url;

        public string IspName;

        /// <summary> WiFi 标识</summary> 
        public int[] WifiIds;

        public HttpModel()
        {
            
        }

        public static readonly HttpModel Singleton = new HttpModel();
    }
}
