/*
 * Packs and unpacks a single int and reads it back as EM_SAFEBOX_PSW_STATE. Success and ToString
 * are both derived from that one value.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 保险箱设置或修改密码的回复：4 bytes, the password state.
    /// </summary>
    public class WPServer2_Safebox_Psw_Resp : BasePacker
    {
        public const int _SIZE = 4;

        /// <summary>
        /// The state is stored as an int so it packs as four bytes. The enum view exists only
        /// through PswState.
        /// </summary>
        public int iPswState;

        public WPServer2_Safebox_Psw_Resp()
        {
        }

        public WPServer2_Safebox_Psw_Resp(EM_SAFEBOX_PSW_STATE state)
        {
            iPswState = (int)state;
        }

        /// <summary>
        /// This is a plain cast. An undefined number still yields an enum value, and it is not
        /// equal to any named state.
        /// </summary>
        public EM_SAFEBOX_PSW_STATE PswState { get { return (EM_SAFEBOX_PSW_STATE)iPswState; } }

        /// <summary>
        /// Only BANK_CHGPSW_SUCCESS counts as success. Every other state, including ones with no
        /// name, gives false.
        /// </summary>
        public bool Success { get { return PswState == EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_SUCCESS; } }

        protected override void packMsgBody()
        {
            packField(iPswState);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iPswState);
        }

        public override string ToString()
        {
            return string.Format("{0}: PswState={1}, Success={2}", base.ToString(), PswState, Success);
        }
    }
}
