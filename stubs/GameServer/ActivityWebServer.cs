// Stand-in for the game's web service that the hall asks for its activities and news
// (web_activity_url in PartIdConfig): listens on 127.0.0.1 and answers a POST of "sort=<sort id>"
// with {"Code", "Message", "Data": {"activiy": [...], "news": [...]}}, the activities of that sort
// (or of every sort) and all news.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Eldeto.Common;
using RenbeRio.Modules;

namespace GameServer
{
    public class ActivityWebServer : IDisposable
    {
        private readonly HttpListener mListener = new HttpListener();
        private Thread mThread;

        /// <summary>
        /// The activities on offer; one with no SortId is shown to every sort.
        /// </summary>
        public readonly List<WebActivity> Activities = new List<WebActivity>();
        public readonly List<NewsInfo> News = new List<NewsInfo>();

        /// <summary>
        /// Written to for every request, when set.
        /// </summary>
        public TextWriter Log;

        public ActivityWebServer(int port = 0)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            mListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public int Port { get; private set; }

        public string Url
        {
            get { return "http://127.0.0.1:" + Port + "/activity"; }
        }

        public void Start()
        {
            mListener.Start();
            mThread = new Thread(serve) { IsBackground = true, Name = "ActivityWebServer" };
            mThread.Start();
        }

        public void Dispose()
        {
            mListener.Close();
        }

        private void serve()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = mListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                HttpListenerResponse response = context.Response;
                try
                {
                    string form = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    if (Log != null)
                    {
                        Log.WriteLine("[web] {0} {1}: {2}", context.Request.HttpMethod, context.Request.RawUrl, form);
                    }
                    byte[] data = new byte[0];
                    if (context.Request.HttpMethod != "POST")
                    {
                        response.StatusCode = 405;
                    }
                    else
                    {
                        data = Encoding.UTF8.GetBytes(JsonUtils.ToJson(answer(parseForm(form))));
                    }
                    response.ContentType = "application/json; charset=utf-8";
                    response.ContentLength64 = data.Length;
                    response.OutputStream.Write(data, 0, data.Length);
                }
                catch (Exception ex)
                {
                    if (Log != null)
                    {
                        Log.WriteLine("[web] client closed: {0}", ex.Message);
                    }
                }
                finally
                {
                    response.Close();
                }
            }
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
