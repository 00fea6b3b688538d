// Stand-in for the game's proxy/hall server: listens on 127.0.0.1, speaks the client's framing
// (4-byte head, body XORed with 0x7B) and answers the hall login from the accounts it was given;
// asked for a proxy as the center server, it names itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallServer : IDisposable
    {
        private readonly Dictionary<string, HallAccount> mAccounts = new Dictionary<string, HallAccount>();
        private readonly List<TcpClient> mClients = new List<TcpClient>();
        private TcpListener mListener;
        private Thread mAcceptThread;
        private volatile bool mStopped;

        /// <summary>
        /// Written to for every frame received and sent, when set.
        /// </summary>
        public TextWriter Log;

        public HallServer(IEnumerable<HallAccount> accounts, int port = 0)
        {
            foreach (HallAccount account in accounts)
            {
                mAccounts[account.Name] = account;
                mAccounts[account.UserId.ToString()] = account;
            }
            mListener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)mListener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            mListener.Start();
            mAcceptThread = new Thread(acceptLoop) { IsBackground = true, Name = "HallServer.accept" };
            mAcceptThread.Start();
        }

        public void Stop()
        {
            mStopped = true;
            sendServerCut();
            mListener.Stop();
            lock (mClients)
            {
                foreach (TcpClient client in mClients)
                {
                    client.Close();
                }
                mClients.Clear();
            }
        }

        /// <summary>
        /// Closes every player's connection and goes on listening, as a server that drops them.
        /// </summary>
        public void DropClients()
        {
            lock (mClients)
            {
                foreach (TcpClient client in mClients)
                {
                    client.Close();
                }
            }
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
                lock (mClients)
                {
                    mClients.Add(client);
                }
                new Thread(() => serve(client)) { IsBackground = true, Name = "HallServer.client" }.Start();
            }
        }

        private void serve(TcpClient client)
        {
            NetworkStream stream = null;
            try
            {
                stream = client.GetStream();
                byte[] head = new byte[MsgPacket.HEAD_SIZE];
                while (!mStopped)
                {
                    if (!readFully(stream, head, head.Length))
                    {
                        break;
                    }
                    MsgHead msgHead = new MsgHead(head, 0);
                    if (msgHead.size < MsgPacket.HEAD_SIZE)
                    {
                        break;
                    }
                    byte[] body = new byte[msgHead.size - MsgPacket.HEAD_SIZE];
                    if (!readFully(stream, body, body.Length))
                    {
                        break;
                    }
                    for (int i = 0; i < body.Length; i++)
                    {
                        body[i] ^= MsgPacket.XOR_KEY;
                    }
                    log("<== ({0},{1}) {2} bytes", msgHead.idMain, msgHead.idSub, body.Length);
                    handle(stream, msgHead.idMain, msgHead.idSub, body);
                }
            }
            catch (Exception ex)
            {
                log("client closed: {0}", ex.Message);
            }
            finally
            {
                endSession(stream);
                lock (mClients)
                {
                    mClients.Remove(client);
                }
                client.Close();
            }
        }

        private void handle(NetworkStream stream, byte idMain, byte idSub, byte[] body)
        {
            if (idMain == Msg.WCMain)
            {
                // As the center server: the proxy is this server itself.
                if (idSub == Msg.WCServer_Client_Request_Proxy || idSub == Msg.WCServer_Client_Request_Proxy_Ex)
                {
                    send(stream, Msg.WCMain, Msg.WCServer_Client_Request_Proxy_Ret,
                        new ProxyAnswer(Utils.StringToIp("127.0.0.1"), (ushort)Port).ToBytes());
                }
                return;
            }
            if (handleGameFrame(stream, idMain, idSub, body) || handleHall(stream, idMain, idSub, body))
            {
                return;
            }
            if (idMain != Msg.WPMain)
            {
                return;
            }
            switch (idSub)
            {
                case Msg.WPServer_CONNECT_MS:
                    send(stream, Msg.WPServer_ProxyReg_Ret, new ProxyRegAnswer(0).ToBytes());
                    break;
                case Msg.WPServer_Login:
                case Msg.WPServer_Login_MD5:
                    answerLogin(stream, idSub == Msg.WPServer_Login_MD5, body);
                    break;
                case Msg.WPServer_Heart_Rate:
                case Msg.WPServer_Heart_RateEx:
                    send(stream, idSub, body);
                    break;
            }
        }

        private void answerLogin(NetworkStream stream, bool md5Login, byte[] body)
        {
            LoginRequest req = new LoginRequest();
            req.Unpack(body, body.Length, 0);

            WPServer_Login_Ret ret = new WPServer_Login_Ret();
            HallAccount account;
            if (!mAccounts.TryGetValue(req.Name, out account))
            {
                ret.iRes = (int)WPServer_Login_Ret._RES.UNKNOW_USERID;
                ret.dwRetVal = (uint)WPServer_Login_Ret._RES2.MS_LOGIN_FAIL_ACCOUNT;
                ret.FailInfo = "unknown account";
            }
            else if (!passwordMatches(account, req.Password, md5Login || (req.wLoginType & LoginRequest.TYPE_MD5) != 0))
            {
                ret.iRes = (int)WPServer_Login_Ret._RES.INVALID_PASSWORD;
                ret.dwRetVal = (uint)WPServer_Login_Ret._RES2.MS_LOGIN_FAIL_PASSWORD;
                ret.FailInfo = "wrong password";
            }
            log("login {0}: {1}", req.Name, ret.iRes);

            // The game list goes first, so the client holds it by the time its login is done; a
            // failed login gets an empty room list.
            if (ret.iRes == 0)
            {
                send(stream, Msg.WPServer_GameListRet, gameListAnswer().ToBytes());
            }
            send(stream, Msg.WPServer_ServerListRet, (ret.iRes == 0 ? serverListAnswer() : new ServerListAnswer(new List<HallRoom>(), 0, 0)).ToBytes());
            send(stream, Msg.WPServer_Login_Ret, ret.ToBytes());
            if (ret.iRes == 0)
            {
                send(stream, Msg.WPServer_Login_UserData, loginUserData(account));
                sendServerListEx(stream);
                sendMatchInfo(stream);
                sendCutUserReturn(stream, account);
                replaceSessions(stream, account);
            }
        }

        /// <summary>
        /// The login's user data: the room the account holds a seat in, its third-party login,
        /// its safe box deposit and coupons, its head and frame and its VIP grade.
        /// </summary>
        private byte[] loginUserData(HallAccount account)
        {
            UserDataAnswer answer = new UserDataAnswer(account) { serverID = seatedServerId(account), wThirdLoginType = thirdLoginType(account) };
            HallUserState state = HallStateOf(account.UserId);
            lock (state)
            {
                answer.eBankMoney = state.Deposit;
                answer.dwCoupon = (uint)state.Coupons;
            }
            return withVip(withAvatar(answer, account), account).ToBytes();
        }

        /// <summary>
        /// The client sends CSecurity.GetEncodePassword of the password (or of its MD5 when the
        /// password is marked as encrypted), or the MD5 itself in WPServer_Login_MD5.
        /// </summary>
        private static bool passwordMatches(HallAccount account, string sent, bool md5Login)
        {
            string md5 = MD5Helper.GetMD5Str(account.Password);
            if (md5Login)
            {
                return sent == md5;
            }
            return sent == CSecurity.GetEncodePassword(account.Password) || sent == CSecurity.GetEncodePassword(md5);
        }

        private void send(NetworkStream stream, byte idSub, byte[] body)
        {
            send(stream, Msg.WPMain, idSub, body);
        }

        private void send(NetworkStream stream, byte idMain, byte idSub, byte[] body)
        {
            byte[] frame = MsgPacket.Frame(idMain, idSub, body, body.Length);
            lock (stream)
            {
                stream.Write(frame, 0, frame.Length);
            }
            log("==> ({0},{1}) {2} bytes", idMain, idSub, body.Length);
        }

        private static bool readFully(NetworkStream stream, byte[] buf, int len)
        {
            int got = 0;
            while (got < len)
            {
                int n = stream.Read(buf, got, len - got);
                if (n <= 0)
                {
                    return false;
                }
                got += n;
            }
            return true;
        }

        private void log(string fmt, params object[] args)
        {
            TextWriter w = Log;
            if (w != null)
            {
                w.WriteLine("[HallServer] " + fmt, args);
            }
        }
    }
}
