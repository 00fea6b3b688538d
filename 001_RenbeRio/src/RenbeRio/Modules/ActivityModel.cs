/*
 * Holds the client's activity and news state in one singleton. Assigning ActivityTabInfos or
 * NewsInfos rebuilds an id-keyed dictionary and an ordered id list inside the setter. Readers then
 * use ActivityTabDic/ActivityTabIds or NewsDic/NewsTabIds instead of walking the raw lists.
 * AllActivities is a public dictionary that is never assigned in this class; it backs the string
 * indexer and the list of activities marked for showing. The request flag and red-point flags are
 * plain public fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RenbeRio.Helper;
using UnityEngine;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace RenbeRio.Modules
{
    public class ActivityModel : BaseModel
    {
        public static readonly ActivityModel Singleton = new ActivityModel();

        public bool IsReqActivityData;

        public List<string> ActivityTabIds = new List<string>();

        public List<string> NewsTabIds = new List<string>();

        public ActivityInfo Activity;

        public string ActivityDetailPartId { get; set; }

        public Dictionary<string, ActivityInfo> AllActivities;

        #region allactivities
        private ActivityModel() { }

        /// <summary>
        /// Returns null when AllActivities is null, when it is empty, and when id is not present.
        /// </summary>
        public ActivityInfo this[string id]
        {
            get
            {
                ActivityInfo d = null;
                if (AllActivities == null || AllActivities.Count <= 0)
                {
                    return null;
                }

                AllActivities.TryGetValue(id, out d);

                return d;
            }
        }

        public List<ActivityInfo> CustomActivities
        {
            get
            {
                if (AllActivities == null)
                {
                    return null;
                }

                return RefreshActivities();
            }
        }

        /// <summary>
        /// Builds a new list on each call, containing only NeedShow entries in dictionary
        /// enumeration order. Returns null rather than an empty list when nothing qualifies.
        /// </summary>
        public List<ActivityInfo> RefreshActivities()
        {
            List<ActivityInfo> l = null;
            if (AllActivities != null)
            {
                foreach (KeyValuePair<string, ActivityInfo> kv in AllActivities)
                {
                    if (kv.Value.NeedShow == false)
                    {
                        continue;
                    }

                    if (l == null)
                    {
                        l = new List<ActivityInfo>();
                    }

                    l.Add(kv.Value);
                }
            }

            return l;
        }

        /// <summary>
        /// Shaped as a Regex MatchEvaluator. The whole match is parsed as a local date and shifted
        /// to UTC, and its milliseconds since 1970-01-01 are written as \/Date(ms+0800)\/ with a
        /// fixed suffix. On a machine set to UTC, "1970-01-02" gives \/Date(86400000+0800)\/.
        /// </summary>
        public static string ConvertDateStringToJsonDate(Match m)
        {
            string result = string.Empty;
            DateTime dt = DateTime.Parse(m.Groups[0].Value);
            dt = dt.ToUniversalTime();
            TimeSpan ts = dt - DateTime.Parse("1970-01-01");
            result = string.Format("\\/Date({0}+0800)\\/", ts.TotalMilliseconds);
            return result;
        }

        #endregion

        //活动列表
        private Dictionary<string, ActivityTabInfo> mActivityTabDic = new Dictionary<string, ActivityTabInfo>();

        private List<ActivityTabInfo> mActivityTabInfos = null;
        public List<ActivityTabInfo> ActivityTabInfos
        {
            set
            {
                mActivityTabInfos = value;
                RefreshActivityTab();
            }
            get
            {
                return mActivityTabInfos;
            }
        }

        /// <summary>
        /// Rebuilds ActivityTabIds in list order alongside the dictionary. A null or empty list
        /// sets the dictionary itself to null, so ActivityTabDic can return null until a non-empty
        /// list is assigned.
        /// </summary>
        private void RefreshActivityTab()
        {
            ActivityTabIds.Clear();
            if (mActivityTabInfos == null || mActivityTabInfos.Count <= 0)
            {
                mActivityTabDic = null;
            }
            else
            {
                if (mActivityTabDic == null)
                {
                    mActivityTabDic = new Dictionary<string, ActivityTabInfo>();
                }

                mActivityTabDic.Clear();

                for (int i = 0; i < mActivityTabInfos.Count; i++)
                {
                    // Entries without an ID are skipped. Tabs flagged IsSensative are also skipped
                    // unless PermanentModel.SelfInfo.IsRicherUser is true, so the result depends
                    // on the user info at the moment the list is assigned.
                    if (string.IsNullOrEmpty(mActivityTabInfos[i].ID))
                    {
                        continue;
                    }

                    if (!PermanentModel.SelfInfo.IsRicherUser)
                    {
                        if (mActivityTabInfos[i].IsSensative)
                        {
                            continue;
                        }
                    }

                    // A duplicate ID makes Dictionary.Add throw. The id list then holds entries
                    // only up to that point, while the raw list stays assigned.
                    mActivityTabDic.Add(mActivityTabInfos[i].ID, mActivityTabInfos[i]);
                    ActivityTabIds.Add(mActivityTabInfos[i].ID);
                }
            }
        }

        public Dictionary<string, ActivityTabInfo> ActivityTabDic
        {
            get
            {
                return mActivityTabDic;
            }
        }

        /// <summary>
        /// Returns null when the dictionary is null or does not contain id.
        /// </summary>
        public ActivityTabInfo? GetActivityTabInfoById(string id)
        {
            return mActivityTabDic != null && mActivityTabDic.ContainsKey(id) ? (ActivityTabInfo?)(mActivityTabDic[id]) : null;
        }

        public bool HasWebActivityData
        {
            get
            {
                return ActivityTabDic != null && ActivityTabDic.Count > 0;
            }
        }

        public bool ActivityMainTabRedPointNeedShow = false;

        #region news
        //预告
        private List<NewsInfo> mNewsInfos = null;
        public List<NewsInfo> NewsInfos
        {
            set
            {
                mNewsInfos = value;
                RefreshNewsDic();
            }
            get
            {
                return mNewsInfos;
            }
        }

        private Dictionary<string, NewsInfo> mNewsDic = new Dictionary<string, NewsInfo>();
        /// <summary>
        /// Unlike the tab refresh, a null or empty list keeps an empty dictionary and sets
        /// mNewsInfos to null instead. As a result, NewsInfos reads back null after an empty list
        /// is assigned.
        /// </summary>
        private void RefreshNewsDic()
        {
            NewsTabIds.Clear();
            mNewsDic.Clear();
            if (mNewsInfos == null || mNewsInfos.Count <= 0)
            {
                mNewsInfos = null;
            }
            else
            {
                if (mNewsDic == null)
                {
                    mNewsDic = new Dictionary<string, NewsInfo>();
                }

                mNewsDic.Clear();
                for (int i = 0; i < mNewsInfos.Count; i++)
                {
                    if (string.IsNullOrEmpty(mNewsInfos[i].ID))
                    {
                        continue;
                    }

                    mNewsDic.Add(mNewsInfos[i].ID, mNewsInfos[i]);
                    // NewsInfos returns the same list as mNewsInfos, so the ids stay aligned with
                    // the dictionary entries.
                    NewsTabIds.Add(NewsInfos[i].ID);
                }
            }
        }

        public Dictionary<string, NewsInfo> NewsDic
        {
            get
            {
                return mNewsDic;
            }
        }

        public bool HasNewsData
        {
            get
            {
                return NewsDic != null && NewsDic.Count > 0;
            }
        }

        public bool NewsMainTabRedPointNeedShow = false;

        #endregion
    }
}
