/*
 * Reports a 64-bit money or score amount for one user. The typed constructor stores the
 * EM_MONEY_TYPE as a plain int, so the wire carries it as four bytes. MoneyType casts it back for
 * callers and for ToString.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// Money or score change for one user, with a 64-bit amount: 4 (user id) + 4 (money type) + 8
    /// (result) = 16 bytes.
    /// </summary>
    public class WP_WPServerUpdateScoreMoneyEx : BasePacker
    {
        public const int _SIZE = 16;

        public uint iuserID;
        public int iMoneyType;
        public long i64ResultNum;

        public WP_WPServerUpdateScoreMoneyEx()
        {
        }

        public WP_WPServerUpdateScoreMoneyEx(uint userId, EM_MONEY_TYPE type, long resultNum)
        {
            iuserID = userId;
            iMoneyType = (int)type;
            i64ResultNum = resultNum;
        }

        /// <summary>
        /// The cast does not check the value: an int with no matching EM_MONEY_TYPE member still
        /// converts, and ToString then prints the number.
        /// </summary>
        public EM_MONEY_TYPE MoneyType { get { return (EM_MONEY_TYPE)iMoneyType; } }

        protected override void packMsgBody()
        {
            packField(iuserID);
            packField(iMoneyType);
            packField(i64ResultNum);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iuserID);
            unpackField(ref iMoneyType);
            unpackField(ref i64ResultNum);
        }

        public override string ToString()
        {
            return string.Format("{0}: iuserID={1}, MoneyType={2}, i64ResultNum={3}", base.ToString(), iuserID, MoneyType, i64ResultNum);
        }
    }
}
