using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Host
{
    /// <summary>
    /// The host run's own analytics listener on 127.0.0.1: the analytics connection is made to it
    /// before the Launcher wakes, so the launch record and what follows come here rather than to the
    /// host name the code names. It takes the frames and counts their bytes.
    /// </summary>
    public sealed class AnalyticsListener : IDisposable
    {
        private readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 0);
        private long mReceived;

        public AnalyticsListener()
        {
            mListener.Start();
            new Thread(Accept) { IsBackground = true, Name = "Host.analytics" }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)mListener.LocalEndpoint).Port; }
        }

        public long Received
        {
            get { return Interlocked.Read(ref mReceived); }
        }

        public void Dispose()
        {
            mListener.Stop();
        }

        private void Accept()
        {
            try
            {
                using (TcpClient client = mListener.AcceptTcpClient())
                {
                    Stream stream = client.GetStream();
                    byte[] buf = new byte[4096];
                    int n;
                    while ((n = stream.Read(buf, 0, buf.Length)) > 0)
                    {
                        Interlocked.Add(ref mReceived, n);
                    }
                }
            }
            catch (Exception)
            {
                // The listener was stopped or the connection reset: the run is over.
            }
        }
    }
}
