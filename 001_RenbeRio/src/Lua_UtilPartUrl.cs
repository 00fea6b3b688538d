/*
 * Exposes the static members of UtilPartUrl to Lua scripts through SLua. Each static method gets
 * an _s wrapper and each static field or property gets a get_ wrapper, and all of them follow one
 * calling pattern. A wrapper reads its arguments off the Lua stack at positions 1, 2 and so on,
 * calls the C# member, pushes true and then the result, and returns 2 as the count of values
 * handed back to Lua. Exceptions are caught and passed to error, so they do not unwind into the
 * native Lua call. reg opens the UtilPartUrl type table, adds every wrapper to it, and closes it
 * with createTypeMetatable; no state is kept between calls.
 */
using UnityEngine;
using System;
using SLua;
using Eldeto.Common;
/// <summary>
/// Preserve stops Unity's managed code stripping from removing this class. The wrappers are reached
/// through delegates handed to Lua rather than by name, so a stripping pass could otherwise treat
/// them as unused.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_UtilPartUrl : LuaObject {
	
	/// <summary>
	/// MonoPInvokeCallback lets native code call this static method under ahead-of-time compilation
	/// such as IL2CPP. The signature must match LuaCSFunction: it takes the Lua state pointer and
	/// returns how many values it pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LoginThirdType2String_s(IntPtr l) {
		try {
			EM_LoginType3rd a1;
			// Index 1 is the first Lua argument, because static wrappers have no self slot.
			// checkEnum reads the value at that index as EM_LoginType3rd.
			checkEnum(l,1,out a1);
			var ret=UtilPartUrl.LoginThirdType2String(a1);
			// The leading true is the success flag that SLua's calling convention places ahead of
			// the real results.
			pushValue(l,true);
			pushValue(l,ret);
			// 2 counts the flag plus one result. It must equal the number of push calls above, or
			// Lua takes the wrong stack slots as return values.
			return 2;
		}
		catch(Exception e) {
			// error reports the exception to Lua, and its return value becomes this function's
			// result count, so the failure path keeps the same delegate contract as the success
			// path.
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PayType2PayChannel_s(IntPtr l) {
		try {
			PayTypeInfo.PayType a1;
			// Same pattern as LoginThirdType2String_s, but the argument is read as the nested enum
			// PayTypeInfo.PayType.
			checkEnum(l,1,out a1);
			var ret=UtilPartUrl.PayType2PayChannel(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PayChannel2PayType_s(IntPtr l) {
		try {
			string a1;
			// This is the reverse direction: the argument arrives as a string instead of an enum.
			checkType(l,1,out a1);
			var ret=UtilPartUrl.PayChannel2PayType(a1);
			pushValue(l,true);
			// pushEnum sends the enum as its integer value, so Lua gets a number, not a member
			// name, and Lua code comparing against it must use numbers.
			pushEnum(l,(int)ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PayType2PayType_s(IntPtr l) {
		try {
			string a1;
			// Same string-in, enum-out shape as PayChannel2PayType_s.
			checkType(l,1,out a1);
			var ret=UtilPartUrl.PayType2PayType(a1);
			pushValue(l,true);
			// As above, the enum reaches Lua as an integer through the (int) cast.
			pushEnum(l,(int)ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ActivityDetailUrl_s(IntPtr l) {
		try {
			string a1;
			// The two string arguments are read from positions 1 and 2 in the order
			// ActivityDetailUrl takes them; swapping the indices would swap the parameters.
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			// Both strings are read before the call, so the call runs only after both checkType
			// reads have returned.
			var ret=UtilPartUrl.ActivityDetailUrl(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ResetLoginPswUrl_s(IntPtr l) {
		try {
			// No arguments are read. Extra values passed from Lua stay below the pushed results
			// and are not returned, because only the top two slots count.
			var ret=UtilPartUrl.ResetLoginPswUrl();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ResetSafeBoxPswUrl_s(IntPtr l) {
		try {
			// Same zero-argument shape as ResetLoginPswUrl_s.
			var ret=UtilPartUrl.ResetSafeBoxPswUrl();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ModifyLoginPswUrl_s(IntPtr l) {
		try {
			string a1;
			// This and the wrappers below through GetGameCopyRightNumber_s share one shape:
			// argument 1 is read as a string and passed straight to the matching UtilPartUrl
			// method.
			checkType(l,1,out a1);
			var ret=UtilPartUrl.ModifyLoginPswUrl(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int MailViewUrl_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// pushValue picks its overload from the static type of ret, so the Lua-side type of
			// each result follows the return type of the C# method.
			var ret=UtilPartUrl.MailViewUrl(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int BindPhoneUrl_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// Only one argument is read here; any second Lua argument is ignored.
			var ret=UtilPartUrl.BindPhoneUrl(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int HasBindPhoneUrl_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// The result is pushed through whichever pushValue overload fits HasBindPhoneUrl's
			// return type, the same as for its string-producing neighbours.
			var ret=UtilPartUrl.HasBindPhoneUrl(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AuthenViewUrl_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// Single string argument, single result, same error path as the rest.
			var ret=UtilPartUrl.AuthenViewUrl(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AuthenPassedViewUrl_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// Same single-string wrapper shape as AuthenViewUrl_s.
			var ret=UtilPartUrl.AuthenPassedViewUrl(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int VipPrevilegeUrl_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// Single-string wrapper; the name VipPrevilegeUrl is used exactly as declared on
			// UtilPartUrl, and reg exposes it to Lua under that same spelling.
			var ret=UtilPartUrl.VipPrevilegeUrl(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CouponViewUrl_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// Single-string wrapper, same shape as the ones above.
			var ret=UtilPartUrl.CouponViewUrl(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LotteryViewUrl_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// Single-string wrapper, same shape.
			var ret=UtilPartUrl.LotteryViewUrl(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SignInViewUrl_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// Single-string wrapper, same shape.
			var ret=UtilPartUrl.SignInViewUrl(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SecretaryViewUrl_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// Single-string wrapper, same shape.
			var ret=UtilPartUrl.SecretaryViewUrl(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ParseWebUrl_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// Whatever ParseWebUrl returns is converted by the pushValue overload chosen at
			// compile time for its type.
			var ret=UtilPartUrl.ParseWebUrl(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ParseWebUrlToUniMsg_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// Same as ParseWebUrl_s but calls ParseWebUrlToUniMsg; the result goes through the
			// pushValue overload chosen for its own type.
			var ret=UtilPartUrl.ParseWebUrlToUniMsg(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetGameCopyRightNumber_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// Last method wrapper; after it come the getter wrappers, which take no arguments.
			var ret=UtilPartUrl.GetGameCopyRightNumber(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Path_JumpActivity(IntPtr l) {
		try {
			pushValue(l,true);
			// If reading the member throws, the catch below reports it the same way the method
			// wrappers do.
			pushValue(l,UtilPartUrl.Path_JumpActivity);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Path_JumpOther(IntPtr l) {
		try {
			pushValue(l,true);
			// The getters from here to get_Share follow the same flag-then-value pattern for the
			// Path_ members.
			pushValue(l,UtilPartUrl.Path_JumpOther);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Path_JumpRoom(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.Path_JumpRoom);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Path_JumpGame(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.Path_JumpGame);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Path_JumpLogoFrame(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.Path_JumpLogoFrame);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Path_Close(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.Path_Close);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Path_JumpNews(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.Path_JumpNews);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Path_Register(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.Path_Register);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Path_Share(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.Path_Share);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Msg_PartId(IntPtr l) {
		try {
			pushValue(l,true);
			// The getters for the Msg_ members push their value the same way.
			pushValue(l,UtilPartUrl.Msg_PartId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Msg_KeyWord(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.Msg_KeyWord);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Msg_RoomId(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.Msg_RoomId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Msg_GameId(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.Msg_GameId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_KeyWord_Recharge(IntPtr l) {
		try {
			pushValue(l,true);
			// The getters for the KeyWord_ members push their value the same way.
			pushValue(l,UtilPartUrl.KeyWord_Recharge);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_KeyWord_Share(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.KeyWord_Share);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_KeyWord_Bind(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.KeyWord_Bind);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_KeyWord_Wechat_Official(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.KeyWord_Wechat_Official);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_SortId(IntPtr l) {
		try {
			pushValue(l,true);
			// Same getter pattern for SortId.
			pushValue(l,UtilPartUrl.SortId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ReqShopDataPayChannel(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.ReqShopDataPayChannel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsThirdChannel(IntPtr l) {
		try {
			pushValue(l,true);
			// These two getters push whatever value the flag members hold at call time.
			pushValue(l,UtilPartUrl.IsThirdChannel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsGameCityChannel(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.IsGameCityChannel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Channel(IntPtr l) {
		try {
			pushValue(l,true);
			// Channel is an enum, so it goes through pushEnum and reaches Lua as an integer,
			// unlike the other getters, which use pushValue.
			pushEnum(l,(int)UtilPartUrl.Channel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_SDKName(IntPtr l) {
		try {
			pushValue(l,true);
			// Same getter pattern for SDKName.
			pushValue(l,UtilPartUrl.SDKName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_RegisterViewUrl(IntPtr l) {
		try {
			pushValue(l,true);
			// The URL getters from here to the end each push one static member with pushValue.
			pushValue(l,UtilPartUrl.RegisterViewUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_RechargeAgreementUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.RechargeAgreementUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ParentAgreementUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.ParentAgreementUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ServiceUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.ServiceUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ElectronicTagUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.ElectronicTagUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_CopyrightUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.CopyrightUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WebVipUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.WebVipUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WebExchangeUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.WebExchangeUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WebOrderUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.WebOrderUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WebVipOuterSandboxUrl(IntPtr l) {
		try {
			pushValue(l,true);
			// The getters for the OuterSandbox and Outer members follow the same pattern.
			pushValue(l,UtilPartUrl.WebVipOuterSandboxUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WebExchangepOuterSandboxUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.WebExchangepOuterSandboxUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WebOrderOuterSandboxUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.WebOrderOuterSandboxUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WebVipOuterUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.WebVipOuterUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WebExchangepOuterUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.WebExchangepOuterUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WebOrderOuterUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.WebOrderOuterUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WebSendMacUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.WebSendMacUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WebActivityUrl(IntPtr l) {
		try {
			pushValue(l,true);
			// Last two getters before registration.
			pushValue(l,UtilPartUrl.WebActivityUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WebNewsUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UtilPartUrl.WebNewsUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// getTypeTable opens the table named UtilPartUrl, and every addMember below writes into
		// it, so this call must come first.
		getTypeTable(l,"UtilPartUrl");
		// Method wrappers are added by delegate alone; SLua takes the Lua-visible name from the
		// delegate's method, where the _s suffix marks a static member, so renaming a wrapper
		// changes the name Lua sees.
		addMember(l,LoginThirdType2String_s);
		addMember(l,PayType2PayChannel_s);
		addMember(l,PayChannel2PayType_s);
		addMember(l,PayType2PayType_s);
		addMember(l,ActivityDetailUrl_s);
		addMember(l,ResetLoginPswUrl_s);
		addMember(l,ResetSafeBoxPswUrl_s);
		addMember(l,ModifyLoginPswUrl_s);
		addMember(l,MailViewUrl_s);
		addMember(l,BindPhoneUrl_s);
		addMember(l,HasBindPhoneUrl_s);
		addMember(l,AuthenViewUrl_s);
		addMember(l,AuthenPassedViewUrl_s);
		addMember(l,VipPrevilegeUrl_s);
		addMember(l,CouponViewUrl_s);
		addMember(l,LotteryViewUrl_s);
		addMember(l,SignInViewUrl_s);
		addMember(l,SecretaryViewUrl_s);
		addMember(l,ParseWebUrl_s);
		addMember(l,ParseWebUrlToUniMsg_s);
		addMember(l,GetGameCopyRightNumber_s);
		// Named members pair a getter with a null setter, which leaves them read-only from Lua,
		// and false registers them as static rather than instance members.
		addMember(l,"Path_JumpActivity",get_Path_JumpActivity,null,false);
		addMember(l,"Path_JumpOther",get_Path_JumpOther,null,false);
		addMember(l,"Path_JumpRoom",get_Path_JumpRoom,null,false);
		addMember(l,"Path_JumpGame",get_Path_JumpGame,null,false);
		addMember(l,"Path_JumpLogoFrame",get_Path_JumpLogoFrame,null,false);
		addMember(l,"Path_Close",get_Path_Close,null,false);
		addMember(l,"Path_JumpNews",get_Path_JumpNews,null,false);
		addMember(l,"Path_Register",get_Path_Register,null,false);
		addMember(l,"Path_Share",get_Path_Share,null,false);
		addMember(l,"Msg_PartId",get_Msg_PartId,null,false);
		addMember(l,"Msg_KeyWord",get_Msg_KeyWord,null,false);
		addMember(l,"Msg_RoomId",get_Msg_RoomId,null,false);
		addMember(l,"Msg_GameId",get_Msg_GameId,null,false);
		addMember(l,"KeyWord_Recharge",get_KeyWord_Recharge,null,false);
		addMember(l,"KeyWord_Share",get_KeyWord_Share,null,false);
		addMember(l,"KeyWord_Bind",get_KeyWord_Bind,null,false);
		addMember(l,"KeyWord_Wechat_Official",get_KeyWord_Wechat_Official,null,false);
		addMember(l,"SortId",get_SortId,null,false);
		addMember(l,"ReqShopDataPayChannel",get_ReqShopDataPayChannel,null,false);
		addMember(l,"IsThirdChannel",get_IsThirdChannel,null,false);
		addMember(l,"IsGameCityChannel",get_IsGameCityChannel,null,false);
		// Registered like the others, though its getter pushes an integer rather than a value
		// object.
		addMember(l,"Channel",get_Channel,null,false);
		addMember(l,"SDKName",get_SDKName,null,false);
		addMember(l,"RegisterViewUrl",get_RegisterViewUrl,null,false);
		addMember(l,"RechargeAgreementUrl",get_RechargeAgreementUrl,null,false);
		addMember(l,"ParentAgreementUrl",get_ParentAgreementUrl,null,false);
		addMember(l,"ServiceUrl",get_ServiceUrl,null,false);
		addMember(l,"ElectronicTagUrl",get_ElectronicTagUrl,null,false);
		addMember(l,"CopyrightUrl",get_CopyrightUrl,null,false);
		addMember(l,"WebVipUrl",get_WebVipUrl,null,false);
		addMember(l,"WebExchangeUrl",get_WebExchangeUrl,null,false);
		addMember(l,"WebOrderUrl",get_WebOrderUrl,null,false);
		addMember(l,"WebVipOuterSandboxUrl",get_WebVipOuterSandboxUrl,null,false);
		addMember(l,"WebExchangepOuterSandboxUrl",get_WebExchangepOuterSandboxUrl,null,false);
		addMember(l,"WebOrderOuterSandboxUrl",get_WebOrderOuterSandboxUrl,null,false);
		addMember(l,"WebVipOuterUrl",get_WebVipOuterUrl,null,false);
		addMember(l,"WebExchangepOuterUrl",get_WebExchangepOuterUrl,null,false);
		addMember(l,"WebOrderOuterUrl",get_WebOrderOuterUrl,null,false);
		addMember(l,"WebSendMacUrl",get_WebSendMacUrl,null,false);
		addMember(l,"WebActivityUrl",get_WebActivityUrl,null,false);
		addMember(l,"WebNewsUrl",get_WebNewsUrl,null,false);
		// createTypeMetatable closes the table. The null passes no constructor, so Lua cannot
		// create instances, and typeof(UtilPartUrl) ties the table to that C# type; it must come
		// after every addMember.
		createTypeMetatable(l,null, typeof(UtilPartUrl));
	}
}
