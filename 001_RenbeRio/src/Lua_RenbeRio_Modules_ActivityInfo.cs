/*
 * Exposes the ActivityInfo class to Lua through SLua so scripts can create instances and read or
 * write their properties. Lua calls reach the static wrappers below, which pull the instance and
 * arguments off the Lua stack, touch the matching C# member, and push results back. Each wrapper
 * puts a leading true on the stack on success, and turns any exception into a Lua-side error
 * through error(l,e). The reg method must run once per Lua state to build the type table and
 * metatable that route Lua access to these wrappers.
 */
using System;
using SLua;
/// <summary>
/// Preserve stops Unity's code stripping from removing this class, since it is only reached through
/// the delegates handed over in reg.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_RenbeRio_Modules_ActivityInfo : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback lets native Lua call this static method as a callback under AOT builds;
	/// every wrapper here carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo o;
			// No Lua arguments are read, so construction from Lua always uses the parameterless
			// constructor.
			o=new RenbeRio.Modules.ActivityInfo();
			// The leading true tells the Lua side the call succeeded; the return value 2 counts it
			// together with the new object.
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			// Any exception, including a failed type check, is reported back to Lua instead of
			// escaping into native code.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Image(IntPtr l) {
		try {
			// Stack slot 1 holds the Lua-side instance; checkSelf resolves it to the C# object and
			// fails if it is not one.
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Image);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Image(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			string v;
			// Slot 2 holds the value being assigned; checkType rejects a value that cannot be read
			// as a string.
			checkType(l,2,out v);
			self.Image=v;
			pushValue(l,true);
			// Setters return only the success flag, so Lua gets 1 result rather than 2.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_StartDate(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.StartDate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_StartDate(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			System.DateTime v;
			// DateTime is a struct, so it is read with checkValueType rather than checkType.
			checkValueType(l,2,out v);
			self.StartDate=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_EndDate(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.EndDate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_EndDate(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			System.DateTime v;
			checkValueType(l,2,out v);
			self.EndDate=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_PartId(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.PartId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_PartId(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.PartId=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Title(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Title);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Title(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.Title=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_CanShow(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.CanShow);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_CanShow(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			self.CanShow=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ActivityType(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			pushValue(l,true);
			// The enum crosses to Lua as its underlying integer, e.g. a member with value 3
			// arrives in Lua as the number 3.
			pushEnum(l,(int)self.ActivityType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_ActivityType(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			// The Lua integer is cast straight to EM_ActivityType, so scripts assign the enum by
			// its numeric value.
			RenbeRio.Helper.EM_ActivityType v=(RenbeRio.Helper.EM_ActivityType)LuaDLL.luaL_checkinteger(l,2);
			self.ActivityType=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsInBlackList(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsInBlackList);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_IsInBlackList(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			self.IsInBlackList=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_NeedShow(IntPtr l) {
		try {
			RenbeRio.Modules.ActivityInfo self=(RenbeRio.Modules.ActivityInfo)checkSelf(l);
			pushValue(l,true);
			// NeedShow has only this getter; reg passes null as its setter, making it read-only
			// from Lua.
			pushValue(l,self.NeedShow);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Opens the type table under the Lua name jm_ActivityInfo, which is the name scripts use
		// for this class; the addMember calls below fill that table.
		getTypeTable(l,"jm_ActivityInfo");
		// The final true registers each property as an instance member, so it is reached through
		// an object rather than the class table.
		addMember(l,"Image",get_Image,set_Image,true);
		addMember(l,"StartDate",get_StartDate,set_StartDate,true);
		addMember(l,"EndDate",get_EndDate,set_EndDate,true);
		addMember(l,"PartId",get_PartId,set_PartId,true);
		addMember(l,"Title",get_Title,set_Title,true);
		addMember(l,"CanShow",get_CanShow,set_CanShow,true);
		addMember(l,"ActivityType",get_ActivityType,set_ActivityType,true);
		addMember(l,"IsInBlackList",get_IsInBlackList,set_IsInBlackList,true);
		// With a null setter, Lua can read NeedShow but has no wrapper for assigning it.
		addMember(l,"NeedShow",get_NeedShow,null,true);
		// Runs after all members are added so the metatable is built from the filled table,
		// binding the constructor wrapper and the C# type to it.
		createTypeMetatable(l,constructor, typeof(RenbeRio.Modules.ActivityInfo));
	}
}
