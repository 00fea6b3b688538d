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
        private readonly TcpListener mListener;
        private Thread mAcceptThread;
        private volatile bool mStopped;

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
            mListener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)mListener.LocalEndpoint).Port; }
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + Port + "/activity"; }
        }

        public void Start()
        {
            mListener.Start();
            mAcceptThread = new Thread(acceptLoop) { IsBackground = true, Name = "ActivityWebServer.accept" };
            mAcceptThread.Start();
        }

        public void Stop()
        {
            mStopped = true;
            mListener.Stop();
        }

        public void Dispose()
        {
            Stop();
        }

        private void acceptLoop()
        {
            while (!mStopped)
            {
                TcpClient client;
                try
                {
                    client = mListener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => serve(client)) { IsBackground = true, Name = "ActivityWebServer.client" }.Start();
            }
        }

        private void serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    client.ReceiveTimeout = 10000;
                    NetworkStream stream = client.GetStream();
                    string head = readHead(stream);
                    string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
                    string[] requestLine = lines[0].Split(' ');
                    int length = 0;
                    foreach (string line in lines.Skip(1))
                    {
                        int colon = line.IndexOf(':');
                        if (colon > 0 && line.Substring(0, colon).Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                        {
                            length = int.Parse(line.Substring(colon + 1).Trim());
                        }
                    }
                    byte[] body = new byte[length];
                    int read = 0;
                    while (read < length)
                    {
                        int n = stream.Read(body, read, length - read);
                        if (n <= 0)
                        {
                            break;
                        }
                        read += n;
                    }
                    string form = Encoding.UTF8.GetString(body, 0, read);
                    if (Log != null)
                    {
                        Log.WriteLine("[web] {0} {1}: {2}", requestLine[0], requestLine.Length > 1 ? requestLine[1] : "", form);
                    }

                    string json;
                    string status;
                    if (requestLine[0] != "POST")
                    {
                        status = "405 Method Not Allowed";
                        json = "";
                    }
                    else
                    {
                        status = "200 OK";
                        json = JsonUtils.ToJson(answer(parseForm(form)));
                    }
                    byte[] data = Encoding.UTF8.GetBytes(json);
                    byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: "
                        + data.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(header, 0, header.Length);
                    stream.Write(data, 0, data.Length);
                }
                catch (Exception ex)
                {
                    if (Log != null)
                    {
                        Log.WriteLine("[web] client closed: {0}", ex.Message);
                    }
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

        private static string readHead(NetworkStream stream)
        {
            StringBuilder head = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                head.Append((char)b);
                if (head.Length >= 4 && head[head.Length - 1] == '\n' && head.ToString(head.Length - 4, 4) == "\r\n\r\n")
                {
                    return head.ToString(0, head.Length - 4);
                }
            }
            throw new IOException("the request ended inside its head");
        }
    }
}
