/*
 * Defines the Newtonsoft.Json target for the match-list message: a dictionary keyed by id strings
 * whose MatchSimpleInfo values take their fields from the JSON names given in the JsonProperty
 * attributes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Eldeto.Common;

namespace Eldeto.Common
{
    /// <summary>
    /// Keys arrive as strings; the unpacker converts each one with int.Parse and also copies it
    /// into the value's ServerId.
    /// </summary>
    public class Json_AllMatchsInfo
    {
        /// <summary>
        /// 所有比赛简单信息
        /// </summary>
        public Dictionary<string, MatchSimpleInfo> MatchRooms;
    }

    /// <summary>
    /// 比赛的简单信息
    /// </summary>
    public class MatchSimpleInfo
    {
        //比赛种类类型  0-公开赛  / 1-海选赛
        [JsonProperty(PropertyName="type")]
        public EM_MatchType MatchType;

        
        /// <summary>
        /// Read from the JSON name "fee". ServerId below has no attribute, so the unpacker fills it
        /// from the dictionary key.
        /// </summary>
        [JsonProperty(PropertyName="fee")]
        public int MatchFee;


        //比赛开放时间
        [JsonProperty(PropertyName = "timeDes")]
        public string MatchTime;

        /// <summary>
        /// 比赛开放条件
        /// "有金币开赛条件时，显示小于XXX金币不可开赛"服务端做
        /// </summary>
        [JsonProperty(PropertyName = "condition")]
        public string Confition;

        /// <summary>
        /// 比赛周期描述增加新属性  每日
        /// </summary>
        [JsonProperty(PropertyName = "period")]
        public string Period;

        


        //比赛奖励id
        [JsonProperty(PropertyName = "rewardSlnID")]
        public UInt16 AwardId;

        //比赛详情ID
        [JsonProperty(PropertyName = "matchDsecID")]
        public UInt16 InfoId;

        /// <summary>
        /// 奖励比例
        /// </summary>
        [JsonProperty(PropertyName = "rewardRate")]
        public float AwardRate;

        //服务器Id
        public int ServerId;
    }




}
