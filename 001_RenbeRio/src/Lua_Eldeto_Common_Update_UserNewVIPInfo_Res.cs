/*
 * Exposes Eldeto.Common.Update_UserNewVIPInfo_Res to SLua, so Lua scripts can create one, read its
 * static _SIZE, and read or write its public fields. reg builds the Lua type table by pairing each
 * Lua-visible name with a getter and, where there is one, a setter. createTypeMetatable then
 * attaches the constructor and names BasePacker as the base type. Every wrapper uses one stack
 * protocol: it pushes true ahead of any result, returns the count of values pushed, and routes any
 * exception through error rather than letting it leave the callback.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_Update_UserNewVIPInfo_Res : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			// The stack height is the number of arguments the Lua call supplied, including the
			// table the constructor was invoked on.
			int argc = LuaDLL.lua_gettop(l);
			Eldeto.Common.Update_UserNewVIPInfo_Res o;
			if(argc==1){
				o=new Eldeto.Common.Update_UserNewVIPInfo_Res();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			// An exception is turned into a Lua-side error here. Letting it propagate out of a
			// MonoPInvokeCallback method would carry a managed exception across the native Lua
			// boundary.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get__SIZE(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Eldeto.Common.Update_UserNewVIPInfo_Res._SIZE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ulId(IntPtr l) {
		try {
			// checkSelf takes the instance from stack slot 1, the object the field was indexed on.
			// If that slot holds no usable self it throws, and the catch below reports the error.
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ulId);
			// Two results: the success flag and the field's current value.
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_ulId(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			System.UInt32 v;
			// checkType reads slot 2 as UInt32, the declared type of ulId. Each setter in this
			// class uses its field's exact type: UInt16 for iUpdateflag, Byte for the by- and b-
			// fields, Int32 for the i- fields, and Double for dbNewVIPExpireTime.
			checkType(l,2,out v);
			self.ulId=v;
			pushValue(l,true);
			// The assignment writes straight into the instance, with no range or consistency check
			// on what Lua sends.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iUpdateflag(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iUpdateflag);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iUpdateflag(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			System.UInt16 v;
			// iUpdateflag is 16 bits wide, unlike the 32-bit id and key fields.
			checkType(l,2,out v);
			self.iUpdateflag=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_byReserved(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.byReserved);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_byReserved(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			self.byReserved=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_byIsRealName(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.byIsRealName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_byIsRealName(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			// byIsRealName is written as a raw Byte, the same way as bRealName further down; the
			// two are separate fields with separate bindings.
			self.byIsRealName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iGoldIngots(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iGoldIngots);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iGoldIngots(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.iGoldIngots=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iDiffGold(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iDiffGold);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iDiffGold(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.iDiffGold=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iNewVIPLevel(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iNewVIPLevel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iNewVIPLevel(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.iNewVIPLevel=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bNewVIP(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			// bNewVIP is a Byte, not a bool, so Lua receives a number. Lua treats 0 as true in a
			// condition, so scripts must compare the value numerically instead of testing it for
			// truthiness. The same holds for bNewVIPActive and bRealName.
			pushValue(l,self.bNewVIP);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_bNewVIP(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			self.bNewVIP=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bNewVIPActive(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bNewVIPActive);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_bNewVIPActive(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			self.bNewVIPActive=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iNewVIPPoint(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iNewVIPPoint);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iNewVIPPoint(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.iNewVIPPoint=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_dbNewVIPExpireTime(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.dbNewVIPExpireTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_dbNewVIPExpireTime(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			System.Double v;
			checkType(l,2,out v);
			// The expire time is stored as a Double exactly as Lua supplies it; no conversion or
			// unit change happens in this wrapper.
			self.dbNewVIPExpireTime=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ulKey(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ulKey);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_ulKey(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			System.UInt32 v;
			checkType(l,2,out v);
			self.ulKey=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bRealName(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bRealName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_bRealName(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			self.bRealName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// IsInGame is bound with only this getter. reg passes null for its setter, so Lua can read it,
	/// but no C# setter exists to receive an assignment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsInGame(IntPtr l) {
		try {
			Eldeto.Common.Update_UserNewVIPInfo_Res self=(Eldeto.Common.Update_UserNewVIPInfo_Res)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsInGame);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"Eldeto.Common.Update_UserNewVIPInfo_Res");
		// The last argument marks an instance member (true) or a static one (false). _SIZE is the
		// only static member here, and it has no setter.
		addMember(l,"_SIZE",get__SIZE,null,false);
		// Each field is bound under its own C# name with its getter and setter, so Lua reads
		// obj.ulId and assigns obj.ulId = n through these wrappers.
		addMember(l,"ulId",get_ulId,set_ulId,true);
		addMember(l,"iUpdateflag",get_iUpdateflag,set_iUpdateflag,true);
		addMember(l,"byReserved",get_byReserved,set_byReserved,true);
		addMember(l,"byIsRealName",get_byIsRealName,set_byIsRealName,true);
		addMember(l,"iGoldIngots",get_iGoldIngots,set_iGoldIngots,true);
		addMember(l,"iDiffGold",get_iDiffGold,set_iDiffGold,true);
		addMember(l,"iNewVIPLevel",get_iNewVIPLevel,set_iNewVIPLevel,true);
		addMember(l,"bNewVIP",get_bNewVIP,set_bNewVIP,true);
		addMember(l,"bNewVIPActive",get_bNewVIPActive,set_bNewVIPActive,true);
		addMember(l,"iNewVIPPoint",get_iNewVIPPoint,set_iNewVIPPoint,true);
		addMember(l,"dbNewVIPExpireTime",get_dbNewVIPExpireTime,set_dbNewVIPExpireTime,true);
		addMember(l,"ulKey",get_ulKey,set_ulKey,true);
		addMember(l,"bRealName",get_bRealName,set_bRealName,true);
		addMember(l,"IsInGame",get_IsInGame,null,true);
		// The constructor runs when Lua calls the type itself. Naming BasePacker as the base type
		// makes members bound for that type reachable from instances of this one.
		createTypeMetatable(l,constructor, typeof(Eldeto.Common.Update_UserNewVIPInfo_Res),typeof(Eldeto.Common.BasePacker));
	}
}
