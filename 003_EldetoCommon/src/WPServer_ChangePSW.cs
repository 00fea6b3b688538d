namespace Eldeto.Common
{
    /// <summary>
    /// Only its ids are used: no caller fills a field, so the body is empty.
    /// </summary>
    public class WPServer_ChangePSW : BasePacker
    {
        public const int _SIZE = 0;

        protected override void packMsgBody()
        {
        }
    }
}
