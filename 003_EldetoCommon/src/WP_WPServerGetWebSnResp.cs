/*
 * Reply of a result code and a serial buffer; the constructor encodes values in, and ResType and
 * WebSN decode them after unpackMsgBody, which reads iRes and then the buffer.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 网页序列号回复：4 (result) + 33 (serial number) = 37 bytes.
    /// </summary>
    public class WP_WPServerGetWebSnResp : BasePacker
    {
        public const int _SIZE = 4 + 33;

        public enum RES_TYPE
        {
            Success = 0,
            Fail = 1,
        }

        public int iRes;
        private byte[] strWebSN = new byte[33];

        public WP_WPServerGetWebSnResp()
        {
        }

        public WP_WPServerGetWebSnResp(RES_TYPE res, string webSn)
        {
            iRes = (int)res;
            // The encoded webSn must fit in 33 bytes or CopyTo throws; a shorter value leaves
            // zeros after it in the fresh array.
            Utils.Utf8StringToUtf8Bytes(webSn).CopyTo(strWebSN, 0);
        }

        /// <summary>
        /// Unchecked cast: an iRes of 2 comes back as an unnamed RES_TYPE value, neither Success
        /// nor Fail.
        /// </summary>
        public RES_TYPE ResType { get { return (RES_TYPE)iRes; } }

        public string WebSN { get { return Utils.Utf8BytesToUtf8String(strWebSN); } }

        protected override void packMsgBody()
        {
            packField(iRes);
            packField(strWebSN);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
            unpackField(strWebSN);
        }

        public override string ToString()
        {
            return string.Format("{0}: ResType={1}, WebSN={2}", base.ToString(), ResType, WebSN);
        }
    }
}
