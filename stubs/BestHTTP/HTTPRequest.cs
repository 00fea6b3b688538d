// Stand-in for BestHTTP's HTTPRequest: sends the request with System.Net's HttpWebRequest on a
// worker thread and reports to its callback (through HTTPManager, on the main thread): with
// UseStreaming as Processing calls carrying fragments, then once with the final state.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Threading;

namespace BestHTTP
{
	public class HTTPRequest
	{
		private OnRequestFinishedDelegate callback;
		private int rangeFrom = -1;
		private int rangeTo = -1;
		private volatile bool aborted;

		public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback)
			: this(uri, HTTPMethods.Get, true, callback)
		{
		}

		public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
			: this(uri, methodType, true, callback)
		{
		}

		public HTTPRequest(Uri uri, HTTPMethods methodType, bool isKeepAlive, OnRequestFinishedDelegate callback)
		{
			Uri = uri;
			MethodType = methodType;
			IsKeepAlive = isKeepAlive;
			this.callback = callback;
			StreamFragmentSize = 4 * 1024;
			ConnectTimeout = TimeSpan.FromSeconds(20);
			Timeout = TimeSpan.FromSeconds(60);
			State = HTTPRequestStates.Initial;
		}

		public Uri Uri { get; set; }

		public HTTPMethods MethodType { get; set; }

		public bool IsKeepAlive { get; set; }

		public bool DisableCache { get; set; }

		public bool UseStreaming { get; set; }

		public int StreamFragmentSize { get; set; }

		public TimeSpan ConnectTimeout { get; set; }

		public TimeSpan Timeout { get; set; }

		public OnDownloadProgressDelegate OnProgress;

		public HTTPRequestStates State { get; private set; }

		public Exception Exception { get; private set; }

		public void SetRangeHeader(int firstBytePos)
		{
			rangeFrom = firstBytePos;
			rangeTo = -1;
		}

		public void SetRangeHeader(int firstBytePos, int lastBytePos)
		{
			rangeFrom = firstBytePos;
			rangeTo = lastBytePos;
		}

		/// <summary>
		/// Each send starts its own background thread and uses System.Net's HttpWebRequest, while
		/// BestHTTP runs requests over its own pooled connections. Callbacks reach the caller only
		/// when HTTPManager.OnUpdate drains its queue.
		/// </summary>
		public HTTPRequest Send()
		{
			State = HTTPRequestStates.Processing;
			HTTPUpdateDelegator.CheckInstance();
			Thread worker = new Thread(Run);
			worker.IsBackground = true;
			worker.Start();
			return this;
		}

		// As BestHTTP's: a request not yet finished stops reading, and its callback hears it once
		// more, as Aborted, and nothing after.
		public void Abort()
		{
			if (aborted || State >= HTTPRequestStates.Finished)
			{
				return;
			}
			aborted = true;
			State = HTTPRequestStates.Aborted;
			HTTPManager.Enqueue(() =>
			{
				if (callback != null)
				{
					callback(this, null);
				}
			});
		}

		private void Report(HTTPRequestStates state, HTTPResponse response, Action before)
		{
			HTTPManager.Enqueue(() =>
			{
				if (aborted)
				{
					return;
				}
				State = state;
				if (before != null)
				{
					before();
				}
				if (callback != null)
				{
					callback(this, response);
				}
			});
		}

		private void Fail(HTTPRequestStates state, Exception e)
		{
			HTTPManager.Enqueue(() =>
			{
				if (aborted)
				{
					return;
				}
				State = state;
				Exception = e;
				if (callback != null)
				{
					callback(this, null);
				}
			});
		}

		private void Run()
		{
			Stopwatch watch = Stopwatch.StartNew();
			HttpWebResponse webResponse = null;
			HTTPResponse response = null;
			bool headersRead = false;
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Uri);
				request.Method = MethodType == HTTPMethods.Head ? "HEAD" : "GET";
				request.KeepAlive = IsKeepAlive;
				request.Proxy = null;
				request.Timeout = (int)ConnectTimeout.TotalMilliseconds;
				request.ReadWriteTimeout = (int)Timeout.TotalMilliseconds;
				if (DisableCache)
				{
					request.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
				}
				if (rangeFrom >= 0)
				{
					if (rangeTo >= 0)
					{
						request.AddRange(rangeFrom, rangeTo);
					}
					else
					{
						request.AddRange(rangeFrom);
					}
				}

				try
				{
					webResponse = (HttpWebResponse)request.GetResponse();
				}
				catch (WebException e)
				{
					webResponse = e.Response as HttpWebResponse;
					if (webResponse == null)
					{
						throw;
					}
				}
				headersRead = true;

				response = new HTTPResponse((int)webResponse.StatusCode, webResponse.StatusDescription);
				foreach (string name in webResponse.Headers.AllKeys)
				{
					foreach (string value in webResponse.Headers.GetValues(name))
					{
						response.AddHeader(name, value);
					}
				}

				long length = webResponse.ContentLength;
				MemoryStream body = new MemoryStream();
				if (MethodType != HTTPMethods.Head)
				{
					using (Stream stream = webResponse.GetResponseStream())
					{
						byte[] buffer = new byte[Math.Max(StreamFragmentSize, 1024)];
						long downloaded = 0;
						int read;
						while (!aborted && (read = stream.Read(buffer, 0, buffer.Length)) > 0)
						{
							// The total time is checked only between reads of the body. Waiting
							// for the headers is bounded by ConnectTimeout through
							// HttpWebRequest.Timeout, and each read by ReadWriteTimeout. In
							// BestHTTP, by contrast, Timeout counts the whole request from the
							// moment it is sent.
							if (watch.Elapsed > Timeout)
							{
								throw new TimeoutException("The request did not finish in " + Timeout);
							}
							body.Write(buffer, 0, read);
							downloaded += read;
							if (UseStreaming && body.Length >= StreamFragmentSize)
							{
								response.AddStreamedFragment(body.ToArray());
								body.SetLength(0);
								Report(HTTPRequestStates.Processing, response, null);
							}
							if (OnProgress != null)
							{
								long done = downloaded;
								HTTPManager.Enqueue(() =>
								{
									if (OnProgress != null)
									{
										OnProgress(this, done, length);
									}
								});
							}
						}
					}
				}
				webResponse.Close();

				if (UseStreaming)
				{
					if (body.Length > 0)
					{
						response.AddStreamedFragment(body.ToArray());
					}
					HTTPResponse finished = response;
					Report(HTTPRequestStates.Finished, response, () => finished.IsStreamingFinished = true);
				}
				else
				{
					response.Data = body.ToArray();
					Report(HTTPRequestStates.Finished, response, null);
				}
			}
			catch (WebException e)
			{
				if (webResponse != null)
				{
					webResponse.Close();
				}
				if (e.Status == WebExceptionStatus.Timeout)
				{
					Fail(headersRead ? HTTPRequestStates.TimedOut : HTTPRequestStates.ConnectionTimedOut, e);
				}
				else
				{
					Fail(HTTPRequestStates.Error, e);
				}
			}
			catch (Exception e)
			{
				if (webResponse != null)
				{
					webResponse.Close();
				}
				bool timedOut = e is TimeoutException || (e is IOException && watch.Elapsed > Timeout);
				Fail(timedOut ? HTTPRequestStates.TimedOut : HTTPRequestStates.Error, e);
			}
		}
	}
}
