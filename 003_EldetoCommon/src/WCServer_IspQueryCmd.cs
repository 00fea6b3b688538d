/*
 * Message with a command string, four int counters and a name string. The constructor copies the
 * encoded strings into fixed buffers, the read-only properties decode them, and packMsgBody and
 * unpackMsgBody walk the fields in the same order.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 运营商查询命令：256 (http command) + 4×4 (wifi ids) + 64 (isp name) = 336 bytes.
    /// </summary>
    public class WCServer_IspQueryCmd : BasePacker
    {
        public const int _SIZE = 256 + 4 * 4 + 64;

        private byte[] strHttpCmd = new byte[256];
        public int iWifiMobile;
        public int iWifiUnicom;
        public int iWifiTelcom;
        public int iWifiTiecom;
        private byte[] strIspIDName = new byte[64];

        public WCServer_IspQueryCmd()
        {
        }

        public WCServer_IspQueryCmd(string httpCmd, int mobile, int unicom, int telcom, int tiecom, string ispName)
        {
            // The encoded command must fit in 256 bytes or CopyTo throws. A value of exactly 256
            // bytes fills the buffer and leaves no zero byte after it.
            Utils.Utf8StringToUtf8Bytes(httpCmd).CopyTo(strHttpCmd, 0);
            iWifiMobile = mobile;
            iWifiUnicom = unicom;
            iWifiTelcom = telcom;
            iWifiTiecom = tiecom;
            // The same rule applies here with a 64-byte limit.
            Utils.Utf8StringToUtf8Bytes(ispName).CopyTo(strIspIDName, 0);
        }

        public string HttpCmd { get { return Utils.Utf8BytesToUtf8String(strHttpCmd); } }

        public string IspIDName { get { return Utils.Utf8BytesToUtf8String(strIspIDName); } }

        protected override void packMsgBody()
        {
            packField(strHttpCmd);
            packField(iWifiMobile);
            packField(iWifiUnicom);
            packField(iWifiTelcom);
            packField(iWifiTiecom);
            packField(strIspIDName);
        }

        protected override void unpackMsgBody()
        {
            // Must stay in the same order as packMsgBody, since fields are read back by position.
            unpackField(strHttpCmd);
            unpackField(ref iWifiMobile);
            unpackField(ref iWifiUnicom);
            unpackField(ref iWifiTelcom);
            unpackField(ref iWifiTiecom);
            unpackField(strIspIDName);
        }

        public override string ToString()
        {
            return string.Format("{0}: HttpCmd={1}, wifi={2}/{3}/{4}/{5}, IspIDName={6}", base.ToString(), HttpCmd, iWifiMobile, iWifiUnicom, iWifiTelcom, iWifiTiecom, IspIDName);
        }
    }
}
