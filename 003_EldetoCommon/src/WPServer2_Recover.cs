/*
 * Holds four integers that are packed and unpacked in a fixed order. The first integer is exposed
 * as an EM_OP_SIGNIN_REQ through RecoverType, and ToString lists all four after the base
 * description.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 补签提示：4 (type) + 4 (max days) + 4 (days signed) + 4 (days added) = 16 bytes.
    /// </summary>
    public class WPServer2_Recover : BasePacker
    {
        public const int _SIZE = 16;

        /// <summary>
        /// The type is stored as a plain int so it packs as four bytes. Conversion to and from the
        /// enum happens only in the constructor and in RecoverType.
        /// </summary>
        public int iRecoverType;
        public int iMaxDayNum;
        public int iNowDayNum;
        public int iDifNum;

        public WPServer2_Recover()
        {
        }

        public WPServer2_Recover(EM_OP_SIGNIN_REQ type, int maxDayNum, int nowDayNum, int difNum)
        {
            iRecoverType = (int)type;
            iMaxDayNum = maxDayNum;
            iNowDayNum = nowDayNum;
            iDifNum = difNum;
        }

        /// <summary>
        /// This is a bare cast. An unpacked number with no named member still comes back as an enum
        /// value, and ToString prints it as that number.
        /// </summary>
        public EM_OP_SIGNIN_REQ RecoverType { get { return (EM_OP_SIGNIN_REQ)iRecoverType; } }

        protected override void packMsgBody()
        {
            packField(iRecoverType);
            packField(iMaxDayNum);
            packField(iNowDayNum);
            packField(iDifNum);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRecoverType);
            unpackField(ref iMaxDayNum);
            unpackField(ref iNowDayNum);
            unpackField(ref iDifNum);
        }

        /// <summary>
        /// base.ToString() comes first, so whatever the base class reports stays in front of these
        /// four values.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: RecoverType={1}, iMaxDayNum={2}, iNowDayNum={3}, iDifNum={4}", base.ToString(), RecoverType, iMaxDayNum, iNowDayNum, iDifNum);
        }
    }
}
