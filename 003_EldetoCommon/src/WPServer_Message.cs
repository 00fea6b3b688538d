/*
 * Reads an 852-byte broadcast chat message. Its fields, in order, are type, area, display count,
 * server ID, a 64-byte color string, broadcast target, two user data words and a 768-byte text.
 * Color and TextMsg decode their buffers as UTF-8 on each read.
 */
namespace Eldeto.Common
{
	//广播消息
	// 包名: CM
	public class WPServer_Message: BasePacker
	{
        /// <summary>
        /// 1+1+2+4+64+4+4+4+768 = 852, so changing either length constant also changes this total.
        /// </summary>
        public const int _SIZE = 852;

		private const int ROOM_CHAT_COLO_LEN = 64;		// 颜色字符串的最大长度
		private const int ROOM_CHAT_INFO_LEN = 768;		// 消息字符串的最大长度

		/// <summary>
		/// The implicit values 0 to 3 follow declaration order, so inserting a member shifts every
		/// later value.
		/// </summary>
		public enum EM_CHAT_TYPE
        {
            EM_CHAT_TYPE_SYSTEM,				// 系统公告
            EM_CHAT_TYPE_MATCH,				    // 比赛公告
            EM_CHAT_TYPE_BUGLE,				    // 小喇叭消息
            EM_CHAT_TYPE_GM,				    // GM特殊消息
        }

		/// <summary>
		/// Each area is a single bit, so a byChatArea of 0x03 means both the hall top and the
		/// in-game top.
		/// </summary>
		public enum EM_CHAT_AREA
        {
            EM_CHAT_AREA_HALL_TOP		= 0x01,	// 大厅顶部
			EM_CHAT_AREA_GAME_TOP		= 0x02,	// 游戏内顶部
			EM_CHAT_AREA_POPUP			= 0x04,	// 弹出框	
        }

		public byte byChatType;		//消息类型EM_CHAT_TYPE
		public byte byChatArea;		//消息区域EM_CHAT_AREA
		public ushort wTime;				//在改通道的显示次数
		public uint dwServerID;		//发对游游戏的房间ID,0为大厅
		public byte[] strColor = new byte[ROOM_CHAT_COLO_LEN];		//RGB 16进制字符串
		public uint dwBord;			//广播对象丶默认0丶群发
		public uint dwUserData0;		//如果是单个人用于发放userid, 用于客服进来不知道用户ID,所以需要提示他
		public uint dwUserData1;		//数据预留1
		public byte[] strInfo = new byte[ROOM_CHAT_INFO_LEN];		//消息, UTF-8无BOM字符串，直接打包传输

		protected override void unpackMsgBody()
		{
			this.unpackField(ref byChatType);
			this.unpackField(ref byChatArea);
			this.unpackField(ref wTime);
			this.unpackField(ref dwServerID);
			this.unpackField(strColor);
			this.unpackField(ref dwBord);
			this.unpackField(ref dwUserData0);
			this.unpackField(ref dwUserData1);
			this.unpackField(strInfo);
		}

		public string Color
		{
			get
			{
				return Utils.Utf8BytesToUtf8String(strColor);
			}
		}

		public string TextMsg
		{
			get
			{
				return Utils.Utf8BytesToUtf8String(strInfo);
			}
		}
	}	// WPServer_Message
}
