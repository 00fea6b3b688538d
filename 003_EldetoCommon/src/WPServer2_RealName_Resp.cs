namespace Eldeto.Common
{
    /// <summary>
    /// Only its ids are used: no caller reads a field, so the body is not decoded.
    /// </summary>
    public class WPServer2_RealName_Resp : BasePacker
    {
        public const int _SIZE = 0;

        protected override void unpackMsgBody()
        {
        }
    }
}
