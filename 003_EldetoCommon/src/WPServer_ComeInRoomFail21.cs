/*
 * Unpacks a room-entry failure reply whose body is the inherited bState followed by a one-byte
 * flag saying whether a charge dialog should pop up.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 进入房间失败，需要展示桌面对话框
    /// </summary>
    public class WPServer_ComeInRoomFail21 : WPServer_ComeInRoomFail
    {
        public const int _SIZE = 1 + 1;
		
		public byte bShowChargeDialog;			// 是否需要弹出充值框, 不需要管充值成功1. 还是充值失败0
        /// <summary>
        /// Reads bState itself instead of calling the base body reader, so the order here alone
        /// defines this layout.
        /// </summary>
        protected override void unpackMsgBody()
        {
            base.unpackField(ref this.bState);
            base.unpackField(ref this.bShowChargeDialog);
        }

        public override string ToString()
        {
            return string.Format("{0}: bShowChargeDialog={1}", base.ToString(), bShowChargeDialog);
        }
    }
}
