/*
 * Exposes the WpMsgs message constants to Lua scripts through SLua, as static members with no
 * setter on a type table registered under the name sc_WpMsgs. reg builds that table in order:
 * getTypeTable opens it, one addMember call per constant binds a Lua name to a getter, and
 * createTypeMetatable finishes it with the constructor and the WpMsgs type. Every getter forwards
 * to pushConstant. pushConstant pushes a success flag and then the value, and returns how many
 * values it pushed. No state is kept between calls, so each read pushes the compiled-in constant
 * afresh.
 */
using System;
using SLua;
using Eldeto.Common;

/// <summary>
/// Preserve protects this class from Unity's managed code stripping. Its methods are called from
/// native Lua through registered function pointers, not only through ordinary managed calls.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_WpMsgs : LuaObject
{
    /// <summary>
    /// This is the shared body of all the getters below. It pushes true, then the byte, and returns
    /// 2 so that Lua receives both. For WP_MSG_ID_HALL_GAMEBEGIN the stack gains true and 0x54,
    /// which Lua sees as the number 84.
    /// </summary>
    static int pushConstant(IntPtr l, byte value)
    {
        // The catch below turns any exception raised while pushing into a Lua error. Without it,
        // the exception would propagate out of a function that native Lua code called.
        try
        {
            // The flag goes first, following the SLua wrapper convention of a success value before
            // the results.
            pushValue(l, true);
            // Lua has no byte type, so the value arrives as a plain number. A byte only spans 0 to
            // 255, so no sign or overflow handling is needed, and 0x80 and above reach Lua as
            // positive numbers.
            pushValue(l, value);
            // The count must match the two pushes above. Lua takes the returned number of values
            // from the top of the stack, so returning 1 would hand back only the value, without
            // the flag.
            return 2;
        }
        catch (Exception e)
        {
            // error reports the exception to Lua, and its return value is passed straight back as
            // this function's result count.
            return error(l, e);
        }
    }

    /// <summary>
    /// Under ahead-of-time compilation, a static method can only be handed to native Lua as a
    /// LuaCSFunction pointer if it carries this callback attribute.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    public static int constructor(IntPtr l)
    {
        // The same two-value layout and error path as pushConstant, applied to building an
        // instance.
        try
        {
            // WpMsgs holds only constants, so this object carries no data. Lua code that
            // constructs one gets an empty instance and still reads every message value through
            // the type table.
            WpMsgs o = new WpMsgs();
            // True goes first and the object second, matching the success-flag layout of the
            // getters.
            pushValue(l, true);
            pushValue(l, o);
            return 2;
        }
        catch (Exception e)
        {
            // A failure during construction reaches Lua as an error instead of propagating into
            // the native caller.
            return error(l, e);
        }
    }

    /// <summary>
    /// Each getter from here on takes the Lua state, ignores any arguments Lua passed, and forwards
    /// one constant to pushConstant. The constant is compiled into this call, so a change to its
    /// value in WpMsgs needs this binding rebuilt too. This one pushes true and 4.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_GAMESERVER_MSG(IntPtr l) { return pushConstant(l, WpMsgs.GAMESERVER_MSG); }
    /// <summary>
    /// Also pushes 4, like the getter above and get_WP_MSG_ID_CHECKHALL_VER_RET. A Lua comparison
    /// against any of the three matches the same received byte.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WPS_SERVER_MSG(IntPtr l) { return pushConstant(l, WpMsgs.WPS_SERVER_MSG); }
    /// <summary>
    /// Pushes 1, the lowest message value exposed to Lua.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CONNECT_MS(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CONNECT_MS); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CONNECT_MS_RET(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CONNECT_MS_RET); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CHECKHALL_VER(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CHECKHALL_VER); }
    /// <summary>
    /// The third getter that yields 4. Only its Lua name differs from the first two.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CHECKHALL_VER_RET(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CHECKHALL_VER_RET); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LOGIN(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LOGIN); }
    /// <summary>
    /// Pushes 6 (0x06).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LOGIN_RET(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LOGIN_RET); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USERDATA(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USERDATA); }
    /// <summary>
    /// Pushes 8 (0x08).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GET_JETTONMONEY(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GET_JETTONMONEY); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_RES_JETTONMONEY(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_RES_JETTONMONEY); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LOGIN_3RDPARTY(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LOGIN_3RDPARTY); }
    /// <summary>
    /// Pushes 11 (0x0B).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_3RDPARTYDATA_COMMON(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_3RDPARTYDATA_COMMON); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_3RDPARTYDATA_SPECIAL(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_3RDPARTYDATA_SPECIAL); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_3RDPARTYDATA_PROXY(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_3RDPARTYDATA_PROXY); }
    /// <summary>
    /// Pushes 15 (0x0F). No getter here yields 14, because WpMsgs assigns no constant to that
    /// value.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LOGIN_MD5(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LOGIN_MD5); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BIND_MOBILE_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BIND_MOBILE_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BIND_MOBILE_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BIND_MOBILE_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BIND_MAC_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BIND_MAC_REQ); }
    /// <summary>
    /// Pushes 19 (0x13).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BIND_MAC_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BIND_MAC_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BIND_MAC_GETCODE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BIND_MAC_GETCODE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BIND_MAX_GETCODE_RES(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BIND_MAX_GETCODE_RES); }
    /// <summary>
    /// Pushes 24 (0x18). Values 22 and 23 have no getter, because WpMsgs skips them.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CLINET_VER(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CLINET_VER); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CONNECT_MSEX(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CONNECT_MSEX); }
    /// <summary>
    /// Pushes 26 (0x1A).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GAMELIST_RET(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GAMELIST_RET); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_AUTOSAVE_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_AUTOSAVE_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_AUTOSAVE_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_AUTOSAVE_RESP); }
    /// <summary>
    /// Pushes 30 (0x1E). No getter yields 29.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CONNECT_GS_SIMPLE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CONNECT_GS_SIMPLE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CONNECT_GS_SIMPLE_RET(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CONNECT_GS_SIMPLE_RET); }
    /// <summary>
    /// Pushes 32 (0x20), the start of an unbroken run of values up to 0x2F.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_REQ_SERVERLIST(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_REQ_SERVERLIST); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_SERVERLIST_RET(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_SERVERLIST_RET); }
    /// <summary>
    /// Pushes 34 (0x22).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CONNECT_GS(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CONNECT_GS); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CONNECT_GS_RET(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CONNECT_GS_RET); }
    /// <summary>
    /// Pushes 36 (0x24).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_LOGIN(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_LOGIN); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_LOGIN_RET(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_LOGIN_RET); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_LOCK(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_LOCK); }
    /// <summary>
    /// Pushes 39 (0x27). The digits in the member name are not the value.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_YOURGAMEDATA22(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_YOURGAMEDATA22); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_USERDATA22(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_USERDATA22); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_PLAYINGROOM(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_PLAYINGROOM); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_SERVERINFO21(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_SERVERINFO21); }
    /// <summary>
    /// Pushes 43 (0x2B).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_LOCKROOM(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_LOCKROOM); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_SERVERINFOEX(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_SERVERINFOEX); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_USERCOMEINROOM_PSW(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_USERCOMEINROOM_PSW); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_USER_CUTGAMESERVER(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_USER_CUTGAMESERVER); }
    /// <summary>
    /// Pushes 47 (0x2F), the last value of the run that started at 0x20.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_USER_CUTGAMESERVER_RET(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_USER_CUTGAMESERVER_RET); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_REQUESTTYPE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_REQUESTTYPE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_RESPONDTYPE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_RESPONDTYPE); }
    /// <summary>
    /// Pushes 50 (0x32).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_HINT_MSG_EX(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_HINT_MSG_EX); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_CUTUSER_RETURN(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_CUTUSER_RETURN); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_USERCOMEINROOM(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_USERCOMEINROOM); }
    /// <summary>
    /// Pushes 53 (0x35).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_WATCHERCOMEIN(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_WATCHERCOMEIN); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_USERLEFTROOM(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_USERLEFTROOM); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_USERLEFT(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_USERLEFT); }
    /// <summary>
    /// Pushes 56 (0x38).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_COMEIN_ROOM(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_COMEIN_ROOM); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_COMEIN_ROOM_PSW(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_COMEIN_ROOM_PSW); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_COMEINWATCHER(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_COMEINWATCHER); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_COMEINWATCHER_PSW(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_COMEINWATCHER_PSW); }
    /// <summary>
    /// Pushes 60 (0x3C).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_ROOMMASTER(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_ROOMMASTER); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_COMEINROOM_FAIL(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_COMEINROOM_FAIL); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_ROOM_LEFT(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_ROOM_LEFT); }
    /// <summary>
    /// Pushes 63 (0x3F).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_YOULEFTROOM(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_YOULEFTROOM); }
    /// <summary>
    /// Pushes 64 (0x40).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_YOULEFTROOM_SCORE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_YOULEFTROOM_SCORE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_CONFIG29(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_CONFIG29); }
    /// <summary>
    /// Pushes 66 (0x42).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_HINT_MSG(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_HINT_MSG); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_COMEINROOM_FAIL21(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_COMEINROOM_FAIL21); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_USERCUT(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_USERCUT); }
    /// <summary>
    /// Pushes 69 (0x45).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_CUTUSERLOGIN(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_CUTUSERLOGIN); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_USERINVITE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_USERINVITE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_KICKUSER(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_KICKUSER); }
    /// <summary>
    /// Pushes 72 (0x48).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_SELF_COMEIN_ROOM(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_SELF_COMEIN_ROOM); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_ROOMINFO_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_ROOMINFO_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_USERINFO_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_USERINFO_RESP); }
    /// <summary>
    /// Pushes 75 (0x4B).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_TABLE_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_TABLE_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_WATCHERUSER_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_WATCHERUSER_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_LOCKTABLE_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_LOCKTABLE_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_SPECIAL_LEFTROOM(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_SPECIAL_LEFTROOM); }
    /// <summary>
    /// Pushes 79 (0x4F).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_SERVERLIST_EX_RET(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_SERVERLIST_EX_RET); }
    /// <summary>
    /// Pushes 80 (0x50).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_UPDATEEMONEY(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_UPDATEEMONEY); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_UPDATE_EXPERIENCE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_UPDATE_EXPERIENCE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_ROOM_IAMREADY(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_ROOM_IAMREADY); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_USERREADY(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_USERREADY); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_GAMEBEGIN(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_GAMEBEGIN); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_GAMEEND(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_GAMEEND); }
    /// <summary>
    /// Pushes 86 (0x56).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_ROOM_USERCHAT(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_ROOM_USERCHAT); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_PRIVATE_CHAT(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_PRIVATE_CHAT); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_REQUEST_USERMONEY(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_REQUEST_USERMONEY); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_RESP_USERMONEY(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_RESP_USERMONEY); }
    /// <summary>
    /// Pushes 90 (0x5A).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_TABLEUSER(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_TABLEUSER); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_FINDSEAT(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_FINDSEAT); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_FINDSEAT_RES(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_FINDSEAT_RES); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_TABLEUSER_EX(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_TABLEUSER_EX); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_USERCOMEINROOM_EX(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_USERCOMEINROOM_EX); }
    /// <summary>
    /// Pushes 95 (0x5F).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_WATCHERCOMEIN_EX(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_WATCHERCOMEIN_EX); }
    /// <summary>
    /// Pushes 96 (0x60), the first of six consecutive values ending at 101.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BANK_DRAW_MONEY_MSG(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BANK_DRAW_MONEY_MSG); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BANK_DRAW_MONEY_RESULT(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BANK_DRAW_MONEY_RESULT); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BANK_SAVE_MONEY_MSG(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BANK_SAVE_MONEY_MSG); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BANK_SAVE_MONEY_RESULT(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BANK_SAVE_MONEY_RESULT); }
    /// <summary>
    /// Pushes 100 (0x64).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BANK_CHANGE_PSW_MSG(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BANK_CHANGE_PSW_MSG); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BANK_CHANGE_PSW_RESULT(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BANK_CHANGE_PSW_RESULT); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GETUSER_COMMONINFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GETUSER_COMMONINFO); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USER_COMMONINFO_RES(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USER_COMMONINFO_RES); }
    /// <summary>
    /// Pushes 104 (0x68).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GET_GAMECUSTOMERINFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GET_GAMECUSTOMERINFO); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GAMECUSTOMERINFO_RES(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GAMECUSTOMERINFO_RES); }
    /// <summary>
    /// Pushes 106 (0x6A).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BROADCAST_MESSAGE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BROADCAST_MESSAGE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BROADCASTEX_MESSAGE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BROADCASTEX_MESSAGE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_NOTICE_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_NOTICE_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_NOTICE_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_NOTICE_RESP); }
    /// <summary>
    /// Pushes 110 (0x6E).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_PSWCHANGE_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_PSWCHANGE_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_PSWCHANGE_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_PSWCHANGE_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_MODIFY_INFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_MODIFY_INFO); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_MODIFY_INFO_RES(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_MODIFY_INFO_RES); }
    /// <summary>
    /// Pushes 114 (0x72).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_PROXY_MESSAGE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_PROXY_MESSAGE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GETCHECKCODE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GETCHECKCODE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GETCHECKCODE_RES(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GETCHECKCODE_RES); }
    /// <summary>
    /// Pushes 117 (0x75).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GETNEWPASSWORD(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GETNEWPASSWORD); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GETNEWPASSWORD_RES(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GETNEWPASSWORD_RES); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_PORPERTYEX(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_PORPERTYEX); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_FINDSEATEX(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_FINDSEATEX); }
    /// <summary>
    /// Pushes 121 (0x79).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GET_BINDINFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GET_BINDINFO); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_SET_BONUS_POOL(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_SET_BONUS_POOL); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_UPDATE_BONUS_POOL(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_UPDATE_BONUS_POOL); }
    /// <summary>
    /// Pushes 124 (0x7C).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_UPDATESPECIAL(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_UPDATESPECIAL); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GET_EXTRAINFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GET_EXTRAINFO); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_RESP_EXTRAINFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_RESP_EXTRAINFO); }
    /// <summary>
    /// Pushes 127 (0x7F), the largest value here that would also fit a signed byte.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_ROOM_BASEMONEY(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_ROOM_BASEMONEY); }
    /// <summary>
    /// Pushes 128 (0x80). It still arrives as positive 128, because pushConstant takes an unsigned
    /// byte.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GAMEFEE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GAMEFEE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_ONLINEFEE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_ONLINEFEE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_SCORELIMIT_LIST(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_SCORELIMIT_LIST); }
    /// <summary>
    /// Pushes 131 (0x83).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_REQ_GAMEUSER_NUM(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_REQ_GAMEUSER_NUM); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_RESP_GAMEUSER_NUM(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_RESP_GAMEUSER_NUM); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_MATCH_RANK_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_MATCH_RANK_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_MATCH_RANK_LIST(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_MATCH_RANK_LIST); }
    /// <summary>
    /// Pushes 135 (0x87).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CHANGEPSW(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CHANGEPSW); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CHANGEPSW_RES(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CHANGEPSW_RES); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_MAIL_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_MAIL_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_MAIL_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_MAIL_RESP); }
    /// <summary>
    /// Pushes 139 (0x8B).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_REQ_PICTURE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_REQ_PICTURE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_RESP_PICTURE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_RESP_PICTURE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GS_USERS_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GS_USERS_REQ); }
    /// <summary>
    /// Pushes 142 (0x8E).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GS_USERS_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GS_USERS_RESP); }
    /// <summary>
    /// Pushes 144 (0x90). The getter for 143 is much further down, because these getters follow the
    /// WpMsgs declaration order, not numeric order.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_SERVER_CUT(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_SERVER_CUT); }
    /// <summary>
    /// Pushes 145 (0x91).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HEART_RATE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HEART_RATE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CLIENT_ROOM_INDEX(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CLIENT_ROOM_INDEX); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_UPDATE_ROOMSTATE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_UPDATE_ROOMSTATE); }
    /// <summary>
    /// Pushes 150 (0x96). No getter yields 148 or 149.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_GSLOGINMSG(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_GSLOGINMSG); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USERDATA_EX_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USERDATA_EX_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USERDATA_EX_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USERDATA_EX_RESP); }
    /// <summary>
    /// Pushes 153 (0x99).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CHANGE_LOGO_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CHANGE_LOGO_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CHANGE_LOGO_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CHANGE_LOGO_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_PERFECT_AWARDINFO_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_PERFECT_AWARDINFO_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_PERFECT_AWARDINFO_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_PERFECT_AWARDINFO_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_MATCH_SERVER_LIST_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_MATCH_SERVER_LIST_REQ); }
    /// <summary>
    /// Pushes 158 (0x9E).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HEART_RATE_EX(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HEART_RATE_EX); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_BROADCASTEXTRA_MESSAGE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_BROADCASTEXTRA_MESSAGE); }
    /// <summary>
    /// Pushes 160 (0xA0).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_REQ_LOGINPRISEINFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_REQ_LOGINPRISEINFO); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_RESP_LOGINPRISEINFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_RESP_LOGINPRISEINFO); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GAMEBEGIN_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GAMEBEGIN_RESP); }
    /// <summary>
    /// Pushes 163 (0xA3).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CLICKWEALTHBOX(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CLICKWEALTHBOX); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_WEALTHBOX_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_WEALTHBOX_RESP); }
    /// <summary>
    /// Pushes 165 (0xA5).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKYCOIN_CONFIG(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKYCOIN_CONFIG); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKY_OPENTIME_LIST(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKY_OPENTIME_LIST); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKY_TABLEINDEX_LIST(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKY_TABLEINDEX_LIST); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKY_PRISE_LIST(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKY_PRISE_LIST); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKY_ORDER_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKY_ORDER_REQ); }
    /// <summary>
    /// Pushes 170 (0xAA).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKY_ORDER_RES(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKY_ORDER_RES); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKY_BUY_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKY_BUY_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKY_SET_AUTOBUY_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKY_SET_AUTOBUY_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKY_SET_AUTOBUY_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKY_SET_AUTOBUY_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKY_USER_STATUS(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKY_USER_STATUS); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKY_EXCHANGEPRISE_RES(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKY_EXCHANGEPRISE_RES); }
    /// <summary>
    /// Pushes 176 (0xB0).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKY_ISOPEN(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKY_ISOPEN); }
    /// <summary>
    /// Pushes 177 (0xB1).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_ITEM_CONFIG_INFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_ITEM_CONFIG_INFO); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_ITEMEFFECT_CONFIG_INFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_ITEMEFFECT_CONFIG_INFO); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USER_ITEM_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USER_ITEM_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USER_ITEM_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USER_ITEM_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USER_EFFECT_LIST(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USER_EFFECT_LIST); }
    /// <summary>
    /// Pushes 182 (0xB6).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USE_ITEM_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USE_ITEM_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USE_ITEM_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USE_ITEM_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_SAY_ICON_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_SAY_ICON_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_SAY_ICON_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_SAY_ICON_RESP); }
    /// <summary>
    /// Pushes 186 (0xBA).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_SAY_ICON(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_SAY_ICON); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_ITEM_KICK_USER_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_ITEM_KICK_USER_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_ITEM_KICK_USER_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_ITEM_KICK_USER_RESP); }
    /// <summary>
    /// Pushes 189 (0xBD).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_ITEM_ACTION_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_ITEM_ACTION_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_USERLEFTROOM_EX(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_USERLEFTROOM_EX); }
    /// <summary>
    /// Pushes 191 (0xBF).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_SERVER_TIME(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_SERVER_TIME); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_SERVER_TIME_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_SERVER_TIME_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USER_EFFECT_LIST_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USER_EFFECT_LIST_REQ); }
    /// <summary>
    /// Pushes 194 (0xC2).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USE_ITEM_STR_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USE_ITEM_STR_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TABLE_SETTING_LIST(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TABLE_SETTING_LIST); }
    /// <summary>
    /// Pushes 143 (0x8F), far lower than the neighbouring getters at 195 and 196. A Lua script that
    /// walks the members expecting rising values would find it out of place.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TABLE_RANGE_NAME_LIST(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TABLE_RANGE_NAME_LIST); }
    /// <summary>
    /// Pushes 196 (0xC4).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TABLELOCK_CONFIG(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TABLELOCK_CONFIG); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_VIP_LEVEL_LIST(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_VIP_LEVEL_LIST); }
    /// <summary>
    /// Pushes 198 (0xC6). The next getter jumps to 202.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_ALLOWWATCHER(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_ALLOWWATCHER); }
    /// <summary>
    /// Pushes 202 (0xCA).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CLIENT_TRIGGER(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CLIENT_TRIGGER); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_ACTIVITYEX_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_ACTIVITYEX_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_ACTIVITY_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_ACTIVITY_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_ACTIVITY_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_ACTIVITY_RESP); }
    /// <summary>
    /// Pushes 206 (0xCE).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_SINGLE_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_SINGLE_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_SINGLE_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_SINGLE_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_ANTETYPE_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_ANTETYPE_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_ANTETYPE_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_ANTETYPE_RESP); }
    /// <summary>
    /// Pushes 210 (0xD2).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_PRISEINFO_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_PRISEINFO_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_PRISEINFO_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_PRISEINFO_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_USERINFO_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_USERINFO_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_USERINFO_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_USERINFO_RESP); }
    /// <summary>
    /// Pushes 214 (0xD6).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_NOTICE_STATE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_NOTICE_STATE); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKY_TABLEFACTOR_LIST(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKY_TABLEFACTOR_LIST); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_FETCHPRISE_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_FETCHPRISE_RESP); }
    /// <summary>
    /// Pushes 217 (0xD9).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_REWARD_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_REWARD_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_REWARD_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_REWARD_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_INFOEX_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_INFOEX_RESP); }
    /// <summary>
    /// Pushes 220 (0xDC).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_LUCKYCOIN_CONFIG_2(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_LUCKYCOIN_CONFIG_2); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_REWARD_UPDATE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_REWARD_UPDATE); }
    /// <summary>
    /// Pushes 223 (0xDF). No getter yields 222.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_TASK_REWARD_ICONURL(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_TASK_REWARD_ICONURL); }
    /// <summary>
    /// Pushes 224 (0xE0).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_QUEUE_JION(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_QUEUE_JION); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_QUEUE_JOIN_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_QUEUE_JOIN_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_QUEUE_INFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_QUEUE_INFO); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_QUEUE_CONFIRM_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_QUEUE_CONFIRM_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_QUEUE_CONFIRM(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_QUEUE_CONFIRM); }
    /// <summary>
    /// Pushes 229 (0xE5).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_ENTER_FINAL_MATCH(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_ENTER_FINAL_MATCH); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_CONFIGVERSION_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_CONFIGVERSION_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_HALL_HINT_MSG_EX_CONFIRM(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_HALL_HINT_MSG_EX_CONFIRM); }
    /// <summary>
    /// Pushes 232 (0xE8).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_PROP_CONFIG_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_PROP_CONFIG_REQ); }
    /// <summary>
    /// Pushes 235 (0xEB). The values 233 and 234 come from the last two getters in the class.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_SHOP_CONFIG_INFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_SHOP_CONFIG_INFO); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_VIP_CONFIG_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_VIP_CONFIG_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_VIP_CONFIG_CLASSRIGHT_INFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_VIP_CONFIG_CLASSRIGHT_INFO); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_VIP_CONFIG_RIGHT_INFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_VIP_CONFIG_RIGHT_INFO); }
    /// <summary>
    /// Pushes 239 (0xEF).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_VIP_CONFIG_CARD_INFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_VIP_CONFIG_CARD_INFO); }
    /// <summary>
    /// Pushes 240 (0xF0).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_SHOP_BUY_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_SHOP_BUY_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_SHOP_BUY_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_SHOP_BUY_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GS_HALL_FIND_SEAT_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GS_HALL_FIND_SEAT_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GS_HALL_FIND_SEAT_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GS_HALL_FIND_SEAT_RESP); }
    /// <summary>
    /// Pushes 244 (0xF4).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_MSG_JSON_NEW_MATCH_INFO(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_MSG_JSON_NEW_MATCH_INFO); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GS_HALL_NEW_MATCH_INFO_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GS_HALL_NEW_MATCH_INFO_RESP); }
    /// <summary>
    /// Pushes 247 (0xF7). No getter yields 246.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_REQ); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_REQ); }
    /// <summary>
    /// Pushes 250 (0xFA).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_VIP_MODIFY_NICKNAME_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_VIP_MODIFY_NICKNAME_REQ); }
    /// <summary>
    /// Pushes 252 (0xFC).
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_VIP_MODIFY_NICKNAME_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_VIP_MODIFY_NICKNAME_RESP); }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_USER_DASHIFENG_UPDATE(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_USER_DASHIFENG_UPDATE); }
    /// <summary>
    /// Pushes 254 (0xFE), the highest value exposed. No getter yields 255.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_SHOP_BUY_WITH_STR_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_SHOP_BUY_WITH_STR_REQ); }
    /// <summary>
    /// Pushes 233 (0xE9), which is out of numeric order, mirroring where the constant is declared.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GS_MSG_JSON_RESP(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GS_MSG_JSON_RESP); }
    /// <summary>
    /// This is the last getter, and it pushes 234 (0xEA). Like each getter above, it reaches Lua
    /// only through its addMember call in reg. Without that call it still compiles, but Lua never
    /// sees it.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))][UnityEngine.Scripting.Preserve]
    public static int get_WP_MSG_ID_GS_MSG_JSON_REQ(IntPtr l) { return pushConstant(l, WpMsgs.WP_MSG_ID_GS_MSG_JSON_REQ); }

    /// <summary>
    /// Builds the sc_WpMsgs type table in three stages: open it, add one static member per
    /// constant, then finish it with the constructor and the WpMsgs type. Preserve keeps this entry
    /// point from being stripped.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void reg(IntPtr l)
    {
        // getTypeTable leaves the table for sc_WpMsgs on the Lua stack. Each addMember below
        // writes into it, so nothing else may push or pop between here and createTypeMetatable.
        getTypeTable(l, "sc_WpMsgs");
        // Each addMember passes the Lua name, the getter, null for the setter so that no
        // assignment path is registered, and false to mark the member as static rather than
        // per-instance. The compiler does not check the name string against the getter, so a
        // mismatch would expose a value under the wrong name.
        addMember(l, "GAMESERVER_MSG", get_GAMESERVER_MSG, null, false);
        // A second Lua name for the value 4. Lua code may read either one.
        addMember(l, "WPS_SERVER_MSG", get_WPS_SERVER_MSG, null, false);
        // The Lua member WP_MSG_ID_CONNECT_MS yields 1.
        addMember(l, "WP_MSG_ID_CONNECT_MS", get_WP_MSG_ID_CONNECT_MS, null, false);
        addMember(l, "WP_MSG_ID_CONNECT_MS_RET", get_WP_MSG_ID_CONNECT_MS_RET, null, false);
        addMember(l, "WP_MSG_ID_CHECKHALL_VER", get_WP_MSG_ID_CHECKHALL_VER, null, false);
        addMember(l, "WP_MSG_ID_CHECKHALL_VER_RET", get_WP_MSG_ID_CHECKHALL_VER_RET, null, false);
        // The Lua member WP_MSG_ID_LOGIN yields 5.
        addMember(l, "WP_MSG_ID_LOGIN", get_WP_MSG_ID_LOGIN, null, false);
        addMember(l, "WP_MSG_ID_LOGIN_RET", get_WP_MSG_ID_LOGIN_RET, null, false);
        addMember(l, "WP_MSG_ID_USERDATA", get_WP_MSG_ID_USERDATA, null, false);
        addMember(l, "WP_MSG_ID_GET_JETTONMONEY", get_WP_MSG_ID_GET_JETTONMONEY, null, false);
        addMember(l, "WP_MSG_ID_RES_JETTONMONEY", get_WP_MSG_ID_RES_JETTONMONEY, null, false);
        // The Lua member WP_MSG_ID_LOGIN_3RDPARTY yields 10 (0x0A).
        addMember(l, "WP_MSG_ID_LOGIN_3RDPARTY", get_WP_MSG_ID_LOGIN_3RDPARTY, null, false);
        addMember(l, "WP_MSG_ID_3RDPARTYDATA_COMMON", get_WP_MSG_ID_3RDPARTYDATA_COMMON, null, false);
        addMember(l, "WP_MSG_ID_3RDPARTYDATA_SPECIAL", get_WP_MSG_ID_3RDPARTYDATA_SPECIAL, null, false);
        addMember(l, "WP_MSG_ID_3RDPARTYDATA_PROXY", get_WP_MSG_ID_3RDPARTYDATA_PROXY, null, false);
        addMember(l, "WP_MSG_ID_LOGIN_MD5", get_WP_MSG_ID_LOGIN_MD5, null, false);
        // The Lua member WP_MSG_ID_BIND_MOBILE_REQ yields 16 (0x10).
        addMember(l, "WP_MSG_ID_BIND_MOBILE_REQ", get_WP_MSG_ID_BIND_MOBILE_REQ, null, false);
        addMember(l, "WP_MSG_ID_BIND_MOBILE_RESP", get_WP_MSG_ID_BIND_MOBILE_RESP, null, false);
        addMember(l, "WP_MSG_ID_BIND_MAC_REQ", get_WP_MSG_ID_BIND_MAC_REQ, null, false);
        // The Lua member WP_MSG_ID_BIND_MAC_RESP yields 19.
        addMember(l, "WP_MSG_ID_BIND_MAC_RESP", get_WP_MSG_ID_BIND_MAC_RESP, null, false);
        addMember(l, "WP_MSG_ID_BIND_MAC_GETCODE", get_WP_MSG_ID_BIND_MAC_GETCODE, null, false);
        addMember(l, "WP_MSG_ID_BIND_MAX_GETCODE_RES", get_WP_MSG_ID_BIND_MAX_GETCODE_RES, null, false);
        addMember(l, "WP_MSG_ID_CLINET_VER", get_WP_MSG_ID_CLINET_VER, null, false);
        // The Lua member WP_MSG_ID_CONNECT_MSEX yields 25 (0x19).
        addMember(l, "WP_MSG_ID_CONNECT_MSEX", get_WP_MSG_ID_CONNECT_MSEX, null, false);
        addMember(l, "WP_MSG_ID_GAMELIST_RET", get_WP_MSG_ID_GAMELIST_RET, null, false);
        addMember(l, "WP_MSG_ID_AUTOSAVE_REQ", get_WP_MSG_ID_AUTOSAVE_REQ, null, false);
        addMember(l, "WP_MSG_ID_AUTOSAVE_RESP", get_WP_MSG_ID_AUTOSAVE_RESP, null, false);
        addMember(l, "WP_MSG_ID_CONNECT_GS_SIMPLE", get_WP_MSG_ID_CONNECT_GS_SIMPLE, null, false);
        // The Lua member WP_MSG_ID_CONNECT_GS_SIMPLE_RET yields 31 (0x1F).
        addMember(l, "WP_MSG_ID_CONNECT_GS_SIMPLE_RET", get_WP_MSG_ID_CONNECT_GS_SIMPLE_RET, null, false);
        addMember(l, "WP_MSG_ID_REQ_SERVERLIST", get_WP_MSG_ID_REQ_SERVERLIST, null, false);
        addMember(l, "WP_MSG_ID_SERVERLIST_RET", get_WP_MSG_ID_SERVERLIST_RET, null, false);
        addMember(l, "WP_MSG_ID_CONNECT_GS", get_WP_MSG_ID_CONNECT_GS, null, false);
        // The Lua member WP_MSG_ID_CONNECT_GS_RET yields 35 (0x23).
        addMember(l, "WP_MSG_ID_CONNECT_GS_RET", get_WP_MSG_ID_CONNECT_GS_RET, null, false);
        addMember(l, "WP_MSG_ID_HALL_LOGIN", get_WP_MSG_ID_HALL_LOGIN, null, false);
        addMember(l, "WP_MSG_ID_HALL_LOGIN_RET", get_WP_MSG_ID_HALL_LOGIN_RET, null, false);
        // The Lua member WP_MSG_ID_HALL_LOCK yields 38 (0x26).
        addMember(l, "WP_MSG_ID_HALL_LOCK", get_WP_MSG_ID_HALL_LOCK, null, false);
        addMember(l, "WP_MSG_ID_HALL_YOURGAMEDATA22", get_WP_MSG_ID_HALL_YOURGAMEDATA22, null, false);
        addMember(l, "WP_MSG_ID_HALL_USERDATA22", get_WP_MSG_ID_HALL_USERDATA22, null, false);
        addMember(l, "WP_MSG_ID_HALL_PLAYINGROOM", get_WP_MSG_ID_HALL_PLAYINGROOM, null, false);
        // The Lua member WP_MSG_ID_HALL_SERVERINFO21 yields 42 (0x2A).
        addMember(l, "WP_MSG_ID_HALL_SERVERINFO21", get_WP_MSG_ID_HALL_SERVERINFO21, null, false);
        addMember(l, "WP_MSG_ID_HALL_LOCKROOM", get_WP_MSG_ID_HALL_LOCKROOM, null, false);
        addMember(l, "WP_MSG_ID_HALL_SERVERINFOEX", get_WP_MSG_ID_HALL_SERVERINFOEX, null, false);
        addMember(l, "WP_MSG_ID_HALL_USERCOMEINROOM_PSW", get_WP_MSG_ID_HALL_USERCOMEINROOM_PSW, null, false);
        // The Lua member WP_MSG_ID_HALL_USER_CUTGAMESERVER yields 46 (0x2E).
        addMember(l, "WP_MSG_ID_HALL_USER_CUTGAMESERVER", get_WP_MSG_ID_HALL_USER_CUTGAMESERVER, null, false);
        addMember(l, "WP_MSG_ID_HALL_USER_CUTGAMESERVER_RET", get_WP_MSG_ID_HALL_USER_CUTGAMESERVER_RET, null, false);
        addMember(l, "WP_MSG_ID_HALL_REQUESTTYPE", get_WP_MSG_ID_HALL_REQUESTTYPE, null, false);
        addMember(l, "WP_MSG_ID_HALL_RESPONDTYPE", get_WP_MSG_ID_HALL_RESPONDTYPE, null, false);
        addMember(l, "WP_MSG_ID_HALL_HINT_MSG_EX", get_WP_MSG_ID_HALL_HINT_MSG_EX, null, false);
        // The Lua member WP_MSG_ID_HALL_CUTUSER_RETURN yields 51 (0x33).
        addMember(l, "WP_MSG_ID_HALL_CUTUSER_RETURN", get_WP_MSG_ID_HALL_CUTUSER_RETURN, null, false);
        addMember(l, "WP_MSG_ID_HALL_USERCOMEINROOM", get_WP_MSG_ID_HALL_USERCOMEINROOM, null, false);
        addMember(l, "WP_MSG_ID_HALL_WATCHERCOMEIN", get_WP_MSG_ID_HALL_WATCHERCOMEIN, null, false);
        // The Lua member WP_MSG_ID_HALL_USERLEFTROOM yields 54 (0x36).
        addMember(l, "WP_MSG_ID_HALL_USERLEFTROOM", get_WP_MSG_ID_HALL_USERLEFTROOM, null, false);
        addMember(l, "WP_MSG_ID_HALL_USERLEFT", get_WP_MSG_ID_HALL_USERLEFT, null, false);
        addMember(l, "WP_MSG_ID_HALL_COMEIN_ROOM", get_WP_MSG_ID_HALL_COMEIN_ROOM, null, false);
        addMember(l, "WP_MSG_ID_HALL_COMEIN_ROOM_PSW", get_WP_MSG_ID_HALL_COMEIN_ROOM_PSW, null, false);
        // The Lua member WP_MSG_ID_HALL_COMEINWATCHER yields 58 (0x3A).
        addMember(l, "WP_MSG_ID_HALL_COMEINWATCHER", get_WP_MSG_ID_HALL_COMEINWATCHER, null, false);
        addMember(l, "WP_MSG_ID_HALL_COMEINWATCHER_PSW", get_WP_MSG_ID_HALL_COMEINWATCHER_PSW, null, false);
        addMember(l, "WP_MSG_ID_HALL_ROOMMASTER", get_WP_MSG_ID_HALL_ROOMMASTER, null, false);
        addMember(l, "WP_MSG_ID_HALL_COMEINROOM_FAIL", get_WP_MSG_ID_HALL_COMEINROOM_FAIL, null, false);
        // The Lua member WP_MSG_ID_HALL_ROOM_LEFT yields 62 (0x3E).
        addMember(l, "WP_MSG_ID_HALL_ROOM_LEFT", get_WP_MSG_ID_HALL_ROOM_LEFT, null, false);
        addMember(l, "WP_MSG_ID_HALL_YOULEFTROOM", get_WP_MSG_ID_HALL_YOULEFTROOM, null, false);
        addMember(l, "WP_MSG_ID_HALL_YOULEFTROOM_SCORE", get_WP_MSG_ID_HALL_YOULEFTROOM_SCORE, null, false);
        addMember(l, "WP_MSG_ID_HALL_CONFIG29", get_WP_MSG_ID_HALL_CONFIG29, null, false);
        addMember(l, "WP_MSG_ID_HALL_HINT_MSG", get_WP_MSG_ID_HALL_HINT_MSG, null, false);
        // The Lua member WP_MSG_ID_HALL_COMEINROOM_FAIL21 yields 67 (0x43).
        addMember(l, "WP_MSG_ID_HALL_COMEINROOM_FAIL21", get_WP_MSG_ID_HALL_COMEINROOM_FAIL21, null, false);
        addMember(l, "WP_MSG_ID_HALL_USERCUT", get_WP_MSG_ID_HALL_USERCUT, null, false);
        addMember(l, "WP_MSG_ID_HALL_CUTUSERLOGIN", get_WP_MSG_ID_HALL_CUTUSERLOGIN, null, false);
        // The Lua member WP_MSG_ID_HALL_USERINVITE yields 70 (0x46).
        addMember(l, "WP_MSG_ID_HALL_USERINVITE", get_WP_MSG_ID_HALL_USERINVITE, null, false);
        addMember(l, "WP_MSG_ID_HALL_KICKUSER", get_WP_MSG_ID_HALL_KICKUSER, null, false);
        addMember(l, "WP_MSG_ID_HALL_SELF_COMEIN_ROOM", get_WP_MSG_ID_HALL_SELF_COMEIN_ROOM, null, false);
        addMember(l, "WP_MSG_ID_HALL_ROOMINFO_REQ", get_WP_MSG_ID_HALL_ROOMINFO_REQ, null, false);
        // The Lua member WP_MSG_ID_HALL_USERINFO_RESP yields 74 (0x4A).
        addMember(l, "WP_MSG_ID_HALL_USERINFO_RESP", get_WP_MSG_ID_HALL_USERINFO_RESP, null, false);
        addMember(l, "WP_MSG_ID_HALL_TABLE_RESP", get_WP_MSG_ID_HALL_TABLE_RESP, null, false);
        addMember(l, "WP_MSG_ID_HALL_WATCHERUSER_RESP", get_WP_MSG_ID_HALL_WATCHERUSER_RESP, null, false);
        addMember(l, "WP_MSG_ID_HALL_LOCKTABLE_RESP", get_WP_MSG_ID_HALL_LOCKTABLE_RESP, null, false);
        // The Lua member WP_MSG_ID_HALL_SPECIAL_LEFTROOM yields 78 (0x4E).
        addMember(l, "WP_MSG_ID_HALL_SPECIAL_LEFTROOM", get_WP_MSG_ID_HALL_SPECIAL_LEFTROOM, null, false);
        addMember(l, "WP_MSG_ID_SERVERLIST_EX_RET", get_WP_MSG_ID_SERVERLIST_EX_RET, null, false);
        addMember(l, "WP_MSG_ID_HALL_UPDATEEMONEY", get_WP_MSG_ID_HALL_UPDATEEMONEY, null, false);
        addMember(l, "WP_MSG_ID_HALL_UPDATE_EXPERIENCE", get_WP_MSG_ID_HALL_UPDATE_EXPERIENCE, null, false);
        // The Lua member WP_MSG_ID_HALL_ROOM_IAMREADY yields 82 (0x52).
        addMember(l, "WP_MSG_ID_HALL_ROOM_IAMREADY", get_WP_MSG_ID_HALL_ROOM_IAMREADY, null, false);
        addMember(l, "WP_MSG_ID_HALL_USERREADY", get_WP_MSG_ID_HALL_USERREADY, null, false);
        addMember(l, "WP_MSG_ID_HALL_GAMEBEGIN", get_WP_MSG_ID_HALL_GAMEBEGIN, null, false);
        addMember(l, "WP_MSG_ID_HALL_GAMEEND", get_WP_MSG_ID_HALL_GAMEEND, null, false);
        addMember(l, "WP_MSG_ID_ROOM_USERCHAT", get_WP_MSG_ID_ROOM_USERCHAT, null, false);
        // The Lua member WP_MSG_ID_PRIVATE_CHAT yields 87 (0x57).
        addMember(l, "WP_MSG_ID_PRIVATE_CHAT", get_WP_MSG_ID_PRIVATE_CHAT, null, false);
        addMember(l, "WP_MSG_ID_HALL_REQUEST_USERMONEY", get_WP_MSG_ID_HALL_REQUEST_USERMONEY, null, false);
        addMember(l, "WP_MSG_ID_HALL_RESP_USERMONEY", get_WP_MSG_ID_HALL_RESP_USERMONEY, null, false);
        addMember(l, "WP_MSG_ID_HALL_TABLEUSER", get_WP_MSG_ID_HALL_TABLEUSER, null, false);
        // The Lua member WP_MSG_ID_HALL_FINDSEAT yields 91 (0x5B).
        addMember(l, "WP_MSG_ID_HALL_FINDSEAT", get_WP_MSG_ID_HALL_FINDSEAT, null, false);
        addMember(l, "WP_MSG_ID_HALL_FINDSEAT_RES", get_WP_MSG_ID_HALL_FINDSEAT_RES, null, false);
        addMember(l, "WP_MSG_ID_HALL_TABLEUSER_EX", get_WP_MSG_ID_HALL_TABLEUSER_EX, null, false);
        // The Lua member WP_MSG_ID_HALL_USERCOMEINROOM_EX yields 94 (0x5E).
        addMember(l, "WP_MSG_ID_HALL_USERCOMEINROOM_EX", get_WP_MSG_ID_HALL_USERCOMEINROOM_EX, null, false);
        addMember(l, "WP_MSG_ID_HALL_WATCHERCOMEIN_EX", get_WP_MSG_ID_HALL_WATCHERCOMEIN_EX, null, false);
        addMember(l, "WP_MSG_ID_BANK_DRAW_MONEY_MSG", get_WP_MSG_ID_BANK_DRAW_MONEY_MSG, null, false);
        addMember(l, "WP_MSG_ID_BANK_DRAW_MONEY_RESULT", get_WP_MSG_ID_BANK_DRAW_MONEY_RESULT, null, false);
        // The Lua member WP_MSG_ID_BANK_SAVE_MONEY_MSG yields 98 (0x62).
        addMember(l, "WP_MSG_ID_BANK_SAVE_MONEY_MSG", get_WP_MSG_ID_BANK_SAVE_MONEY_MSG, null, false);
        addMember(l, "WP_MSG_ID_BANK_SAVE_MONEY_RESULT", get_WP_MSG_ID_BANK_SAVE_MONEY_RESULT, null, false);
        addMember(l, "WP_MSG_ID_BANK_CHANGE_PSW_MSG", get_WP_MSG_ID_BANK_CHANGE_PSW_MSG, null, false);
        addMember(l, "WP_MSG_ID_BANK_CHANGE_PSW_RESULT", get_WP_MSG_ID_BANK_CHANGE_PSW_RESULT, null, false);
        // The Lua member WP_MSG_ID_GETUSER_COMMONINFO yields 102 (0x66).
        addMember(l, "WP_MSG_ID_GETUSER_COMMONINFO", get_WP_MSG_ID_GETUSER_COMMONINFO, null, false);
        addMember(l, "WP_MSG_ID_USER_COMMONINFO_RES", get_WP_MSG_ID_USER_COMMONINFO_RES, null, false);
        addMember(l, "WP_MSG_ID_GET_GAMECUSTOMERINFO", get_WP_MSG_ID_GET_GAMECUSTOMERINFO, null, false);
        addMember(l, "WP_MSG_ID_GAMECUSTOMERINFO_RES", get_WP_MSG_ID_GAMECUSTOMERINFO_RES, null, false);
        addMember(l, "WP_MSG_ID_BROADCAST_MESSAGE", get_WP_MSG_ID_BROADCAST_MESSAGE, null, false);
        // The Lua member WP_MSG_ID_BROADCASTEX_MESSAGE yields 107 (0x6B).
        addMember(l, "WP_MSG_ID_BROADCASTEX_MESSAGE", get_WP_MSG_ID_BROADCASTEX_MESSAGE, null, false);
        addMember(l, "WP_MSG_ID_NOTICE_REQ", get_WP_MSG_ID_NOTICE_REQ, null, false);
        addMember(l, "WP_MSG_ID_NOTICE_RESP", get_WP_MSG_ID_NOTICE_RESP, null, false);
        addMember(l, "WP_MSG_ID_PSWCHANGE_REQ", get_WP_MSG_ID_PSWCHANGE_REQ, null, false);
        // The Lua member WP_MSG_ID_PSWCHANGE_RESP yields 111 (0x6F).
        addMember(l, "WP_MSG_ID_PSWCHANGE_RESP", get_WP_MSG_ID_PSWCHANGE_RESP, null, false);
        addMember(l, "WP_MSG_ID_MODIFY_INFO", get_WP_MSG_ID_MODIFY_INFO, null, false);
        addMember(l, "WP_MSG_ID_MODIFY_INFO_RES", get_WP_MSG_ID_MODIFY_INFO_RES, null, false);
        addMember(l, "WP_MSG_ID_PROXY_MESSAGE", get_WP_MSG_ID_PROXY_MESSAGE, null, false);
        // The Lua member WP_MSG_ID_GETCHECKCODE yields 115 (0x73).
        addMember(l, "WP_MSG_ID_GETCHECKCODE", get_WP_MSG_ID_GETCHECKCODE, null, false);
        addMember(l, "WP_MSG_ID_GETCHECKCODE_RES", get_WP_MSG_ID_GETCHECKCODE_RES, null, false);
        addMember(l, "WP_MSG_ID_GETNEWPASSWORD", get_WP_MSG_ID_GETNEWPASSWORD, null, false);
        // The Lua member WP_MSG_ID_GETNEWPASSWORD_RES yields 118 (0x76).
        addMember(l, "WP_MSG_ID_GETNEWPASSWORD_RES", get_WP_MSG_ID_GETNEWPASSWORD_RES, null, false);
        addMember(l, "WP_MSG_ID_HALL_PORPERTYEX", get_WP_MSG_ID_HALL_PORPERTYEX, null, false);
        addMember(l, "WP_MSG_ID_HALL_FINDSEATEX", get_WP_MSG_ID_HALL_FINDSEATEX, null, false);
        addMember(l, "WP_MSG_ID_GET_BINDINFO", get_WP_MSG_ID_GET_BINDINFO, null, false);
        // The Lua member WP_MSG_ID_HALL_SET_BONUS_POOL yields 122 (0x7A).
        addMember(l, "WP_MSG_ID_HALL_SET_BONUS_POOL", get_WP_MSG_ID_HALL_SET_BONUS_POOL, null, false);
        addMember(l, "WP_MSG_ID_HALL_UPDATE_BONUS_POOL", get_WP_MSG_ID_HALL_UPDATE_BONUS_POOL, null, false);
        addMember(l, "WP_MSG_ID_HALL_UPDATESPECIAL", get_WP_MSG_ID_HALL_UPDATESPECIAL, null, false);
        addMember(l, "WP_MSG_ID_GET_EXTRAINFO", get_WP_MSG_ID_GET_EXTRAINFO, null, false);
        // The Lua member WP_MSG_ID_RESP_EXTRAINFO yields 126 (0x7E).
        addMember(l, "WP_MSG_ID_RESP_EXTRAINFO", get_WP_MSG_ID_RESP_EXTRAINFO, null, false);
        addMember(l, "WP_MSG_ID_ROOM_BASEMONEY", get_WP_MSG_ID_ROOM_BASEMONEY, null, false);
        addMember(l, "WP_MSG_ID_GAMEFEE", get_WP_MSG_ID_GAMEFEE, null, false);
        addMember(l, "WP_MSG_ID_ONLINEFEE", get_WP_MSG_ID_ONLINEFEE, null, false);
        // The Lua member WP_MSG_ID_SCORELIMIT_LIST yields 130 (0x82).
        addMember(l, "WP_MSG_ID_SCORELIMIT_LIST", get_WP_MSG_ID_SCORELIMIT_LIST, null, false);
        addMember(l, "WP_MSG_ID_REQ_GAMEUSER_NUM", get_WP_MSG_ID_REQ_GAMEUSER_NUM, null, false);
        addMember(l, "WP_MSG_ID_RESP_GAMEUSER_NUM", get_WP_MSG_ID_RESP_GAMEUSER_NUM, null, false);
        addMember(l, "WP_MSG_ID_MATCH_RANK_REQ", get_WP_MSG_ID_MATCH_RANK_REQ, null, false);
        // The Lua member WP_MSG_ID_MATCH_RANK_LIST yields 134 (0x86).
        addMember(l, "WP_MSG_ID_MATCH_RANK_LIST", get_WP_MSG_ID_MATCH_RANK_LIST, null, false);
        addMember(l, "WP_MSG_ID_CHANGEPSW", get_WP_MSG_ID_CHANGEPSW, null, false);
        addMember(l, "WP_MSG_ID_CHANGEPSW_RES", get_WP_MSG_ID_CHANGEPSW_RES, null, false);
        addMember(l, "WP_MSG_ID_MAIL_REQ", get_WP_MSG_ID_MAIL_REQ, null, false);
        // The Lua member WP_MSG_ID_MAIL_RESP yields 138 (0x8A).
        addMember(l, "WP_MSG_ID_MAIL_RESP", get_WP_MSG_ID_MAIL_RESP, null, false);
        addMember(l, "WP_MSG_ID_REQ_PICTURE", get_WP_MSG_ID_REQ_PICTURE, null, false);
        addMember(l, "WP_MSG_ID_RESP_PICTURE", get_WP_MSG_ID_RESP_PICTURE, null, false);
        // The Lua member WP_MSG_ID_GS_USERS_REQ yields 141 (0x8D).
        addMember(l, "WP_MSG_ID_GS_USERS_REQ", get_WP_MSG_ID_GS_USERS_REQ, null, false);
        addMember(l, "WP_MSG_ID_GS_USERS_RESP", get_WP_MSG_ID_GS_USERS_RESP, null, false);
        addMember(l, "WP_MSG_ID_SERVER_CUT", get_WP_MSG_ID_SERVER_CUT, null, false);
        addMember(l, "WP_MSG_ID_HEART_RATE", get_WP_MSG_ID_HEART_RATE, null, false);
        addMember(l, "WP_MSG_ID_CLIENT_ROOM_INDEX", get_WP_MSG_ID_CLIENT_ROOM_INDEX, null, false);
        // The Lua member WP_MSG_ID_UPDATE_ROOMSTATE yields 147 (0x93).
        addMember(l, "WP_MSG_ID_UPDATE_ROOMSTATE", get_WP_MSG_ID_UPDATE_ROOMSTATE, null, false);
        addMember(l, "WP_MSG_ID_HALL_GSLOGINMSG", get_WP_MSG_ID_HALL_GSLOGINMSG, null, false);
        addMember(l, "WP_MSG_ID_USERDATA_EX_REQ", get_WP_MSG_ID_USERDATA_EX_REQ, null, false);
        addMember(l, "WP_MSG_ID_USERDATA_EX_RESP", get_WP_MSG_ID_USERDATA_EX_RESP, null, false);
        addMember(l, "WP_MSG_ID_CHANGE_LOGO_REQ", get_WP_MSG_ID_CHANGE_LOGO_REQ, null, false);
        // The Lua member WP_MSG_ID_CHANGE_LOGO_RESP yields 154 (0x9A).
        addMember(l, "WP_MSG_ID_CHANGE_LOGO_RESP", get_WP_MSG_ID_CHANGE_LOGO_RESP, null, false);
        addMember(l, "WP_MSG_ID_PERFECT_AWARDINFO_REQ", get_WP_MSG_ID_PERFECT_AWARDINFO_REQ, null, false);
        addMember(l, "WP_MSG_ID_PERFECT_AWARDINFO_RESP", get_WP_MSG_ID_PERFECT_AWARDINFO_RESP, null, false);
        // The Lua member WP_MSG_ID_MATCH_SERVER_LIST_REQ yields 157 (0x9D).
        addMember(l, "WP_MSG_ID_MATCH_SERVER_LIST_REQ", get_WP_MSG_ID_MATCH_SERVER_LIST_REQ, null, false);
        addMember(l, "WP_MSG_ID_HEART_RATE_EX", get_WP_MSG_ID_HEART_RATE_EX, null, false);
        addMember(l, "WP_MSG_ID_BROADCASTEXTRA_MESSAGE", get_WP_MSG_ID_BROADCASTEXTRA_MESSAGE, null, false);
        addMember(l, "WP_MSG_ID_REQ_LOGINPRISEINFO", get_WP_MSG_ID_REQ_LOGINPRISEINFO, null, false);
        // The Lua member WP_MSG_ID_RESP_LOGINPRISEINFO yields 161 (0xA1).
        addMember(l, "WP_MSG_ID_RESP_LOGINPRISEINFO", get_WP_MSG_ID_RESP_LOGINPRISEINFO, null, false);
        addMember(l, "WP_MSG_ID_GAMEBEGIN_RESP", get_WP_MSG_ID_GAMEBEGIN_RESP, null, false);
        addMember(l, "WP_MSG_ID_CLICKWEALTHBOX", get_WP_MSG_ID_CLICKWEALTHBOX, null, false);
        addMember(l, "WP_MSG_ID_WEALTHBOX_RESP", get_WP_MSG_ID_WEALTHBOX_RESP, null, false);
        addMember(l, "WP_MSG_ID_LUCKYCOIN_CONFIG", get_WP_MSG_ID_LUCKYCOIN_CONFIG, null, false);
        // The Lua member WP_MSG_ID_LUCKY_OPENTIME_LIST yields 166 (0xA6).
        addMember(l, "WP_MSG_ID_LUCKY_OPENTIME_LIST", get_WP_MSG_ID_LUCKY_OPENTIME_LIST, null, false);
        addMember(l, "WP_MSG_ID_LUCKY_TABLEINDEX_LIST", get_WP_MSG_ID_LUCKY_TABLEINDEX_LIST, null, false);
        addMember(l, "WP_MSG_ID_LUCKY_PRISE_LIST", get_WP_MSG_ID_LUCKY_PRISE_LIST, null, false);
        // The Lua member WP_MSG_ID_LUCKY_ORDER_REQ yields 169 (0xA9).
        addMember(l, "WP_MSG_ID_LUCKY_ORDER_REQ", get_WP_MSG_ID_LUCKY_ORDER_REQ, null, false);
        addMember(l, "WP_MSG_ID_LUCKY_ORDER_RES", get_WP_MSG_ID_LUCKY_ORDER_RES, null, false);
        addMember(l, "WP_MSG_ID_LUCKY_BUY_RESP", get_WP_MSG_ID_LUCKY_BUY_RESP, null, false);
        addMember(l, "WP_MSG_ID_LUCKY_SET_AUTOBUY_REQ", get_WP_MSG_ID_LUCKY_SET_AUTOBUY_REQ, null, false);
        // The Lua member WP_MSG_ID_LUCKY_SET_AUTOBUY_RESP yields 173 (0xAD).
        addMember(l, "WP_MSG_ID_LUCKY_SET_AUTOBUY_RESP", get_WP_MSG_ID_LUCKY_SET_AUTOBUY_RESP, null, false);
        addMember(l, "WP_MSG_ID_LUCKY_USER_STATUS", get_WP_MSG_ID_LUCKY_USER_STATUS, null, false);
        addMember(l, "WP_MSG_ID_LUCKY_EXCHANGEPRISE_RES", get_WP_MSG_ID_LUCKY_EXCHANGEPRISE_RES, null, false);
        addMember(l, "WP_MSG_ID_LUCKY_ISOPEN", get_WP_MSG_ID_LUCKY_ISOPEN, null, false);
        addMember(l, "WP_MSG_ID_ITEM_CONFIG_INFO", get_WP_MSG_ID_ITEM_CONFIG_INFO, null, false);
        // The Lua member WP_MSG_ID_ITEMEFFECT_CONFIG_INFO yields 178 (0xB2).
        addMember(l, "WP_MSG_ID_ITEMEFFECT_CONFIG_INFO", get_WP_MSG_ID_ITEMEFFECT_CONFIG_INFO, null, false);
        addMember(l, "WP_MSG_ID_USER_ITEM_REQ", get_WP_MSG_ID_USER_ITEM_REQ, null, false);
        addMember(l, "WP_MSG_ID_USER_ITEM_RESP", get_WP_MSG_ID_USER_ITEM_RESP, null, false);
        // The Lua member WP_MSG_ID_USER_EFFECT_LIST yields 181 (0xB5).
        addMember(l, "WP_MSG_ID_USER_EFFECT_LIST", get_WP_MSG_ID_USER_EFFECT_LIST, null, false);
        addMember(l, "WP_MSG_ID_USE_ITEM_REQ", get_WP_MSG_ID_USE_ITEM_REQ, null, false);
        addMember(l, "WP_MSG_ID_USE_ITEM_RESP", get_WP_MSG_ID_USE_ITEM_RESP, null, false);
        addMember(l, "WP_MSG_ID_SAY_ICON_REQ", get_WP_MSG_ID_SAY_ICON_REQ, null, false);
        // The Lua member WP_MSG_ID_SAY_ICON_RESP yields 185 (0xB9).
        addMember(l, "WP_MSG_ID_SAY_ICON_RESP", get_WP_MSG_ID_SAY_ICON_RESP, null, false);
        addMember(l, "WP_MSG_ID_SAY_ICON", get_WP_MSG_ID_SAY_ICON, null, false);
        addMember(l, "WP_MSG_ID_ITEM_KICK_USER_REQ", get_WP_MSG_ID_ITEM_KICK_USER_REQ, null, false);
        // The Lua member WP_MSG_ID_ITEM_KICK_USER_RESP yields 188 (0xBC).
        addMember(l, "WP_MSG_ID_ITEM_KICK_USER_RESP", get_WP_MSG_ID_ITEM_KICK_USER_RESP, null, false);
        addMember(l, "WP_MSG_ID_ITEM_ACTION_RESP", get_WP_MSG_ID_ITEM_ACTION_RESP, null, false);
        addMember(l, "WP_MSG_ID_HALL_USERLEFTROOM_EX", get_WP_MSG_ID_HALL_USERLEFTROOM_EX, null, false);
        addMember(l, "WP_MSG_ID_SERVER_TIME", get_WP_MSG_ID_SERVER_TIME, null, false);
        addMember(l, "WP_MSG_ID_SERVER_TIME_RESP", get_WP_MSG_ID_SERVER_TIME_RESP, null, false);
        // The Lua member WP_MSG_ID_USER_EFFECT_LIST_REQ yields 193 (0xC1).
        addMember(l, "WP_MSG_ID_USER_EFFECT_LIST_REQ", get_WP_MSG_ID_USER_EFFECT_LIST_REQ, null, false);
        addMember(l, "WP_MSG_ID_USE_ITEM_STR_REQ", get_WP_MSG_ID_USE_ITEM_STR_REQ, null, false);
        addMember(l, "WP_MSG_ID_TABLE_SETTING_LIST", get_WP_MSG_ID_TABLE_SETTING_LIST, null, false);
        // The Lua member WP_MSG_ID_TABLE_RANGE_NAME_LIST yields 143. It is registered in WpMsgs
        // declaration order, between members that yield 195 and 196.
        addMember(l, "WP_MSG_ID_TABLE_RANGE_NAME_LIST", get_WP_MSG_ID_TABLE_RANGE_NAME_LIST, null, false);
        addMember(l, "WP_MSG_ID_TABLELOCK_CONFIG", get_WP_MSG_ID_TABLELOCK_CONFIG, null, false);
        addMember(l, "WP_MSG_ID_VIP_LEVEL_LIST", get_WP_MSG_ID_VIP_LEVEL_LIST, null, false);
        // The Lua member WP_MSG_ID_HALL_ALLOWWATCHER yields 198 (0xC6).
        addMember(l, "WP_MSG_ID_HALL_ALLOWWATCHER", get_WP_MSG_ID_HALL_ALLOWWATCHER, null, false);
        addMember(l, "WP_MSG_ID_CLIENT_TRIGGER", get_WP_MSG_ID_CLIENT_TRIGGER, null, false);
        addMember(l, "WP_MSG_ID_ACTIVITYEX_REQ", get_WP_MSG_ID_ACTIVITYEX_REQ, null, false);
        addMember(l, "WP_MSG_ID_ACTIVITY_REQ", get_WP_MSG_ID_ACTIVITY_REQ, null, false);
        // The Lua member WP_MSG_ID_ACTIVITY_RESP yields 205 (0xCD).
        addMember(l, "WP_MSG_ID_ACTIVITY_RESP", get_WP_MSG_ID_ACTIVITY_RESP, null, false);
        addMember(l, "WP_MSG_ID_TASK_SINGLE_REQ", get_WP_MSG_ID_TASK_SINGLE_REQ, null, false);
        addMember(l, "WP_MSG_ID_TASK_SINGLE_RESP", get_WP_MSG_ID_TASK_SINGLE_RESP, null, false);
        addMember(l, "WP_MSG_ID_TASK_ANTETYPE_REQ", get_WP_MSG_ID_TASK_ANTETYPE_REQ, null, false);
        // The Lua member WP_MSG_ID_TASK_ANTETYPE_RESP yields 209 (0xD1).
        addMember(l, "WP_MSG_ID_TASK_ANTETYPE_RESP", get_WP_MSG_ID_TASK_ANTETYPE_RESP, null, false);
        addMember(l, "WP_MSG_ID_TASK_PRISEINFO_REQ", get_WP_MSG_ID_TASK_PRISEINFO_REQ, null, false);
        addMember(l, "WP_MSG_ID_TASK_PRISEINFO_RESP", get_WP_MSG_ID_TASK_PRISEINFO_RESP, null, false);
        addMember(l, "WP_MSG_ID_TASK_USERINFO_REQ", get_WP_MSG_ID_TASK_USERINFO_REQ, null, false);
        // The Lua member WP_MSG_ID_TASK_USERINFO_RESP yields 213 (0xD5).
        addMember(l, "WP_MSG_ID_TASK_USERINFO_RESP", get_WP_MSG_ID_TASK_USERINFO_RESP, null, false);
        addMember(l, "WP_MSG_ID_TASK_NOTICE_STATE", get_WP_MSG_ID_TASK_NOTICE_STATE, null, false);
        addMember(l, "WP_MSG_ID_LUCKY_TABLEFACTOR_LIST", get_WP_MSG_ID_LUCKY_TABLEFACTOR_LIST, null, false);
        addMember(l, "WP_MSG_ID_TASK_FETCHPRISE_RESP", get_WP_MSG_ID_TASK_FETCHPRISE_RESP, null, false);
        addMember(l, "WP_MSG_ID_TASK_REWARD_REQ", get_WP_MSG_ID_TASK_REWARD_REQ, null, false);
        // The Lua member WP_MSG_ID_TASK_REWARD_RESP yields 218 (0xDA).
        addMember(l, "WP_MSG_ID_TASK_REWARD_RESP", get_WP_MSG_ID_TASK_REWARD_RESP, null, false);
        addMember(l, "WP_MSG_ID_TASK_INFOEX_RESP", get_WP_MSG_ID_TASK_INFOEX_RESP, null, false);
        addMember(l, "WP_MSG_ID_LUCKYCOIN_CONFIG_2", get_WP_MSG_ID_LUCKYCOIN_CONFIG_2, null, false);
        // The Lua member WP_MSG_ID_TASK_REWARD_UPDATE yields 221 (0xDD).
        addMember(l, "WP_MSG_ID_TASK_REWARD_UPDATE", get_WP_MSG_ID_TASK_REWARD_UPDATE, null, false);
        addMember(l, "WP_MSG_ID_TASK_REWARD_ICONURL", get_WP_MSG_ID_TASK_REWARD_ICONURL, null, false);
        addMember(l, "WP_MSG_ID_HALL_QUEUE_JION", get_WP_MSG_ID_HALL_QUEUE_JION, null, false);
        addMember(l, "WP_MSG_ID_HALL_QUEUE_JOIN_RESP", get_WP_MSG_ID_HALL_QUEUE_JOIN_RESP, null, false);
        // The Lua member WP_MSG_ID_HALL_QUEUE_INFO yields 226 (0xE2).
        addMember(l, "WP_MSG_ID_HALL_QUEUE_INFO", get_WP_MSG_ID_HALL_QUEUE_INFO, null, false);
        addMember(l, "WP_MSG_ID_HALL_QUEUE_CONFIRM_REQ", get_WP_MSG_ID_HALL_QUEUE_CONFIRM_REQ, null, false);
        addMember(l, "WP_MSG_ID_HALL_QUEUE_CONFIRM", get_WP_MSG_ID_HALL_QUEUE_CONFIRM, null, false);
        addMember(l, "WP_MSG_ID_ENTER_FINAL_MATCH", get_WP_MSG_ID_ENTER_FINAL_MATCH, null, false);
        // The Lua member WP_MSG_ID_CONFIGVERSION_REQ yields 230 (0xE6).
        addMember(l, "WP_MSG_ID_CONFIGVERSION_REQ", get_WP_MSG_ID_CONFIGVERSION_REQ, null, false);
        addMember(l, "WP_MSG_ID_HALL_HINT_MSG_EX_CONFIRM", get_WP_MSG_ID_HALL_HINT_MSG_EX_CONFIRM, null, false);
        addMember(l, "WP_MSG_ID_PROP_CONFIG_REQ", get_WP_MSG_ID_PROP_CONFIG_REQ, null, false);
        addMember(l, "WP_MSG_ID_SHOP_CONFIG_INFO", get_WP_MSG_ID_SHOP_CONFIG_INFO, null, false);
        // The Lua member WP_MSG_ID_VIP_CONFIG_REQ yields 236 (0xEC).
        addMember(l, "WP_MSG_ID_VIP_CONFIG_REQ", get_WP_MSG_ID_VIP_CONFIG_REQ, null, false);
        addMember(l, "WP_MSG_ID_VIP_CONFIG_CLASSRIGHT_INFO", get_WP_MSG_ID_VIP_CONFIG_CLASSRIGHT_INFO, null, false);
        addMember(l, "WP_MSG_ID_VIP_CONFIG_RIGHT_INFO", get_WP_MSG_ID_VIP_CONFIG_RIGHT_INFO, null, false);
        addMember(l, "WP_MSG_ID_VIP_CONFIG_CARD_INFO", get_WP_MSG_ID_VIP_CONFIG_CARD_INFO, null, false);
        addMember(l, "WP_MSG_ID_SHOP_BUY_REQ", get_WP_MSG_ID_SHOP_BUY_REQ, null, false);
        // The Lua member WP_MSG_ID_SHOP_BUY_RESP yields 241 (0xF1).
        addMember(l, "WP_MSG_ID_SHOP_BUY_RESP", get_WP_MSG_ID_SHOP_BUY_RESP, null, false);
        addMember(l, "WP_MSG_ID_GS_HALL_FIND_SEAT_REQ", get_WP_MSG_ID_GS_HALL_FIND_SEAT_REQ, null, false);
        addMember(l, "WP_MSG_ID_GS_HALL_FIND_SEAT_RESP", get_WP_MSG_ID_GS_HALL_FIND_SEAT_RESP, null, false);
        addMember(l, "WP_MSG_ID_MSG_JSON_NEW_MATCH_INFO", get_WP_MSG_ID_MSG_JSON_NEW_MATCH_INFO, null, false);
        // The Lua member WP_MSG_ID_GS_HALL_NEW_MATCH_INFO_RESP yields 245 (0xF5).
        addMember(l, "WP_MSG_ID_GS_HALL_NEW_MATCH_INFO_RESP", get_WP_MSG_ID_GS_HALL_NEW_MATCH_INFO_RESP, null, false);
        addMember(l, "WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_REQ", get_WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_REQ, null, false);
        addMember(l, "WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_RESP", get_WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_RESP, null, false);
        // The Lua member WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_REQ yields 249 (0xF9).
        addMember(l, "WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_REQ", get_WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_REQ, null, false);
        addMember(l, "WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_RESP", get_WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_RESP, null, false);
        addMember(l, "WP_MSG_ID_VIP_MODIFY_NICKNAME_REQ", get_WP_MSG_ID_VIP_MODIFY_NICKNAME_REQ, null, false);
        addMember(l, "WP_MSG_ID_VIP_MODIFY_NICKNAME_RESP", get_WP_MSG_ID_VIP_MODIFY_NICKNAME_RESP, null, false);
        // The Lua member WP_MSG_ID_USER_DASHIFENG_UPDATE yields 253 (0xFD).
        addMember(l, "WP_MSG_ID_USER_DASHIFENG_UPDATE", get_WP_MSG_ID_USER_DASHIFENG_UPDATE, null, false);
        addMember(l, "WP_MSG_ID_SHOP_BUY_WITH_STR_REQ", get_WP_MSG_ID_SHOP_BUY_WITH_STR_REQ, null, false);
        // The Lua member WP_MSG_ID_GS_MSG_JSON_RESP yields 233. With the next line, it fills the
        // values between 232 and 235 that the earlier registrations skip.
        addMember(l, "WP_MSG_ID_GS_MSG_JSON_RESP", get_WP_MSG_ID_GS_MSG_JSON_RESP, null, false);
        // The last member added, which yields 234. Any new constant needs both a getter and an
        // addMember line before createTypeMetatable, or Lua cannot read it.
        addMember(l, "WP_MSG_ID_GS_MSG_JSON_REQ", get_WP_MSG_ID_GS_MSG_JSON_REQ, null, false);
        // This step must come after every addMember, because it completes the table that
        // getTypeTable opened. It attaches constructor, so that Lua can build a WpMsgs instance,
        // and links the table to the WpMsgs type.
        createTypeMetatable(l, constructor, typeof(WpMsgs));
    }
}
