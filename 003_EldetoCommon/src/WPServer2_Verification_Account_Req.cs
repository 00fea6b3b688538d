/*
 * Packs a 49-byte UTF-8 loginName buffer, four integers and a 256-byte extentInfo buffer. Text
 * comes first and last with the numbers in between. The two string properties clip the text and
 * zero-pad their buffers, and the constructor sets the strings through them. packMsgBody and
 * unpackMsgBody then move the fields in one shared order.
 */
namespace Eldeto.Common
{
    public class WPServer2_Verification_Account_Req : BasePacker
    {
        /// <summary>
        /// 321 = 49 (loginName) + 4 × 4 (userData0 to userData3) + 256 (extentInfo).
        /// </summary>
        public const int _SIZE = 321;

        /// <summary>
        /// Up to 48 text bytes fit in this buffer, and up to 255 fit in extentInfo. The last byte
        /// of each is always left zero by its setter.
        /// </summary>
        private byte[] _loginName = new byte[49];
        public int userData0;
        public int userData1;
        public int userData2;
        public int userData3;
        private byte[] _extentInfo = new byte[256];

        public WPServer2_Verification_Account_Req()
        {
        }

        public WPServer2_Verification_Account_Req(string loginName, int userData0, int userData1, int userData2, int userData3, string extentInfo)
        {
            this.loginName = loginName;
            this.userData0 = userData0;
            this.userData1 = userData1;
            this.userData2 = userData2;
            this.userData3 = userData3;
            this.extentInfo = extentInfo;
        }

        public string loginName
        {
            get { return Utils.Utf8BytesToUtf8String(_loginName); }
            set
            {
                // Clearing first means a shorter name leaves no trace of the previous one. The
                // copy then takes min(encoded length, 48) bytes, and null is stored as empty text.
                System.Array.Clear(_loginName, 0, _loginName.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _loginName, data.Length < _loginName.Length - 1 ? data.Length : _loginName.Length - 1);
            }
        }

        public string extentInfo
        {
            get { return Utils.Utf8BytesToUtf8String(_extentInfo); }
            set
            {
                System.Array.Clear(_extentInfo, 0, _extentInfo.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _extentInfo, data.Length < _extentInfo.Length - 1 ? data.Length : _extentInfo.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(_loginName);
            packField(userData0);
            packField(userData1);
            packField(userData2);
            packField(userData3);
            packField(_extentInfo);
        }

        /// <summary>
        /// This mirrors packMsgBody. The text buffers are passed without ref, so decoded bytes fill
        /// the existing buffers that loginName and extentInfo read.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(_loginName);
            unpackField(ref userData0);
            unpackField(ref userData1);
            unpackField(ref userData2);
            unpackField(ref userData3);
            unpackField(_extentInfo);
        }
    }
}
