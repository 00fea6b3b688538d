// Stand-in base of the web service stand-ins (ActivityWebServer, ShopWebServer): an HttpListener on
// 127.0.0.1, on the port given or a free one, whose requests the service's Answer answers on a
// thread of its own.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public abstract class WebServer : IDisposable
    {
        private readonly HttpListener mListener = new HttpListener();
        private readonly string mName;
        private Thread mThread;

        /// <summary>
        /// Written to for every request, when set.
        /// </summary>
        public TextWriter Log;

        protected WebServer(string name, int port)
        {
            mName = name;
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

        public void Start()
        {
            mListener.Start();
            mThread = new Thread(serve) { IsBackground = true, Name = GetType().Name };
            mThread.Start();
        }

        public virtual void Dispose()
        {
            mListener.Close();
        }

        /// <summary>
        /// The answer's text to the request's body (XML when it starts with '&lt;', else JSON); a
        /// request it refuses sets the response's status.
        /// </summary>
        protected abstract string Answer(HttpListenerRequest request, string body, HttpListenerResponse response);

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
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    if (Log != null)
                    {
                        Log.WriteLine("[{0}] {1} {2}: {3}", mName, context.Request.HttpMethod, context.Request.RawUrl, body);
                    }
                    string text = Answer(context.Request, body, response);
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    response.ContentType = text.StartsWith("<") ? "text/xml; charset=utf-8" : "application/json; charset=utf-8";
                    response.ContentLength64 = data.Length;
                    response.OutputStream.Write(data, 0, data.Length);
                }
                catch (Exception ex)
                {
                    if (Log != null)
                    {
                        Log.WriteLine("[{0}] {1}", mName, ex.Message);
                    }
                }
                finally
                {
                    response.Close();
                }
            }
        }
    }
}
