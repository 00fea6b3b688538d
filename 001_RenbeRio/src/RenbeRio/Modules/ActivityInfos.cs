/*
 * Holds models filled from activity and news JSON, where the setters do the derivation. Setting
 * ActivityTabInfo.ImgLink parses the link into an activity type and target id, ImgUrl builds a
 * path under a fixed image location, and Extends1 picks a recommendation tag. NewsInfo mirrors
 * NewsId into a string ID, trims Title into RealTitle and unescapes Content. ActivityInfo decides
 * visibility from CanShow and EndDate. Derived fields are current only when the property, not its
 * backing field, is assigned.
 */
using System;
using Eldeto.Common;
using RenbeRio.Helper;
using UnityEngine;

namespace RenbeRio.Modules
{   
    /// <summary>
    /// As a struct, a copy taken from a list or dictionary gets its own ImgLink and derived fields,
    /// so set them on the stored instance.
    /// </summary>
    public struct ActivityTabInfo
    {
        public string ID;
        [Newtonsoft.Json.JsonProperty("ActiveName")]
        public string ADName;
        [Newtonsoft.Json.JsonProperty("IsBlackAD")]
        public bool IsSensative;
        private string link;
        private string url;
        public string SortId;
        public string PartId;
        public UniWebUrlParseMsg Msg;
        public EM_ActivityType ActivityType;
        public EM_ActivityRecoType ActivityRecoType;

        public string ImgLink
        {
            get { return link; }
            set 
            {
                link = value; 
                // Every assignment, JSON included, re-runs ParseLink, which resets PartId and
                // recomputes ActivityType.
                ParseLink(); 
            }
        }

        public string ImgUrl
        {
            get { return url; }
            // The stored url comes from StringUtils.Contact with the fixed image path and the
            // assigned value, so reading ImgUrl back does not return the value as assigned.
            set { url = StringUtils.Contact("http://www.assets.example/Files/images/", value); }
        }

        private string mExtends1;
        public string Extends1
        {
            get
            {
                return mExtends1;
            }
            set
            {
                mExtends1 = value;
                // Values outside the four cases, null included, leave ActivityRecoType unchanged.
                switch(mExtends1)
                {
                    case "hot":
                        ActivityRecoType = EM_ActivityRecoType.Hot;
                        break;
                    case "common":
                        ActivityRecoType = EM_ActivityRecoType.Common;
                        break;
                    case "new":
                        ActivityRecoType = EM_ActivityRecoType.New;
                        break;
                    case "active":
                        ActivityRecoType = EM_ActivityRecoType.Active;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 分析link父参数
        /// </summary>
        public void ParseLink()
        {
            // Cleared first, so an empty link, or a link with none of the keys, leaves PartId
            // empty; Msg keeps its previous value when link is empty.
            PartId = string.Empty;
            if (string.IsNullOrEmpty(link))
            {
                ActivityType = EM_ActivityType.None;
                return;
            }

            // Keys are tried in the order partId, roomId, gameId, keyword, so a link with both
            // roomId and gameId becomes JumpRoom.
            Msg = UtilPartUrl.ParseWebUrlToUniMsg(link);

            //增加一个p2p游戏类型的web活动 
            if (Msg.args.ContainsKey("partId"))
            {
                PartId = Msg.args["partId"];
                ActivityType = EM_ActivityType.Web;
            }
            else if (Msg.args.ContainsKey("roomId"))
            {
                PartId = Msg.args["roomId"];
                ActivityType = EM_ActivityType.JumpRoom;
            }
            else if (Msg.args.ContainsKey("gameId"))
            {
                PartId = Msg.args["gameId"];
                ActivityType = EM_ActivityType.JumpGame;
            }
            else if (Msg.args.ContainsKey("keyword"))
            {
                PartId = Msg.args["keyword"];
                // Matching is case-sensitive: keyword=Share gives None, while PartId still holds
                // "Share".
                if (PartId.Equals("recharge"))
                {
                    ActivityType = EM_ActivityType.Recharge;
                }
                else if (PartId.Equals("share"))
                {
                    ActivityType = EM_ActivityType.Share;
                }
                else if (PartId.Equals("bind"))
                {
                    ActivityType = EM_ActivityType.BindWechat;
                }
                else if (PartId.Equals("wechatOffical"))
                {
                    ActivityType = EM_ActivityType.WechatOffical;
                }
                else
                {
                    ActivityType = EM_ActivityType.None;
                }
            }
            else
            {
                ActivityType = EM_ActivityType.None;
            }
        }
    }

    public class NewsInfo
    {
        private long mId = 0;
        public string ID;
        [Newtonsoft.Json.JsonProperty("NewsId")]
        public long NewsId
        {
            get {return mId; }
            set
            {
                mId = value;
                // ID follows NewsId as its text, e.g. 1024 gives "1024"; a directly assigned ID is
                // overwritten by the next NewsId set.
                ID = mId+string.Empty;
            }
        }
        private string mTitle;
        [Newtonsoft.Json.JsonProperty("NewsTitle")]
        public string Title
        {
            get { return mTitle; }
            set
            {
                mTitle = value;
                // Null or empty titles are stored as empty strings, never null.
                if (string.IsNullOrEmpty(value))
                {
                    mTitle = string.Empty;
                    RealTitle = string.Empty;
                    return;
                }
                // Cuts at the first full-width opening parenthesis, e.g. "Sale（3 days）" gives
                // RealTitle "Sale"; with none, or with one at index 0, the whole title is kept.
                int index = mTitle.IndexOf('（');
                if (index <= 0)
                {
                    RealTitle = mTitle;
                    return;
                }
                RealTitle = mTitle.Substring(0, index);
            }
        }
        public string RealTitle;
        public string NewsLink;
        [Newtonsoft.Json.JsonProperty("POPID")]
        public int PopId = 0;
        [Newtonsoft.Json.JsonProperty("addtime")]
        public string AddTime;
        private string mContent;
        [Newtonsoft.Json.JsonProperty("Content")]
        public string Content
        {
            get { return mContent; }
            // Turns literal backslash-n pairs from the service into real newlines. A null Content
            // is stored as null.
            set { mContent = value == null ? null : value.Replace(@"\n","\n"); }
        }
    }

    public class ActivityInfo
    {
        public string Image;
        public DateTime StartDate;
        public DateTime EndDate;
        public string PartId;
        public string Title;
        public bool CanShow;
        [Newtonsoft.Json.JsonProperty("Type")]
        public EM_ActivityType ActivityType;
        public bool IsInBlackList;

        [Newtonsoft.Json.JsonIgnore]
        public bool NeedShow
        {
            get {
                // Only CanShow and EndDate against local time decide, so a StartDate in the future
                // does not hide the activity; JsonIgnore keeps this computed value out of the
                // JSON.
                if (!CanShow)
                {
                    return false;
                }
                return EndDate > DateTime.Now;
            }
        }

        public override string ToString()
        {
            // NeedShow is part of the text, so the output depends on the current time.
            return string.Format("Image: {0}, StartDate: {1}, EndDate: {2}, PartId: {3}, Title: {4}, CanShow: {5}, ActivityType: {6}, IsInBlackList: {7}, NeedShow: {8}", Image, StartDate, EndDate, PartId, Title, CanShow, ActivityType, IsInBlackList, NeedShow);
        }
    }
}
