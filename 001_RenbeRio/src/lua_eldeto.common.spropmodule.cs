/*
 * Exposes Eldeto.Common.PropModule to Lua scripts through SLua: a constructor, the Init method,
 * the static Singleton and S_OK values, and read/write access to three instance fields. Every
 * wrapper follows the same stack protocol: on success it pushes true followed by any results and
 * returns the number of values pushed, and on an exception it hands off to error(l,e). reg must
 * run against the Lua state before scripts can use the type, because it builds the type table,
 * attaches every wrapper by name and creates the metatable that links the constructor.
 */
using System;
using SLua;
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_PropModule : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		// No Lua arguments are read, so any values a script passes to the constructor are ignored
		// and a default PropModule is built.
		try {
			Eldeto.Common.PropModule o;
			o=new Eldeto.Common.PropModule();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Init(IntPtr l) {
		try {
			// checkSelf takes the receiver from the first stack slot, so a script has to call this
			// with colon syntax (obj:Init()), or the cast or check throws and the catch reports
			// it.
			Eldeto.Common.PropModule self=(Eldeto.Common.PropModule)checkSelf(l);
			// Whatever Init returns goes back to Lua unchanged as the second result, after the
			// success flag.
			var ret=self.Init();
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
	static public int get_Singleton(IntPtr l) {
		try {
			pushValue(l,true);
			// Reads the static property, so no receiver is checked and the call works without an
			// instance.
			pushValue(l,Eldeto.Common.PropModule.Singleton);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_S_OK(IntPtr l) {
		try {
			pushValue(l,true);
			// Pushes the literal 0 and reads nothing from PropModule, so changing the constant on
			// the C# side has no effect here.
			pushValue(l,0);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_PropManager(IntPtr l) {
		try {
			Eldeto.Common.PropModule self=(Eldeto.Common.PropModule)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_PropManager);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_PropManager(IntPtr l) {
		try {
			Eldeto.Common.PropModule self=(Eldeto.Common.PropModule)checkSelf(l);
			Eldeto.Common.CPropManager v;
			// The new value is read from stack slot 2, just after the receiver, and must be a
			// CPropManager or nil; any other type makes checkType throw.
			checkType<Eldeto.Common.CPropManager>(l,2,out v);
			self.m_PropManager=v;
			pushValue(l,true);
			// A setter returns only the success flag, so its Lua assignment gives back nothing
			// beyond that flag.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_MyUserData(IntPtr l) {
		try {
			Eldeto.Common.PropModule self=(Eldeto.Common.PropModule)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_MyUserData);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_MyUserData(IntPtr l) {
		try {
			Eldeto.Common.PropModule self=(Eldeto.Common.PropModule)checkSelf(l);
			Eldeto.Common.HallLogic.UserData v;
			checkType<Eldeto.Common.HallLogic.UserData>(l,2,out v);
			self.m_MyUserData=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_MyPropInfoMap(IntPtr l) {
		try {
			Eldeto.Common.PropModule self=(Eldeto.Common.PropModule)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_MyPropInfoMap);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_MyPropInfoMap(IntPtr l) {
		try {
			Eldeto.Common.PropModule self=(Eldeto.Common.PropModule)checkSelf(l);
			Eldeto.Common.CPropInfoMap v;
			checkType<Eldeto.Common.CPropInfoMap>(l,2,out v);
			self.m_MyPropInfoMap=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Scripts see the type under the name sc_PropModule, not its C# name.
		getTypeTable(l,"sc_PropModule");
		addMember(l,Init);
		// The false flag registers Singleton and S_OK as static and read-only, because no setter
		// is passed.
		addMember(l,"Singleton",get_Singleton,null,false);
		addMember(l,"S_OK",get_S_OK,null,false);
		addMember(l,"m_PropManager",get_m_PropManager,set_m_PropManager,true);
		addMember(l,"m_MyUserData",get_m_MyUserData,set_m_MyUserData,true);
		addMember(l,"m_MyPropInfoMap",get_m_MyPropInfoMap,set_m_MyPropInfoMap,true);
		// Passing BaseModule as the parent type lets Lua fall back to the base class binding for
		// members not listed here.
		createTypeMetatable(l,constructor, typeof(Eldeto.Common.PropModule),typeof(Eldeto.Common.BaseModule));
	}
}
