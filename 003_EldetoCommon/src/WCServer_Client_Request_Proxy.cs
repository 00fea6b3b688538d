/*
 * Proxy lookup messages. Two requests carry a game id, and the extended form adds network type,
 * provider and three reserved ints; both write their fields through packMsgBody when packed. The
 * reply reads a result code, an IP and a port through unpackMsgBody, and Success is true only for
 * code 0.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// OK
    /// </summary>
    public class WCServer_Client_Request_Proxy : BasePacker
    {
        /// <summary>
        /// Matches the single 4-byte iGameId.
        /// </summary>
        public new const int _SIZE = 4;

        public uint iGameId;					//游戏ID

        public WCServer_Client_Request_Proxy(uint gameId)
        {
            iGameId = gameId;
        }

        protected override void packMsgBody()
        {
            // The body is just the game id.
            packField(iGameId);
        }

        public override string ToString()
        {
            return string.Format("{0}: gameId = {1}", base.ToString(), iGameId);
        }
    }

    /// <summary>
    /// OK
    /// </summary>
    public class WCServer_Client_Request_Proxy_Ex : BasePacker
    {
        public new const int _SIZE = 4;

        public uint iGameId;		//游戏ID  

        public int iNetType;		//网络连接类型
        public int iProvider;		//提供商类型
        public int iReserved1;		//预留
        public int iReserved2;		//预留
        public int iReserved3;		//预留

        protected override void packMsgBody()
        {
            // This call order is the wire order: game id first, then the five ints.
            packField(iGameId);
            packField(iNetType);		//网络连接类型
            packField(iProvider);		//提供商类型
            packField(iReserved1);		//预留
            packField(iReserved2);		//预留
            packField(iReserved3);		//预留
        }

        /// <summary>
        /// Casts the enums to int and chains to the int constructor, so both forms store the same
        /// fields.
        /// </summary>
        public WCServer_Client_Request_Proxy_Ex(uint gameId, EM_NET_TYPE netType, EM_PROVIDER_TYPE provider, int reserved1 = 0, int reserved2 = 0, int reserved3 = 0)
            :this(gameId, (int)netType, (int)provider, reserved1, reserved2, reserved3)
        {

        }

        public WCServer_Client_Request_Proxy_Ex(uint gameId, int netType, int provider, int reserved1 = 0, int reserved2 = 0, int reserved3 = 0)
        {
            iGameId = gameId;
            iNetType = netType;		//网络连接类型
            iProvider = provider;		//提供商类型
            iReserved1 = reserved1;		//预留
            iReserved2 = reserved2;		//预留
            iReserved3 = reserved3;		//预留
        }

        /// <summary>
        /// Values outside the enum still cast and print as plain numbers in ToString.
        /// </summary>
        public EM_NET_TYPE NetType
        { get { return (EM_NET_TYPE)iNetType; } }

        public EM_PROVIDER_TYPE ProviderType
        { get { return (EM_PROVIDER_TYPE)iProvider; } }

        public override string ToString()
        {
            return string.Format("{0}: iGameId={1}, iNetType={2}({3}), iProvider={4}({5}), iReserved1={6}, iReserved2={7}, iReserved3={8}",
                                    base.ToString(), iGameId, iNetType, NetType, iProvider, ProviderType,
                                            iReserved1, iReserved2, iReserved3);
        }
    }

    public class WCServer_Client_Request_Proxy_Ret : BasePacker
    {
        /// <summary>
        /// 4 + 4 + 2 = 10 bytes: result, IP and port.
        /// </summary>
        public new const int _SIZE = sizeof(int) + sizeof(uint) + sizeof(short);

        enum _RES
        {
            eSuccess = 0,			//所在服务器存在
            eFail_ServerID = -1,		//所在服务器
        }

        public int iRes;                            //proxy服务器返回结果，0表示成功
        public uint localIP;                        //游戏服务器ip(高字节在前)
        public ushort localPort;                    //游戏服务器端口

        public bool Success
        {
            get
            {
                return iRes == (int)_RES.eSuccess;
            }
        }

        protected override void unpackMsgBody()
        {
            // The read order must match the server's layout: result, then IP, then port.
            unpackField(ref iRes);
            unpackField(ref localIP);
            unpackField(ref localPort);
        }

        public override string ToString()
        {
            // The IP is formatted from the uint by Utils.IpStringFormated.
            return string.Format("{0}: success={1}, {2}:{3}", base.ToString(), Success, Utils.IpStringFormated(localIP), localPort);
        }
    }
}
