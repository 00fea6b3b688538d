// Stand-in for the game's web service that the hall asks for its activities and news
// (web_activity_url in PartIdConfig): listens on 127.0.0.1 and answers a POST of "sort=<sort id>"
// with {"Code", "Message", "Data": {"activiy": [...], "news": [...]}}, the activities of that sort
// (or of every sort) and all news.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Eldeto.Common;
using RenbeRio.Modules;

namespace GameServer
{
    public class ActivityWebServer : WebServer
    {
        /// <summary>
        /// The activities on offer; one with no SortId is shown to every sort.
        /// </summary>
        public readonly List<WebActivity> Activities = new List<WebActivity>();
        public readonly List<NewsInfo> News = new List<NewsInfo>();

        public ActivityWebServer(int port = 0)
            : base("web", port)
        {
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + Port + "/activity"; }
        }

        protected override string Answer(HttpListenerRequest request, string form, HttpListenerResponse response)
        {
            if (request.HttpMethod != "POST")
            {
                response.StatusCode = 405;
                return "";
            }
            return JsonUtils.ToJson(answer(parseForm(form)));
        }

        private Dictionary<string, object> answer(Dictionary<string, string> form)
        {
            string sort;
            if (!form.TryGetValue("sort", out sort) || sort.Length == 0)
            {
                return new Dictionary<string, object> { { "Code", 1 }, { "Message", "缺少sort" }, { "Data", new Dictionary<string, object>() } };
            }
            Dictionary<string, object> data = new Dictionary<string, object>();
            lock (Activities)
            {
                data["activiy"] = Activities.Where(a => string.IsNullOrEmpty(a.SortId) || a.SortId == sort).ToList();
            }
            lock (News)
            {
                data["news"] = new List<NewsInfo>(News);
            }
            return new Dictionary<string, object> { { "Code", 0 }, { "Message", "" }, { "Data", data } };
        }

        private static Dictionary<string, string> parseForm(string form)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string pair in form.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    values[Uri.UnescapeDataString(pair.Substring(0, eq).Replace('+', ' '))] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
                }
            }
            return values;
        }
    }
}
