/*
 * Packs and unpacks a bind-info request whose only body field is the reserved 4-byte dwReserved1.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 请求绑定信息
    /// </summary>
    public class WPServer_Get_BindInfo : BasePacker
    {
        public const int _SIZE = sizeof(uint);
        /// <summary>
        /// 预留请求信息
        /// </summary>
        public uint dwReserved1;

        protected override void packMsgBody()
        {
            packField(dwReserved1);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref dwReserved1);
        }
    }
}
