/*
 * Defines the numeric message IDs and fixed lengths that C# code and Lua scripts both read. The
 * message IDs are byte constants, mostly in request/response pairs where the response is one above
 * its request. The lengths are int constants. Because every member is const, its value is compiled
 * into each caller, including the getters in Lua_Eldeto_Common_WpMsgs2, so changing a number only
 * takes effect in callers that are rebuilt.
 */
namespace Eldeto.Common
{
	/// <summary>
	/// Holds nothing but constants plus the implicit default constructor, so an instance carries no
	/// state. Any new ID must fit a byte, 0 to 255. Apart from the two server constants, no two
	/// WP_MSG_ID or MS_US constants share a value.
	/// </summary>
	public class WpMsgs2
	{
		/// <summary>
		/// MAINSERVER_MSG and WPS_SERVER_MSG2 are both 3, which is also the value of
		/// WP_MSG_ID_RANK_GRADE_RESP.
		/// </summary>
		public const byte MAINSERVER_MSG = 3;

		public const byte WPS_SERVER_MSG2 = 3;

		public const byte WP_MSG_ID_RANK_REQ = 1;

		public const byte WP_MSG_ID_RANK_TREASURE_RESP = 2;

		public const byte WP_MSG_ID_RANK_GRADE_RESP = 3;

		public const byte WP_MSG_ID_SAFEBOX_RESETPSW_REQ = 8;

		public const byte WP_MSG_ID_SAFEBOX_RESETPSW_RESP = 9;

		public const byte WP_MSG_ID_SAFEBOX_STATE_REQ = 10;

		public const byte WP_MSG_ID_SAFEBOX_STATE_RESP = 11;

		public const byte WP_MSG_ID_SAFEBOX_PSW_REQ = 12;

		public const byte WP_MSG_ID_SAFEBOX_PSW_RESP = 13;

		public const byte WP_MSG_ID_SAFEBOX_MONEY_REQ = 14;

		public const byte WP_MSG_ID_SAFEBOX_MONEY_RESP = 15;

		public const byte WP_MSG_ID_TASK_RANDOMDESC_REQ = 22;

		public const byte WP_MSG_ID_TASK_RANDOMDESC_RESP = 23;

		public const byte WP_MSG_ID_TASK_RANDOM_RESULT = 24;

		public const byte WP_MSG_ID_TASK_ACTICITYSTATE = 25;

		public const byte WP_MSG_ID_REDPACKET_FETCH_REQ = 26;

		public const byte WP_MSG_ID_REDPACKET_FETCH_RESP = 27;

		public const byte WP_MSG_ID_REDPACKET_RANKLIST_REQ = 28;

		public const byte WP_MSG_ID_REDPACKET_RANKLIST_RESP = 29;

		public const byte WP_MSG_ID_NOTICE_AD_RESP = 30;

		public const byte WP_MSG_ID_NOTICE_AD_ClICK = 31;

		/// <summary>
		/// NOTICE_AD_REQ is 47, far from its response at 30, so this pair breaks the
		/// request-then-next-number pattern most pairs follow.
		/// </summary>
		public const byte WP_MSG_ID_NOTICE_AD_REQ = 47;

		public const byte WP_MSG_ID_RESETPSW_REQ = 32;

		public const byte WP_MSG_ID_RESETPSW_RESP = 33;

		public const byte WP_MSG_ID_LOGIN_3RDPARTY_MD5 = 34;

		public const byte WP_MSG_ID_GET_LOGIN_INFO_REQ = 35;

		public const byte WP_MSG_ID_GET_LOGIN_INFO_RESP = 36;

		public const byte WP_MSG_ID_MODIFY_INFO_REQ = 39;

		public const byte WP_MSG_ID_MODIFY_INFO_RESP = 40;

		public const byte WP_MSG_ID_3RD_REG_REQ = 41;

		public const byte WP_MSG_ID_MODIFY_VIP_NICKNAME_REQ = 43;

		public const byte WP_MSG_ID_MODIFY_VIP_NICKNAME_RESP = 44;

		public const byte WP_MSG_ID_NEW_BIND_MOBILE_REQ = 45;

		public const byte WP_MSG_ID_NEW_BIND_MOBILE_RESP = 46;

		public const byte WP_MSG_ID_MOBILE_RESET_PSW_REQ = 80;

		public const byte WP_MSG_ID_MOBILE_RESET_PSW_RESP = 81;

		public const byte WP_MSG_ID_GAME_PERIPHERALINFO_REQ = 82;

		public const byte WP_MSG_ID_GAME_PERIPHERALINFO_RESP = 83;

		public const byte WP_MSG_ID_GAME_CHECK_COMMON_VERSION_REQ = 84;

		public const byte WP_MSG_ID_GAME_CHECK_COMMON_VERSION_RESP = 85;

		public const byte WP_MSG_ID_GAME_EFFECT_REQ = 86;

		public const byte WP_MSG_ID_GAME_EFFECT_RESP = 87;

		public const byte WP_MSG_ID_GET_GAME_EFFECT_CONFIG_REQ = 88;

		public const byte WP_MSG_ID_GET_GAME_EFFECT_CONFIG_RESP = 89;

		public const byte WP_MSG_ID_VERIFICATIONACCOUNT_REQ = 90;

		public const byte WP_MSG_ID_VERIFICATIONACCOUNT_RESP = 91;

		public const byte WP_MSG_ID_REAL_NAME_REQ = 92;

		public const byte WP_MSG_ID_REAL_NAME_RESP = 93;

		public const byte WP_MSG_ID_RECORD_USER_INFO_REQ = 94;

		public const byte WP_MSG_ID_RECORD_USER_INFO_RESP = 95;

		public const byte WP_MSG_ID_ENTER_ROOM_REQ = 96;

		public const byte WP_MSG_ID_ENTER_ROOM_RESP = 97;

		public const byte WP_MSG_ID_UPDATE_USERNEWVIPINFO_RES = 104;

		/// <summary>
		/// The order is reversed here: the response is 128 and its request is 129, one above it.
		/// </summary>
		public const byte WP_MSG_ID_MSG_JSON_RESP = 128;

		public const byte WP_MSG_ID_MSG_JSON_REQ = 129;

		public const byte WP_MSG_ID_UPDATE_WEALTH = 134;

		/// <summary>
		/// Declaration order is not numeric: 112 follows 134, and the IDs from 48 to 78 are
		/// declared after 123.
		/// </summary>
		public const byte WP_MSG_ID_RECORD_USER_INFO_3RDPARTY_REQ = 112;

		public const byte WP_MSG_ID_RECORD_USER_INFO_3RDPARTY_RESP = 113;

		public const byte WP_MSG_ID_TURNTABLEUSER_REQ = 114;

		public const byte WP_MSG_ID_TURNTABLEUSER_RESP = 115;

		public const byte WP_MSG_ID_TURNTABLEDESC_REQ = 116;

		public const byte WP_MSG_ID_TURNTABLEDESC_RESP = 117;

		public const byte WP_MSG_ID_TURNTABLEDESCEX_RESP = 120;

		/// <summary>
		/// The gold-ingot response is 103, two above its request at 101, not one.
		/// </summary>
		public const byte MS_US_MSG_GOLDINGOTS_REQ = 101;

		public const byte MS_US_MSG_GOLDINGOTS_RESP = 103;

		public const byte MS_US_MSG_CASH_REQ = 118;

		public const byte MS_US_MSG_CASH_RESP = 119;

		public const byte WP_MSG_ID_GET_BINDINFO_RES_2 = 122;

		public const byte WP_MSG_ID_MOBILE_BIND_USERID = 123;

		public const byte WP_MSG_ID_FIND_AND_HOLDINGSEAT = 48;

		public const byte WP_MSG_ID_ROOM_USERSTATES_CHANGE = 49;

		public const byte WP_MSG_ID_WATCHER_SITDOWN_REQ = 50;

		public const byte WP_MSG_ID_WATCHER_SITDOWN_RESP = 51;

		public const byte WP_MSG_ID_FAST_CHARGE_HINT = 52;

		public const byte WP_MSG_ID_GET_WEBSN_REQ = 53;

		public const byte WP_MSG_ID_GET_WEBSN_RESP = 54;

		public const byte WP_MSG_ID_SHOP_BATCH_BUY_REQ = 61;

		public const byte WP_MSG_ID_SHOP_BATCH_BUY_RESP = 62;

		public const byte WP_MSG_ID_UPDATETALLY = 64;

		public const byte WP_MSG_ID_DALLY_REQ = 65;

		public const byte WP_MSG_ID_DALLY_RESP = 66;

		public const byte WP_MSG_ID_SUM_REQ = 67;

		public const byte WP_MSG_ID_SUM_RESP = 68;

		public const byte WP_MSG_ID_RECOVER = 69;

		public const byte WP_MSG_ID_SUPPLEMENT_RESP = 70;

		public const byte WP_MSG_ID_RECOVER_REQ = 71;

		public const byte WP_MSG_ID_SUPPLEMENTEX_REQ = 72;

		public const byte WP_MSG_ID_NEWBIE_REQ = 73;

		public const byte WP_MSG_ID_NEWBIE_RESP = 74;

		public const byte WP_MSG_ID_RECOVER_ROOMPLAYER = 75;

		public const byte WP_MSG_ID_GIFT_REQ = 76;

		public const byte WP_MSG_ID_GIFT_RESP = 77;

		public const byte WP_MSG_ID_SHOP_BUY_YINGYONGBAO_REQ = 78;

		public const byte WP_MSG_ID_WEBSERVICE_REQ = 141;

		public const byte WP_MSG_ID_WEBSERVICE_RESP = 142;

		/// <summary>
		/// The value is 129, one more than the 128 in the name, so anything sized from this
		/// constant gets 129.
		/// </summary>
		public const int CONST_WP_ERROR_LEN_128 = 129;

		public const int CONST_WP_FAST_CHARG_LEN = 193;

		/// <summary>
		/// WEB_SN_STR_LEN and CONST_USERINFO_PSW_LEN are both 33, one above CONST_BUFF_LEN32.
		/// </summary>
		public const int WEB_SN_STR_LEN = 33;

		public const int CONST_BUFF_LEN32 = 32;

		public const int CONST_BUFF_LEN128 = 128;

		public const int CONST_BUFF_LEN512 = 512;

		/// <summary>
		/// MONEY_NAME_LEN_2 is 11 and USERINFO_ID_LEN_UTF8 is 49; nothing here ties them to any
		/// other constant.
		/// </summary>
		public const int MONEY_NAME_LEN_2 = 11;

		public const int USERINFO_ID_LEN_UTF8 = 49;

		public const int CONST_USERINFO_PSW_LEN = 33;

		public const int SERIAL_NUMBER_LEN = 16;

		/// <summary>
		/// 4, 5 and 6 fill the gap between RANK_GRADE_RESP at 3 and the first safebox ID at 8,
		/// although they are declared last.
		/// </summary>
		public const byte WP_MSG_ID_RANK_DAILY_RESP = 4;

		public const byte WP_MSG_ID_RANK_WEEKLY_RESP = 5;

		public const byte WP_MSG_ID_RANK_LIANLEI_RESP = 6;
	}
}
