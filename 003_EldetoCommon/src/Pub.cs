/*
 * Holds process-wide networking settings as static fields: server endpoints, channel and device
 * identity, client version and flags. Message id types compare on main and sub id only.
 * TMsgNameIds and TMsgTypeDelegate pair a name or type with a reply handler and the reply ids it
 * expects. Network type, provider and key-value storage go through delegates registered by the
 * host app; until those are registered, NetType and ProviderType report NONE, reads return the
 * default and writes are dropped. Setting PROXY_SERVER_IP snapshots the current network and
 * provider so NetProviderChanged can detect a later switch.
 */
using System;
using UnityEngine;

namespace Eldeto.Common
{
    /// <summary>
    /// 网络层公共数据：服务器地址、渠道、设备信息、消息号类型等
    /// </summary>
    public static class Pub
    {
        #region 消息号
        /// <summary>
        /// 消息号: 主消息号, 子消息号, 附加号(如Python消息号)
        /// </summary>
        public struct TMsgIds
        {
            public byte idMain;
            public byte idSub;
            public bool isUiMsg;
            public uint idRes;

            /// <summary>
            /// The short form leaves isUiMsg false and idRes 0.
            /// </summary>
            public TMsgIds(byte idMain, byte idSub)
            {
                this.idMain = idMain;
                this.idSub = idSub;
                this.isUiMsg = false;
                this.idRes = 0;
            }

            public TMsgIds(byte idMain, byte idSub, bool isUiMsg, uint idRes)
            {
                this.idMain = idMain;
                this.idSub = idSub;
                this.isUiMsg = isUiMsg;
                this.idRes = idRes;
            }

            /// <summary>
            /// isUiMsg and idRes are ignored, so (18,250,true,7) equals (18,250,false,0).
            /// </summary>
            public static bool operator ==(TMsgIds a, TMsgIds b)
            {
                return a.idMain == b.idMain && a.idSub == b.idSub;
            }

            public static bool operator !=(TMsgIds a, TMsgIds b)
            {
                return !(a == b);
            }

            public override bool Equals(object obj)
            {
                return obj is TMsgIds && this == (TMsgIds)obj;
            }

            public override int GetHashCode()
            {
                // Both bytes fit in 16 bits, so each (main, sub) pair gets a distinct hash,
                // consistent with ==. For example, (18,250) gives 18*256+250 = 4858.
                return (idMain << 8) | idSub;
            }

            public override string ToString()
            {
                return string.Format("({0},{1})", idMain, idSub);
            }
        }

        /// <summary>
        /// A class wrapper around a TMsgIds value; every holder of the same reference sees the same
        /// ids.
        /// </summary>
        public class CMsgIds
        {
            public TMsgIds ids;

            public CMsgIds(byte idMain, byte idSub, bool isUiMsg, uint idRes)
            {
                ids = new TMsgIds(idMain, idSub, isUiMsg, idRes);
            }

            public override string ToString()
            {
                return ids.ToString();
            }
        }

        /// <summary>
        /// 消息类型, 处理函数, 期待的返回消息号
        /// </summary>
        public class TMsgTypeDelegate
        {
            public Type type;
            public AckMsgHandler handler;
            public TMsgIds[] m_ackMsgIdsAry;

            public TMsgTypeDelegate(Type type, AckMsgHandler handler, TMsgIds[] ackMsgIdsAry)
            {
                this.type = type;
                this.handler = handler;
                this.m_ackMsgIdsAry = ackMsgIdsAry;
            }
        }

        /// <summary>
        /// 消息结构体名与消息号
        /// </summary>
        public class TMsgNameIds
        {
            public string name;
            public TMsgIds ids;
            public AckMsgHandler handler;
            public TMsgIds[] m_ackMsgIdsAry;

            /// <summary>
            /// Passes null explicitly, so here m_ackMsgIdsAry stays null. By contrast, calling the
            /// longer constructor with no ack ids gives an empty params array.
            /// </summary>
            public TMsgNameIds(string name, byte idMain, byte idSub, bool isUiMsg)
                : this(name, idMain, idSub, isUiMsg, null, null)
            {
            }

            public TMsgNameIds(string name, byte idMain, byte idSub, bool isUiMsg,
                AckMsgHandler handler, params TMsgIds[] ackMsgIdsAry)
            {
                this.name = name;
                // idRes is always 0 for entries built this way.
                this.ids = new TMsgIds(idMain, idSub, isUiMsg, 0);
                this.handler = handler;
                this.m_ackMsgIdsAry = ackMsgIdsAry;
            }
        }

        /// <summary>
        /// Values count up from OK = 0 in declaration order.
        /// </summary>
        public enum SocketResult
        {
            OK = 0,
            ERR1,
            ERR2,
            ERR_CONN_TIMEOUT,
            ERR_NOT_CONNECTED,
            ERR_ON_RECEIVE,
            ERR_ON_SEND,
        }

        /// <summary>
        /// 消息体解包
        /// </summary>
        public interface IPackMsgBody
        {
            /// <summary>
            /// Returns the number of bytes consumed from data starting at off; MsgUnknownPacker
            /// implements it.
            /// </summary>
            int Unpack(byte[] data, int len, int off);
        }
        #endregion

        #region 服务器地址
        public static string CENTER_SERVER_HOST = "";
        public static int CENTER_SERVER_PORT;
        public static string REGISTER_SERVER_IP = "";
        public static int REGISTER_SERVER_PORT;

        /// <summary>
        /// A snapshot taken when the proxy address was last set, compared later by
        /// NetProviderChanged.
        /// </summary>
        static string mProxyServerIp = "";
        static EM_NET_TYPE mProxyNetType;
        static EM_PROVIDER_TYPE mProxyProviderType;

        /// <summary>
        /// 代理服务器地址；设置时记下当时的网络与运营商
        /// </summary>
        public static string PROXY_SERVER_IP
        {
            get { return mProxyServerIp; }
            set
            {
                // The value is stored first, then NetType and ProviderType are read, which calls
                // the registered delegates at that moment.
                mProxyServerIp = value;
                mProxyNetType = NetType;
                mProxyProviderType = ProviderType;
            }
        }
        public static int PROXY_SERVER_PORT;
        public static uint PROXY_SERVER_IP_DW;
        /// <summary>
        /// 代理地址固定(SetProxyIpPort)，不再向中心服务器请求
        /// </summary>
        public static bool PROXY_IP_PORT_FIXED;

        public static string ConnectIP = "";
        public static bool ConnectResult;

        public static void SetSvrIpPort(string centerHost, int centerPort, string registerHost, int registerPort, uint clientVersion)
        {
            CENTER_SERVER_HOST = centerHost;
            CENTER_SERVER_PORT = centerPort;
            REGISTER_SERVER_IP = registerHost;
            REGISTER_SERVER_PORT = registerPort;
            ClientVersionUint = clientVersion;
        }

        /// <summary>
        /// 固定代理地址；地址为空或端口为 0 时取消固定
        /// </summary>
        public static void SetProxyIpPort(string ip, int port)
        {
            // A null ip is stored as an empty string, and assigning through the property also
            // retakes the network snapshot.
            PROXY_SERVER_IP = ip ?? "";
            PROXY_SERVER_PORT = port;
            PROXY_SERVER_IP_DW = Utils.StringToIp(PROXY_SERVER_IP);
            // Fixed only when both parts are usable: ("", 8000) and ("host", 0) both leave it
            // false.
            PROXY_IP_PORT_FIXED = !string.IsNullOrEmpty(ip) && port > 0;
        }

        /// <summary>
        /// 当前中心服务器地址：当天保存的地址有效时用它，否则用设置的地址
        /// </summary>
        public static void GetCurrentIpPort(out string ip, out int port)
        {
            // The saved pair from the parameterless TIpPort is used only when both Valid and
            // ValidDateIsToday hold; otherwise the configured center host and port are returned.
            TIpPort saved = new TIpPort();
            if (saved.Valid && saved.ValidDateIsToday())
            {
                ip = saved.ip;
                port = saved.port;
                return;
            }
            ip = CENTER_SERVER_HOST;
            port = CENTER_SERVER_PORT;
        }

        public static void SetCurrentIpPort(string ip, int port)
        {
            new TIpPort(ip, port).SetValue(ip, port);
        }

        public static void SetCurrentIpPort(TIpPort ipPort)
        {
            // A null or invalid pair is ignored and nothing is stored.
            if (ipPort != null && ipPort.ValidValue)
            {
                ipPort.SetValue(ipPort.ip, ipPort.port);
            }
        }

        public static void SetConnectIP(string ip)
        {
            ConnectIP = ip;
        }

        public static void SetConnectResult(bool result)
        {
            ConnectResult = result;
        }

        /// <summary>
        /// Storage keys passed to IpPortsList for the two lists.
        /// </summary>
        const string KEY_IPLIST_REGISTER = "KEY_IPLIST_REGISTER";
        const string KEY_IPLIST_CENTER = "KEY_IPLIST_CENTER";

        /// <summary>
        /// 保存注册服务器与中心服务器的IP列表
        /// </summary>
        public static void InitIpList(string registerIpList, string centerIpList)
        {
            // A null or empty list leaves what is already stored for that key untouched.
            if (!string.IsNullOrEmpty(registerIpList))
            {
                new IpPortsList(KEY_IPLIST_REGISTER).Init(registerIpList);
            }
            if (!string.IsNullOrEmpty(centerIpList))
            {
                new IpPortsList(KEY_IPLIST_CENTER).Init(centerIpList);
            }
        }
        #endregion

        #region 渠道、设备、版本
        public static ushort GAME_ID;
        public static ushort CHANNEL_ID;
        public static ushort SortId;
        public static string ChannelName = "";
        public static uint ClientVersionUint;
        public static string WECHAT_APPID = "";

        public static string DEVICE_NUMBER = "";
        public static string DEVICE_BRAND = "";
        public static string DEVICE_MODEL = "";
        public static string DEVICE_SYS_VER = "";

        /// <summary>
        /// 是否解包游戏消息(主消息号18)
        /// </summary>
        public static bool PACK_GAME_MSGS;

        /// <summary>
        /// Read once during static initialization from UnityEngine's Application.platform.
        /// </summary>
        public static RuntimePlatform RUNTIME_PLATFORM = Application.platform;

        public static void SetDeviceInfo(string machineNumber, string brand, string model, string sysVer)
        {
            DEVICE_NUMBER = machineNumber;
            DEVICE_BRAND = brand;
            DEVICE_MODEL = model;
            DEVICE_SYS_VER = sysVer;
        }

        public static void SetChannel(ushort gameId, ushort sortId, string channelName)
        {
            GAME_ID = gameId;
            // CHANNEL_ID and SortId both receive sortId.
            CHANNEL_ID = sortId;
            SortId = sortId;
            ChannelName = channelName;
        }

        public static void SetClientVersionUint(uint version)
        {
            ClientVersionUint = version;
        }

        /// <summary>
        /// Gives the flag's numeric value as decimal text; a flag with value 3 yields "3".
        /// </summary>
        public static string GetFlagIntValue(EM_ERROR_FLAG flag)
        {
            return ((int)flag).ToString();
        }
        #endregion

        #region 网络类型与运营商
        static CbGetNetProviderType mGetNetType;
        static CbGetNetProviderType mGetProviderType;
        static EM_PROVIDER_TYPE mWifiProvider = EM_PROVIDER_TYPE.NONE;

        public static void RegDelegateForGetNetProvider(CbGetNetProviderType getNetType, CbGetNetProviderType getProviderType)
        {
            mGetNetType = getNetType;
            mGetProviderType = getProviderType;
        }

        public static EM_NET_TYPE NetType
        {
            // The registered delegate's result is cast to EM_NET_TYPE. Without a delegate the type
            // is NONE.
            get { return mGetNetType != null ? (EM_NET_TYPE)mGetNetType() : EM_NET_TYPE.NONE; }
        }

        /// <summary>
        /// WIFI 下用查到的 WIFI 运营商，否则用手机运营商
        /// </summary>
        public static EM_PROVIDER_TYPE ProviderType
        {
            get
            {
                // The WIFI provider overrides the phone provider only while on WIFI and after
                // SetWifiProvider found a match.
                if (NetType == EM_NET_TYPE.WIFI && mWifiProvider != EM_PROVIDER_TYPE.NONE)
                {
                    return mWifiProvider;
                }
                return mGetProviderType != null ? (EM_PROVIDER_TYPE)mGetProviderType() : EM_PROVIDER_TYPE.NONE;
            }
        }

        /// <summary>
        /// 由 ISP 号与 WIFI 运营商号表(移动, 联通, 电信, 铁通)得出 WIFI 运营商
        /// </summary>
        public static EM_PROVIDER_TYPE SetWifiProvider(int idIsp, int[] wifiIds)
        {
            // Cleared first, so a call with no match also removes an earlier result.
            mWifiProvider = EM_PROVIDER_TYPE.NONE;
            if (wifiIds != null)
            {
                // At most CNT_WIFI_END − CNT_WIFI_BEGIN entries are checked, and a match at index
                // i maps to CNT_WIFI_BEGIN + i. If idIsp equals wifiIds[2], the result is
                // CNT_WIFI_BEGIN + 2. An idIsp of 0 never matches.
                for (int i = 0; i < wifiIds.Length && i < EM_PROVIDER_TYPE.CNT_WIFI_END - EM_PROVIDER_TYPE.CNT_WIFI_BEGIN; i++)
                {
                    if (idIsp != 0 && wifiIds[i] == idIsp)
                    {
                        mWifiProvider = EM_PROVIDER_TYPE.CNT_WIFI_BEGIN + i;
                        break;
                    }
                }
            }
            return mWifiProvider;
        }

        /// <summary>
        /// 网络或运营商与取得代理地址时不同
        /// </summary>
        public static bool NetProviderChanged
        {
            // Reads the current network through the delegates and compares it with the snapshot
            // taken by the PROXY_SERVER_IP setter.
            get { return mProxyNetType != NetType || mProxyProviderType != ProviderType; }
        }
        #endregion

        #region 键值存取 (由上层注册)
        static CbReadValueWithKey mReadValueWithKey;
        static CbWriteValueWithKey mWriteValueWithKey;

        public static void RegReadWriteValueWithKey(CbReadValueWithKey read, CbWriteValueWithKey write)
        {
            mReadValueWithKey = read;
            mWriteValueWithKey = write;
        }

        public static string ReadValueWithKey(string key, string value_default = "")
        {
            // Without a registered reader the caller's default comes back unchanged.
            return mReadValueWithKey != null ? mReadValueWithKey(key, value_default) : value_default;
        }

        public static void WriteValueWithKey(string key, string value)
        {
            // Without a registered writer the value is silently discarded.
            if (mWriteValueWithKey != null)
            {
                mWriteValueWithKey(key, value);
            }
        }
        #endregion
    }
}
