/*
 * Tally update with public fields and no filling constructor; unpackMsgBody reads the four fields
 * in the order of the summary, and the two properties turn the raw numbers into enums.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 账目更新：1 (main type) + 4 (user id) + 4 (money type) + 8 (new amount) = 17 bytes.
    /// </summary>
    public class WPServer_Update_Tally : BasePacker
    {
        public const int _SIZE = 17;

        public byte byMainType;
        public int iUserID;
        public int iMoneyType;
        public long i64ResultNum;

        public WPServer_Update_Tally()
        {
        }

        /// <summary>
        /// A plain cast with no check: a byte that matches no EM_MAIN_TYPE member still comes back
        /// as that number.
        /// </summary>
        public EM_MAIN_TYPE MainType
        {
            get { return (EM_MAIN_TYPE)byMainType; }
        }

        /// <summary>
        /// Same unchecked cast from the raw int to EM_MONEY_TYPE.
        /// </summary>
        public EM_MONEY_TYPE MoneyType
        {
            get { return (EM_MONEY_TYPE)iMoneyType; }
        }

        protected override void packMsgBody()
        {
            packField(byMainType);
            packField(iUserID);
            packField(iMoneyType);
            packField(i64ResultNum);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref byMainType);
            unpackField(ref iUserID);
            unpackField(ref iMoneyType);
            unpackField(ref i64ResultNum);
        }
    }
}
