/*
 * Holds the client's message and data models for a match server and for several hall features. The
 * binary packet classes for city signup and the honor room read and write their fields in a fixed
 * order through packField and unpackField overrides. Strings in those packets live in fixed-size
 * byte buffers, or in UInt16 length-prefixed buffers. The JSON-bound classes for avatar frames,
 * exchange items, hall rankings, mail and props are loaded by singleton managers, whose
 * InitItemsData methods copy a response into shared lists and sort them. HallRankManager needs
 * InitDicData for a rank type and subtype before InitItemsData fills that pair, because the fill
 * indexes its nested dictionaries directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Iceboot;
using UnityEngine;
using Newtonsoft.Json;
using Eldeto.Common;

namespace Eldeto.Common
{
    #region ------------------集市报名------------------

    //@ 请求集市报名城市信息
    public class MatchSvr_MatchCityConfigList : HeadBodyTail<MatchCity>
    {
        public const int _SIZE = 1024;

        /// <summary>
        /// Read first by unpackMsgBody, ahead of the inherited flag, bNum and an.
        /// </summary>
        public UInt32 wdUserID;

        /// <summary>
        /// The read order must match the message layout byte for byte; moving any call would shift
        /// every later field. The tail after the user id is the same three reads used by the honor
        /// room list response.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(out wdUserID);
            unpackField(out flag);
            unpackField(out bNum);
            unpackField(an); // 一次性解出了整个数组
        }

        public override string ToString()
        {
            return string.Format("{0}: userId={1}", base.ToString(), wdUserID);
        }
    }

    //@ 报名信息
    public class MatchSvr_UserSignUp_Info : BasePacker
    {
        /// <summary>
        /// The sum traces the pack order: wdUserID 4 + iGameid 4 + sPhone 16 + sName 97 + sCity 49
        /// + sCitySub 97 = 267 bytes.
        /// </summary>
        public const int _SIZE = (4+4 +16 +97 +49 +97);

        public UInt32 wdUserID;            //用户Id
        public Int32 iGameid;              //游戏ID
        byte[] sPhone = new byte[16];       //电话
        /// <summary>
        /// 32*3+1 gives 97 bytes. The Name setter accepts any encoding up to that length.
        /// </summary>
        byte[] sName = new byte[32*3+1];    //姓名
        /// <summary>
        /// 16*3+1 gives 49 bytes, the limit for an encoded City value.
        /// </summary>
        byte[] sCity = new byte[16*3+1];    //城市
        /// <summary>
        /// 32*3+1 gives 97 bytes, the limit for an encoded CitySub value.
        /// </summary>
        byte[] sCitySub = new byte[32*3+1]; //城市编号

        public string Phone
        {
            get
            {
                // Decodes the whole 16-byte buffer on every read; nothing is cached.
                return Utils.Utf8BytesToUtf8String(sPhone);
            }
            set 
            {
                // The fixed buffer is cleared, then the encoded bytes are copied over its start.
                // Input longer than 16 bytes throws.
                Array.Clear(sPhone, 0, sPhone.Length);
                Utils.Utf8StringToUtf8Bytes(value).CopyTo(sPhone, 0);
            }
        }
        public string Name
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(sName);
            }
            set
            {
                // Clearing first stops a shorter new name from leaving the tail of the previous
                // one in the buffer. An encoding longer than 97 bytes makes CopyTo throw.
                Array.Clear(sName, 0, sName.Length);
                Utils.Utf8StringToUtf8Bytes(value).CopyTo(sName, 0);
            }
        }

        public string City
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(sCity);
            }
            set
            {
                // Same clear-then-copy rule as Name, with a 49-byte limit.
                Array.Clear(sCity, 0, sCity.Length);
                Utils.Utf8StringToUtf8Bytes(value).CopyTo(sCity, 0);
            }
        }

        public string CitySub
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(sCitySub);
            }
            set
            {
                // Same clear-then-copy rule, with a 97-byte limit.
                Array.Clear(sCitySub, 0, sCitySub.Length);
                Utils.Utf8StringToUtf8Bytes(value).CopyTo(sCitySub, 0);
            }
        }

        /// <summary>
        /// Each buffer is written whole, so the packed body has the same length whatever the
        /// strings hold. The order mirrors unpackMsgBody and the _SIZE sum.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(wdUserID);
            packField(iGameid);
            packField(sPhone);
            packField(sName);
            packField(sCity);
            packField(sCitySub);
        }

        /// <summary>
        /// Fills the existing buffers in place, in the same order packMsgBody writes them, so an
        /// instance made with the parameterless constructor can be unpacked directly.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(out wdUserID);
            unpackField(out iGameid);
            unpackField(sPhone);
            unpackField(sName);
            unpackField(sCity);
            unpackField(sCitySub);
        }

        public MatchSvr_UserSignUp_Info() { }
        /// <summary>
        /// Strings go through the property setters, so an over-long phone, name, city or city code
        /// throws here instead of being truncated.
        /// </summary>
        public MatchSvr_UserSignUp_Info(UInt32 uid, Int32 gameId, string phone, string name, string city, string citySub)
        {
            wdUserID = uid;
            iGameid = gameId;
            Phone = phone;
            Name = name;
            City = city;
            CitySub = citySub;
        }

        public override string ToString()
        {
            // Each string property decodes its buffer again for this output.
            return string.Format("{0}: wdUserID={1}, iGameid={2}, Phone={3}, Name={4}, City={5}, CitySub={6}", 
                base.ToString(), wdUserID, iGameid, Phone, Name, City, CitySub);
        }
    }

    //@ 更新报名信息 的结果
    public class MatchSvr_UserSignUpInfo_Update_Ret : BasePacker
    {
        /// <summary>
        /// 4 for wdUserID + 4 for iRet + 97 for sErrorInfo = 105 bytes.
        /// </summary>
        public const int _SIZE = 4+4+ 97;

        /// <summary>
        /// Only eRet_Success is compared against. Any iRet other than 0 counts as a failure,
        /// whatever its value.
        /// </summary>
        private enum EM_RET
        { 
            eRet_Success = 0,
            eRet_Fast = 1,
        }

        public UInt32 wdUserID;

        public Int32 iRet;

        byte[] sErrorInfo = new byte[32*3+1];

        public bool Success { get { return iRet == (int)EM_RET.eRet_Success; } }
        /// <summary>
        /// On success the buffer is never read and the literal "OK" is returned. On failure the
        /// server-supplied text is decoded.
        /// </summary>
        public string ErrorInfo { get { return (!Success) ? Utils.Utf8BytesToUtf8String(sErrorInfo) : "OK"; } }

        /// <summary>
        /// Only unpacking is overridden, in wire order: user id, return code, then the 97-byte
        /// error text.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(out wdUserID);
            unpackField(out iRet);
            unpackField(sErrorInfo);
        }

        public override string ToString()
        {
            return string.Format("{0}: wdUserID={1}, iRet={2}({3}), sErrorInfo={4}", 
                base.ToString(), wdUserID, iRet, Success ? "v" : "x", ErrorInfo);
        }
    }
    #endregion //...集市报名
    #region ------------------名人堂------------------
    //@ 自己卡等级称号列表 req
    public class MatchSvr_HonorRoom_Req : BasePacker
    {
        /// <summary>
        /// Three 4-byte fields: dwUserID, gameID and iReserved1.
        /// </summary>
        public const int _SIZE = 12;

        public UInt32 dwUserID;
        public Int32 gameID;
        public Int32 iReserved1;

        /// <summary>
        /// Writes the three fields in declaration order, 12 bytes in total.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(dwUserID);
            packField(gameID);
            packField(iReserved1);
        }

        /// <summary>
        /// This is the only constructor, so every request carries a zero in iReserved1.
        /// </summary>
        public MatchSvr_HonorRoom_Req(UInt32 uid, Int32 gameId)
        {
            dwUserID = uid;
            gameID = gameId;
            iReserved1 = 0;
        }

        public override string ToString()
        {
            return string.Format("{0}: dwUserID={1}, gameID={2}, iReserved1={3}", 
                base.ToString(), dwUserID, gameID, iReserved1);
        }
    }

    //@ 获得的荣誉等级称号member
    public class HonorRoom_UnitData : ISelfSize
    {
        /// <summary>
        /// A UInt16 byte count that precedes strMatchName in the data.
        /// </summary>
        private UInt16 matchNameLen;
        private byte[] strMatchName;

        /// <summary>
        /// A UInt16 byte count that precedes strTime in the data.
        /// </summary>
        private UInt16 timeLen;
        private byte[] strTime;

        /// <summary>
        /// Counts both 2-byte length prefixes plus the bytes they announce. For example, a 12-byte
        /// name and a 19-byte time give 2 + 12 + 2 + 19 = 35. An instance from the parameterless
        /// constructor reports 4.
        /// </summary>
        public int GetSize()
        {
            return 2 + matchNameLen + 2 + timeLen;
        }

        internal string MatchName { get { return Utils.Utf8BytesToUtf8String(strMatchName); } }
        internal string MatchTime { get { return Utils.Utf8BytesToUtf8String(strTime); } }

        public HonorRoom_UnitData() { }

        /// <summary>
        /// Both reads share curPos, so the time pair is read starting right where the name pair
        /// ended. Swapping the two calls would misread both strings.
        /// </summary>
        public HonorRoom_UnitData(byte[] data, int dataLen)
        {
            int curPos = 0;
            BasePacker.UnpackLenAndData(data, ref curPos, ref matchNameLen, ref strMatchName);
            BasePacker.UnpackLenAndData(data, ref curPos, ref timeLen, ref strTime);
        }
    };
    
    //@ 名人堂，单次比赛获得的荣誉等级称号
    public class HonorRoom_Unit : VarUnitDataContainer<HonorRoom_UnitData>, ISelfSize
    {
        public const int _SIZE = 784;

        public int iRank;
        public int iPicId;
        public int iReserved1;
        public int iReserved2;

        /// <summary>
        /// 16 bytes for the four int fields plus whatever UnitData reports. With the 35-byte
        /// example above that is 51.
        /// </summary>
        public override int GetSize()
        {
            return 4 * 4 + UnitData.GetSize();
        }

        /// <summary>
        /// The four ints come first, in declaration order, and buff is filled after them.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(out iRank);
            unpackField(out iPicId);
            unpackField(out iReserved1);
            unpackField(out iReserved2);
            unpackField(buff);
        }

        /// <summary>
        /// Both names forward to UnitData, which decodes its buffers on each access.
        /// </summary>
        public string MatchName { get { return UnitData.MatchName; } }
        public string MatchTime { get { return UnitData.MatchTime; } }

        public override string ToString()
        {
            return string.Format("{0}: iRank={1}, iPicId={2}, iReserved1={3}, iReserved2={4}, MatchName={5}, MatchTime={6}",
                base.ToString(), iRank, iPicId, iReserved1, iReserved2, MatchName, MatchTime);
        }
    };

    //@ 回应 所有获得的荣誉等级称号Resp
    public class MatchSvr_HonorRoom_List_Resp : HeadBodyTail<HonorRoom_Unit>
    {
        public const int _SIZE = 1024;

        public UInt32 dwUserID;
        public Int32 iRank1Count;
        public Int32 iRank2Count;
        public Int32 iRank3Count;
        public Int32 iTotalCount;

        /// <summary>
        /// Five header fields come before the shared flag, bNum and an tail. The order must match
        /// the response layout.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(out dwUserID);
            unpackField(out iRank1Count);
            unpackField(out iRank2Count);
            unpackField(out iRank3Count);
            unpackField(out iTotalCount);
            unpackField(out flag);
            unpackField(out bNum);
            unpackField(an); // 一次性解出了整个数组
        }

        public override string ToString()
        {
            return string.Format("{0}: dwUserID={1}, iRank1Count={2}, iRank2Count={3}, iRank3Count={4}, iTotalCount={5}",
                base.ToString(), dwUserID, iRank1Count, iRank2Count, iRank3Count, iTotalCount);
        }
    }
    #endregion //...名人堂

    #region ------------------头像框------------------
    /// <summary>
    /// 头像框数据管理器类,json
    /// </summary>
    public class AvatarFrameDataManager : BaseSingleton<AvatarFrameDataManager>
    {
        /// <summary>
        /// Null until the first InitItemsData call, which creates it.
        /// </summary>
        public List<AvatarFrameItem> items;
        /// <summary>
        /// 头像框物品
        /// </summary>
        public class AvatarFrameItem
        {
            /// <summary>
            /// 物品Id
            /// </summary>
            [JsonProperty(PropertyName = "id")]
            public int Id;

            //是否拥有（-1：默认拥有的；0：未拥有；1：拥有）
            [JsonProperty(PropertyName = "isOwn")]
            public int isOwn;

            [JsonProperty(PropertyName = "date")]
            public string date;

            [JsonProperty(PropertyName = "level")]
            public string level;

            [JsonProperty(PropertyName = "name")]
            public string name;
        }

        /// <summary>
        /// The list object is reused: it is cleared, then refilled from msg.avatarFrame when that
        /// is non-null, so an empty response leaves an empty list. The sort puts higher isOwn first
        /// and breaks ties by ascending Id. For example, (id 5, isOwn 0), (id 3, isOwn 1), (id 2,
        /// isOwn -1) and (id 1, isOwn 1) end up as 1, 3, 5, 2.
        /// </summary>
        internal void InitItemsData(Json_AvatarFrameResp msg)
        {
            if (items == null)
            {
                items = new List<AvatarFrameItem>();
            }
            items.Clear();
            if (msg.avatarFrame != null)
            {
                items.AddRange(msg.avatarFrame);
            } 

            // The sort goes through the singleton Instance, which is this same list when the
            // method is called on Instance.
            BaseSingleton<AvatarFrameDataManager>.Instance.items.Sort((AvatarFrameDataManager.AvatarFrameItem l, AvatarFrameDataManager.AvatarFrameItem r) =>
            {
                int isOwn = l.isOwn.CompareTo(r.isOwn);//isOwn由大到小
                if (isOwn != 0)
                {
                    return -isOwn;
                }

                return l.Id.CompareTo(r.Id);//id由小到大
            });
        }

        /// <summary>
        /// Any item with a matching Id counts, including items whose isOwn is 0. The string is
        /// parsed on each pass, so a non-numeric id throws FormatException.
        /// </summary>
        private bool IsHaved(string id)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Id == int.Parse(id))
                {
                    return true;
                }
            }
            return false;
        }
    }
    #endregion

    #region------------------兑换------------------
    /// <summary>
    /// 兑换管理器类,json
    /// </summary>
    public class ExchangeManager : BaseSingleton<ExchangeManager>
    {
        /// <summary>
        /// 兑换物品列表,key:兑换物品类型
        /// </summary>
        internal Dictionary<EM_ExchangeType, List<ExchangeItem>> ExchangeItemsDic;
        /// <summary>
        /// 兑换记录项列表
        /// </summary>
        public List<ExchangeRecordItem> ExchangeRecordItems;
        /// <summary>
        /// 返回指定兑换物品类型的兑换列表
        /// </summary>
        /// <param name="type">指定的兑换物品类型</param>
        /// <returns></returns>
        public List<ExchangeItem> this[EM_ExchangeType type]
        {
            // The list stored in the dictionary is returned by reference, so a caller that edits
            // it changes the manager's data.
            get
            {
                // A null or empty dictionary gives null, as does one without the requested
                // type.
                if (ExchangeItemsDic == null || ExchangeItemsDic.Count <= 0)
                {
                    return null;
                }
                List<ExchangeItem> list;
                return ExchangeItemsDic.TryGetValue(type, out list) ? list : null;
            }
        }
    }
    /// <summary>
    /// 兑换项
    /// </summary>
    public class ExchangeItem
    {
        /// <summary>
        /// 兑换项的唯一ID
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int UniqueId;
        /// <summary>
        /// Backing store for PropId. The property only passes the value through.
        /// </summary>
        private int mPropId;
        /// <summary>
        /// 物品Id
        /// </summary>
        [JsonProperty(PropertyName = "pid")]
        public int PropId
        {
            get
            {
                return mPropId;
            }
            set
            {
                mPropId = value;
            }
        }
        /// <summary>
        /// 兑换所需金额
        /// </summary>
        [JsonProperty(PropertyName = "pay")]
        public int Price;
        /// <summary>
        /// 实际价值
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public int FaceValue;
        /// <summary>
        /// 描述
        /// </summary>
        [JsonProperty(PropertyName = "desc")]
        public string Des;
        /// <summary>
        /// 兑换项名称
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name;
        /// <summary>
        /// 兑换物品类型
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public EM_ExchangeType ExchangeType;
    }
    /// <summary>
    /// 兑换记录项
    /// </summary>
    public class ExchangeRecordItem
    {
        /// <summary>
        /// 兑换项名称
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name;
        /// <summary>
        /// 兑换订单号
        /// </summary>
        [JsonProperty(PropertyName = "OrderID")]
        public int OrderId;
        /// <summary>
        /// 兑换充值的号码
        /// </summary>
        [JsonProperty(PropertyName = "Mobile")]
        public string Mobile;
        /// <summary>
        /// 兑换项的唯一ID
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int UniqueId;
        /// <summary>
        /// Raw server status, kept alongside the enum form that the setter derives.
        /// </summary>
        int mStatus;
        /// <summary>
        /// 兑换记录项状态,与EM_ExchangeRecordStatus同
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public int Status
        {
            get { return mStatus; }
            // The raw value is always stored, and EM_Status is recomputed from it. For example, 1
            // becomes (EM_ExchangeRecordStatus)1, while 3 or -5 become Unknow. Until status is
            // set, EM_Status keeps its default.
            set
            {
                mStatus = value;
                if (mStatus >= -1 && mStatus <= 2)//兑换记录状态定义范围为[-1,2]
                {
                    EM_Status = (EM_ExchangeRecordStatus)mStatus;
                }
                else
                {
                    EM_Status = EM_ExchangeRecordStatus.Unknow;
                }
            }
        }
        /// <summary>
        /// 兑换记录项类型
        /// </summary>
        public EM_ExchangeRecordStatus EM_Status;
        long mTimeTicks;
        /// <summary>
        /// 兑换记录项时间的Ticks
        /// </summary>
        [JsonProperty(PropertyName = "time")]
        public long TimeTicks
        {
            get
            {
                return mTimeTicks;
            }
            // CreateTime is derived here each time the ticks are set. Assigning CreateTime
            // directly does not update TimeTicks.
            set
            {
                mTimeTicks = value;
                CreateTime = CommonUtils.ConvertLongToDateTimeForCPP(mTimeTicks);
            }
        }
        /// <summary>
        /// 兑换记录项时间
        /// </summary>
        public DateTime CreateTime;
    }
    #endregion

    #region------------------大厅排行榜------------------
    /// <summary>
    /// 大厅排行榜管理器类,json
    /// </summary>
    public class HallRankManager : BaseSingleton<HallRankManager>
    {
        /// <summary>
        /// 排行榜列表结构,rankType-排行榜类型(财富榜、鲜花榜),subType-排行榜子类型(亿万排行榜、抓娃娃排行榜)，List<HallRankUserInfo>-排行列表
        /// </summary>
        public Dictionary<EM_HallRankType, Dictionary<int, List<HallRankUserInfo>>> RankData;
        /// <summary>
        /// 我的排行数据结构,rankType-排行榜类型(财富榜、鲜花榜),subType-排行榜子类型(亿万排行榜、抓娃娃排行榜)，HallRankUserInfo-我的排行数据
        /// </summary>
        public Dictionary<EM_HallRankType, Dictionary<int, HallRankUserInfo>> MyRankData;
        /// <summary>
        /// 排行榜奖励数据结构,rankType-排行榜类型(财富榜、鲜花榜),subType-排行榜子类型(亿万排行榜、抓娃娃排行榜)，List<HallRankRewardInfo>-排行榜奖励列表
        /// </summary>
        public Dictionary<EM_HallRankType, Dictionary<int, List<HallRankRewardInfo>>> RankRewards;

        /// <summary>
        /// Nothing is created at startup, so the three dictionaries stay null until InitDicData
        /// runs.
        /// </summary>
        protected override void OnCreate()
        {
        }
        /// <summary>
        /// Makes sure key maps to a non-null value. A missing key or a null value is replaced with
        /// a new instance of val built by its parameterless constructor, and an existing value is
        /// left untouched. val must be castable to TK, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        internal void CheckValueNull<T, TK>(Dictionary<T, TK> dic, T key, Type val)
        {
            if (dic.ContainsKey(key))
            {
                if (dic[key] == null)
                {
                    dic[key] = (TK)Activator.CreateInstance(val);
                }
            }
            else
            {
                dic[key] = (TK)Activator.CreateInstance(val);
            }
        }
        /// <summary>
        /// 初始化排行榜、我的排行、排行榜奖励的字典数据
        /// </summary>
        public void InitDicData(EM_HallRankType rankType, int subType)
        {
            if (RankData == null)
            {
                RankData = new Dictionary<EM_HallRankType, Dictionary<int, List<HallRankUserInfo>>>();
            }
            if (MyRankData == null)
            {
                MyRankData = new Dictionary<EM_HallRankType, Dictionary<int, HallRankUserInfo>>();
            }
            if (RankRewards == null)
            {
                RankRewards = new Dictionary<EM_HallRankType, Dictionary<int, List<HallRankRewardInfo>>>();
            }

            CheckValueNull(RankData, rankType, typeof(Dictionary<int, List<HallRankUserInfo>>));
            CheckValueNull(RankData[rankType], subType, typeof(List<HallRankUserInfo>));

            CheckValueNull(MyRankData, rankType, typeof(Dictionary<int, HallRankUserInfo>));
            CheckValueNull(MyRankData[rankType], subType, typeof(HallRankUserInfo));

            CheckValueNull(RankRewards, rankType, typeof(Dictionary<int, List<HallRankRewardInfo>>));
            CheckValueNull(RankRewards[rankType], subType, typeof(List<HallRankRewardInfo>));
        }
        /// <summary>
        /// A null msg changes nothing. A failed response nulls the ranking and my-rank slots but
        /// leaves the reward list as it is. On success the method sorts by rankNo, stores the list,
        /// finds the current user, renumbers equal-money Richer entries and groups rewards into
        /// ranges.
        /// </summary>
        internal void InitItemsData(Json_RankListResp msg)
        {
            if (msg == null)
            {
                return;
            }
            if (!msg.Success)
            {
                RankData[msg.RankType][msg.SubType] = null;
                MyRankData[msg.RankType][msg.SubType] = null;
                return;
            }
            //未防止数据不是正序，需要手动排一次序（或者让服务器排）
            msg.UserInfo.Sort((HallRankUserInfo left, HallRankUserInfo right) =>
            {
                return left.rankNo.CompareTo(right.rankNo);
            });
            //排行榜数据
            RankData[msg.RankType][msg.SubType] = msg.UserInfo;
            //我的排名
            MyRankData[msg.RankType][msg.SubType] = new HallRankUserInfo();
            HallRankUserInfo temp = null;//当前遍历的userInfo数据
            mSameMoneyRicherInfos.Clear();
            // The first secRankNo that the next group of equal-money users will take.
            int lastReward = 1;//同金额用户重新排名的起始名次，默认从1开始
            PropItem lastRewardItem = null;
            // The 1-based position of the next rewarded user among rewarded users only. Users
            // without a reward do not advance it.
            int rewardCount = 1;//有奖励的人数
            // Becomes the index of each reward range and rises by one whenever the reward amount
            // changes.
            int page = 0;//排行榜数据可能有多个页，至少包含排名相同的数据
            //可能服务器排行榜列表最后几位的money一样，需要前端重新排序，并让rankNum连续
            int index = 0;
            // Throws if InitDicData has not prepared this pair, and also after Clear has emptied
            // the inner dictionary.
            RankRewards[msg.RankType][msg.SubType].Clear();
            foreach (HallRankUserInfo info in msg.UserInfo)
            {
                info.rankType = msg.RankType;
                info.subType = msg.SubType;
                // Starts as the server rank. Only Richer lists overwrite it below.
                info.secRankNo = info.rankNo;
                if (info.userId == HallLogic.m_selfinfo.dwUserID)
                {
                    MyRankData[msg.RankType][msg.SubType] = info;
                }
                if (msg.RankType == EM_HallRankType.Richer)
                {
                    // A change in money closes the previous group. Its members are shuffled and
                    // numbered consecutively from lastReward. For money 100, 80, 80, 50: reaching
                    // the first 80 gives the 100 entry 1 and moves lastReward to 2. Reaching 50
                    // gives the two 80s 2 and 3 in random order and moves lastReward to 4.
                    if (temp != null && temp.money != info.money)
                    {
                        CommonUtils.Shuffle(mSameMoneyRicherInfos);
                        for (int i = 0; i < mSameMoneyRicherInfos.Count; i++)
                        {
                            mSameMoneyRicherInfos[i].secRankNo = lastReward + i;
                        }
                        lastReward += mSameMoneyRicherInfos.Count;
                        mSameMoneyRicherInfos.Clear();
                    }
                    mSameMoneyRicherInfos.Add(info);
                    temp = info;
                    // index has not been incremented yet, so this fires on the final entry and
                    // numbers the last group, giving 50 the value 4 in the example. lastReward is
                    // not advanced because nothing follows.
                    if (index == msg.UserInfo.Count - 1)
                    {
                        CommonUtils.Shuffle(mSameMoneyRicherInfos);
                        for (int i = 0; i < mSameMoneyRicherInfos.Count; i++)
                        {
                            mSameMoneyRicherInfos[i].secRankNo = lastReward + i;
                        }
                    }
                }
                //统计奖励排名范围
                index++;
                // Rewarded users are grouped by Num alone. The first one opens a range at position
                // 1. A following equal Num stretches that range's maxRank, and a different Num
                // opens a new range under the next page. For example, Nums 500, 500, 300 give
                // {index 0, ranks 1-2, 500} and {index 1, ranks 3-3, 300}.
                if (info.reward.Num > 0)
                {
                    if (rewardCount == 1)
                    {
                        RankRewards[msg.RankType][msg.SubType].Add(CreateHallRankRewardInfo(page, rewardCount, info.reward));
                    }
                    else if (info.reward.Num == lastRewardItem.Num)
                    {
                        HallRankRewardInfo lastInfo = RankRewards[msg.RankType][msg.SubType].LastOrDefault();
                        if (lastInfo != null)
                        {
                            lastInfo.maxRank = rewardCount;
                        }
                    }
                    else
                    {
                        page++;
                        RankRewards[msg.RankType][msg.SubType].Add(CreateHallRankRewardInfo(page, rewardCount, info.reward));
                    }

                    // Users in the same range share one HallRankRewardInfo object, so a later
                    // maxRank extension shows through every one of them.
                    info.UIReward = RankRewards[msg.RankType][msg.SubType].LastOrDefault();
                    lastRewardItem = info.reward;
                    rewardCount++;
                }
            }
            // Puts Richer lists into the shuffled display order. The stored RankData list changes
            // too, since it is the same object.
            if (msg.RankType == EM_HallRankType.Richer)
            {
                msg.UserInfo.Sort((HallRankUserInfo left, HallRankUserInfo right) =>
                {
                    return left.secRankNo.CompareTo(right.secRankNo);
                });
            }
        }
        /// <summary>
        /// A new range covers the single position index. maxRank may be raised later by
        /// InitItemsData.
        /// </summary>
        private HallRankRewardInfo CreateHallRankRewardInfo(int listIndex, int index, PropItem reward)
        {
            return new HallRankRewardInfo()
            {
                index = listIndex,
                minRank = index,
                maxRank = index,
                reward = reward
            };
        }
        /// <summary>
        /// Only the inner dictionaries are emptied; the outer keys and the inner dictionary objects
        /// remain. InitDicData must therefore run again for a pair before InitItemsData can fill
        /// it. Any exception is logged and not rethrown.
        /// </summary>
        public void Clear()
        {
            try
            {
                if (RankData != null)
                {
                    foreach (var item in RankData)
                    {
                        item.Value.Clear();
                    }
                }
                if (MyRankData != null)
                {
                    foreach (var item in MyRankData)
                    {
                        item.Value.Clear();
                    }
                }
                if (RankRewards != null)
                {
                    foreach (var item in RankRewards)
                    {
                        item.Value.Clear();
                    }
                }
            }
            catch (Exception e)
            {
                Debugger.LogTimeException("RankManager|Clear exp", e);
            }
        }
        /// <summary>
        /// Scratch list for the current equal-money group. It is reused across calls and cleared at
        /// the start of each InitItemsData.
        /// </summary>
        List<HallRankUserInfo> mSameMoneyRicherInfos = new List<HallRankUserInfo>();
    }

    /// <summary>
    /// 排行榜排行用户信息,json
    /// </summary>
    public class HallRankUserInfo
    {
        /// <summary>
        /// 用户名次
        /// </summary>
        [JsonProperty(PropertyName = "rankNo")]
        public int rankNo;
        /// <summary>
        /// 用户Id
        /// </summary>
        [JsonProperty(PropertyName = "userId")]
        public long userId;
        /// <summary>
        /// 用户头像框
        /// </summary>
        [JsonProperty(PropertyName = "logoFrame")]
        public int logoFrame;
        /// <summary>
        /// 用户头像
        /// </summary>
        [JsonProperty(PropertyName = "userLogo")]
        public string userLogo;
        /// <summary>
        /// 用户昵称
        /// </summary>
        [JsonProperty(PropertyName = "nickName")]
        public string nickName;
        /// <summary>
        /// 用户金币
        /// </summary>
        [JsonProperty(PropertyName = "money")]
        public long money;
        /// <summary>
        /// 用户玩家的金币、鲜花
        /// </summary>
        [JsonProperty(PropertyName = "prop")]
        public PropItem reward;
        /// <summary>
        /// 用户的VIP等级
        /// </summary>
        [JsonProperty(PropertyName = "vip")]
        public int vip;
        [JsonProperty(PropertyName = "sex")]
        public int sex;
        /// <summary>
        /// 用户排行榜类型
        /// </summary>
        public EM_HallRankType rankType;
        /// <summary>
        /// 排行子类型
        /// </summary>
        public int subType;
        /// <summary>
        /// 我的排序上已设置好的奖励信息对象
        /// </summary>
        public HallRankRewardInfo UIReward;
        /// <summary>
        /// 在奖励显示上可能进行的排名本地修改
        /// </summary>
        public int secRankNo = 0;
    }
    /// <summary>
    ///  排行榜奖励根据整理后的分类信息
    /// </summary>
    public class HallRankRewardInfo
    {
        //奖励的道具
        public PropItem reward;
        //在排行榜[minRank，maxRank]范围内，都有此奖励
        public int minRank;
        /// <summary>
        /// InitItemsData raises this while consecutive rewarded users share the same reward Num.
        /// </summary>
        public int maxRank;
        //list中的位置，用于标识现实，同名次下只显示一份
        public int index;
    }

    #endregion 
    
    #region------------------邮件------------------
    /// <summary>
    /// 自己邮件数据管理器类,json
    /// </summary>
    public class MailDataManager : BaseSingleton<MailDataManager>
    {
        /// <summary>
        /// 邮件项列表
        /// </summary>
        public List<MailItem> MailItems;
        /// <summary>
        /// 邮件项
        /// </summary>
        public class MailItem
        {
            /// <summary>
            /// 邮件唯一Id
            /// </summary>
            [JsonProperty(PropertyName = "id")]
            public int Id;
            /// <summary>
            /// 邮件名称
            /// </summary>
            [JsonProperty(PropertyName = "title")]
            public string Title;
            /// <summary>
            /// 邮件内容
            /// </summary>
            [JsonProperty(PropertyName = "msg")]
            public string Content;
            /// <summary>
            /// 是否已读
            /// </summary>
            public bool isRead;
            /// <summary>
            /// Backing ticks, from which the setter derives Time.
            /// </summary>
            long mTimeTicks;
            /// <summary>
            /// 创建邮件时间的Ticks
            /// </summary>
            [JsonProperty(PropertyName = "time")]
            public long TimeTicks
            {
                get
                {
                    return mTimeTicks;
                }
                set
                {
                    // Time is only set here. An item whose ticks were never assigned keeps the
                    // default DateTime and sorts last in the mail list.
                    mTimeTicks = value;
                    Time = CommonUtils.ConvertLongToDateTimeForCPP(mTimeTicks);
                }
            }
            /// <summary>
            /// 创建邮件时间
            /// </summary>
            public DateTime Time;
        }
        /// <summary>
        /// 系统公告项
        /// </summary>
        public class MailNoticeItem : MailItem
        {
            /// <summary>
            /// 邮件类型，系统公告
            /// </summary>
            public EM_MailItemType MailType = EM_MailItemType.NoticeMail;//UI上比较事件要用Enum
        }
        /// <summary>
        /// 自己邮箱邮件项
        /// </summary>
        public class MailAttachItem : MailItem
        {
            /// <summary>
            /// 邮件类型，自己发的
            /// </summary>
            public EM_MailItemType MailType;//UI上比较事件要用Enum
            /// <summary>
            /// 邮件附带的金币量
            /// </summary>
            public int GoldNum;
            /// <summary>
            /// 邮件附带的金锭量
            /// </summary>
            public int GoldIngotNum;
            /// <summary>
            /// 邮件附带的VIP卡量
            /// </summary>
            public int VipCardNum;
            /// <summary>
            /// 邮件附带的道具列表
            /// </summary>
            [JsonProperty(PropertyName = "prop")]
            public List<PropItem> PropItems;
        }
        /// <summary>
        /// The list is emptied even when msg is null, so a null response clears the mailbox. Emails
        /// are added before notices, and the sort then orders everything by Time, newest first.
        /// List.Sort is not stable, so items with equal times may come out in any order.
        /// </summary>
        internal void InitItemsData(Json_GetMailListResp msg)
        {
            if (MailItems == null)
            {
                MailItems = new List<MailItem>();
            }
            MailItems.Clear();
            if (msg == null)
            {
                return;
            }
            if (msg.Email != null && msg.Email.Count > 0)
            {
                for (int i = 0; i < msg.Email.Count; ++i)
                {
                    MailItems.Add(msg.Email[i]);
                }
            }
            if (msg.Notice != null && msg.Notice.Count > 0)
            {
                for (int i = 0; i < msg.Notice.Count; ++i)
                {
                    MailItems.Add(msg.Notice[i]);
                }

            }

            // 按设置的排序规则进行排序（邮箱内数据为一次性查到的所有数据）
            MailItems.Sort((MailItem l, MailItem r) =>
            {
                int time = r.Time.Ticks.CompareTo(l.Time.Ticks);            //time 由大到小
                return time;
            });
        }
        /// <summary>
        /// 删除自己邮箱或系统邮件中的一封邮件
        /// </summary>
        /// <param name="id"></param>
        public void DeleteMailItem(Int32 id)
        {
            // An id of 0 is ignored. The scan runs from the end and removes only the first match
            // it finds, which is the last item with that Id. An unknown id changes nothing.
            if (id == 0)
            {
                return;
            }
            for (int i = MailItems.Count - 1; i >= 0; i--)
            {
                if (MailItems[i].Id == id)
                {
                    MailItems.RemoveAt(i);
                    return;
                }
            }
        }
    }
    #endregion
    #region------------------物品------------------
    /// <summary>
    /// 兑换支持的物品列表,json
    /// 注意：若此处增加新的类型，在Json通信处理逻辑时，Json_ExchangeItemsResp类中,粘贴字段处理时需添加这个物品类型的处理
    /// </summary>
    public class PropItem
    {
        /// <summary>
        /// The enum arguments are assigned through the PropType and Id setters, so rewardType and
        /// propIdType are derived here as well. The optional url, sprite and atlas names default to
        /// empty strings.
        /// </summary>
        public PropItem(EM_RewardType propType, PropTypeId idType, string viewName, string des, int num, string url = "", string spriteName = "", string atlasName="")
        {
            PropType = (int)propType;
            Id = (int)idType;
            mViewName = viewName;
            Des = des;
            Num = num;
            iconUrl = url;
            this.spriteName = spriteName;
            this.atlasName = atlasName;
        }
        /// <summary>
        /// 物品名称
        /// </summary>
        [JsonProperty(PropertyName = "VN")]
        public string mViewName;
        int mPropType;
        /// <summary>
        /// 物品类型-不用枚举的原因是1，在服务器返回文件“all_exchange.json”的null值填充时，只能赋值【C#基本数据类型】或者【字符串类型】
        ///                                                    2.原EM_RewardType加了默认值，通过该属性（int）转化成EM_RewardType时，返回的结果是EM_RewardType.CommonType（而非初始化列表中定义的值）
        /// </summary>
        [JsonProperty(PropertyName = "Proptype")]
        public int PropType
        {
            get { return mPropType; }
            // Keeps the raw int and derives rewardType from it. If the conversion throws, the
            // value is logged and rewardType falls back to CommonType.
            set
            {
                mPropType = value;
                try
                {
                    rewardType = (EM_RewardType)mPropType;
                }
                catch(Exception e)
                {
                    Debugger.LogTimeException("PropType change to EM_RewardType failed: PropType = {0}", e, mPropType);
                    rewardType = EM_RewardType.CommonType;
                }
            }
        }
        int mId;
        /// <summary>
        /// 物品ID
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int Id
        {
            get { return mId; }
            // Same pattern as PropType: the raw id is stored, propIdType is derived, and
            // PROP_ID_NONE is the fallback when the conversion throws.
            set
            {
                mId = value;
                try
                {
                    propIdType = (PropTypeId)mId;
                }
                catch(Exception e)
                {
                    Debugger.LogTimeException("ID change to PropTypeId failed: id = {0}", e, mId);
                    propIdType = PropTypeId.PROP_ID_NONE;
                }
            }
        }
        /// <summary>
        /// Written only by the PropType setter, so it always follows the last value assigned there.
        /// </summary>
        public EM_RewardType rewardType { get; private set; }
        public PropTypeId propIdType { get; private set; }
        /// <summary>
        /// 描述
        /// </summary>
        [JsonProperty(PropertyName = "des")]
        public string Des;
        /// <summary>
        /// 物品数量
        /// </summary>
        [JsonProperty(PropertyName = "num")]
        public int Num;
        /// <summary>
        /// 物品图标url
        /// </summary>
        [JsonProperty(PropertyName = "icon")]
        public string iconUrl;
        //SpriteRenderer渲染方式下的头像框图集名
        public string spriteName;
        //以Atlas格式渲染方式下的头像框图集名
        public string atlasName;
    }
    /// <summary>
    /// Item ids and kind ids share this class but are separate number spaces: the kind ids 0, 25
    /// and 28 do not refer to the item ids above.
    /// </summary>
    class prop_id
    {
        //道具物品子类型（KindId=0）
        internal const UInt16 PROP_ID_VIPCARD = 1;    //!VIP卡
        internal const UInt16 PROP_ID_DOUBLE_SCORE = 2;//!双倍积分卡
        internal const UInt16 PROP_ID_LITTLE_SPEAKER = 3;//!小喇叭
        internal const UInt16 PROP_ID_PROTECT_BODY = 4;//!护身符
        internal const UInt16 PROP_ID_REDBAG = 5;     //!红包道具
        internal const UInt16 PROP_ID_EGG = 6;     //!砸金蛋
        internal const UInt16 PROP_ID_BLOCK = 7;     //!免引擎冲顶
        internal const UInt16 PROP_ID_ROSE = 8;     //!送礼道具
        internal const UInt16 PROP_ID_RECEIVED_ROSE = 9;     //!收到的礼物
        internal const UInt16 PROP_ID_BEANS = 88;//!蘑菇豆
        internal const UInt16 PROP_ID_CHAT_BAN = 300;  //道具，聊天封禁卡
        internal const UInt16 PROP_ID_CHAT_BAN_LIFT = 301;  //道具，聊天封禁开封卡
        internal const UInt16 PROP_ID_EXPERT = 500; //斗地主达人
        internal const UInt16 PROP_ID_BULL_MAN = 505; //牛牛牛人
        internal const UInt16 PROP_ID_MAHJONG_KING = 510; //麻将麻将王
        internal const UInt16 PROP_ID_MAHJONG_HOLY = 515; //麻将麻神
        internal const UInt16 PROP_ID_MAHJONG_GOD = 520; //麻将麻圣
        internal const UInt16 PROP_ID_CARD_RECORD = 533; //斗地主记牌器
        internal const UInt16 PROP_ID_IPHONE_RAFFLE_TICKET = 547;   //!现网苹果抽奖券
        internal const UInt16 PROP_ID_XX_RAFFLE_TICKET = 548;    //!现网兑换抽奖券
        internal const UInt16 PROP_ID_ANTIKICK_CARD = 550;//防踢卡
        internal const UInt16 PROP_ID_REDPACK_CREDENTIAL = 551;//红包兑换券
        internal const UInt16 PROP_ID_DROPED_COIN = 553;//掉落金币包
        internal const UInt16 PROP_ID_SUIT_CHUNLI = 554;    //!美女春丽头套
        internal const UInt16 PROP_ID_SUIT_GODOFWEALTH = 555;    //!财神爷头套
        internal const UInt16 PROP_ID_SUIT_BIGWHITE = 556;    //!大白头套
        internal const UInt16 PROP_ID_SUIT_GODDESSOFWEALTH = 557;    //!财神奶奶头套
        internal const UInt16 PROP_ID_SUIT_DORAEMON = 558;    //!哆啦A梦头套
        internal const UInt16 PROP_ID_SUIT_MOKEYKING = 559;    //!猴王头套
        internal const UInt16 PROP_ID_XX_EXCHANGE_TICKET = 562;//!兑换物品券

        //---dialog 道具数据------
        internal const UInt16 PROP_KINDID_BASE = 0;
        internal const UInt16 PROP_KINDID_RAFFLE_TICKET = 25;  //!抽奖券
        internal const UInt16 PROP_KINDID_AVATAR_SUIT = 28;//!头套
    }
    #endregion
}
