/*
 * Bridges coupon-exchange network traffic and the views. The private constructor registers four
 * network-response listeners, and each one re-raises its message unchanged as a view notification.
 * Outgoing requests arrive as TaskType values through two DoTask overloads, which unpack loosely
 * typed arguments and call CommModule send methods. A false result means the arguments were
 * rejected before anything was sent, and the shown views open a waiting dialog only on true. The
 * shared instance lives in Singleton, since the constructor is private.
 */
using RenbeRio;
using Eldeto.Common;

namespace RenbeRio.Modules
{
    public class CouponExchangeController : ModuleController
    {
        private CouponExchangeController()
        {
            AddListener<Json_GetCouponExchangeListResp>(NetMsgType.JSON_GET_COUPON_EXCHANGE_LIST_RESP, OnGetExchangeListResp);
            AddListener<Json_GetExchanegProductStockResp>(NetMsgType.JSON_GET_EXCHANGE_PRODUCT_STOCK_RESP, OnGetExchangeProductStockResp);
            AddListener<Json_GetExchanegRecordResp>(NetMsgType.JSON_GET_EXCHANGE_RECORD_RESP, OnGetExchangeRecordResp);
            AddListener<Json_ExchanegProductResultResp>(NetMsgType.JSON_EXCHANGE_PRODUCT_RESULT_RESP, OnExhangeProductResultResp);
        }

        private void OnGetExchangeListResp(Json_GetCouponExchangeListResp msg)
        {
            Notify<Json_GetCouponExchangeListResp>(NotifyType.GET_EXCHANGE_LIST, msg);
        }

        private void OnGetExchangeProductStockResp(Json_GetExchanegProductStockResp msg)
        {
            Notify<Json_GetExchanegProductStockResp>(NotifyType.GET_EXCHANGE_ITEM_STOCK, msg);
        }

        private void OnGetExchangeRecordResp(Json_GetExchanegRecordResp msg)
        {
            Notify<Json_GetExchanegRecordResp>(NotifyType.GET_EXCHANGE_RECORD, msg);
        }

        private void OnExhangeProductResultResp(Json_ExchanegProductResultResp msg)
        {
            Notify<Json_ExchanegProductResultResp>(NotifyType.GET_EXCHANGE_PRODUCT_RESULT, msg);
        }

        /// <summary>
        /// Single-argument overload, for gold exchange and records; any other task type returns
        /// true without sending anything.
        /// </summary>
        public override bool DoTask(TaskType taskType, object obj)
        {
            switch (taskType)
            {
                case TaskType.EXCHANGE_GOLD:
                    return DoTaskExchangeGold(obj);
                case TaskType.GET_EXCHANGE_RECORD:
                    return DoTaskGetExchangeRecord();
            }

            return true;
        }

        /// <summary>
        /// Any task type not listed returns true without sending. The stock request expects args[0]
        /// as the exchange type and args[1] as an int id, and returns false when fewer than two
        /// arguments are given.
        /// </summary>
        public override bool DoTask(TaskType taskType, params object[] args)
        {
            switch (taskType)
            {
                case TaskType.GET_EXCHANGE_ITEMS_LIST:
                    CommModule.SendGetExchangeItemList();
                    break;
                case TaskType.GET_EXCHANGE_RECORD:
                    return DoTaskGetExchangeRecord();
                case TaskType.EXCHANGE_PHONEFEE:
                    return DoTaskExchangePhoneFee(args);
                case TaskType.EXCHANGE_REALREWARD:
                    return DoTaskExchangeRealReward(args);
                case TaskType.GET_EXCHANGE_ITEM_STOCK:
                    if (args == null || args.Length < 2)
                    {
                        return false;
                    }

                    // These are unboxing casts, so arguments of another runtime type throw
                    // InvalidCastException.
                    CommModule.SendGetExchangeItemStock((EM_ExchangeType)args[0], (int)args[1]);
                    break;
            }
            return true;
        }

        private bool DoTaskGetExchangeRecord()
        {
            CommModule.SendGetExchangeRecord();
            return true;
        }

        /// <summary>
        /// Expects id, name, phone, address in that order; "as string" turns a non-string entry
        /// into null, which is passed on as it is.
        /// </summary>
        private bool DoTaskExchangeRealReward(object[] args)
        {
            if (args == null || args.Length < 4)
            {
                return false;
            }

            int uniqueId = (int)args[0];
            string userName = args[1] as string;
            string phone = args[2] as string;
            string adress = args[3] as string;
            CommModule.SendExchangeRealReards(uniqueId, userName, phone, adress);
            return true;
        }

        private bool DoTaskExchangeGold(object args)
        {
            if (args == null)
            {
                return false;
            }

            // Unboxing cast: a boxed value that is not an int throws.
            int uniqueId = (int)args;
            CommModule.SendExchangeGold(uniqueId);

            return true;
        }

        private bool DoTaskExchangePhoneFee(object[] args)
        {
            if (args == null || args.Length < 2)
            {
                return false;
            }

            int uniqueId = (int)args[0];
            string phone = args[1] as string;

            CommModule.SendExchangePhoneFee(uniqueId, phone);
            return true;
        }

        /// <summary>
        /// Created when the class is first used; views reach the controller through this field.
        /// </summary>
        public static readonly CouponExchangeController Singleton = new CouponExchangeController();
    }
}
