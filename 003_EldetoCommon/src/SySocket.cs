using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Runtime;
using System.IO;
using UnityEngine;
using Newtonsoft.Json.Linq;

namespace Eldeto.Common
{
#if false // duplicate of SocketConnPhase (Eldeto_Common.cs)
	/// <summary>
	/// Tracks how far a connect attempt got; the catch block in Connect_Main picks its fallback
	/// from this value.
	/// </summary>
	enum SocketConnPhase
	{
		NONE = 0,
		CREATE,			// 创建
		READY,			// 准备连接
		CONNECT,		// 正在连接
		OK,				// 连接完成
		IP_LIST_TODO,	// 使用IP列表连接尝试中
		IP_LIST_DOING,	// 使用IP列表连接中
		IP_LIST_DONE,	// 使用IP列表连接完成
	}
#endif
	internal class SySocket
	{
		const int WSAENOTSOCKET = 10038;
		const int WSAECONNABORTED = 10053;
		const int WSAECONNRESET = 10054;
		const int WSAENOBUFS = 10055;
		const int WSAEISCONN = 10056;
		const int WSAENOTCONN = 10057;
		const int WSAESHUTDOWN = 10058;
		const int WSAETOOMANYREFS = 10024;
		const int WSAETIMEDOUT = 10060;
		/// <summary>
		/// RECEIVE_TIMEOUT and OTHER_TIMEOUT are in milliseconds.
		/// </summary>
		const int RECEIVE_TIMEOUT = 25000;
		const int OTHER_TIMEOUT = 1000;
		/// <summary>
		/// Number of consecutive empty reads that Receive tolerates before treating the link as
		/// dropped.
		/// </summary>
		const int CNT_TRY = 5;
		string willConnHost;
		int willConnPort;
		/// <summary>
		/// Static, so the flag is shared by every instance; DoConnectIPList does nothing unless it
		/// is true, and it is cleared after each list attempt.
		/// </summary>
		public static bool NeedUseIpList
		{
			get { return mNeedUseIpList; } 
			internal set { mNeedUseIpList = value; }
		}
		public ENUM_CONN_STATE ConnState { get; internal set; }
		static bool mNeedUseIpList = false;
		// <--------------------------- IP List for connect! ---------------------------
		const string KEY_IPLIST = "KEY_IPLIST";
		/// <summary>
		/// Index 0 holds the main server; Connect_Main skips it when walking the list, and
		/// DoConnectIPList puts the last working entry at index 1.
		/// </summary>
		List<TIpPort> IpPortsSaved = new List<TIpPort>();
		/// <summary>
		/// The default handler only logs; Connect_new adds the caller's handler, so both run.
		/// </summary>
		CbOnConnectReturn mOnConnectReturn = delegate(bool result, string ip, int port,
			                                   SocketConnPhase phase, ENUM_CONN_STATE state)
		{
            Debugger.LogTime ("mOnConnectReturn({0}, {1}, {2}, {3}, {4})", result, ip, port, phase, state);
		};
		internal void MakeTestData()
		{
			// Skips duplicates so repeated calls do not grow the list.
			foreach (TIpPort ip in ips) {
				if (!IpPortsSaved.Contains (ip)) {
					IpPortsSaved.Add (ip);
				}
			}
		}
		TIpPort[] ips = new TIpPort[]{
			new TIpPort("gate.example", 5190),
			new TIpPort ("192.168.130.235", 5190),
			new TIpPort ("203.0.113.2", 200)
		};
		/// <summary>
		/// Replaces any connected socket with a new IPv4 TCP socket and moves State from INITED to
		/// CREATED.
		/// </summary>
		internal bool CreateSocekt()
		{
			if (mSocket != null && mSocket.Connected) {
				Close ();
				mSocket = null;
			}
			State = SocketState.INITED;
			SetConnPhase (SocketConnPhase.CREATE);
            mSocket = new Socket (AddressFamily.InterNetwork, 
                SocketType.Stream, ProtocolType.Tcp);
			sOwner = this;

			if (mSocket == null) {
				Debugger.Log ("==-> SOCKET Create Error: NULL");
				return false;
			}
			State = SocketState.CREATED;
			return true;
		}
		/// <summary>
		/// 从保存中读取IP列表.
		/// </summary>
		void ReadIPList()
		{
			string strIpList = Pub.ReadValueWithKey (KEY_IPLIST, "").Trim ();
			Debugger.Log ("r:strIpList = {0}", strIpList);
			// With nothing saved, the built-in entries are used without clearing the current list.
			if (string.IsNullOrEmpty (strIpList)) {
				MakeTestData ();
				Debugger.Log ("No IpList Found! Uset the TEST data.");
				return;
			}
			string[] strIpNPorts = strIpList.Split (new char[]{';'}, StringSplitOptions.RemoveEmptyEntries);
			// The list is cleared only once a saved value exists, so stored entries replace the
			// current ones.
			IpPortsSaved.Clear ();
			foreach (string strItem in strIpNPorts) {
				string[] strNPs = strItem.Split (new char[]{':'});
				Debugger.Log ("  [{0}]:{1}", strNPs [0], strNPs [1]);
				IpPortsSaved.Add (new TIpPort (strNPs [0], int.Parse (strNPs [1])));
			}
		}
		/// <summary>
		/// Builds the same "host:port;" text that ReadIPList parses.
		/// </summary>
		void WriteIPList()
		{
			TIpPort[] ipPorrts = IpPortsSaved.ToArray();
			StringBuilder strSb = new StringBuilder ();
			foreach (TIpPort item in ipPorrts) {
				strSb.Append (string.Format ("{0}:{1};", item.ip, item.port));
			}
			Debugger.Log ("w:strIpList = {0}", strSb.ToString());
		}
		/// <summary>
		/// Needs at least one address in IpPortsSaved, because entry 0 supplies the default host
		/// and port. The connect itself runs on a new thread, so true only means the attempt
		/// started.
		/// </summary>
		public bool Connect_new (string host, int port, CbOnConnect onConnect = null, 
								 CbOnConnectReturn onConnectReturn = null)
		{
			mOnConnectReturn += onConnectReturn;
			m_onConnect = onConnect;

			ReadIPList ();

			TIpPort mainIpPort = IpPortsSaved [0];
			// An empty host or a port of 0 falls back to the main entry.
			willConnHost = string.IsNullOrEmpty (host) ? mainIpPort.ip : host;
			willConnPort = port == 0 ? mainIpPort.port : port;
			if (string.IsNullOrEmpty (mainIpPort.ip) || mainIpPort.port <= 0) {
				Debugger.LogTime ("x=> Argument(s) are INVALID !!!  Exit now.");
				return false;
			}
			Thread thConnect = new Thread (Connect_Main);
			thConnect.Start ();
			return true;
		}
		internal void Connect_Main ()
		{
			// Works on a copy without the main entry, so changes during fallback do not alter
			// IpPortsSaved here.
			List<TIpPort> ipPortList = new List<TIpPort>(IpPortsSaved);
			ipPortList.RemoveAt (0);	// remove the first one!
			// The whole connect sequence runs under the instance lock, so Close and Send on the
			// same instance wait for it to finish.
			lock (this) {
				CreateSocekt ();
				SetConnPhase (SocketConnPhase.READY, willConnHost);
				// 同步/异步根据业务需求判定
				try {
					IPAddress[] ips = Dns.GetHostAddresses (willConnHost);
					foreach (IPAddress ip in ips) {
						Debugger.LogTime ("==> SVR: {0}", ip);
					}
					ConnState = ENUM_CONN_STATE.DOING;
					string ip0 = ips[0].ToString();
					SetConnPhase (SocketConnPhase.CONNECT, ip0);
					// If the resolved address is already a known fallback, connect directly;
					// otherwise add it to the end of the list and let the list loop try it last.
					if (ipPortList.Find (obj => {return obj.ip == ip0;}) != null) {
						// 通用连接尝试
						willConnHost = ip0;
						mSocket.Connect (ips, willConnPort);
						State = SocketState.CONNECTED;
						SetConnPhase (SocketConnPhase.OK, ip0);
						this.ConnState = ENUM_CONN_STATE.OK;
						CurrentHost = willConnHost;
						CurrentIp = mSocket.RemoteEndPoint.ToString ().Split (new char[]{':'}) [0];
						CurrentPort = willConnPort;
						Pub.SetConnectResult (mSocket.Connected);
						mOnConnectReturn (mSocket.Connected, CurrentIp, CurrentPort, ConnPhase, ConnState);
						m_thread = new Thread (new ThreadStart (Receive));
						m_thread.Start ();
						// A direct connect succeeded, so the fallback list is not needed.
						NeedUseIpList = false;
					} else {
						// 使用IP列表连接
						SetConnPhase (SocketConnPhase.IP_LIST_TODO);
						ipPortList.Add(new TIpPort(ip0, willConnPort));
						ConnState = DoConnectIPList(ipPortList) ? 
							ENUM_CONN_STATE.OK : ENUM_CONN_STATE.FAIL;
					}
					return;
				} catch (Exception) {
					// The phase reached shows what failed. READY means DNS lookup failed, so the
					// whole list is tried. CONNECT means the socket connect failed, so that host
					// and port are dropped before the list is tried.
					switch (ConnPhase) {
					case SocketConnPhase.READY:
						mOnConnectReturn (false, CurrentHost, CurrentPort, ConnPhase, ConnState);
						// 使用IP列表连接
						SetConnPhase (SocketConnPhase.IP_LIST_TODO);
						ConnState = DoConnectIPList(ipPortList) ? 
							ENUM_CONN_STATE.OK : ENUM_CONN_STATE.FAIL;
						break;
					case SocketConnPhase.CONNECT:
						mOnConnectReturn (false, CurrentIp, CurrentPort, ConnPhase, ConnState);
						// 使用IP列表连接
						SetConnPhase (SocketConnPhase.IP_LIST_TODO);
						ipPortList.Remove(new TIpPort(willConnHost, willConnPort));
						ConnState = DoConnectIPList(ipPortList) ? 
							ENUM_CONN_STATE.OK : ENUM_CONN_STATE.FAIL;
						break;
					default:
						break;
					}
					return;
				}
			}
		}
		/// <summary>
		/// Tries each entry in order and stops at the first one that connects; the receive thread
		/// starts only for that one. Returns false right away unless NeedUseIpList is set.
		/// </summary>
		internal bool DoConnectIPList(List<TIpPort> IPPortList)
		{
			if (!NeedUseIpList) {
				return false;
			}
			TIpPort ipPortOK = null;
			foreach (TIpPort ip in IPPortList) {
				ConnState = ENUM_CONN_STATE.DOING;
				try {
					mSocket.Connect (ip.ip, ip.port);
					State = SocketState.CONNECTED;
					ConnState = ENUM_CONN_STATE.OK;
					ipPortOK = ip;
					SetConnPhase (SocketConnPhase.OK);
					mOnConnectReturn (true, ip.ip, ip.port, ConnPhase, ConnState);
					m_thread = new Thread (new ThreadStart (Receive));
					m_thread.Start ();

					break;
				} catch (Exception) {
					SetConnPhase (SocketConnPhase.IP_LIST_DOING);
					mOnConnectReturn (false, ip.ip, ip.port, ConnPhase, ConnState);
					continue;
				}
			}
			NeedUseIpList = false;
			if (ipPortOK == null) {
				SetConnPhase (SocketConnPhase.IP_LIST_DONE);
				ConnState = ENUM_CONN_STATE.FAIL;
				mOnConnectReturn (false, "", 0, ConnPhase, ConnState);
				return false;
			}
			// Moves the working entry to index 1, so it comes first after the main entry next
			// time.
			if (IpPortsSaved.Contains (ipPortOK)) {
				IpPortsSaved.Remove (ipPortOK);
			}
			IpPortsSaved.Insert (1, ipPortOK);
			return true;
		}
		void ConnDoneFail()
		{

		}
		private SocketState State { get{ return this.mState; } set { this.mState = value;}}

		/// <summary>
		/// Phase, phase info, error, socket, thread and the events are static and shared by all
		/// instances, even though each instance locks only on itself.
		/// </summary>
		static SocketConnPhase ConnPhase;
		static string ConnPhaseInfo;
		public static string ConnError { get { return _ConnError; }}
		public bool Connected { get { return mSocket != null && mSocket.Connected; } }
		static void SetConnPhase(SocketConnPhase connPhase, string connPhaseInfo = "")
		{	ConnPhase = connPhase;	ConnPhaseInfo = connPhaseInfo;	}
		public static string ConnInfo
		{
			get {
				return string.Format ("Phase:{0}({1}), Info:{2}, Error:{3}, NetType:{4}, Provider:{5}", 
					                  (int)ConnPhase, ConnPhase, ConnPhaseInfo, 
					                  ConnError, Pub.NetType, Pub.ProviderType);
			}
		}

		CbOnConnect m_onConnect = delegate(bool result, Pub.SocketResult sktResult, 
		                                 string ip, string strRemoteIP_Port) {};
		CbOnReceive m_onReceive;
		CbOnSendOk m_onSendOk;
		CbOnError m_onError;
		CbOnDisconnect m_onDisconnect;

		/// <summary>
		/// Set to ask the receive loop to stop; it must be Reset before a new receive thread
		/// starts, or the new loop exits at once.
		/// </summary>
		static ManualResetEvent m_evtWillStop = new ManualResetEvent(false);
		ManualResetEvent m_mreTimeout = new ManualResetEvent (false);	// Timeout，连接超时，……
		static ManualResetEvent m_evtStopped = new ManualResetEvent(false);
		static Socket mSocket = null;
		static SySocket sOwner = null;	// the instance that made mSocket

		static Thread m_thread = null;
		static string _ConnError = "";	// 标准字符串格式
		static volatile bool sbDisconnectForException = false;

		volatile SocketState mState;

		public string CurrentHost;
		public string CurrentIp;
		public int CurrentPort;

		public SySocket(CbOnReceive onReceive, CbOnError onError = null, CbOnSendOk onSendOk = null, 
			CbOnConnect onConnect = null, CbOnDisconnect onDisconnect = null)
		{
			m_onReceive = onReceive;
			if(onError != null){
				m_onError = onError;
			}
			if(onSendOk != null){
				m_onSendOk = onSendOk;
			}
			if(onConnect != null){
				m_onConnect = onConnect;
			}
			if(onDisconnect != null){
				m_onDisconnect = onDisconnect;
			}
		}
		/// <summary>
		/// Connects synchronously under the lock. It replaces any existing socket, starts a new
		/// receive thread on success, and reports the result through m_onConnect; the onConnect
		/// argument replaces the stored callback only on success.
		/// </summary>
		public bool Connect(string host, int port, CbOnConnect onConnect = null,
                            CbOnConnectReturn onConnectReturn = null)
		{
			lock (this) {
				NeedUseIpList = false;
				Debugger.LogTime ("<=== Socket.Connect");
				try{
					Debugger.LogTime ("<=== Socket.OSSupportsIPv6: {0}, Socket.SupportsIPv4={1}",
						Socket.OSSupportsIPv6,
						Socket.SupportsIPv4
					);
				} catch(Exception ex){
					Debugger.LogTimeException ("Get Socket.OSSupportsIPv6 fail", ex);
				}
				sbDisconnectForException = false;
				// Spaces are removed from the host before DNS lookup.
				host = host.Replace (" ", "");
				Debugger.LogTime("<=== Connect to {0}:{1}", host, port);
				_ConnError = "";
				if (mSocket != null) {
					try {
						Debugger.LogTime ("<=== ...");
						if (mSocket.Connected) {
							// 若连接先关掉，然后再开（前提：1.没有执行有关Recv的代码；2.没有执行Receive）
							Debugger.LogTime ("<=== stop & close");	
							Close ();
						}
					} catch (Exception ex) {
						Debugger.LogTimeException ("Connect Fail", ex);
						_ConnError = "SHUTDOWN" + ex.Message;
					} finally {mSocket = null;}
				}
				SetConnPhase (SocketConnPhase.CREATE);
				Debugger.LogTime ("<=== {0}, {1}, {2}", AddressFamily.InterNetworkV6,
					SocketType.Stream, ProtocolType.Tcp);
				// The socket is IPv4 only, even though the log line above prints InterNetworkV6.
				mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				sOwner = this;
				Debugger.LogTime ("<=== Connect {0}", mSocket);
				if (mSocket == null) {
					_ConnError = "SOCKET Create Error: NULL";
					Debugger.Log (_ConnError);
					if (m_onConnect != null) {
						m_onConnect (false, Pub.SocketResult.ERR1, "", "");
					}
					return false;
				}
				State = SocketState.CREATED;
				try {
					SetConnPhase (SocketConnPhase.READY, host);
					// 同步/异步根据业务需求判定
					IPAddress[] ips = Dns.GetHostAddresses(host);
					foreach (IPAddress ip in ips) {
						Debugger.LogTime ("==> SVR: {0}", ip);
					}
					// 苹果审核延时，目前先适配。9.11
					if (Pub.RUNTIME_PLATFORM == RuntimePlatform.IPhonePlayer) {
						Thread.Sleep (550);
					}
					SetConnPhase (SocketConnPhase.CONNECT, ips[0].ToString());
					// Tries each resolved address in turn on the same port.
					mSocket.Connect(ips, port);
					SetConnPhase (SocketConnPhase.OK, ips[0].ToString());

					CurrentHost = host;
					string strRemoteIP_Port = mSocket.RemoteEndPoint.ToString(); 
					CurrentIp = Utils.GetIpFromREP(strRemoteIP_Port, port);
					CurrentPort = port;
					Debugger.LogTime ("==> SVR: ipport={0}, {1}, {2}", 
						                 strRemoteIP_Port, CurrentIp, CurrentPort);
					// The current address is stored only when it is neither the proxy server nor
					// the register server.
					if (Pub.PROXY_SERVER_IP != CurrentIp || Pub.PROXY_SERVER_PORT != CurrentPort) {
						if (Pub.REGISTER_SERVER_IP != CurrentHost || Pub.REGISTER_SERVER_PORT != CurrentPort) {
							Pub.SetCurrentIpPort(CurrentIp, CurrentPort);
						}							
					}
					Pub.SetConnectIP (CurrentHost);
					Pub.SetConnectResult (mSocket.Connected);
					if (mSocket.Connected) {
						State = SocketState.CONNECTED;
						// 尝试关掉接收线程
						if (m_thread != null) {
							// we stop!
							Debugger.LogTime (">>> Stop ReceiveThread, Connect");
							// Stops any earlier receive thread before the events are reset and a
							// new one starts.
							WaitForReceiveThreadExit ();
							Debugger.LogTime (">>> Stop ReceiveThread m_evtWillStop.Reset()");
							m_evtWillStop.Reset ();
							m_evtStopped.Reset ();
						}
						// 接收数据线程
						m_thread = new Thread (new ThreadStart (Receive));
						m_evtWillStop.Reset ();
						m_evtStopped.Reset ();
						Debugger.LogTime (">>> new a thread [{0}]", m_thread.ManagedThreadId);
						m_thread.Start ();

						m_onConnect = onConnect;
						if (m_onConnect != null) {
							Debugger.LogTime ("==> CONNECT IP: {0}", mSocket.RemoteEndPoint);
							m_onConnect (true, Pub.SocketResult.OK, host, mSocket.RemoteEndPoint.ToString ());
						}
						Debugger.LogTime ("<--- connected!");
						return true;
					} else {
						Debugger.Log ("--->connect failure!");
						mSocket.Close ();
						if (m_onConnect != null) {
							m_onConnect (false, Pub.SocketResult.ERR_CONN_TIMEOUT, "", "");
						}
						return false;
					}
				} catch (Exception seEx) {
					Pub.SetConnectResult (false);
					if (seEx is SocketException) {
						// The error text becomes "[code]message" for socket errors and just the
						// message for others.
						_ConnError = string.Format ("[{0}]", ((SocketException)seEx).ErrorCode);
					}
					_ConnError += seEx.Message;
					Debugger.Log (">>connect Exception: {0}", seEx.ToString());
					Debugger.Log (">>Close it now.");
					if (m_onConnect != null) {
						m_onConnect (false, Pub.SocketResult.ERR2, host, "<SocketException> " + seEx.Message);
					}
					// Makes any Send loop that is running stop early.
					sbDisconnectForException = true;
					return false;
				}
			}
        }
		/// <summary>
		/// Signals stop and then aborts the thread rather than waiting for it, so it returns
		/// without knowing whether the thread has already exited.
		/// </summary>
		void WaitForReceiveThreadExit()
		{
			Debugger.LogTime (">>> WaitForReceiveThreadExit m_evtWillStop.Set()");
			m_evtWillStop.Set ();

			if (m_thread != null) {
				m_thread.Abort ();
			}
			Debugger.LogTime ("WaitForReceiveThreadExit m_thread[{0}].Abort() <- null",
				m_thread == null ? 0 : m_thread.ManagedThreadId);
			m_thread = null;
		}
		/// <summary>
		/// Safe to call more than once: only the first call with a live socket shuts it down,
		/// resets the events and raises m_onDisconnect(true, OK).
		/// </summary>
		public void Close()
		{
			lock(this){
				State = SocketState.CLOSED;
				if (mSocket != null) {
					m_mreTimeout.Set ();
					State = SocketState.CLOSED;
					if (m_thread != null) {
						// we stop!
						Debugger.LogTime (">>> Stop ReceiveThread, Close");
						Debugger.LogTime ("m_thread[{0}] <- null",
							m_thread == null ? 0 : m_thread.ManagedThreadId);
						WaitForReceiveThreadExit ();
					}
					if (mSocket != null && mSocket.Connected) {
						try {
							mSocket.Shutdown (SocketShutdown.Both);
						} catch (Exception) {
						} finally {
							// Socket.Close(int) takes seconds, so unsent data may linger for up to
							// 50 seconds.
							mSocket.Close (50);
						}
					}
					WaitForReceiveThreadExit ();		// Thread 退不出，之前OK

					Debugger.LogTime (">>> WaitForReceiveThreadExit after m_evtWillStop.Reset()");
					// Reset so that a later Connect can start a receive loop that does not stop
					// straight away.
					m_evtWillStop.Reset ();
					m_evtStopped.Reset ();
					mSocket = null;
					m_onConnect = null;

					// 通知主线程：网络已断开
					if (m_onDisconnect != null) {
						m_onDisconnect (true, Pub.SocketResult.OK);
					}						
				}
				Debugger.LogTime ("<=x= Disconnect.");
				mSocket = null;
			}
		}
		/// <summary>
		/// Blocks until all len bytes are written, or until an exception disconnect is flagged.
		/// Success and errors are reported through m_onSendOk. Errors of type SocketException are
		/// caught and still return true; false means the socket was missing or not connected.
		/// </summary>
		public bool Send(byte[] data, int len)
		{
			lock(this){
				if (mSocket == null) {
					if (m_onSendOk != null) {
						m_onSendOk (false, Pub.SocketResult.ERR_NOT_CONNECTED, 0);
					}
					return false;
				}
            	if (State != SocketState.CONNECTED){
                	// on error!
					if (m_onSendOk != null) {
						m_onSendOk (false, Pub.SocketResult.ERR_NOT_CONNECTED, 0);
					}
                	return false;
            	}
				try {
					if (!mSocket.Connected) {
						Debugger.LogTime ("==-> Send 3 mSocket.Connected = false");
						return false;
					}
					int sendIndex = 0;
					int sndLen = 0;
					while (sendIndex < len && !sbDisconnectForException) {
						// Socket.Send may write fewer bytes than asked, so the offset moves
						// forward by the amount actually sent.
						sndLen = mSocket.Send (data, sendIndex, len - sendIndex, SocketFlags.None);
						sendIndex += sndLen;
					}
					if (m_onSendOk != null) {
						m_onSendOk (true, Pub.SocketResult.OK, len);
					}
				} catch (SocketException ex) {
					Debugger.LogTimeException (" SEND error: ", ex);
					if (m_onSendOk != null) {
						m_onSendOk (false, Pub.SocketResult.ERR_ON_SEND, 0);
					}
				}
				return true;
			}
		}

	    /// <summary>
	    /// Runs on its own thread. Each read of up to 10240 bytes is handed to m_onReceive along
	    /// with the same reused buffer, so only the first nBytes are valid and the contents are
	    /// overwritten by the next read.
	    /// </summary>
	    public void Receive()
        {
			Debugger.LogTime (">>> Receive_Thread Start ... [{0}]", 
				Thread.CurrentThread.ManagedThreadId);
			byte[] recBytes = new byte[10240];
            if (State != SocketState.CONNECTED){
				if (m_onReceive != null) {
					m_onReceive (true, Pub.SocketResult.ERR_NOT_CONNECTED, 0, recBytes);
				}
				Debugger.Log ("Receive_Thread return (NOT Connect) ...");
                return;
            }
        	int nBytes = 0;
			int iZerosCnt = 0;
			MsgPktManager mpMgr = MsgPktManager.Singleton;
			// Clears any packet state left over from an earlier connection.
			mpMgr.ClearAll ();
            while (!m_evtWillStop.WaitOne (0) && State == SocketState.CONNECTED) 
			{
                try
                {
					nBytes = mSocket.Receive (recBytes);
					if (nBytes <= 0) {
						// With CNT_TRY = 5 and a 50 ms sleep, the sixth empty read in a row, after
						// roughly 250 ms, ends the loop as a disconnect.
						if (++iZerosCnt > CNT_TRY) {
							Debugger.LogTime ("Too many 0s.");
							if (m_onDisconnect != null) {
								Debugger.LogTime ("RECV zeros disconnect");
								m_onDisconnect (false, Pub.SocketResult.ERR_NOT_CONNECTED);
							}
							break;
						} else {
							Thread.Sleep (50);
						}
					} else {
						iZerosCnt = 0;
						if (m_onReceive != null) {
							m_onReceive (true, Pub.SocketResult.OK, nBytes, recBytes);
						} else {
							Debugger.LogTime (">>> ERROR: m_onReceive is null!");
						}
					}
				} catch (SocketException exSk) {
					// A stop was requested, so the exception comes from the socket being closed
					// and is not reported.
					if (m_evtWillStop.WaitOne (0)) {
						break;
					}
					Debugger.LogTimeErr ("RECV Exception: [{0}]{1} : {2}",
						exSk.ErrorCode, exSk.SocketErrorCode, exSk.Message);
					// RECV失败
					if (m_onReceive != null) {
						m_onReceive (false, Pub.SocketResult.ERR_ON_RECEIVE, nBytes, recBytes);
					}
					// These codes end the loop: 10038, NetworkDown, and 10053 through
					// ConnectionRefused (10061) except 10056 (already connected). Other socket
					// errors are reported but reading continues.
					if ((int)exSk.SocketErrorCode == WSAENOTSOCKET
						|| ((int)exSk.SocketErrorCode >= WSAECONNABORTED
							&& exSk.SocketErrorCode <= SocketError.ConnectionRefused
							&& (int)exSk.SocketErrorCode != WSAEISCONN)
						|| exSk.SocketErrorCode == SocketError.NetworkDown) {
						sbDisconnectForException = true;
						Debugger.LogTimeErr ("[{0}:{1}]RECV Error! Socket should be disconnected now.  m_onDisconnect == null ? {2}", exSk.ErrorCode, exSk.SocketErrorCode, m_onDisconnect == null);
						if (m_onDisconnect != null) {
							m_onDisconnect (false, Pub.SocketResult.ERR_NOT_CONNECTED);
						}
						break;
					}
				} catch (Exception exOther) {
					if (!m_evtWillStop.WaitOne (0)) {
						Debugger.Log ("Unknown Exception: {0}", exOther);
					}
					break;
				}
            }
			m_evtStopped.Set ();
			Debugger.LogTime (">>> ... Receive_Thread[{0}] Exit now. State = {1}", 
				m_thread == null ? 0 : m_thread.ManagedThreadId, State);
			Debugger.LogTime (">>> Stop ReceiveThread, Receive");
			Debugger.LogTime (">>> m_thread[{0}] <- null", m_thread == null ? 0 : m_thread.ManagedThreadId);
			// Cleared before Close, so Close does not abort the thread that is calling it.
			m_thread = null;
			Socket sktRecv = mSocket;
			Close ();
			Interlocked.CompareExchange (ref mSocket, null, sktRecv);
		}

		// -------------------------------------
		// finalizer
		~SySocket()
		{
			// The stop event and socket are static, so only the instance that made the socket
			// stops the shared receive loop and closes it.
			if (sOwner != this) {
				return;
			}
			m_evtWillStop.Set();
			Close();
		}

        // Stop the ReceiveThread, will call Socket.Close();
        public static void StopRecvThread()
        {
            Debugger.LogTime("... StopRecvThread ...  m_evtWillStop.Set()");
            // Closing the socket unblocks a pending Receive, which then sees the stop event and
            // exits.
            m_evtWillStop.Set();
            if (mSocket != null)
            {
                mSocket.Close();
            }
        }
	}
}
