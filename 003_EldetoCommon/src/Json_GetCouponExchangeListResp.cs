/*
 * Besides holding result and message, deserializing this reply rebuilds ExchangeManager's shared
 * ExchangeItemsDic as a side effect, because the setter of the internal prop list groups the items
 * by ExchangeType.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_GetCouponExchangeListResp
    {
        [JsonProperty(PropertyName = "message")]
        public string ErrorStr;

        [JsonProperty(PropertyName = "result")]
        public int Code;
        private List<ExchangeItem> mExchangeItems;
        /// <summary>
        /// Each assignment replaces the singleton's dictionary wholesale, and items keep list order
        /// within a group, e.g. types A, B, A give {A: [item0, item2], B: [item1]}. An empty list
        /// yields an empty dictionary, a JSON null sets it to null, and a reply without a prop key
        /// never calls the setter, so the old dictionary stays.
        /// </summary>
        [JsonProperty(PropertyName = "prop")]
        internal List<ExchangeItem> ExchangeItems
        {
            get { return mExchangeItems; }
            set { mExchangeItems = value;
                if (mExchangeItems == null)
                {
                    
                    BaseSingleton<ExchangeManager>.Instance.ExchangeItemsDic = null;
                    return;
                }
                BaseSingleton<ExchangeManager>.Instance.ExchangeItemsDic = new Dictionary<EM_ExchangeType, List<ExchangeItem>>();
                for (int i = 0; i < mExchangeItems.Count; i++)
                {
                    if (BaseSingleton<ExchangeManager>.Instance.ExchangeItemsDic.ContainsKey(mExchangeItems[i].ExchangeType))
                    {
                        BaseSingleton<ExchangeManager>.Instance.ExchangeItemsDic[mExchangeItems[i].ExchangeType].Add(mExchangeItems[i]);
                    }
                    else
                    {
                        BaseSingleton<ExchangeManager>.Instance.ExchangeItemsDic[mExchangeItems[i].ExchangeType] = new List<ExchangeItem> { mExchangeItems[i] };
                    }
                }

            }
        }
        public bool Success { get { return Code == 0; } }
    }
}
