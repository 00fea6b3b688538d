/*
 * Defines the one-byte message identifiers used by the messaging code, as public constants on a
 * class with no other members. Values run from 0x01 to 0xFE and mostly rise by one in declaration
 * order. A few are declared out of numeric sequence, and a few values in the range have no
 * constant. The compiler does not check that values are distinct, and three constants here equal
 * 0x04. Because the fields are const, every caller, the Lua binding included, builds the value
 * into its own compiled code instead of reading this class at run time.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// Has no instance state. An instance made through the implicit public constructor, as the Lua
    /// binding's constructor does, is empty, and the constants are only reached through the type
    /// name.
    /// </summary>
    public class WpMsgs
    {
        /// <summary>
        /// This constant and the next both equal 0x04, and so does WP_MSG_ID_CHECKHALL_VER_RET
        /// below. Code that holds only the received byte cannot tell these three names apart, and a
        /// table keyed by value would map 4 to more than one name.
        /// </summary>
        public const byte GAMESERVER_MSG = 0x04;
        public const byte WPS_SERVER_MSG = 0x04;
        /// <summary>
        /// Identifiers start at 0x01. No constant in this class takes 0x00.
        /// </summary>
        public const byte WP_MSG_ID_CONNECT_MS = 0x01;
        public const byte WP_MSG_ID_CONNECT_MS_RET = 0x02;
        public const byte WP_MSG_ID_CHECKHALL_VER = 0x03;
        public const byte WP_MSG_ID_CHECKHALL_VER_RET = 0x04;
        public const byte WP_MSG_ID_LOGIN = 0x05;
        public const byte WP_MSG_ID_LOGIN_RET = 0x06;
        public const byte WP_MSG_ID_USERDATA = 0x07;
        public const byte WP_MSG_ID_GET_JETTONMONEY = 0x08;
        public const byte WP_MSG_ID_RES_JETTONMONEY = 0x09;
        public const byte WP_MSG_ID_LOGIN_3RDPARTY = 0x0A;
        public const byte WP_MSG_ID_3RDPARTYDATA_COMMON = 0x0B;
        public const byte WP_MSG_ID_3RDPARTYDATA_SPECIAL = 0x0C;
        public const byte WP_MSG_ID_3RDPARTYDATA_PROXY = 0x0D;
        /// <summary>
        /// The value jumps from 0x0D to 0x0F here, so no constant holds 0x0E.
        /// </summary>
        public const byte WP_MSG_ID_LOGIN_MD5 = 0x0F;
        public const byte WP_MSG_ID_BIND_MOBILE_REQ = 0x10;
        public const byte WP_MSG_ID_BIND_MOBILE_RESP = 0x11;
        public const byte WP_MSG_ID_BIND_MAC_REQ = 0x12;
        public const byte WP_MSG_ID_BIND_MAC_RESP = 0x13;
        public const byte WP_MSG_ID_BIND_MAC_GETCODE = 0x14;
        public const byte WP_MSG_ID_BIND_MAX_GETCODE_RES = 0x15;
        /// <summary>
        /// Values 0x16 and 0x17 are skipped between the previous constant at 0x15 and this one at
        /// 0x18.
        /// </summary>
        public const byte WP_MSG_ID_CLINET_VER = 0x18;
        public const byte WP_MSG_ID_CONNECT_MSEX = 0x19;
        public const byte WP_MSG_ID_GAMELIST_RET = 0x1A;
        public const byte WP_MSG_ID_AUTOSAVE_REQ = 0x1B;
        public const byte WP_MSG_ID_AUTOSAVE_RESP = 0x1C;
        /// <summary>
        /// No constant holds 0x1D. The sequence resumes at 0x1E.
        /// </summary>
        public const byte WP_MSG_ID_CONNECT_GS_SIMPLE = 0x1E;
        public const byte WP_MSG_ID_CONNECT_GS_SIMPLE_RET = 0x1F;
        /// <summary>
        /// From here long stretches use consecutive values with no gaps, such as 0x20 through 0x2F.
        /// A value added inside such a stretch collides with an existing constant, and the compiler
        /// accepts that duplicate silently.
        /// </summary>
        public const byte WP_MSG_ID_REQ_SERVERLIST = 0x20;
        public const byte WP_MSG_ID_SERVERLIST_RET = 0x21;
        public const byte WP_MSG_ID_CONNECT_GS = 0x22;
        public const byte WP_MSG_ID_CONNECT_GS_RET = 0x23;
        public const byte WP_MSG_ID_HALL_LOGIN = 0x24;
        public const byte WP_MSG_ID_HALL_LOGIN_RET = 0x25;
        public const byte WP_MSG_ID_HALL_LOCK = 0x26;
        public const byte WP_MSG_ID_HALL_YOURGAMEDATA22 = 0x27;
        public const byte WP_MSG_ID_HALL_USERDATA22 = 0x28;
        public const byte WP_MSG_ID_HALL_PLAYINGROOM = 0x29;
        public const byte WP_MSG_ID_HALL_SERVERINFO21 = 0x2A;
        public const byte WP_MSG_ID_HALL_LOCKROOM = 0x2B;
        public const byte WP_MSG_ID_HALL_SERVERINFOEX = 0x2C;
        public const byte WP_MSG_ID_HALL_USERCOMEINROOM_PSW = 0x2D;
        public const byte WP_MSG_ID_HALL_USER_CUTGAMESERVER = 0x2E;
        public const byte WP_MSG_ID_HALL_USER_CUTGAMESERVER_RET = 0x2F;
        public const byte WP_MSG_ID_HALL_REQUESTTYPE = 0x30;
        public const byte WP_MSG_ID_HALL_RESPONDTYPE = 0x31;
        public const byte WP_MSG_ID_HALL_HINT_MSG_EX = 0x32;
        public const byte WP_MSG_ID_HALL_CUTUSER_RETURN = 0x33;
        public const byte WP_MSG_ID_HALL_USERCOMEINROOM = 0x34;
        public const byte WP_MSG_ID_HALL_WATCHERCOMEIN = 0x35;
        public const byte WP_MSG_ID_HALL_USERLEFTROOM = 0x36;
        public const byte WP_MSG_ID_HALL_USERLEFT = 0x37;
        public const byte WP_MSG_ID_HALL_COMEIN_ROOM = 0x38;
        public const byte WP_MSG_ID_HALL_COMEIN_ROOM_PSW = 0x39;
        public const byte WP_MSG_ID_HALL_COMEINWATCHER = 0x3A;
        public const byte WP_MSG_ID_HALL_COMEINWATCHER_PSW = 0x3B;
        public const byte WP_MSG_ID_HALL_ROOMMASTER = 0x3C;
        public const byte WP_MSG_ID_HALL_COMEINROOM_FAIL = 0x3D;
        public const byte WP_MSG_ID_HALL_ROOM_LEFT = 0x3E;
        public const byte WP_MSG_ID_HALL_YOULEFTROOM = 0x3F;
        public const byte WP_MSG_ID_HALL_YOULEFTROOM_SCORE = 0x40;
        public const byte WP_MSG_ID_HALL_CONFIG29 = 0x41;
        public const byte WP_MSG_ID_HALL_HINT_MSG = 0x42;
        public const byte WP_MSG_ID_HALL_COMEINROOM_FAIL21 = 0x43;
        public const byte WP_MSG_ID_HALL_USERCUT = 0x44;
        public const byte WP_MSG_ID_HALL_CUTUSERLOGIN = 0x45;
        public const byte WP_MSG_ID_HALL_USERINVITE = 0x46;
        public const byte WP_MSG_ID_HALL_KICKUSER = 0x47;
        public const byte WP_MSG_ID_HALL_SELF_COMEIN_ROOM = 0x48;
        public const byte WP_MSG_ID_HALL_ROOMINFO_REQ = 0x49;
        public const byte WP_MSG_ID_HALL_USERINFO_RESP = 0x4A;
        public const byte WP_MSG_ID_HALL_TABLE_RESP = 0x4B;
        public const byte WP_MSG_ID_HALL_WATCHERUSER_RESP = 0x4C;
        public const byte WP_MSG_ID_HALL_LOCKTABLE_RESP = 0x4D;
        public const byte WP_MSG_ID_HALL_SPECIAL_LEFTROOM = 0x4E;
        public const byte WP_MSG_ID_SERVERLIST_EX_RET = 0x4F;
        public const byte WP_MSG_ID_HALL_UPDATEEMONEY = 0x50;
        public const byte WP_MSG_ID_HALL_UPDATE_EXPERIENCE = 0x51;
        public const byte WP_MSG_ID_HALL_ROOM_IAMREADY = 0x52;
        public const byte WP_MSG_ID_HALL_USERREADY = 0x53;
        public const byte WP_MSG_ID_HALL_GAMEBEGIN = 0x54;
        public const byte WP_MSG_ID_HALL_GAMEEND = 0x55;
        public const byte WP_MSG_ID_ROOM_USERCHAT = 0x56;
        public const byte WP_MSG_ID_PRIVATE_CHAT = 0x57;
        public const byte WP_MSG_ID_HALL_REQUEST_USERMONEY = 0x58;
        public const byte WP_MSG_ID_HALL_RESP_USERMONEY = 0x59;
        public const byte WP_MSG_ID_HALL_TABLEUSER = 0x5A;
        public const byte WP_MSG_ID_HALL_FINDSEAT = 0x5B;
        public const byte WP_MSG_ID_HALL_FINDSEAT_RES = 0x5C;
        public const byte WP_MSG_ID_HALL_TABLEUSER_EX = 0x5D;
        public const byte WP_MSG_ID_HALL_USERCOMEINROOM_EX = 0x5E;
        public const byte WP_MSG_ID_HALL_WATCHERCOMEIN_EX = 0x5F;
        /// <summary>
        /// The six constants from 0x60 to 0x65 form one unbroken run, with the names alternating
        /// between MSG and RESULT.
        /// </summary>
        public const byte WP_MSG_ID_BANK_DRAW_MONEY_MSG = 0x60;
        public const byte WP_MSG_ID_BANK_DRAW_MONEY_RESULT = 0x61;
        public const byte WP_MSG_ID_BANK_SAVE_MONEY_MSG = 0x62;
        public const byte WP_MSG_ID_BANK_SAVE_MONEY_RESULT = 0x63;
        public const byte WP_MSG_ID_BANK_CHANGE_PSW_MSG = 0x64;
        public const byte WP_MSG_ID_BANK_CHANGE_PSW_RESULT = 0x65;
        public const byte WP_MSG_ID_GETUSER_COMMONINFO = 0x66;
        public const byte WP_MSG_ID_USER_COMMONINFO_RES = 0x67;
        public const byte WP_MSG_ID_GET_GAMECUSTOMERINFO = 0x68;
        public const byte WP_MSG_ID_GAMECUSTOMERINFO_RES = 0x69;
        public const byte WP_MSG_ID_BROADCAST_MESSAGE = 0x6A;
        public const byte WP_MSG_ID_BROADCASTEX_MESSAGE = 0x6B;
        public const byte WP_MSG_ID_NOTICE_REQ = 0x6C;
        public const byte WP_MSG_ID_NOTICE_RESP = 0x6D;
        public const byte WP_MSG_ID_PSWCHANGE_REQ = 0x6E;
        public const byte WP_MSG_ID_PSWCHANGE_RESP = 0x6F;
        public const byte WP_MSG_ID_MODIFY_INFO = 0x70;
        public const byte WP_MSG_ID_MODIFY_INFO_RES = 0x71;
        public const byte WP_MSG_ID_PROXY_MESSAGE = 0x72;
        public const byte WP_MSG_ID_GETCHECKCODE = 0x73;
        public const byte WP_MSG_ID_GETCHECKCODE_RES = 0x74;
        public const byte WP_MSG_ID_GETNEWPASSWORD = 0x75;
        public const byte WP_MSG_ID_GETNEWPASSWORD_RES = 0x76;
        public const byte WP_MSG_ID_HALL_PORPERTYEX = 0x77;
        public const byte WP_MSG_ID_HALL_FINDSEATEX = 0x78;
        public const byte WP_MSG_ID_GET_BINDINFO = 0x79;
        public const byte WP_MSG_ID_HALL_SET_BONUS_POOL = 0x7A;
        public const byte WP_MSG_ID_HALL_UPDATE_BONUS_POOL = 0x7B;
        public const byte WP_MSG_ID_HALL_UPDATESPECIAL = 0x7C;
        public const byte WP_MSG_ID_GET_EXTRAINFO = 0x7D;
        public const byte WP_MSG_ID_RESP_EXTRAINFO = 0x7E;
        /// <summary>
        /// 0x7F, which is 127, is the largest value a signed byte can hold. Each constant after
        /// this one (0x80, which is 128, and up) compiles only because the fields are unsigned
        /// byte. Declaring them sbyte would make those lines fail to compile.
        /// </summary>
        public const byte WP_MSG_ID_ROOM_BASEMONEY = 0x7F;
        public const byte WP_MSG_ID_GAMEFEE = 0x80;
        public const byte WP_MSG_ID_ONLINEFEE = 0x81;
        public const byte WP_MSG_ID_SCORELIMIT_LIST = 0x82;
        public const byte WP_MSG_ID_REQ_GAMEUSER_NUM = 0x83;
        public const byte WP_MSG_ID_RESP_GAMEUSER_NUM = 0x84;
        public const byte WP_MSG_ID_MATCH_RANK_REQ = 0x85;
        public const byte WP_MSG_ID_MATCH_RANK_LIST = 0x86;
        public const byte WP_MSG_ID_CHANGEPSW = 0x87;
        public const byte WP_MSG_ID_CHANGEPSW_RES = 0x88;
        public const byte WP_MSG_ID_MAIL_REQ = 0x89;
        public const byte WP_MSG_ID_MAIL_RESP = 0x8A;
        public const byte WP_MSG_ID_REQ_PICTURE = 0x8B;
        public const byte WP_MSG_ID_RESP_PICTURE = 0x8C;
        public const byte WP_MSG_ID_GS_USERS_REQ = 0x8D;
        public const byte WP_MSG_ID_GS_USERS_RESP = 0x8E;
        /// <summary>
        /// 0x90 follows 0x8E in the listing. 0x8F is assigned further down, to
        /// WP_MSG_ID_TABLE_RANGE_NAME_LIST, out of numeric order.
        /// </summary>
        public const byte WP_MSG_ID_SERVER_CUT = 0x90;
        public const byte WP_MSG_ID_HEART_RATE = 0x91;
        public const byte WP_MSG_ID_CLIENT_ROOM_INDEX = 0x92;
        public const byte WP_MSG_ID_UPDATE_ROOMSTATE = 0x93;
        /// <summary>
        /// Values 0x94 and 0x95 are skipped, and the sequence resumes at 0x96.
        /// </summary>
        public const byte WP_MSG_ID_HALL_GSLOGINMSG = 0x96;
        public const byte WP_MSG_ID_USERDATA_EX_REQ = 0x97;
        public const byte WP_MSG_ID_USERDATA_EX_RESP = 0x98;
        public const byte WP_MSG_ID_CHANGE_LOGO_REQ = 0x99;
        public const byte WP_MSG_ID_CHANGE_LOGO_RESP = 0x9A;
        public const byte WP_MSG_ID_PERFECT_AWARDINFO_REQ = 0x9B;
        public const byte WP_MSG_ID_PERFECT_AWARDINFO_RESP = 0x9C;
        public const byte WP_MSG_ID_MATCH_SERVER_LIST_REQ = 0x9D;
        public const byte WP_MSG_ID_HEART_RATE_EX = 0x9E;
        public const byte WP_MSG_ID_BROADCASTEXTRA_MESSAGE = 0x9F;
        public const byte WP_MSG_ID_REQ_LOGINPRISEINFO = 0xA0;
        public const byte WP_MSG_ID_RESP_LOGINPRISEINFO = 0xA1;
        public const byte WP_MSG_ID_GAMEBEGIN_RESP = 0xA2;
        public const byte WP_MSG_ID_CLICKWEALTHBOX = 0xA3;
        public const byte WP_MSG_ID_WEALTHBOX_RESP = 0xA4;
        /// <summary>
        /// 0xA5 through 0xB0 are twelve consecutive values, each held by one constant, in
        /// declaration order.
        /// </summary>
        public const byte WP_MSG_ID_LUCKYCOIN_CONFIG = 0xA5;
        public const byte WP_MSG_ID_LUCKY_OPENTIME_LIST = 0xA6;
        public const byte WP_MSG_ID_LUCKY_TABLEINDEX_LIST = 0xA7;
        public const byte WP_MSG_ID_LUCKY_PRISE_LIST = 0xA8;
        public const byte WP_MSG_ID_LUCKY_ORDER_REQ = 0xA9;
        public const byte WP_MSG_ID_LUCKY_ORDER_RES = 0xAA;
        public const byte WP_MSG_ID_LUCKY_BUY_RESP = 0xAB;
        public const byte WP_MSG_ID_LUCKY_SET_AUTOBUY_REQ = 0xAC;
        public const byte WP_MSG_ID_LUCKY_SET_AUTOBUY_RESP = 0xAD;
        public const byte WP_MSG_ID_LUCKY_USER_STATUS = 0xAE;
        public const byte WP_MSG_ID_LUCKY_EXCHANGEPRISE_RES = 0xAF;
        public const byte WP_MSG_ID_LUCKY_ISOPEN = 0xB0;
        /// <summary>
        /// 0xB1 through 0xC3 form another unbroken run of nineteen values, one constant each.
        /// </summary>
        public const byte WP_MSG_ID_ITEM_CONFIG_INFO = 0xB1;
        public const byte WP_MSG_ID_ITEMEFFECT_CONFIG_INFO = 0xB2;
        public const byte WP_MSG_ID_USER_ITEM_REQ = 0xB3;
        public const byte WP_MSG_ID_USER_ITEM_RESP = 0xB4;
        public const byte WP_MSG_ID_USER_EFFECT_LIST = 0xB5;
        public const byte WP_MSG_ID_USE_ITEM_REQ = 0xB6;
        public const byte WP_MSG_ID_USE_ITEM_RESP = 0xB7;
        public const byte WP_MSG_ID_SAY_ICON_REQ = 0xB8;
        public const byte WP_MSG_ID_SAY_ICON_RESP = 0xB9;
        public const byte WP_MSG_ID_SAY_ICON = 0xBA;
        public const byte WP_MSG_ID_ITEM_KICK_USER_REQ = 0xBB;
        public const byte WP_MSG_ID_ITEM_KICK_USER_RESP = 0xBC;
        public const byte WP_MSG_ID_ITEM_ACTION_RESP = 0xBD;
        public const byte WP_MSG_ID_HALL_USERLEFTROOM_EX = 0xBE;
        public const byte WP_MSG_ID_SERVER_TIME = 0xBF;
        public const byte WP_MSG_ID_SERVER_TIME_RESP = 0xC0;
        public const byte WP_MSG_ID_USER_EFFECT_LIST_REQ = 0xC1;
        public const byte WP_MSG_ID_USE_ITEM_STR_REQ = 0xC2;
        public const byte WP_MSG_ID_TABLE_SETTING_LIST = 0xC3;
        /// <summary>
        /// Declared out of numeric order: 0x8F sits between 0xC3 and 0xC4 in the listing. Reading
        /// the file top to bottom for a free value would miss it, so check every constant before
        /// reusing a number.
        /// </summary>
        public const byte WP_MSG_ID_TABLE_RANGE_NAME_LIST = 0x8F;
        public const byte WP_MSG_ID_TABLELOCK_CONFIG = 0xC4;
        public const byte WP_MSG_ID_VIP_LEVEL_LIST = 0xC5;
        public const byte WP_MSG_ID_HALL_ALLOWWATCHER = 0xC6;
        /// <summary>
        /// Values 0xC7 to 0xC9 have no constant, so this line jumps from 0xC6 to 0xCA.
        /// </summary>
        public const byte WP_MSG_ID_CLIENT_TRIGGER = 0xCA;
        public const byte WP_MSG_ID_ACTIVITYEX_REQ = 0xCB;
        public const byte WP_MSG_ID_ACTIVITY_REQ = 0xCC;
        public const byte WP_MSG_ID_ACTIVITY_RESP = 0xCD;
        public const byte WP_MSG_ID_TASK_SINGLE_REQ = 0xCE;
        public const byte WP_MSG_ID_TASK_SINGLE_RESP = 0xCF;
        public const byte WP_MSG_ID_TASK_ANTETYPE_REQ = 0xD0;
        public const byte WP_MSG_ID_TASK_ANTETYPE_RESP = 0xD1;
        public const byte WP_MSG_ID_TASK_PRISEINFO_REQ = 0xD2;
        public const byte WP_MSG_ID_TASK_PRISEINFO_RESP = 0xD3;
        public const byte WP_MSG_ID_TASK_USERINFO_REQ = 0xD4;
        public const byte WP_MSG_ID_TASK_USERINFO_RESP = 0xD5;
        public const byte WP_MSG_ID_TASK_NOTICE_STATE = 0xD6;
        public const byte WP_MSG_ID_LUCKY_TABLEFACTOR_LIST = 0xD7;
        public const byte WP_MSG_ID_TASK_FETCHPRISE_RESP = 0xD8;
        public const byte WP_MSG_ID_TASK_REWARD_REQ = 0xD9;
        public const byte WP_MSG_ID_TASK_REWARD_RESP = 0xDA;
        public const byte WP_MSG_ID_TASK_INFOEX_RESP = 0xDB;
        public const byte WP_MSG_ID_LUCKYCOIN_CONFIG_2 = 0xDC;
        public const byte WP_MSG_ID_TASK_REWARD_UPDATE = 0xDD;
        /// <summary>
        /// 0xDE is skipped. 0xDD comes before this 0xDF.
        /// </summary>
        public const byte WP_MSG_ID_TASK_REWARD_ICONURL = 0xDF;
        public const byte WP_MSG_ID_HALL_QUEUE_JION = 0xE0;
        public const byte WP_MSG_ID_HALL_QUEUE_JOIN_RESP = 0xE1;
        public const byte WP_MSG_ID_HALL_QUEUE_INFO = 0xE2;
        public const byte WP_MSG_ID_HALL_QUEUE_CONFIRM_REQ = 0xE3;
        public const byte WP_MSG_ID_HALL_QUEUE_CONFIRM = 0xE4;
        public const byte WP_MSG_ID_ENTER_FINAL_MATCH = 0xE5;
        public const byte WP_MSG_ID_CONFIGVERSION_REQ = 0xE6;
        public const byte WP_MSG_ID_HALL_HINT_MSG_EX_CONFIRM = 0xE7;
        public const byte WP_MSG_ID_PROP_CONFIG_REQ = 0xE8;
        /// <summary>
        /// 0xE9 and 0xEA fall between 0xE8 and this 0xEB by value, but they are declared at the end
        /// of the class.
        /// </summary>
        public const byte WP_MSG_ID_SHOP_CONFIG_INFO = 0xEB;
        public const byte WP_MSG_ID_VIP_CONFIG_REQ = 0xEC;
        public const byte WP_MSG_ID_VIP_CONFIG_CLASSRIGHT_INFO = 0xED;
        public const byte WP_MSG_ID_VIP_CONFIG_RIGHT_INFO = 0xEE;
        public const byte WP_MSG_ID_VIP_CONFIG_CARD_INFO = 0xEF;
        public const byte WP_MSG_ID_SHOP_BUY_REQ = 0xF0;
        public const byte WP_MSG_ID_SHOP_BUY_RESP = 0xF1;
        public const byte WP_MSG_ID_GS_HALL_FIND_SEAT_REQ = 0xF2;
        public const byte WP_MSG_ID_GS_HALL_FIND_SEAT_RESP = 0xF3;
        public const byte WP_MSG_ID_MSG_JSON_NEW_MATCH_INFO = 0xF4;
        public const byte WP_MSG_ID_GS_HALL_NEW_MATCH_INFO_RESP = 0xF5;
        /// <summary>
        /// No constant holds 0xF6. The sequence jumps from 0xF5 to 0xF7.
        /// </summary>
        public const byte WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_REQ = 0xF7;
        public const byte WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_RESP = 0xF8;
        public const byte WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_REQ = 0xF9;
        public const byte WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_RESP = 0xFA;
        public const byte WP_MSG_ID_VIP_MODIFY_NICKNAME_REQ = 0xFB;
        public const byte WP_MSG_ID_VIP_MODIFY_NICKNAME_RESP = 0xFC;
        public const byte WP_MSG_ID_USER_DASHIFENG_UPDATE = 0xFD;
        /// <summary>
        /// 0xFE, which is 254, is the highest value used. Only 0xFF is left above it within a byte.
        /// A further identifier must take one of the skipped values, or the field type must widen,
        /// which would also change the byte parameter that each Lua getter passes these through.
        /// </summary>
        public const byte WP_MSG_ID_SHOP_BUY_WITH_STR_REQ = 0xFE;
        /// <summary>
        /// These two close the listing but belong numerically after 0xE8. With them, 0xE8 through
        /// 0xEB are all assigned.
        /// </summary>
        public const byte WP_MSG_ID_GS_MSG_JSON_RESP = 0xE9;
        public const byte WP_MSG_ID_GS_MSG_JSON_REQ = 0xEA;
    }
}
