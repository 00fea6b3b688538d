/*
 * Keeps the list of red-packet activities that arrives as JSON, lets callers remove one by id, and
 * finds the first unread entry, optionally of a given type. Reward results add gold or
 * exchange-ticket coupons to the local player info, and other reward types change nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class RedPacketItem
    {
        /// <summary>
        /// The JSON keys activeID, remark and activityType fill Id, Title and RedPacketType.
        /// HasRead has no mapping, so it binds by its own name.
        /// </summary>
        [JsonProperty(PropertyName = "activeID")]
        public int Id;
        [JsonProperty(PropertyName = "remark")]
        public string Title;
        [JsonProperty(PropertyName = "activityType")]
        public int RedPacketType;
        public bool HasRead;
    }
    public class RedPacketManager : BaseSingleton<RedPacketManager>
    {
        internal List<RedPacketItem> RedPacketItems;
        /// <summary>
        /// 初始数据读取
        /// </summary>
        /// <param name="msg"></param>
        internal void InitItemsData(Json_RedPacketListResp msg)
        {
            // The list is created on first use. It is cleared before the null check, so a null
            // message leaves it empty.
            if (RedPacketItems == null)
            {
                RedPacketItems = new List<RedPacketItem>();
            }

            RedPacketItems.Clear();
            if (msg == null)
            {
                return;
            }
            RedPacketItems.AddRange(msg.RedPacketLists);
        }

        internal void OnGetRedPacketMsg(Json_GetRedPacketRewardResp msg)
        {
            // Unsuccessful responses and a null item list change nothing.
            if (msg.Success)
            {
                if (msg.PropItems == null)
                {
                    return;
                }
                for (int i = 0; i < msg.PropItems.Count; i++)
                {
                    switch (msg.PropItems[i].rewardType)
                    {
                        case EM_RewardType.CommonType:
                            break;
                        case EM_RewardType.Coupon:
                            break;
                        case EM_RewardType.TimeType:
                            break;
                        case EM_RewardType.HaveDayType:
                            break;
                        case EM_RewardType.Gold:
                            HallLogic.m_selfinfo.Gold += msg.PropItems[i].Num;
                            break;
                        case EM_RewardType.PropType:
                            // Only exchange-ticket props add to Coupon; other prop ids are
                            // ignored.
                            if (msg.PropItems[i].propIdType == PropTypeId.PROP_ID_XX_EXCHANGE_TICKET)
                            {
                                HallLogic.m_selfinfo.Coupon += msg.PropItems[i].Num;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        public void DeleteItem(int id)
        {
            // Id 0 is ignored. The list must already exist, so InitItemsData has to run first.
            if (id == 0)
            {
                return;
            }

            // Scans from the end and removes only the first match found, so with duplicate ids the
            // earliest entry stays.
            for (int i = RedPacketItems.Count - 1; i >= 0; i--)
            {
                if (RedPacketItems[i].Id == id)
                {
                    RedPacketItems.RemoveAt(i);
                    return;
                }
            }
        }

        public RedPacketItem GetAvailablePacketItem(EM_RedPacketType type)
        {
            if (RedPacketItems == null)
            {
                return null;
            }
            for (int i = 0; i < RedPacketItems.Count; i++)
            {
                // Returns the first unread entry of the given type in list order, or null when
                // there is none.
                if (!RedPacketItems[i].HasRead && RedPacketItems[i].RedPacketType == (int)type)
                {                    
                    return RedPacketItems[i];
                }
            }
            return null;
        }

        public RedPacketItem GetAvailablePacketItem()
        {
            if (RedPacketItems == null)
            {
                return null;
            }
            for (int i = 0; i < RedPacketItems.Count; i++)
            {
                // Same as the typed lookup, but any type qualifies.
                if (!RedPacketItems[i].HasRead)
                {
                    return RedPacketItems[i];
                }
            }
            return null;
        }
    }
}
