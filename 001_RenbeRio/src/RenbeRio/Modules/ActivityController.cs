/*
 * Loads web activity and news tab data and handles activity-related tasks chosen by task type. A
 * GET_ACTIVITY_TAB_INFO task goes through AsyncModel.RunAsyncWithCB: the first delegate posts the
 * sort id over HTTP, and the second receives the resulting WebResult. That callback clears the
 * request flag, then either parses the JSON into ActivityModel or reports failure. In both cases
 * AddPopView queues an ActivityPopView flagged with whether data arrived, unless a disconnect
 * re-login is in progress.
 */
namespace RenbeRio.Modules
{
    using System;
    using System.Collections.Generic;
    using Eldeto.Common;
    using Helper;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using ProtoBuf;
    

    public class ActivityController : ModuleController
    {
        public static readonly ActivityController Singleton = new ActivityController();

        public ActivityController()
        {

        }

        /// <summary>
        /// Returns false only for UPDATE_NOTICE_DETAIL. Every other task returns true, including
        /// task types this switch does not handle.
        /// </summary>
        public override bool DoTask(TaskType taskType, object obj = null)
        {
            switch (taskType)
            {
                case TaskType.UPDATE_NOTICE_DETAIL:
                    {
                        try
                        {
                            // A null obj skips the update. An obj that is not a string dictionary
                            // throws on the cast and is only logged. A missing "partId" key stores
                            // an empty string.
                            Dictionary<string,string> paramDic = (Dictionary<string,string>)obj;
                            if(paramDic != null)
                                ActivityModel.Singleton.ActivityDetailPartId = paramDic.ContainsKey("partId")?paramDic["partId"]:string.Empty;
                        }
                        catch (Exception e)
                        {
                            DebugLog.LogException("UPDATE_NOTICE_DETAIL failed: ", e);
                        }
                    }
                    return false;
                case TaskType.GET_ACTIVITY_TAB_INFO:
                    TaskActivityTabInfo();
                    break;
                case TaskType.REFRESH_ACTIVITY_REDPOINT:
                    this.Notify(NotifyType.REFRESH_ACTIVITY_REDPOINT_CACHE);
                    break;
                case TaskType.REFRESH_NEWS_REDPOINT:
                    this.Notify(NotifyType.REFRESH_NEWS_REDPOINT_CACHE);
                    break;
            }
            return true;
        }


        private void TaskActivityTabInfo()
        {
            string reqJson = "sort=" + UtilPartUrl.SortId;
            string url = UtilPartUrl.WebActivityUrl;
            DebugLog.Log("{0}:TaskActivityTabInfo data req json = {1},req url = {2}", TAG, reqJson, url);

            // Set before the request starts and cleared first thing in the callback, so it reads
            // true for the whole time the post is outstanding.
            ActivityModel.Singleton.IsReqActivityData = true;
            Singleton<Helper.AsyncModel>.Instance.RunAsyncWithCB<WebResult>
           ( () =>
           {
               EM_HttpResult result;
               string resp = Singleton<HelperHttp>.Instance.HttpPostService(url, reqJson, out result, EM_HttpPostHead.From);
               WebResult webResult = new WebResult { Resp = resp, Result = result };
               return webResult;
           }, (postResult) =>
           {
               ActivityModel.Singleton.IsReqActivityData = false;
               if (postResult.Result == EM_HttpResult.OK)
               {
                   DebugLog.Log("{0}:TaskActivityTabInfo data resp json = {1}", TAG, postResult.Resp);
                   ParseActivityResp(postResult);
               }
               else
               {
                   // A transport failure sends only ACTIVITY_WEB_FAIL. ACTIVITY_WEB_RESULT is sent
                   // only from ParseActivityResp.
                   Notify(NotifyType.ACTIVITY_WEB_FAIL, postResult);
                   AddPopView(false);
               }
           }
           );
        }

        /// <summary>
        /// 解析JSON Resp
        /// </summary>
        /// <param name="postResult"></param>
        private  void ParseActivityResp(WebResult postResult)
        {
            try
            {
                // Expects an envelope with Code, Message and Data. A nonzero Code only sets
                // WebStatusIsSuccess to false; the lists and the pop view are still processed.
                JObject obj = (JObject)JsonConvert.DeserializeObject(postResult.Resp);
                int resultCode = (int)obj["Code"];
                postResult.Status = (string)obj["Message"];
                postResult.WebStatusIsSuccess = (resultCode == 0);

                // Data is re-parsed from its text form. This works whether the response carries it
                // as a nested object or as a JSON string.
                JObject data = (JObject)JsonConvert.DeserializeObject(obj["Data"].ToString());
                // A missing key leaves the previously stored list unchanged. Assigning a list runs
                // the model's setter, which rebuilds its id list and lookup dictionary.
                if (data.GetValue("activiy") != null)
                {
                    ActivityModel.Singleton.ActivityTabInfos = JsonConvert.DeserializeObject<List<ActivityTabInfo>>(data["activiy"].ToString());
                }

                if (data.GetValue("news") != null)
                {
                    ActivityModel.Singleton.NewsInfos = JsonConvert.DeserializeObject<List<NewsInfo>>(data["news"].ToString());
                }


                AddPopView(true);
            }
            catch (Exception e)
            {
                // Reached on malformed JSON, a missing Code, a null Data, or an exception from a
                // model setter. The result is marked ParseRespException and the no-data pop view
                // is queued.
                DebugLog.LogException("DeSerialize Activity WebJson Fail", e);
                postResult.Resp = "000";
                postResult.Result = EM_HttpResult.ParseRespException;
                AddPopView(false);
            }

            // Sent after both successful and failed parses, carrying the updated postResult.
            Notify(NotifyType.ACTIVITY_WEB_RESULT, postResult);
        }

        private void AddPopView(bool hasData)
        {
            if (LoginModel.Singleton.IsDisconnectReLogin) return;

            Singleton<PopUpViewManager>.Instance.AddView(new ActivityPopView(hasData));
        }
    }
}
