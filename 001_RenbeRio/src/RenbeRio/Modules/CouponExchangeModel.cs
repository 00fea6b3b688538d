/*
 * Holds the exchange item the player picked and tells whether the coupon balance covers its price;
 * views read the selection when they are activated.
 */
using Eldeto.Common;

namespace RenbeRio.Modules
{
    public class CouponExchangeModel : BaseModel
    {
        public ExchangeItem CurSelectedExchangeItem;

        private CouponExchangeModel()
        {

        }

        public bool IsCouponEnough(int price)
        {
            // A price equal to the balance counts as enough: a balance of 100 and a price of 100
            // give true.
            return PermanentModel.SelfInfo.Coupon >= price;
        }

        public bool IsCurSelectedExchangeItemCouponEnough
        {
            get
            {
                // With no selection the answer is false, so the Exchange buttons show the
                // insufficient-coupons toast.
                if (CurSelectedExchangeItem == null)
                {
                    return false;
                }

                return IsCouponEnough(CurSelectedExchangeItem.Price);
            }
        }

        public static readonly CouponExchangeModel Singleton = new CouponExchangeModel();
    }
}
