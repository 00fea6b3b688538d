/*
 * Holds the sign-in reward items from the latest Json_SignResp. InitItemsData replaces the list
 * contents with the response's signDetail entries, and UpdateSignItemState marks every item for a
 * given day as state 3. SignItem maps the JSON fields one-to-one with Newtonsoft attributes.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;		//Marshal
using System.Reflection;			//MethodInfo
using System.Diagnostics;			//ProcessStartInfo
using System.Security.Cryptography;			//md5
using Eldeto.Framework.Utility.Game;
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class SignDataManager : BaseSingleton<SignDataManager>
    {
        public List<SignItem> signItems;

        /// <summary>
        /// The list is created on first use and cleared on every call, so a null response or one
        /// with no signDetail leaves an empty list.
        /// </summary>
        internal void InitItemsData(Json_SignResp msg)
        {
            if (signItems == null)
            {
                signItems = new List<SignItem>();
            }
            signItems.Clear();
            if (msg == null)
            {
                return;
            }
            if (msg.signDetail != null && msg.signDetail.Count > 0)
            {
                signItems.AddRange(msg.signDetail);  
            }
        }
        /// <summary>
        /// signItems is null until InitItemsData has run. Every item whose dayFlag equals id is set
        /// to 3, already signed according to the isSign field's documentation.
        /// </summary>
        internal void UpdateSignItemState(int id)
        {
            for (int i = 0; i < signItems.Count; i++)
            {
                if (signItems[i].dayFlag == id)
                {
                    signItems[i].isSign = 3;
                }
            }
        }

        /// <summary>
        /// Each JsonProperty name matches its field name, so the attributes fix the JSON keys
        /// independently of any later renaming of the fields.
        /// </summary>
        public class SignItem
        {

            [JsonProperty(PropertyName = "awardId")]
            public int awardId;

            [JsonProperty(PropertyName = "dayFlag")]
            public int dayFlag;

            [JsonProperty(PropertyName = "awardType")]
            public int awardType;

            [JsonProperty(PropertyName = "propId")]
	        public int propId;

	        /// <summary>
	        /// 签到奖励名
	        /// </summary>
            [JsonProperty(PropertyName = "awardName")]
	        public string awardName;

	        /// <summary>
	        /// 签到状态（0为不允许签到，1 允许签到，2 补签过，3 已签到）
	        /// </summary>
            [JsonProperty(PropertyName = "isSign")]
	        public int isSign;

	        /// <summary>
	        /// 签到道具能生效的生命游戏中vip的类型
	        /// </summary>
            [JsonProperty(PropertyName = "vipPower")]
	        public string vipPower;
        }
    }
}
