/*
 * Defines byte result codes for item, bank and payment operations. CPropInfoMap returns values
 * from the GS_PROP group. The groups reuse the same numbers, so a code can only be read together
 * with the operation that produced it.
 */
namespace Eldeto.Common
{
    class prop_def
    {
        // ----  OP_CSGS_NOTIFY 008 (御用这个常量来传递购买结果结果) ----
	    // 交换请求是否成功
	    internal const byte GS_PROP_SUCCESS					= 1;
        /// 用户金币不足
        internal const byte GS_PROP_BUY_FAIL_MONEY_L			= 2;
        internal const byte GS_PROP_BUY_FAIL_PLAYING			= 3;
	    internal const byte GS_PROP_FAIL_TEST_ROOM			= 4;
	    internal const byte GS_PROP_BUY_FAIL_UNKNOW_PROPID	= 5;
        internal const byte GS_PROP_BUY_FAIL_WRONG_PRICE		= 6;
	    internal const byte GS_PROP_PRESENT_FAIL_NUM_L		= 7;
        internal const byte GS_PROP_PRESENT_FAIL_PROPID_UNKNOW = 8;
	    internal const byte GS_PROP_PRESENT_FAIL_TIMEEXPIRED	= 9;

	    /// <summary>
	    /// UseProp, UsePropEx and ExchangeProp return this for a missing record or too few units.
	    /// </summary>
	    internal const byte GS_PROP_USE_FAIL_NUM_L			= 10;
	    internal const byte GS_PROP_USE_FAIL_PROPID_UNKNOW	= 11;
	    internal const byte GS_PROP_USE_FAIL_TIME_EXPIRE		= 12;

        internal const byte GS_PROP_FAIL_MEMORY_LACK			= 13;
        /// <summary>
        /// Returned when a count of zero or less cannot create a record or add to one.
        /// </summary>
        internal const byte GS_PROP_FAIL_NUM_LE_ZERO			= 14;
        internal const byte GS_PROP_FAIL_WRONG_PRICE			= 15;

	    internal const byte GS_PROP_EXCHANGE_FAIL_NOT_EXCHANGEABLE = 16;
        internal const byte GS_PROP_EXCHANGE_FAIL_PROPID_UNKNOW	= 17;
        internal const byte GS_PROP_EXCHANGE_FAIL_WRONG_EXCHANGERATE = 18;
        internal const byte GS_PROP_EXCHANGE_FAIL_NUM_WRONG	= 19;

        internal const byte PROP_FAIL_INVALID_OP = 20;
        internal const byte PROP_FAIL_INVALID_USERID = 21;
        internal const byte PROP_FAIL_NOT_BANED = 22;

        /// <summary>
        /// BetProp returns this both for an unknown item and for too few units.
        /// </summary>
        internal const byte GS_PROP_BET_FAIL_NUM_L	= 23;
        internal const byte GS_PROP_BET_FAIL_PROPID_UNKNOW	= 24;
        internal const byte GS_PROP_BET_FAIL_TIME_EXPIRE = 25;

        internal const byte GS_PROP_WIN_FAIL_NUM_L	= 26;
        internal const byte GS_PROP_WIN_FAIL_PROPID_UNKNOW	= 27;
        internal const byte GS_PROP_WIN_FAIL_TIMEEXPIRED = 28;

        internal const byte GS_PROP_REWARD_FAIL_NUM_L	= 29;
        internal const byte GS_PROP_REWARD_FAIL_PROPID_UNKNOW	= 30;
        internal const byte GS_PROP_REWARD_FAIL_TIMEEXPIRED	= 31;

	    /// <summary>
	    /// The GS_PROP codes with no returning path in CPropInfoMap still share this byte range.
	    /// </summary>
	    internal const byte GS_PROP_FAIL_UNKNOW			= 255;

        /// <summary>
        /// The bank codes restart at 1 and overlap the GS_PROP values: 1 is both GS_PROP_SUCCESS
        /// and PROP_BANK_DRAWMONEY_SUCCESS.
        /// </summary>
        internal const byte PROP_BANK_DRAWMONEY_SUCCESS = 1;
        internal const byte PROP_BANK_DRAWMONEY_FAIL_MONEY_L = 2;
        internal const byte PROP_BANK_DRAWMONEY_FAIL_TESTROOM = 3;
        internal const byte PROP_BANK_DRAWMONEY_FAIL_PASSWORD = 4;

        internal const byte PROP_BANK_SAVEMONEY_SUCCESS = 5;
        internal const byte PROP_BANK_SAVEMONEY_FAIL_MONEY_L  = 6;
        internal const byte PROP_BANK_SAVEMONEY_FAIL_TESTROOM = 7;
        internal const byte PROP_BANK_SAVEMONEY_FAIL_PLAYING  = 8;

        internal const byte PROP_BANK_FAIL_FIRSTUSE_PSW_NULL = 9;

        internal const byte PROP_BANK_CHGPSW_SUCCESS = 10;
        internal const byte PROP_BANK_CHGPSW_FAIL_TESTROOM = 11;
        internal const byte PROP_BANK_CHGPSW_FAIL_OLD = 12;
        internal const byte PROP_BANK_CHGPSW_FAIL_NEW_MIN_SIX = 13;
        internal const byte PROP_BANK_CHGPSW_FAIL_NETBUSY = 14;

        internal const byte PROP_BANK_DRAWMONEY_FAIL_PLAYING = 15;
        internal const byte PROP_BANK_DRAWMONEY_FAIL_LOCKED = 16;

        /// <summary>
        /// The payment codes restart at 1 as well.
        /// </summary>
        internal const byte PROP_EPAY_SUCCESS = 1;
        internal const byte PROP_EPAY_FAIL = 2;

    }
}
