/*
 * Connect requests for the server labelled MS. WPServer_CONNECT_MS has two ways to serialize:
 * ToBytes writes its two ushorts as 4 little-endian bytes by hand, and packMsgBody writes the same
 * two fields through Pack. WPServer_Connect_MSEX writes the request, the site id, a 32-byte UTF-8
 * channel, the hall version, a code version and user data through packMsgBody only.
 */
using System;
using System.Collections.Generic;

namespace Eldeto.Common
{
    /// <summary>
    /// OK
    /// </summary>
    public class WPServer_CONNECT_MS : BasePacker
    {
        /// <summary>
        /// Two ushorts: 2 + 1 * 2 = 4 bytes.
        /// </summary>
        public new const int _SIZE = 2 + 1 * 2;

        public const ushort FLAG_NO_CHECK_HALL_VERSION = 2;

        public ushort iRequest;                 //客户端协议号2（WPServer_CONNECT_MS协议）
        public ushort iSiteID;

        public WPServer_CONNECT_MS(ushort sortId, uint iRequest = FLAG_NO_CHECK_HALL_VERSION)
        {
            // iRequest is a uint here and is truncated to 16 bits: 65538 is stored as 2.
            this.iRequest = (ushort)iRequest;
            this.iSiteID = sortId;
        }

        public override byte[] ToBytes()
        {
            byte[] buf = new byte[_SIZE];
            int index = 0;
            // With iRequest 2 and iSiteID 0x0105 the buffer is 02 00 05 01.
            packShort(buf, iRequest, ref index);
            packShort(buf, iSiteID, ref index);
            return buf;
        }

        protected override void packMsgBody()
        {
            packField(iRequest);
            packField(iSiteID);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1},{2}", base.ToString(), iRequest, iSiteID);
        }
    }

    public class WPServer_Connect_MSEX : BasePacker
    {
        /// <summary>
        /// 2 + 2 + 4 + 2 + 2 + 32 = 44 bytes; LEN may be used before its declaration because it is
        /// a constant.
        /// </summary>
        public new const int _SIZE = 2 * 2 + sizeof(uint) + 2 * 2 + LEN;

        private const int LEN = 32;                 //频道字符串的最大长度

        public ushort iRequest;                 //客户端协议号2（WPServer_CONNECT_MS协议）
        public ushort iSiteID;

        //与hall交互，是为了提供终端通知大厅服务器与之交互所用的频道号，版本号，兼容性参数, 等
        //大厅将通过此参数，区别哪些是终端发来的什么类型的版本(拉霸版,手机版，涂料版)的要求,
        //主机一端的版本号则是自动申报的。
        public uint dwHallVer;          //hall版本号，至关重大的楼层服务器可用版本号
        public ushort wCodeVer;         //编码版本，标识这个testConnect强传输的数据,这些数据都有交互版本，为以后扩展准备, 一定要保证报格式正确
        private byte[] strChannel = new byte[LEN];     //频道名称字符串
        public ushort wUserData;        //保留字段

        public WPServer_Connect_MSEX()
        {
        }

        public WPServer_Connect_MSEX(ushort request, ushort siteid, string channel, uint hallVer, ushort userData = 0)
        {
            this.iRequest = request;
            this.iSiteID = siteid;
            this.Channel = channel;
            this.dwHallVer = hallVer;
            // Only this constructor sets wCodeVer to 1; the parameterless one leaves it 0.
            this.wCodeVer = 1;		            //包格式版本1 方便以后扩充
            this.wUserData = userData;          //默认客户端的逻辑为拉霸
        }

        protected override void packMsgBody()
        {
            packField(iRequest);
            packField(iSiteID);
            // The channel goes on the wire before dwHallVer, not in the order the fields are
            // declared.
            packField(strChannel);
            packField(dwHallVer);
            packField(wCodeVer);
            packField(wUserData);
        }

        public string Channel
        {
            get { return Utils.Utf8BytesToUtf8String(strChannel); }
            // Copies the UTF-8 bytes into the existing 32-byte buffer from index 0; a value that
            // encodes to more than 32 bytes makes CopyTo throw.
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strChannel, 0); }
        }

        public override string ToString()
        {
            return string.Format("{0}: Channel={1}, dwHallVer={2}, wCodeVer={3}, dwUserData={4}, iRequest={5},iSiteID={6}",
                                    base.ToString(), Channel, dwHallVer, wCodeVer, wUserData, iRequest, iSiteID);
        }
    }
}
