/*
 * Binds the auto-buy response packet to Lua: a no-argument constructor, a read-only static _SIZE,
 * and two Byte fields, bSuccess and bIsAutoBuy, each with a getter and a setter. Every wrapper
 * pushes true before any value, so getters return 2 and setters return 1, and any exception is
 * handed to error. reg wires these into the type table and records BasePacker as the parent type.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_GS_LuckyCoin_Set_AutoBuy_Resp : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp o;
			// An object is built only when the stack holds exactly one value; any extra argument
			// falls through to the 'New object failed.' error.
			if(argc==1){
				o=new Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get__SIZE(IntPtr l) {
		try {
			pushValue(l,true);
			// _SIZE is read from the type, not from an instance, so no checkSelf call is needed,
			// and reg registers it with the instance flag set to false.
			pushValue(l,Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp._SIZE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bSuccess(IntPtr l) {
		try {
			Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp self=(Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bSuccess);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_bSuccess(IntPtr l) {
		try {
			Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp self=(Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp)checkSelf(l);
			System.Byte v;
			// Slot 1 holds the instance, so the new value is read from slot 2 as a Byte.
			checkType(l,2,out v);
			self.bSuccess=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bIsAutoBuy(IntPtr l) {
		try {
			Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp self=(Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bIsAutoBuy);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_bIsAutoBuy(IntPtr l) {
		try {
			Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp self=(Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			self.bIsAutoBuy=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp");
		addMember(l,"_SIZE",get__SIZE,null,false);
		addMember(l,"bSuccess",get_bSuccess,set_bSuccess,true);
		addMember(l,"bIsAutoBuy",get_bIsAutoBuy,set_bIsAutoBuy,true);
		createTypeMetatable(l,constructor, typeof(Eldeto.Common.GS_LuckyCoin_Set_AutoBuy_Resp),typeof(Eldeto.Common.BasePacker));
	}
}
