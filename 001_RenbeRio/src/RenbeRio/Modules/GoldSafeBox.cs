/*
 * Implements ISafeBox for the gold currency. Each property reads from PermanentModel.SelfInfo on
 * every call, so the deposit and carried gold always reflect the current shared state and are
 * never stored here.
 */
using RenbeRio.Helper;
using Eldeto.Common;


namespace RenbeRio.Modules
{
    public class GoldSafeBox : ISafeBox
    {


        /// <summary>
        /// Fixed tag that TSafeBox callers can use to tell this box from the jetton one.
        /// </summary>
        public RenbeRio.Helper.EM_SafeBoxType SafeBoxType
        {
            get
            {
                return RenbeRio.Helper.EM_SafeBoxType.Gold;
            }
        }

        public string CurrencyName
        {
            get
            {
                return HelperConfig.Get("currency_money");
            }
        }

        public long Deposit
        {
            get
            {
                return PermanentModel.SelfInfo.GoldBankDeposit;
            }
        }

        public long MoneyOfPlayer
        {
            get
            {
                return PermanentModel.SelfInfo.Gold;
            }
        }
    }
}
