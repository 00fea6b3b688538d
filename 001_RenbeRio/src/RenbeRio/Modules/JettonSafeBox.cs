/*
 * Jetton counterpart of the gold safe box. It has the same four ISafeBox properties, but reads the
 * jetton bank deposit and jetton balance from PermanentModel.SelfInfo on each access. The empty
 * constructor sets nothing, so instances hold no state of their own.
 */
using RenbeRio.Helper;
using Eldeto.Common;

namespace RenbeRio.Modules
{
    public class JettonSafeBox:ISafeBox
    {
        public JettonSafeBox()
        {
         
        }

        public RenbeRio.Helper.EM_SafeBoxType SafeBoxType
        {
            get
            {
                return RenbeRio.Helper.EM_SafeBoxType.Jetton;
            }
        }

        public string CurrencyName
        {
            get
            {
                // The display name comes from the currency_jetton config key, not a literal.
                return HelperConfig.Get("currency_jetton");
            }
        }

        public long Deposit
        {
            get
            {
                return PermanentModel.SelfInfo.JettonBankDeposit;
            }
        }

        public long MoneyOfPlayer
        {
            get
            {
                return PermanentModel.SelfInfo.Jetton;
            }
        }
    }
}
