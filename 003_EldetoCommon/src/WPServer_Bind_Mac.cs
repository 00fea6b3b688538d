/*
 * Fixed-layout message bodies for binding a machine code, fetching a bind code and asking for the
 * server list, each read or written field by field through BasePacker's unpackField/packField
 * overrides. The field order in each override is the order on the wire, and each _SIZE equals the
 * summed byte widths of those fields. The reply classes only unpack and the request class only
 * packs, while the server-list message does both with the same two-byte layout.
 */
namespace Eldeto.Common
{
    public class WPServer_Bind_Mac_Resp: BasePacker
    {
        public enum RES
        {
            MS_BINDMAC_FAIL = 0,      //绑定失败
            MS_BINDMAC_SUCCESS = 1,   //绑定成功
            MS_BINDMAC_FAIL_FULL = 2,  //绑定失败，机器码数量已满	
        }

        /// <summary>
        /// 1 + 4 + 1 + 4 + 128 = 138 bytes, matching byRetVal, dwUserId, bIsBind, iReserved and
        /// szResultInfo in unpack order.
        /// </summary>
        public const int _SIZE = 138;

        public string ResultInfo
        {
            get { return Utils.Utf8BytesToUtf8String(szResultInfo); }
        }

        public bool Success
        {
            // Tests bit 0x01 of the result byte: byRetVal 1 gives true, while 0 or 2 give false.
            get { return (byRetVal & (byte)RES.MS_BINDMAC_SUCCESS) != 0; }
        }

        /// <summary>
        /// 是否为绑定机器码操作
        /// </summary>
        public bool IsBindOperation
        {
            get { return bIsBind != 0; }
        }

        public bool IsBindMacFull
        {
            // Tests bit 0x02, so byRetVal 2 reports the full case and 1 or 0 do not.
            get { return (byRetVal & (byte)RES.MS_BINDMAC_FAIL_FULL) != 0; }
        }

        public byte byRetVal;
        public uint dwUserId;
        public byte bIsBind;
        public uint iReserved;
        public byte[] szResultInfo = new byte[128];

        protected override void unpackMsgBody()
        {
            unpackField(ref byRetVal);
            unpackField(ref dwUserId);
            unpackField(ref bIsBind);
            unpackField(ref iReserved);
            unpackField(szResultInfo);
        }
    }

    public class WPServer_Bind_Mac_GetCode : BasePacker
    {
        public const int _SIZE = 1;
        public byte byRequest;

        protected override void packMsgBody()
        {
            packField(byRequest);
        }
    }

    public class WPServer_Bind_Mac_GetCode_Res : BasePacker
    {
        /// <summary>
        /// 1 + 4 + 16 + 128 = 149 bytes, in the same order as unpackMsgBody reads them.
        /// </summary>
        public const int _SIZE = 149;

        public byte bSuccess;
        public uint userId;
        public byte[] strBindCode = new byte[16];
        public byte[] szResultInfo = new byte[128];


        public string ResultInfo
        {
            get { return Utils.Utf8BytesToUtf8String(szResultInfo); }
        }
        public bool Success
        {
            get { return bSuccess != 0; }
        }
        public string BindCode
        {
            get { return Utils.Utf8BytesToUtf8String(strBindCode); }
        }
        
        protected override void unpackMsgBody()
        {
            unpackField(ref bSuccess);
            unpackField(ref userId);
            unpackField(strBindCode);
            unpackField(szResultInfo);
        }
    }

    public class WPServer_ReqServerList : BasePacker
    {
        public const int _SIZE = 2;

        public ushort wReqtype;

        protected override void packMsgBody()
        {
            packField(wReqtype);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref wReqtype);
        }
    }
}
