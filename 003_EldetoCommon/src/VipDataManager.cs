/*
 * Singleton cache of VIP items. InitItemsData replaces the list's contents with those of a parsed
 * Json_VipResp, and GetItemById searches the list linearly by id. Until InitItemsData runs,
 * vipItems is null and lookups return null; a null message leaves an empty list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;


namespace Eldeto.Common{
public class VipDataManager:BaseSingleton<VipDataManager>
    {
        public List<VipItem> vipItems = null;
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="msg"></param>
        internal void InitItemsData(Json_VipResp msg)
        {
            if (vipItems == null)
            {
                vipItems = new List<VipItem>();
            }
            
            vipItems.Clear();
            if (msg != null && msg.vip.Count > 0)
            {
                vipItems.AddRange(msg.vip);
            }
        }

        public VipItem GetItemById(int level)
        {
            if (vipItems == null)
            {
                return null;
            }
            for (int i = 0; i < vipItems.Count; ++i)
            {
                if (vipItems[i].id == level)
                {
                    return (vipItems[i]);
                }
            }
            return (null);
        }
        public class VipItem
        {
            
            [JsonProperty(PropertyName = "msg")]
            public string msg = null;           
            [JsonProperty(PropertyName = "id")]
            public int id = new int();
            /// <summary>
            /// props has no JsonProperty attribute, so Newtonsoft.Json maps it by its member name.
            /// </summary>
            public List<PropItem> props = null;
        }
    }
}
