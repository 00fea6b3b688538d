/*
 * Packs and unpacks one int and exposes it as EM_SAFEBOX_RSTPSW_RESULT for callers and for
 * ToString.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 保险箱重置密码的回复：4 bytes, the result code.
    /// </summary>
    public class WPServer2_Safebox_ResetPsw_Resp : BasePacker
    {
        public const int _SIZE = 4;

        /// <summary>
        /// Kept as an int so it packs as exactly four bytes. The constructor converts the enum
        /// argument into it.
        /// </summary>
        public int iResult;

        public WPServer2_Safebox_ResetPsw_Resp()
        {
        }

        public WPServer2_Safebox_ResetPsw_Resp(EM_SAFEBOX_RSTPSW_RESULT result)
        {
            iResult = (int)result;
        }

        /// <summary>
        /// A bare cast, so a number the enum does not name still comes back and prints as that
        /// number.
        /// </summary>
        public EM_SAFEBOX_RSTPSW_RESULT Result { get { return (EM_SAFEBOX_RSTPSW_RESULT)iResult; } }

        protected override void packMsgBody()
        {
            packField(iResult);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iResult);
        }

        public override string ToString()
        {
            return string.Format("{0}: Result={1}", base.ToString(), Result);
        }
    }
}
