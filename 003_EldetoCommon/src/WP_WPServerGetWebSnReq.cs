namespace Eldeto.Common
{
    /// <summary>
    /// 请求网页序列号. The request has no body; the server answers for the user of the connection.
    /// </summary>
    public class WP_WPServerGetWebSnReq : BasePacker
    {
        public const int _SIZE = 0;

        protected override void packMsgBody()
        {
        }

        protected override void unpackMsgBody()
        {
        }
    }
}
