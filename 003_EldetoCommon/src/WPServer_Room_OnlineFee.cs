/*
 * Reads two 2-byte shorts, the round and total online counts, 4 bytes in all. As shorts, each
 * value tops out at 32767.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 服务器返回用户待在服务器上时间(本轮, 总共)
    /// </summary>
    public class WPServer_Room_OnlineFee : BasePacker
    {
        public const int _SIZE = sizeof(short) * 2;

        public short sRoundOnlineNum;			//本轮房费
        public short sTotalOnlineNum;			//游戏总房费


        protected override void unpackMsgBody()
        {
            base.unpackField(ref sRoundOnlineNum);
            base.unpackField(ref sTotalOnlineNum);
        }
    }

}
