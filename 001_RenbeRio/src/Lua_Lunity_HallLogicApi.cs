/*
 * Makes the static query functions of Lunity.HallLogicApi callable from Lua, along with a
 * constructor that takes no arguments. The functions need no instance, so each reads its arguments
 * from stack slot 1 onward, calls the static method and pushes a success flag followed by the
 * result. Exceptions are turned into Lua errors with error(l,e). reg adds every function to the
 * type table and then builds the metatable with the constructor, so Lua can both call the statics
 * and create an instance.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Lunity_HallLogicApi : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			Lunity.HallLogicApi o;
			// Exactly one stack value is required to construct. With any other count no object is
			// made and error reports "New object failed.".
			if(argc==1){
				o=new Lunity.HallLogicApi();
				pushValue(l,true);
				// The new object follows the flag, so the constructor returns two values.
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
	static public int isMoneyRoom_s(IntPtr l) {
		try {
			// Functions with the _s suffix have no self and read nothing from slot 1 here, so this
			// call ignores any values Lua passes.
			var ret=Lunity.HallLogicApi.isMoneyRoom();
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
	static public int isJettonRoom_s(IntPtr l) {
		try {
			var ret=Lunity.HallLogicApi.isJettonRoom();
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
	static public int isGoldRoom_s(IntPtr l) {
		try {
			var ret=Lunity.HallLogicApi.isGoldRoom();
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
	static public int isScoreRoom_s(IntPtr l) {
		try {
			var ret=Lunity.HallLogicApi.isScoreRoom();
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
	static public int isMatchRoom_s(IntPtr l) {
		try {
			var ret=Lunity.HallLogicApi.isMatchRoom();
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
	static public int isCommonMatchRoom_s(IntPtr l) {
		try {
			var ret=Lunity.HallLogicApi.isCommonMatchRoom();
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
	static public int isJJRoom_s(IntPtr l) {
		try {
			var ret=Lunity.HallLogicApi.isJJRoom();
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
	static public int GetCurrentTableData_s(IntPtr l) {
		try {
			var ret=Lunity.HallLogicApi.GetCurrentTableData();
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
	static public int GetTableUserData_s(IntPtr l) {
		try {
			System.UInt16 a1;
			// Argument order matters: slot 1 is read as a UInt16 and slot 2 as a Byte, and both
			// are read before the call.
			checkType(l,1,out a1);
			System.Byte a2;
			checkType(l,2,out a2);
			var ret=Lunity.HallLogicApi.GetTableUserData(a1,a2);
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
	static public int GetTableSetting_s(IntPtr l) {
		try {
			System.Byte a1;
			checkType(l,1,out a1);
			// This takes a Byte, while GeTableSetting near the end of the file takes an Int32;
			// both are registered under their own names.
			var ret=Lunity.HallLogicApi.GetTableSetting(a1);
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
	static public int GetRoomTable_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			// The room index comes from slot 1 as an Int32.
			var ret=Lunity.HallLogicApi.GetRoomTable(a1);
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
	static public int getTableUserData_s(IntPtr l) {
		try {
			// This lower-case getTableUserData takes no arguments and is a separate entry from
			// GetTableUserData above; Lua names are case-sensitive, so both stay reachable.
			var ret=Lunity.HallLogicApi.getTableUserData();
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
	static public int GetTableUserDataArray_s(IntPtr l) {
		try {
			// The overload is chosen by argument count alone. GetTableUserDataArray(7) takes the
			// Int32 form, while GetTableUserDataArray(2, 7) takes the UInt16, Int32 form with 2 as
			// the UInt16.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				System.Int32 a1;
				checkType(l,1,out a1);
				var ret=Lunity.HallLogicApi.GetTableUserDataArray(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(argc==2){
				System.UInt16 a1;
				checkType(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				var ret=Lunity.HallLogicApi.GetTableUserDataArray(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// Any other count, including zero, returns false and a message as two values instead
			// of throwing, so the caller sees a failed call rather than an exception.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function GetTableUserDataArray to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int isMathingState_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			// The call takes an Int32 in slot 1 and a string in slot 2.
			var ret=Lunity.HallLogicApi.isMathingState(a1,a2);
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
	static public int GetUserData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			// The user index in slot 1 is passed on and whatever GetUserData returns is pushed
			// as-is.
			var ret=Lunity.HallLogicApi.GetUserData(a1);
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
	static public int GetTableDataManager_s(IntPtr l) {
		try {
			var ret=Lunity.HallLogicApi.GetTableDataManager();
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
	static public int GetRoomMousule_s(IntPtr l) {
		try {
			var ret=Lunity.HallLogicApi.GetRoomMousule();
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
	static public int GetCommModule_s(IntPtr l) {
		try {
			var ret=Lunity.HallLogicApi.GetCommModule();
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
	static public int IsNetReachable_s(IntPtr l) {
		try {
			var ret=Lunity.HallLogicApi.IsNetReachable();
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
	static public int GetRMMatchRoomInfo_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			// Slot 1 is read as an Int32 for the match room lookup.
			var ret=Lunity.HallLogicApi.GetRMMatchRoomInfo(a1);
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
	static public int GeTableSetting_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=Lunity.HallLogicApi.GeTableSetting(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// The table for this type name must exist before the addMember calls that fill it.
		getTypeTable(l,"Lunity.HallLogicApi");
		addMember(l,isMoneyRoom_s);
		addMember(l,isJettonRoom_s);
		addMember(l,isGoldRoom_s);
		addMember(l,isScoreRoom_s);
		addMember(l,isMatchRoom_s);
		addMember(l,isCommonMatchRoom_s);
		addMember(l,isJJRoom_s);
		addMember(l,GetCurrentTableData_s);
		addMember(l,GetTableUserData_s);
		addMember(l,GetTableSetting_s);
		addMember(l,GetRoomTable_s);
		addMember(l,getTableUserData_s);
		addMember(l,GetTableUserDataArray_s);
		addMember(l,isMathingState_s);
		addMember(l,GetUserData_s);
		addMember(l,GetTableDataManager_s);
		addMember(l,GetRoomMousule_s);
		addMember(l,GetCommModule_s);
		addMember(l,IsNetReachable_s);
		addMember(l,GetRMMatchRoomInfo_s);
		addMember(l,GeTableSetting_s);
		// Passing constructor here is what lets Lua create a HallLogicApi; no parent type is
		// given.
		createTypeMetatable(l,constructor, typeof(Lunity.HallLogicApi));
	}
}
