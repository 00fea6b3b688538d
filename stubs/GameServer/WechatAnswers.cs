// Stand-in for the game's hall server: the third-party login request as WPServer_Login_3rdParty
// packs it (its fields are private to the client's class), and the third-party data reply
// (4,11) the client reads its WeChat tokens from, given the packing side.
using Eldeto.Common;

namespace GameServer
{
    class ThirdLoginRequest : BasePacker
    {
        public ushort wLoginType;
        public ushort wThirdPartyType;
        public byte byFlag;
        public uint dwParam1;
        public uint dwParam2;
        private byte[] psw = new byte[33];
        private byte[] id = new byte[33];
        private byte[] szBindCode = new byte[16];
        private byte[] szMachineNumber = new byte[65];
        private byte[] strCommonInput = new byte[256];
        private byte[] strSpecialInput = new byte[256];
        private byte[] strProxyInput = new byte[128];

        public EM_LoginType3rd LoginType3rd { get { return (EM_LoginType3rd)(byte)wThirdPartyType; } }
        public string CommonInput { get { return Utils.Utf8BytesToUtf8String(strCommonInput); } }
        public string SpecialInput { get { return Utils.Utf8BytesToUtf8String(strSpecialInput); } }
        public string ProxyInput { get { return Utils.Utf8BytesToUtf8String(strProxyInput); } }

        protected override void unpackMsgBody()
        {
            unpackField(ref wLoginType);
            unpackField(ref wThirdPartyType);
            unpackField(ref byFlag);
            unpackField(ref dwParam1);
            unpackField(ref dwParam2);
            unpackField(psw);
            unpackField(id);
            unpackField(szBindCode);
            unpackField(szMachineNumber);
            unpackField(strCommonInput);
            unpackField(strSpecialInput);
            unpackField(strProxyInput);
        }
    }

    class ThirdPartyDataAnswer : WPServer_3rdPartyData_Common
    {
        private readonly byte[] info = new byte[1024];

        /// <summary>
        /// The WeChat login result, its JSON in GBK as the client reads Info.
        /// </summary>
        public ThirdPartyDataAnswer(string json)
        {
            byState = (byte)(EM_RES.WECHAT_OPENID_TOKEN | EM_RES.USER_INFO | EM_RES.WECHAT_LOGIN_RET);
            Utils.Utf8StringToGBKBytes(json, info);
        }

        protected override void packMsgBody()
        {
            packField(byState);
            packField(info);
        }
    }
}
