/*
 * Models a match's prize table as Newtonsoft.Json targets. Each MatchRankAwardInfo covers a rank
 * range from min to max and holds its AwardInfo items. Setting AwardItems stamps each item with
 * that range and marks the first item. CompareTo orders ranges by min, which is what the
 * unpacker's Sort uses.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Eldeto.Common;

namespace Eldeto.Common
{
    /// <summary>
    /// 一个比赛房间内的名次以及对应的奖励列表
    /// </summary>
    public class MatchRankAwardInfo : IComparable<MatchRankAwardInfo>
    {
        /// <summary>
        /// 最小值100表示第100名
        /// </summary>
        [JsonProperty(PropertyName = "min")]
        public int min;

        /// <summary>
        /// 最大值100表示第100名
        /// </summary>
        [JsonProperty(PropertyName = "max")]
        public int max;

        /// <summary>
        /// 奖励项
        /// </summary>
        private List<AwardInfo> mAwardItems;

        [JsonProperty(PropertyName = "Items")]
        public List<AwardInfo> AwardItems
        {
            get { return mAwardItems; }
            // The loop uses min and max as they stand when the setter runs, so items only get the
            // values already assigned at that moment. The item at position 0 gets firstAward true
            // and every other item false; a null list is stored without changes.
            set
            {
                mAwardItems = value;
                if (mAwardItems == null)
                {
                    return;
                }
                for (int i = 0; i < mAwardItems.Count; ++i)
                {
                    mAwardItems[i].firstAward = (i == 0);
                    mAwardItems[i].minRank = min;
                    mAwardItems[i].maxRank = max;
                }
            }
        }
       
        
        /// <summary>
        /// Orders by ascending min rank, so a range starting at 1 sorts before one starting at 4.
        /// Ties keep no fixed order.
        /// </summary>
        public int CompareTo(MatchRankAwardInfo other)
        {
            return min.CompareTo(other.min);
        }
    }

    /// <summary>
    /// 一个标签和数量组合
    /// </summary>
    public class AwardInfo
    {
        /// <summary>
        /// Not mapped to any JSON name; these fields are filled by the parent's AwardItems setter.
        /// </summary>
        public int minRank, maxRank;
        [JsonProperty(PropertyName = "in")]
        public string des { get; set; }
        [JsonProperty(PropertyName = "ic")]
        public int count { get; set; }

        [JsonProperty(PropertyName = "it")]
        public EM_AwardType AwardType { get; set; }

        /// <summary>
        /// Starts true and is overwritten by the parent's setter whenever the item belongs to an
        /// assigned list.
        /// </summary>
        public bool firstAward = true;
    }
}
