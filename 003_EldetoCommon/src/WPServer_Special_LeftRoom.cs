/*
 * Defines three small messages. A one-byte leave request and a one-byte server-index switch are
 * packed for sending. A room state update, a one-byte index plus a 2-byte room info word (3
 * bytes), is unpacked.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 请求离开桌子
    /// </summary>
    public class WPServer_Special_LeftRoom : BasePacker
    {
        public const int _SIZE = 1;

        public byte byRequest;

        protected override void packMsgBody()
        {
            base.packField(this.byRequest);
        }
    }

    /// <summary>
    /// 客户端切换房间
    /// </summary>
    public class WPServer_ClientRoomIndex : BasePacker
    {
        public const int _SIZE = 1;

        public byte byIndex;			//游戏服务器索引

        protected override void packMsgBody()
        {
            packField(byIndex);
        }
    }

    /// <summary>
    /// 更新房间状态
    /// </summary>
    public class WPServer_UpdateRoomState : BasePacker
    {
        public const int _SIZE = 3;

        public byte byIndex;			//游戏服务器索引
        public ushort iRoomInfo;		//房间信息(低到高)

        protected override void unpackMsgBody()
        {
            unpackField(ref byIndex);
            unpackField(ref iRoomInfo);
        }
    }
}
