/*
 * Reply to the mobile password reset: 4 (result code) + 33 (password MD5) + 128 (failure text) =
 * 165 bytes, read in that order by unpackMsgBody.
 */
namespace Eldeto.Common
{
    public class WPServer_Mobile_Reset_Psw_Resp : BasePacker
    {
        public const int _SIZE = 165;

        public int iRes;
        private byte[] _PswMD5 = new byte[33];
        private byte[] _FailInfo = new byte[128];

        public WPServer_Mobile_Reset_Psw_Resp()
        {
        }

        public string PswMD5
        {
            get { return Utils.Utf8BytesToUtf8String(_PswMD5); }
            set
            {
                // The setters let a reply be built locally. They keep at most 32 and 127 bytes
                // respectively, so each buffer ends in a zero.
                System.Array.Clear(_PswMD5, 0, _PswMD5.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _PswMD5, data.Length < _PswMD5.Length - 1 ? data.Length : _PswMD5.Length - 1);
            }
        }

        public string FailInfo
        {
            get { return Utils.Utf8BytesToUtf8String(_FailInfo); }
            set
            {
                System.Array.Clear(_FailInfo, 0, _FailInfo.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _FailInfo, data.Length < _FailInfo.Length - 1 ? data.Length : _FailInfo.Length - 1);
            }
        }

        /// <summary>
        /// Only a result code of 0 counts as success; any other value, negative or positive, is a
        /// failure.
        /// </summary>
        public bool Success
        {
            get { return iRes == 0; }
        }

        protected override void packMsgBody()
        {
            packField(iRes);
            packField(_PswMD5);
            packField(_FailInfo);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
            unpackField(_PswMD5);
            unpackField(_FailInfo);
        }
    }
}
