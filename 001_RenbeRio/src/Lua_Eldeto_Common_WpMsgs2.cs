/*
 * Publishes the WpMsgs2 constants to Lua through SLua as a read-only table. Each constant has a
 * static getter that pushes true as a success flag, then the constant, and returns 2, the number
 * of Lua results. Any exception is passed to SLua's error instead of escaping the native callback.
 * reg has to run on a Lua state before scripts can read the table. It opens the type table under
 * the Lua name sc_WpMsgs2, binds each getter by name, and ends with createTypeMetatable. The
 * values are inlined into the getters when this file compiles.
 */
using System;
using SLua;

/// <summary>
/// Preserve stops Unity's managed code stripping from removing the class. Its getters are
/// referenced only as function pointers handed to Lua in reg.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_WpMsgs2 : LuaObject
{
	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native Lua code, which ahead-of-time
	/// builds need for every LuaCSFunction passed out of managed code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int constructor(IntPtr l)
	{
		try
		{
			// WpMsgs2 has only constants, so this object holds no data. Lua still gets a usable
			// instance, but the constants are read from the type table, because reg registers them
			// with the static flag.
			Eldeto.Common.WpMsgs2 o = new Eldeto.Common.WpMsgs2();
			// The leading true is the success flag. The new object follows as the second result,
			// so the method returns 2.
			pushValue(l, true);
			pushValue(l, o);
			return 2;
		}
		catch (Exception e)
		{
			// error turns the exception into Lua-side error results and returns how many values it
			// pushed. This is the only path that does not return 2.
			return error(l, e);
		}
	}

	/// <summary>
	/// Like every getter below, this one reads no Lua arguments, pushes true and then one constant,
	/// and returns 2; only the constant differs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_MAINSERVER_MSG(IntPtr l)
	{
		// The try/catch makes any exception in the pushes come back as a Lua error result instead
		// of unwinding through the native Lua call.
		try
		{
			pushValue(l, true);
			// Pushes 3. WPS_SERVER_MSG2 and WP_MSG_ID_RANK_GRADE_RESP hold 3 too, so a script
			// comparing raw numbers cannot tell these three apart.
			pushValue(l, Eldeto.Common.WpMsgs2.MAINSERVER_MSG);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WPS_SERVER_MSG2(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Also 3, like MAINSERVER_MSG, so a script branching on the value takes the same path
			// for either name.
			pushValue(l, Eldeto.Common.WpMsgs2.WPS_SERVER_MSG2);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RANK_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 1, the lowest ID. The byte is handed to Lua as a plain number, so comparisons
			// there are numeric.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RANK_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RANK_TREASURE_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 2, the value directly after RANK_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RANK_TREASURE_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RANK_GRADE_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 3, the only message ID that shares its number with the two server constants.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RANK_GRADE_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SAFEBOX_RESETPSW_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 8. The safebox IDs run from 8 to 15 as four request/response pairs, each
			// response one above its request.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SAFEBOX_RESETPSW_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SAFEBOX_RESETPSW_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 9, the response partner of SAFEBOX_RESETPSW_REQ at 8.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SAFEBOX_RESETPSW_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SAFEBOX_STATE_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 10. Its response at 11 comes from the next getter.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SAFEBOX_STATE_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SAFEBOX_STATE_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 11, one above SAFEBOX_STATE_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SAFEBOX_STATE_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SAFEBOX_PSW_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 12, the third safebox request. Its response is 13.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SAFEBOX_PSW_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SAFEBOX_PSW_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 13, one above SAFEBOX_PSW_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SAFEBOX_PSW_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SAFEBOX_MONEY_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 14, the last safebox request.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SAFEBOX_MONEY_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SAFEBOX_MONEY_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 15, which closes the safebox range. No message ID uses 16 to 21.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SAFEBOX_MONEY_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_TASK_RANDOMDESC_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 22, the first of the task IDs, which run from 22 to 25.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_TASK_RANDOMDESC_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_TASK_RANDOMDESC_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 23, one above TASK_RANDOMDESC_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_TASK_RANDOMDESC_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_TASK_RANDOM_RESULT(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 24. This name has no REQ or RESP suffix, and it sits right after the
			// random-description pair.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_TASK_RANDOM_RESULT);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_TASK_ACTICITYSTATE(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 25. The Lua key keeps the spelling ACTICITYSTATE, because reg passes that
			// exact string.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_TASK_ACTICITYSTATE);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_REDPACKET_FETCH_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 26, the first red-packet request. Its response is 27.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_REDPACKET_FETCH_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_REDPACKET_FETCH_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 27, one above REDPACKET_FETCH_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_REDPACKET_FETCH_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_REDPACKET_RANKLIST_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 28. Its response, 29, follows.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_REDPACKET_RANKLIST_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_REDPACKET_RANKLIST_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 29, the last red-packet ID.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_REDPACKET_RANKLIST_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_NOTICE_AD_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 30. The request of this notice group is 47, not 29, so the pair does not
			// follow the usual next-number order.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_NOTICE_AD_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_NOTICE_AD_ClICK(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 31. The key keeps the lowercase l in ClICK, and Lua table keys are
			// case-sensitive, so scripts must spell it the same way.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_NOTICE_AD_ClICK);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_NOTICE_AD_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 47, which is declared next to 30 and 31 rather than near 48.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_NOTICE_AD_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RESETPSW_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 32. Its response is 33.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RESETPSW_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RESETPSW_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 33, one above RESETPSW_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RESETPSW_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_LOGIN_3RDPARTY_MD5(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 34, a single ID with no paired constant in WpMsgs2.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_LOGIN_3RDPARTY_MD5);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GET_LOGIN_INFO_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 35. Its response is 36.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GET_LOGIN_INFO_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GET_LOGIN_INFO_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 36. No message ID uses 37 or 38.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GET_LOGIN_INFO_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_MODIFY_INFO_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 39. Its response is 40.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_MODIFY_INFO_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_MODIFY_INFO_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 40, one above MODIFY_INFO_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_MODIFY_INFO_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_3RD_REG_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 41. WpMsgs2 declares no response for it, and no ID uses 42.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_3RD_REG_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_MODIFY_VIP_NICKNAME_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 43. Its response is 44.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_MODIFY_VIP_NICKNAME_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_MODIFY_VIP_NICKNAME_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 44, one above MODIFY_VIP_NICKNAME_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_MODIFY_VIP_NICKNAME_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_NEW_BIND_MOBILE_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 45. Its response is 46.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_NEW_BIND_MOBILE_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_NEW_BIND_MOBILE_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 46. The next value declared, 80, skips the 48 to 78 IDs, which are declared
			// much later.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_NEW_BIND_MOBILE_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_MOBILE_RESET_PSW_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 80, the start of consecutive request/response pairs that run up to 97.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_MOBILE_RESET_PSW_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_MOBILE_RESET_PSW_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 81, one above MOBILE_RESET_PSW_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_MOBILE_RESET_PSW_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GAME_PERIPHERALINFO_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 82. Its response is 83.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GAME_PERIPHERALINFO_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GAME_PERIPHERALINFO_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 83, one above GAME_PERIPHERALINFO_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GAME_PERIPHERALINFO_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GAME_CHECK_COMMON_VERSION_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 84. Its response is 85.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GAME_CHECK_COMMON_VERSION_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GAME_CHECK_COMMON_VERSION_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 85, one above GAME_CHECK_COMMON_VERSION_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GAME_CHECK_COMMON_VERSION_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GAME_EFFECT_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 86. Its response is 87.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GAME_EFFECT_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GAME_EFFECT_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 87, one above GAME_EFFECT_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GAME_EFFECT_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GET_GAME_EFFECT_CONFIG_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 88. Its response is 89.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GET_GAME_EFFECT_CONFIG_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GET_GAME_EFFECT_CONFIG_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 89, one above GET_GAME_EFFECT_CONFIG_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GET_GAME_EFFECT_CONFIG_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_VERIFICATIONACCOUNT_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 90. Its response is 91.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_VERIFICATIONACCOUNT_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_VERIFICATIONACCOUNT_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 91, one above VERIFICATIONACCOUNT_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_VERIFICATIONACCOUNT_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_REAL_NAME_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 92. Its response is 93.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_REAL_NAME_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_REAL_NAME_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 93, one above REAL_NAME_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_REAL_NAME_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RECORD_USER_INFO_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 94. Its response is 95.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RECORD_USER_INFO_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RECORD_USER_INFO_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 95, one above RECORD_USER_INFO_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RECORD_USER_INFO_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_ENTER_ROOM_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 96. Its response is 97.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_ENTER_ROOM_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_ENTER_ROOM_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 97, the last of the consecutive pairs that start at 80.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_ENTER_ROOM_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_UPDATE_USERNEWVIPINFO_RES(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 104, a single ID whose name ends in RES, not RESP.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_UPDATE_USERNEWVIPINFO_RES);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_MSG_JSON_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 128, above the 127 a signed byte could hold but within byte. Unlike most
			// pairs, this response is one below its request.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_MSG_JSON_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_MSG_JSON_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 129, one above MSG_JSON_RESP.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_MSG_JSON_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_UPDATE_WEALTH(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 134, a single ID with no paired constant.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_UPDATE_WEALTH);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RECORD_USER_INFO_3RDPARTY_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 112, though it is declared after 134. Declaration and registration order do
			// not follow the numbers.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RECORD_USER_INFO_3RDPARTY_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RECORD_USER_INFO_3RDPARTY_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 113, one above RECORD_USER_INFO_3RDPARTY_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RECORD_USER_INFO_3RDPARTY_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_TURNTABLEUSER_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 114. Its response is 115.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_TURNTABLEUSER_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_TURNTABLEUSER_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 115, one above TURNTABLEUSER_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_TURNTABLEUSER_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_TURNTABLEDESC_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 116. Its response is 117.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_TURNTABLEDESC_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_TURNTABLEDESC_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 117, one above TURNTABLEDESC_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_TURNTABLEDESC_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_TURNTABLEDESCEX_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 120. WpMsgs2 declares no matching DESCEX request.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_TURNTABLEDESCEX_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_MS_US_MSG_GOLDINGOTS_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 101, the first ID with the MS_US prefix. Its response is 103, two above.
			pushValue(l, Eldeto.Common.WpMsgs2.MS_US_MSG_GOLDINGOTS_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_MS_US_MSG_GOLDINGOTS_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 103. No ID uses 102.
			pushValue(l, Eldeto.Common.WpMsgs2.MS_US_MSG_GOLDINGOTS_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_MS_US_MSG_CASH_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 118. Its response is 119.
			pushValue(l, Eldeto.Common.WpMsgs2.MS_US_MSG_CASH_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_MS_US_MSG_CASH_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 119, one above MS_US_MSG_CASH_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.MS_US_MSG_CASH_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GET_BINDINFO_RES_2(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 122. The name ends in RES_2.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GET_BINDINFO_RES_2);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_MOBILE_BIND_USERID(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 123, one above GET_BINDINFO_RES_2, with no REQ or RESP suffix.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_MOBILE_BIND_USERID);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_FIND_AND_HOLDINGSEAT(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 48, the first of a run from 48 to 78 that is declared after the higher IDs.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_FIND_AND_HOLDINGSEAT);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_ROOM_USERSTATES_CHANGE(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 49, directly after FIND_AND_HOLDINGSEAT.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_ROOM_USERSTATES_CHANGE);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_WATCHER_SITDOWN_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 50. Its response is 51.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_WATCHER_SITDOWN_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_WATCHER_SITDOWN_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 51, one above WATCHER_SITDOWN_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_WATCHER_SITDOWN_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_FAST_CHARGE_HINT(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 52, a single ID between the sit-down and web serial pairs.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_FAST_CHARGE_HINT);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GET_WEBSN_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 53. Its response is 54.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GET_WEBSN_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GET_WEBSN_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 54. No ID uses 55 to 60.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GET_WEBSN_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SHOP_BATCH_BUY_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 61. Its response is 62.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SHOP_BATCH_BUY_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SHOP_BATCH_BUY_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 62. No ID uses 63.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SHOP_BATCH_BUY_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_UPDATETALLY(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 64, with no REQ or RESP suffix.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_UPDATETALLY);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_DALLY_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 65. Its response is 66.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_DALLY_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_DALLY_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 66, one above DALLY_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_DALLY_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SUM_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 67. Its response is 68.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SUM_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SUM_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 68, one above SUM_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SUM_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RECOVER(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 69. RECOVER_REQ is 71, not 68, so this is not its pair by the usual offset.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RECOVER);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SUPPLEMENT_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 70. The only supplement request declared is SUPPLEMENTEX_REQ at 72.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SUPPLEMENT_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RECOVER_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 71, between SUPPLEMENT_RESP and SUPPLEMENTEX_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RECOVER_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SUPPLEMENTEX_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 72, two above SUPPLEMENT_RESP.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SUPPLEMENTEX_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_NEWBIE_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 73. Its response is 74.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_NEWBIE_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_NEWBIE_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 74, one above NEWBIE_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_NEWBIE_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RECOVER_ROOMPLAYER(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 75, the third constant whose name starts with RECOVER.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RECOVER_ROOMPLAYER);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GIFT_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 76. Its response is 77.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GIFT_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_GIFT_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 77, one above GIFT_REQ.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_GIFT_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_SHOP_BUY_YINGYONGBAO_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 78. No ID uses 79, and the next value, 80, belongs to the mobile reset pair.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_SHOP_BUY_YINGYONGBAO_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_WEBSERVICE_REQ(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 141. Its response is 142.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_WEBSERVICE_REQ);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_WEBSERVICE_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 142, the highest message ID, still well inside the byte range.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_WEBSERVICE_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_CONST_WP_ERROR_LEN_128(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes the int 129. Lua receives it as a number like the byte IDs, so it compares
			// equal to MSG_JSON_REQ even though the types differ in C#.
			pushValue(l, Eldeto.Common.WpMsgs2.CONST_WP_ERROR_LEN_128);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_CONST_WP_FAST_CHARG_LEN(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 193, the only length that is neither a power of two nor one above a power of
			// two; it is one above 192.
			pushValue(l, Eldeto.Common.WpMsgs2.CONST_WP_FAST_CHARG_LEN);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WEB_SN_STR_LEN(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 33, the same as CONST_USERINFO_PSW_LEN.
			pushValue(l, Eldeto.Common.WpMsgs2.WEB_SN_STR_LEN);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_CONST_BUFF_LEN32(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 32, one below WEB_SN_STR_LEN and CONST_USERINFO_PSW_LEN.
			pushValue(l, Eldeto.Common.WpMsgs2.CONST_BUFF_LEN32);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_CONST_BUFF_LEN128(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 128. CONST_WP_ERROR_LEN_128 is 129, so the two names suggest the same size
			// but give different numbers.
			pushValue(l, Eldeto.Common.WpMsgs2.CONST_BUFF_LEN128);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_CONST_BUFF_LEN512(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 512, the largest constant. Only the int constants can exceed 255.
			pushValue(l, Eldeto.Common.WpMsgs2.CONST_BUFF_LEN512);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_MONEY_NAME_LEN_2(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 11.
			pushValue(l, Eldeto.Common.WpMsgs2.MONEY_NAME_LEN_2);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_USERINFO_ID_LEN_UTF8(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 49.
			pushValue(l, Eldeto.Common.WpMsgs2.USERINFO_ID_LEN_UTF8);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_CONST_USERINFO_PSW_LEN(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 33, equal to WEB_SN_STR_LEN.
			pushValue(l, Eldeto.Common.WpMsgs2.CONST_USERINFO_PSW_LEN);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_SERIAL_NUMBER_LEN(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 16, an int length. No message ID uses 16.
			pushValue(l, Eldeto.Common.WpMsgs2.SERIAL_NUMBER_LEN);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RANK_DAILY_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 4, the first of three rank IDs that sit between 3 and 8.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RANK_DAILY_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RANK_WEEKLY_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 5, between RANK_DAILY_RESP and RANK_LIANLEI_RESP.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RANK_WEEKLY_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_WP_MSG_ID_RANK_LIANLEI_RESP(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Pushes 6, the last rank ID and the last getter. No ID uses 7.
			pushValue(l, Eldeto.Common.WpMsgs2.WP_MSG_ID_RANK_LIANLEI_RESP);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Installs every binding above into the Lua state l. Scripts can read sc_WpMsgs2 only after
	/// this has run on their state.
	/// </summary>
	[UnityEngine.Scripting.Preserve]
	public static void reg(IntPtr l)
	{
		// Opens the type table under the Lua name sc_WpMsgs2, not WpMsgs2, so scripts must use
		// this name. The addMember calls that follow fill this table.
		getTypeTable(l, "sc_WpMsgs2");
		// Each call passes a getter, null as the setter and false as the instance flag. With no
		// setter, Lua can read the member but not assign it. False registers it on the type table
		// as a static member.
		addMember(l, "MAINSERVER_MSG", get_MAINSERVER_MSG, null, false);
		addMember(l, "WPS_SERVER_MSG2", get_WPS_SERVER_MSG2, null, false);
		// The Lua key is the string given here, not the C# name. Renaming a constant leaves
		// scripts working until this string changes too.
		addMember(l, "WP_MSG_ID_RANK_REQ", get_WP_MSG_ID_RANK_REQ, null, false);
		addMember(l, "WP_MSG_ID_RANK_TREASURE_RESP", get_WP_MSG_ID_RANK_TREASURE_RESP, null, false);
		addMember(l, "WP_MSG_ID_RANK_GRADE_RESP", get_WP_MSG_ID_RANK_GRADE_RESP, null, false);
		addMember(l, "WP_MSG_ID_SAFEBOX_RESETPSW_REQ", get_WP_MSG_ID_SAFEBOX_RESETPSW_REQ, null, false);
		addMember(l, "WP_MSG_ID_SAFEBOX_RESETPSW_RESP", get_WP_MSG_ID_SAFEBOX_RESETPSW_RESP, null, false);
		addMember(l, "WP_MSG_ID_SAFEBOX_STATE_REQ", get_WP_MSG_ID_SAFEBOX_STATE_REQ, null, false);
		addMember(l, "WP_MSG_ID_SAFEBOX_STATE_RESP", get_WP_MSG_ID_SAFEBOX_STATE_RESP, null, false);
		addMember(l, "WP_MSG_ID_SAFEBOX_PSW_REQ", get_WP_MSG_ID_SAFEBOX_PSW_REQ, null, false);
		addMember(l, "WP_MSG_ID_SAFEBOX_PSW_RESP", get_WP_MSG_ID_SAFEBOX_PSW_RESP, null, false);
		addMember(l, "WP_MSG_ID_SAFEBOX_MONEY_REQ", get_WP_MSG_ID_SAFEBOX_MONEY_REQ, null, false);
		addMember(l, "WP_MSG_ID_SAFEBOX_MONEY_RESP", get_WP_MSG_ID_SAFEBOX_MONEY_RESP, null, false);
		addMember(l, "WP_MSG_ID_TASK_RANDOMDESC_REQ", get_WP_MSG_ID_TASK_RANDOMDESC_REQ, null, false);
		addMember(l, "WP_MSG_ID_TASK_RANDOMDESC_RESP", get_WP_MSG_ID_TASK_RANDOMDESC_RESP, null, false);
		addMember(l, "WP_MSG_ID_TASK_RANDOM_RESULT", get_WP_MSG_ID_TASK_RANDOM_RESULT, null, false);
		addMember(l, "WP_MSG_ID_TASK_ACTICITYSTATE", get_WP_MSG_ID_TASK_ACTICITYSTATE, null, false);
		addMember(l, "WP_MSG_ID_REDPACKET_FETCH_REQ", get_WP_MSG_ID_REDPACKET_FETCH_REQ, null, false);
		addMember(l, "WP_MSG_ID_REDPACKET_FETCH_RESP", get_WP_MSG_ID_REDPACKET_FETCH_RESP, null, false);
		addMember(l, "WP_MSG_ID_REDPACKET_RANKLIST_REQ", get_WP_MSG_ID_REDPACKET_RANKLIST_REQ, null, false);
		addMember(l, "WP_MSG_ID_REDPACKET_RANKLIST_RESP", get_WP_MSG_ID_REDPACKET_RANKLIST_RESP, null, false);
		addMember(l, "WP_MSG_ID_NOTICE_AD_RESP", get_WP_MSG_ID_NOTICE_AD_RESP, null, false);
		// This key keeps the lowercase l of ClICK. A script that writes CLICK will not find the
		// member.
		addMember(l, "WP_MSG_ID_NOTICE_AD_ClICK", get_WP_MSG_ID_NOTICE_AD_ClICK, null, false);
		addMember(l, "WP_MSG_ID_NOTICE_AD_REQ", get_WP_MSG_ID_NOTICE_AD_REQ, null, false);
		addMember(l, "WP_MSG_ID_RESETPSW_REQ", get_WP_MSG_ID_RESETPSW_REQ, null, false);
		addMember(l, "WP_MSG_ID_RESETPSW_RESP", get_WP_MSG_ID_RESETPSW_RESP, null, false);
		// The registration order follows the declaration order in WpMsgs2, which is not numeric:
		// 47 was registered just before 32.
		addMember(l, "WP_MSG_ID_LOGIN_3RDPARTY_MD5", get_WP_MSG_ID_LOGIN_3RDPARTY_MD5, null, false);
		addMember(l, "WP_MSG_ID_GET_LOGIN_INFO_REQ", get_WP_MSG_ID_GET_LOGIN_INFO_REQ, null, false);
		addMember(l, "WP_MSG_ID_GET_LOGIN_INFO_RESP", get_WP_MSG_ID_GET_LOGIN_INFO_RESP, null, false);
		addMember(l, "WP_MSG_ID_MODIFY_INFO_REQ", get_WP_MSG_ID_MODIFY_INFO_REQ, null, false);
		addMember(l, "WP_MSG_ID_MODIFY_INFO_RESP", get_WP_MSG_ID_MODIFY_INFO_RESP, null, false);
		addMember(l, "WP_MSG_ID_3RD_REG_REQ", get_WP_MSG_ID_3RD_REG_REQ, null, false);
		addMember(l, "WP_MSG_ID_MODIFY_VIP_NICKNAME_REQ", get_WP_MSG_ID_MODIFY_VIP_NICKNAME_REQ, null, false);
		addMember(l, "WP_MSG_ID_MODIFY_VIP_NICKNAME_RESP", get_WP_MSG_ID_MODIFY_VIP_NICKNAME_RESP, null, false);
		addMember(l, "WP_MSG_ID_NEW_BIND_MOBILE_REQ", get_WP_MSG_ID_NEW_BIND_MOBILE_REQ, null, false);
		addMember(l, "WP_MSG_ID_NEW_BIND_MOBILE_RESP", get_WP_MSG_ID_NEW_BIND_MOBILE_RESP, null, false);
		addMember(l, "WP_MSG_ID_MOBILE_RESET_PSW_REQ", get_WP_MSG_ID_MOBILE_RESET_PSW_REQ, null, false);
		addMember(l, "WP_MSG_ID_MOBILE_RESET_PSW_RESP", get_WP_MSG_ID_MOBILE_RESET_PSW_RESP, null, false);
		addMember(l, "WP_MSG_ID_GAME_PERIPHERALINFO_REQ", get_WP_MSG_ID_GAME_PERIPHERALINFO_REQ, null, false);
		addMember(l, "WP_MSG_ID_GAME_PERIPHERALINFO_RESP", get_WP_MSG_ID_GAME_PERIPHERALINFO_RESP, null, false);
		addMember(l, "WP_MSG_ID_GAME_CHECK_COMMON_VERSION_REQ", get_WP_MSG_ID_GAME_CHECK_COMMON_VERSION_REQ, null, false);
		addMember(l, "WP_MSG_ID_GAME_CHECK_COMMON_VERSION_RESP", get_WP_MSG_ID_GAME_CHECK_COMMON_VERSION_RESP, null, false);
		addMember(l, "WP_MSG_ID_GAME_EFFECT_REQ", get_WP_MSG_ID_GAME_EFFECT_REQ, null, false);
		addMember(l, "WP_MSG_ID_GAME_EFFECT_RESP", get_WP_MSG_ID_GAME_EFFECT_RESP, null, false);
		addMember(l, "WP_MSG_ID_GET_GAME_EFFECT_CONFIG_REQ", get_WP_MSG_ID_GET_GAME_EFFECT_CONFIG_REQ, null, false);
		addMember(l, "WP_MSG_ID_GET_GAME_EFFECT_CONFIG_RESP", get_WP_MSG_ID_GET_GAME_EFFECT_CONFIG_RESP, null, false);
		addMember(l, "WP_MSG_ID_VERIFICATIONACCOUNT_REQ", get_WP_MSG_ID_VERIFICATIONACCOUNT_REQ, null, false);
		addMember(l, "WP_MSG_ID_VERIFICATIONACCOUNT_RESP", get_WP_MSG_ID_VERIFICATIONACCOUNT_RESP, null, false);
		addMember(l, "WP_MSG_ID_REAL_NAME_REQ", get_WP_MSG_ID_REAL_NAME_REQ, null, false);
		addMember(l, "WP_MSG_ID_REAL_NAME_RESP", get_WP_MSG_ID_REAL_NAME_RESP, null, false);
		addMember(l, "WP_MSG_ID_RECORD_USER_INFO_REQ", get_WP_MSG_ID_RECORD_USER_INFO_REQ, null, false);
		addMember(l, "WP_MSG_ID_RECORD_USER_INFO_RESP", get_WP_MSG_ID_RECORD_USER_INFO_RESP, null, false);
		addMember(l, "WP_MSG_ID_ENTER_ROOM_REQ", get_WP_MSG_ID_ENTER_ROOM_REQ, null, false);
		addMember(l, "WP_MSG_ID_ENTER_ROOM_RESP", get_WP_MSG_ID_ENTER_ROOM_RESP, null, false);
		addMember(l, "WP_MSG_ID_UPDATE_USERNEWVIPINFO_RES", get_WP_MSG_ID_UPDATE_USERNEWVIPINFO_RES, null, false);
		addMember(l, "WP_MSG_ID_MSG_JSON_RESP", get_WP_MSG_ID_MSG_JSON_RESP, null, false);
		addMember(l, "WP_MSG_ID_MSG_JSON_REQ", get_WP_MSG_ID_MSG_JSON_REQ, null, false);
		addMember(l, "WP_MSG_ID_UPDATE_WEALTH", get_WP_MSG_ID_UPDATE_WEALTH, null, false);
		// 112 is registered after 134, as it is declared.
		addMember(l, "WP_MSG_ID_RECORD_USER_INFO_3RDPARTY_REQ", get_WP_MSG_ID_RECORD_USER_INFO_3RDPARTY_REQ, null, false);
		addMember(l, "WP_MSG_ID_RECORD_USER_INFO_3RDPARTY_RESP", get_WP_MSG_ID_RECORD_USER_INFO_3RDPARTY_RESP, null, false);
		addMember(l, "WP_MSG_ID_TURNTABLEUSER_REQ", get_WP_MSG_ID_TURNTABLEUSER_REQ, null, false);
		addMember(l, "WP_MSG_ID_TURNTABLEUSER_RESP", get_WP_MSG_ID_TURNTABLEUSER_RESP, null, false);
		addMember(l, "WP_MSG_ID_TURNTABLEDESC_REQ", get_WP_MSG_ID_TURNTABLEDESC_REQ, null, false);
		addMember(l, "WP_MSG_ID_TURNTABLEDESC_RESP", get_WP_MSG_ID_TURNTABLEDESC_RESP, null, false);
		addMember(l, "WP_MSG_ID_TURNTABLEDESCEX_RESP", get_WP_MSG_ID_TURNTABLEDESCEX_RESP, null, false);
		// The MS_US constants register into the same sc_WpMsgs2 table as the WP_MSG_ID ones, so
		// scripts reach them with the same prefix.
		addMember(l, "MS_US_MSG_GOLDINGOTS_REQ", get_MS_US_MSG_GOLDINGOTS_REQ, null, false);
		addMember(l, "MS_US_MSG_GOLDINGOTS_RESP", get_MS_US_MSG_GOLDINGOTS_RESP, null, false);
		addMember(l, "MS_US_MSG_CASH_REQ", get_MS_US_MSG_CASH_REQ, null, false);
		addMember(l, "MS_US_MSG_CASH_RESP", get_MS_US_MSG_CASH_RESP, null, false);
		addMember(l, "WP_MSG_ID_GET_BINDINFO_RES_2", get_WP_MSG_ID_GET_BINDINFO_RES_2, null, false);
		addMember(l, "WP_MSG_ID_MOBILE_BIND_USERID", get_WP_MSG_ID_MOBILE_BIND_USERID, null, false);
		// The IDs from 48 to 78 register here, after the higher IDs, in the order they are
		// declared.
		addMember(l, "WP_MSG_ID_FIND_AND_HOLDINGSEAT", get_WP_MSG_ID_FIND_AND_HOLDINGSEAT, null, false);
		addMember(l, "WP_MSG_ID_ROOM_USERSTATES_CHANGE", get_WP_MSG_ID_ROOM_USERSTATES_CHANGE, null, false);
		addMember(l, "WP_MSG_ID_WATCHER_SITDOWN_REQ", get_WP_MSG_ID_WATCHER_SITDOWN_REQ, null, false);
		addMember(l, "WP_MSG_ID_WATCHER_SITDOWN_RESP", get_WP_MSG_ID_WATCHER_SITDOWN_RESP, null, false);
		addMember(l, "WP_MSG_ID_FAST_CHARGE_HINT", get_WP_MSG_ID_FAST_CHARGE_HINT, null, false);
		addMember(l, "WP_MSG_ID_GET_WEBSN_REQ", get_WP_MSG_ID_GET_WEBSN_REQ, null, false);
		addMember(l, "WP_MSG_ID_GET_WEBSN_RESP", get_WP_MSG_ID_GET_WEBSN_RESP, null, false);
		addMember(l, "WP_MSG_ID_SHOP_BATCH_BUY_REQ", get_WP_MSG_ID_SHOP_BATCH_BUY_REQ, null, false);
		addMember(l, "WP_MSG_ID_SHOP_BATCH_BUY_RESP", get_WP_MSG_ID_SHOP_BATCH_BUY_RESP, null, false);
		addMember(l, "WP_MSG_ID_UPDATETALLY", get_WP_MSG_ID_UPDATETALLY, null, false);
		addMember(l, "WP_MSG_ID_DALLY_REQ", get_WP_MSG_ID_DALLY_REQ, null, false);
		addMember(l, "WP_MSG_ID_DALLY_RESP", get_WP_MSG_ID_DALLY_RESP, null, false);
		addMember(l, "WP_MSG_ID_SUM_REQ", get_WP_MSG_ID_SUM_REQ, null, false);
		addMember(l, "WP_MSG_ID_SUM_RESP", get_WP_MSG_ID_SUM_RESP, null, false);
		addMember(l, "WP_MSG_ID_RECOVER", get_WP_MSG_ID_RECOVER, null, false);
		addMember(l, "WP_MSG_ID_SUPPLEMENT_RESP", get_WP_MSG_ID_SUPPLEMENT_RESP, null, false);
		addMember(l, "WP_MSG_ID_RECOVER_REQ", get_WP_MSG_ID_RECOVER_REQ, null, false);
		addMember(l, "WP_MSG_ID_SUPPLEMENTEX_REQ", get_WP_MSG_ID_SUPPLEMENTEX_REQ, null, false);
		addMember(l, "WP_MSG_ID_NEWBIE_REQ", get_WP_MSG_ID_NEWBIE_REQ, null, false);
		addMember(l, "WP_MSG_ID_NEWBIE_RESP", get_WP_MSG_ID_NEWBIE_RESP, null, false);
		addMember(l, "WP_MSG_ID_RECOVER_ROOMPLAYER", get_WP_MSG_ID_RECOVER_ROOMPLAYER, null, false);
		addMember(l, "WP_MSG_ID_GIFT_REQ", get_WP_MSG_ID_GIFT_REQ, null, false);
		addMember(l, "WP_MSG_ID_GIFT_RESP", get_WP_MSG_ID_GIFT_RESP, null, false);
		addMember(l, "WP_MSG_ID_SHOP_BUY_YINGYONGBAO_REQ", get_WP_MSG_ID_SHOP_BUY_YINGYONGBAO_REQ, null, false);
		addMember(l, "WP_MSG_ID_WEBSERVICE_REQ", get_WP_MSG_ID_WEBSERVICE_REQ, null, false);
		addMember(l, "WP_MSG_ID_WEBSERVICE_RESP", get_WP_MSG_ID_WEBSERVICE_RESP, null, false);
		// The int length constants register the same way as the byte IDs, read-only and static.
		addMember(l, "CONST_WP_ERROR_LEN_128", get_CONST_WP_ERROR_LEN_128, null, false);
		addMember(l, "CONST_WP_FAST_CHARG_LEN", get_CONST_WP_FAST_CHARG_LEN, null, false);
		addMember(l, "WEB_SN_STR_LEN", get_WEB_SN_STR_LEN, null, false);
		addMember(l, "CONST_BUFF_LEN32", get_CONST_BUFF_LEN32, null, false);
		addMember(l, "CONST_BUFF_LEN128", get_CONST_BUFF_LEN128, null, false);
		addMember(l, "CONST_BUFF_LEN512", get_CONST_BUFF_LEN512, null, false);
		addMember(l, "MONEY_NAME_LEN_2", get_MONEY_NAME_LEN_2, null, false);
		addMember(l, "USERINFO_ID_LEN_UTF8", get_USERINFO_ID_LEN_UTF8, null, false);
		addMember(l, "CONST_USERINFO_PSW_LEN", get_CONST_USERINFO_PSW_LEN, null, false);
		addMember(l, "SERIAL_NUMBER_LEN", get_SERIAL_NUMBER_LEN, null, false);
		// The three rank IDs with values 4 to 6 register last, matching where WpMsgs2 declares
		// them.
		addMember(l, "WP_MSG_ID_RANK_DAILY_RESP", get_WP_MSG_ID_RANK_DAILY_RESP, null, false);
		addMember(l, "WP_MSG_ID_RANK_WEEKLY_RESP", get_WP_MSG_ID_RANK_WEEKLY_RESP, null, false);
		addMember(l, "WP_MSG_ID_RANK_LIANLEI_RESP", get_WP_MSG_ID_RANK_LIANLEI_RESP, null, false);
		// Comes after every addMember call, which all write into the table that getTypeTable
		// opened. It also binds constructor as the function Lua calls to create a WpMsgs2.
		createTypeMetatable(l, constructor, typeof(Eldeto.Common.WpMsgs2));
	}
}
