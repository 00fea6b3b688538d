/*
 * Reply to binding a phone number: 4 (result code) + 128 (failure text) = 132 bytes, read in that
 * order.
 */
namespace Eldeto.Common
{
    public class WPServer_New_Bind_Mobile_Resp : BasePacker
    {
        public const int _SIZE = 132;

        public int iRes;
        private byte[] _FailInfo = new byte[128];

        public WPServer_New_Bind_Mobile_Resp()
        {
        }

        public string FailInfo
        {
            get { return Utils.Utf8BytesToUtf8String(_FailInfo); }
            set
            {
                // At most 127 bytes are kept, so the text always ends in a zero.
                System.Array.Clear(_FailInfo, 0, _FailInfo.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _FailInfo, data.Length < _FailInfo.Length - 1 ? data.Length : _FailInfo.Length - 1);
            }
        }

        /// <summary>
        /// Only 0 means success; every other result code is a failure.
        /// </summary>
        public bool Success
        {
            get { return iRes == 0; }
        }

        protected override void packMsgBody()
        {
            packField(iRes);
            packField(_FailInfo);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
            unpackField(_FailInfo);
        }
    }
}
