/*
 * Exposes the SelfInfo model to Lua. It has a constructor that only accepts a call with a single
 * stack value. Every other binding reaches SelfInfo statically: eight methods that take at most
 * one string, read-only getters for most profile, currency, VIP, match-record and binding values,
 * and getter/setter pairs for IsThroughThirdInterfaceLogin, BindMobieNum, Country, Province and
 * City. Each wrapper pushes true before any result and turns exceptions into a Lua error. reg
 * registers every property with false and passes the constructor to createTypeMetatable without
 * naming a parent type.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_RenbeRio_Modules_PermanentModel_SelfInfo : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			RenbeRio.Modules.PermanentModel.SelfInfo o;
			if(argc==1){
				o=new RenbeRio.Modules.PermanentModel.SelfInfo();
				// Returns 2 so Lua receives the success flag followed by the new object.
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			// Here error is given a message string rather than an exception; this path runs
			// whenever argc is anything but 1.
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetAccount_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			RenbeRio.Modules.PermanentModel.SelfInfo.SetAccount(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetPassword_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			RenbeRio.Modules.PermanentModel.SelfInfo.SetPassword(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetPswMD5_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			RenbeRio.Modules.PermanentModel.SelfInfo.SetPswMD5(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetChangedAccount_s(IntPtr l) {
		try {
			RenbeRio.Modules.PermanentModel.SelfInfo.SetChangedAccount();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetChangedNickName_s(IntPtr l) {
		try {
			RenbeRio.Modules.PermanentModel.SelfInfo.SetChangedNickName();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetChangedPassword_s(IntPtr l) {
		try {
			RenbeRio.Modules.PermanentModel.SelfInfo.SetChangedPassword();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetChangedSex_s(IntPtr l) {
		try {
			RenbeRio.Modules.PermanentModel.SelfInfo.SetChangedSex();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ClearUserData_s(IntPtr l) {
		// Calls ClearUserData with no arguments. The count 1 covers the success flag alone, so Lua
		// learns nothing about the clear beyond the absence of an error.
		try {
			RenbeRio.Modules.PermanentModel.SelfInfo.ClearUserData();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsThroughThirdInterfaceLogin(IntPtr l) {
		// Static getters skip checkSelf and read the SelfInfo member directly, returning 2 for the
		// flag plus the value.
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.IsThroughThirdInterfaceLogin);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_IsThroughThirdInterfaceLogin(IntPtr l) {
		try {
			System.Boolean v;
			// The new value is read from slot 2, unlike the static methods above that read slot 1;
			// slot 1 is not examined here.
			checkType(l,2,out v);
			RenbeRio.Modules.PermanentModel.SelfInfo.IsThroughThirdInterfaceLogin=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_BindMobieNum(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.BindMobieNum);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_BindMobieNum(IntPtr l) {
		try {
			System.String v;
			// If checkType cannot convert slot 2 to a string, it throws before the assignment, so
			// BindMobieNum keeps its previous value.
			checkType(l,2,out v);
			RenbeRio.Modules.PermanentModel.SelfInfo.BindMobieNum=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_LogoID(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.LogoID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_UserID(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.UserID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsRicherUser(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.IsRicherUser);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Nickname(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.Nickname);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_OnLine(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.OnLine);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ExpLv(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.ExpLv);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MinExp(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.MinExp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MaxExp(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.MaxExp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_CurExp(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.CurExp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Score(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.Score);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Honor(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.Honor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Money(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.Money);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_GoldPoint(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.GoldPoint);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_GoldIngots(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.GoldIngots);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_DaShiFen(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.DaShiFen);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Coupon(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.Coupon);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Gold(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.Gold);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Jetton(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.Jetton);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_GoldBankDeposit(IntPtr l) {
		try {
			// GoldBankDeposit and JettonBankDeposit are read-only, like Gold and Jetton; Lua has
			// no setter for any of these four balances through this binding.
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.GoldBankDeposit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_JettonBankDeposit(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.JettonBankDeposit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Sex(IntPtr l) {
		try {
			pushValue(l,true);
			pushEnum(l,(int)RenbeRio.Modules.PermanentModel.SelfInfo.Sex);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_VipExpiredSeconds(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.VipExpiredSeconds);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsValidVip(IntPtr l) {
		try {
			// IsValidVip is read-only like every VIP member in this binding, so Lua cannot write
			// any VIP value through it.
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.IsValidVip);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_CurVipLv(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.CurVipLv);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_NextVipLv(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.NextVipLv);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_CurVipExp(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.CurVipExp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MaxVipExp(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.MaxVipExp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_UpVipNeedRecharge(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.UpVipNeedRecharge);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_VipExpiredTime(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.VipExpiredTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_VipIsOutdate(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.VipIsOutdate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_VipExpiredDateTime(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.VipExpiredDateTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_NumDraw(IntPtr l) {
		try {
			// NumDraw, NumWin, NumLose and NumTotal come from four separate calls. Nothing here
			// checks that they agree with one another when Lua combines them.
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.NumDraw);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_NumWin(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.NumWin);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_NumLose(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.NumLose);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_NumTotal(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.NumTotal);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_RateWin(IntPtr l) {
		try {
			// RateWin is pushed as SelfInfo reports it; this wrapper computes nothing from NumWin
			// or NumTotal.
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.RateWin);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ChangedAccount(IntPtr l) {
		try {
			// ChangedAccount and the three Changed getters after it have null setters in reg, so
			// Lua can read them but has no field write for them.
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.ChangedAccount);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ChangedNickName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.ChangedNickName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ChangedPassword(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.ChangedPassword);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ChangedSex(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.ChangedSex);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsBindMobile(IntPtr l) {
		try {
			// IsBindMobile is read-only while BindMobieNum above has a setter, so Lua can write
			// the number but not this flag through these bindings.
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.IsBindMobile);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsBindMac(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.IsBindMac);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsBindWechat(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.IsBindWechat);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ThirdAvatarUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.ThirdAvatarUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Country(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.Country);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Country(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			RenbeRio.Modules.PermanentModel.SelfInfo.Country=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Province(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.Province);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Province(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			RenbeRio.Modules.PermanentModel.SelfInfo.Province=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_City(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.City);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_City(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			RenbeRio.Modules.PermanentModel.SelfInfo.City=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_AvatarFrameId(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.AvatarFrameId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_HasAuthenticated(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.HasAuthenticated);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_XmlInfo(IntPtr l) {
		try {
			// XmlInfo goes through pushValue like the scalar fields; its Lua form depends on its
			// C# type, which this wrapper leaves as it is.
			pushValue(l,true);
			pushValue(l,RenbeRio.Modules.PermanentModel.SelfInfo.XmlInfo);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"RenbeRio.Modules.PermanentModel.SelfInfo");
		addMember(l,SetAccount_s);
		addMember(l,SetPassword_s);
		addMember(l,SetPswMD5_s);
		addMember(l,SetChangedAccount_s);
		addMember(l,SetChangedNickName_s);
		addMember(l,SetChangedPassword_s);
		addMember(l,SetChangedSex_s);
		addMember(l,ClearUserData_s);
		addMember(l,"IsThroughThirdInterfaceLogin",get_IsThroughThirdInterfaceLogin,set_IsThroughThirdInterfaceLogin,false);
		addMember(l,"BindMobieNum",get_BindMobieNum,set_BindMobieNum,false);
		addMember(l,"LogoID",get_LogoID,null,false);
		addMember(l,"UserID",get_UserID,null,false);
		addMember(l,"IsRicherUser",get_IsRicherUser,null,false);
		addMember(l,"Nickname",get_Nickname,null,false);
		addMember(l,"OnLine",get_OnLine,null,false);
		addMember(l,"ExpLv",get_ExpLv,null,false);
		addMember(l,"MinExp",get_MinExp,null,false);
		addMember(l,"MaxExp",get_MaxExp,null,false);
		addMember(l,"CurExp",get_CurExp,null,false);
		addMember(l,"Score",get_Score,null,false);
		addMember(l,"Honor",get_Honor,null,false);
		addMember(l,"Money",get_Money,null,false);
		addMember(l,"GoldPoint",get_GoldPoint,null,false);
		addMember(l,"GoldIngots",get_GoldIngots,null,false);
		addMember(l,"DaShiFen",get_DaShiFen,null,false);
		addMember(l,"Coupon",get_Coupon,null,false);
		addMember(l,"Gold",get_Gold,null,false);
		addMember(l,"Jetton",get_Jetton,null,false);
		addMember(l,"GoldBankDeposit",get_GoldBankDeposit,null,false);
		addMember(l,"JettonBankDeposit",get_JettonBankDeposit,null,false);
		addMember(l,"Sex",get_Sex,null,false);
		addMember(l,"VipExpiredSeconds",get_VipExpiredSeconds,null,false);
		addMember(l,"IsValidVip",get_IsValidVip,null,false);
		addMember(l,"CurVipLv",get_CurVipLv,null,false);
		addMember(l,"NextVipLv",get_NextVipLv,null,false);
		addMember(l,"CurVipExp",get_CurVipExp,null,false);
		addMember(l,"MaxVipExp",get_MaxVipExp,null,false);
		addMember(l,"UpVipNeedRecharge",get_UpVipNeedRecharge,null,false);
		addMember(l,"VipExpiredTime",get_VipExpiredTime,null,false);
		addMember(l,"VipIsOutdate",get_VipIsOutdate,null,false);
		addMember(l,"VipExpiredDateTime",get_VipExpiredDateTime,null,false);
		addMember(l,"NumDraw",get_NumDraw,null,false);
		addMember(l,"NumWin",get_NumWin,null,false);
		addMember(l,"NumLose",get_NumLose,null,false);
		addMember(l,"NumTotal",get_NumTotal,null,false);
		addMember(l,"RateWin",get_RateWin,null,false);
		addMember(l,"ChangedAccount",get_ChangedAccount,null,false);
		addMember(l,"ChangedNickName",get_ChangedNickName,null,false);
		addMember(l,"ChangedPassword",get_ChangedPassword,null,false);
		addMember(l,"ChangedSex",get_ChangedSex,null,false);
		addMember(l,"IsBindMobile",get_IsBindMobile,null,false);
		addMember(l,"IsBindMac",get_IsBindMac,null,false);
		addMember(l,"IsBindWechat",get_IsBindWechat,null,false);
		addMember(l,"ThirdAvatarUrl",get_ThirdAvatarUrl,null,false);
		addMember(l,"Country",get_Country,set_Country,false);
		addMember(l,"Province",get_Province,set_Province,false);
		addMember(l,"City",get_City,set_City,false);
		addMember(l,"AvatarFrameId",get_AvatarFrameId,null,false);
		addMember(l,"HasAuthenticated",get_HasAuthenticated,null,false);
		addMember(l,"XmlInfo",get_XmlInfo,null,false);
		// The constructor is passed so Lua can create a SelfInfo, subject to the single-value
		// check in that wrapper. No parent type is named here, unlike the component bindings that
		// name MonoBehaviour.
		createTypeMetatable(l,constructor, typeof(RenbeRio.Modules.PermanentModel.SelfInfo));
	}
}
