/*
 * Binds Lunity.ScreenLogger to Lua. AddLog and Clear act on a logger object, and logCountLimit is
 * a read-write field on that object. gameObjectName and Instance are static values that are read
 * without any object. reg registers all of them on a type table whose base is MonoBehaviour.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Lunity_ScreenLogger : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddLog(IntPtr l) {
		try {
			// checkSelf takes the logger from slot 1, which Lua fills when it calls
			// logger:AddLog(text). That puts the text in slot 2.
			Lunity.ScreenLogger self=(Lunity.ScreenLogger)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.AddLog(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Clear(IntPtr l) {
		try {
			Lunity.ScreenLogger self=(Lunity.ScreenLogger)checkSelf(l);
			self.Clear();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_gameObjectName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Lunity.ScreenLogger.gameObjectName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_logCountLimit(IntPtr l) {
		try {
			Lunity.ScreenLogger self=(Lunity.ScreenLogger)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.logCountLimit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_logCountLimit(IntPtr l) {
		try {
			Lunity.ScreenLogger self=(Lunity.ScreenLogger)checkSelf(l);
			System.UInt32 v;
			// The value in slot 2 is read as a UInt32 and stored as it is. Like every setter here,
			// this pushes only true and returns 1.
			checkType(l,2,out v);
			self.logCountLimit=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Instance(IntPtr l) {
		try {
			// There is no checkSelf here because Instance is static: Lua reads
			// ScreenLogger.Instance and gets true followed by the object.
			pushValue(l,true);
			pushValue(l,Lunity.ScreenLogger.Instance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"Lunity.ScreenLogger");
		addMember(l,AddLog);
		addMember(l,Clear);
		addMember(l,"gameObjectName",get_gameObjectName,null,false);
		// logCountLimit gets both a getter and a setter, plus the true flag that marks an instance
		// member. The two static values get a null setter and false.
		addMember(l,"logCountLimit",get_logCountLimit,set_logCountLimit,true);
		addMember(l,"Instance",get_Instance,null,false);
		createTypeMetatable(l,null, typeof(Lunity.ScreenLogger),typeof(UnityEngine.MonoBehaviour));
	}
}
