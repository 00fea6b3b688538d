/*
 * Carries the queue state as three ushorts and a one-byte arrange flag, 7 bytes, packed and
 * unpacked in the same order so both directions share one layout.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 排队队列信息
    /// </summary>
    public class WPServer_HallQueueInfo : BasePacker
    {
        public const int _SIZE = 2 + 2 + 2 + 1;
		
		public ushort                    wQueneUsers;     //队列中人数
		public ushort                    wMinUsers;       //队列中达到最低桌子要求的人数
		public ushort                    wAgreeUsers;     //达成共识桌子人数
		public byte					 bArrangeSucess;   // 排桌成功1, 排桌失败0
				
        /// <summary>
        /// Reordering here without making the same change in unpackMsgBody breaks the round trip
        /// between the two methods.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(this.wQueneUsers);
            packField(this.wMinUsers);
            packField(this.wAgreeUsers);
            packField(this.bArrangeSucess);
        }

        protected override void unpackMsgBody()
        {
            base.unpackField(ref this.wQueneUsers);
            base.unpackField(ref this.wMinUsers);
            base.unpackField(ref this.wAgreeUsers);
            base.unpackField(ref this.bArrangeSucess);
        }
    }
}
