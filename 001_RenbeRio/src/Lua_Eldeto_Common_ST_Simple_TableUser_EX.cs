/*
 * Binds the fields and properties of ST_Simple_TableUser_EX into Lua through SLua, so scripts can
 * create one, read it and change it. Each member has a getter that takes the object from stack
 * slot 1 and pushes a true status plus the value. Most also have a setter that reads the new value
 * from slot 2 into the member's exact C# type, assigns it and pushes only the status. Every
 * wrapper catches exceptions and hands them to error. reg ties everything together: it names each
 * member with its getter and setter, marks it static or instance, and builds the metatable with
 * the constructor and BasePacker as the parent type.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_ST_Simple_TableUser_EX : LuaObject {
	/// <summary>
	/// The callback attribute allows this static method to be passed to the native Lua library in
	/// ahead-of-time builds. Preserve keeps Unity's stripping from deleting it, because nothing
	/// calls it except through the registration in reg.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			// argc counts every value the call left on the Lua stack, and the only accepted count
			// decides whether an object is built.
			int argc = LuaDLL.lua_gettop(l);
			Eldeto.Common.ST_Simple_TableUser_EX o;
			// Only a stack of exactly one value is accepted. There is no form that takes initial
			// field values, so any other count falls through to the error below.
			if(argc==1){
				o=new Eldeto.Common.ST_Simple_TableUser_EX();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			// Reached for any other count: Lua gets this message instead of a new object.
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
			// _SIZE is a static member read from the type itself, so no instance is taken from the
			// stack.
			pushValue(l,Eldeto.Common.ST_Simple_TableUser_EX._SIZE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_userID(IntPtr l) {
		try {
			// The type has BasePacker as its parent, so it is a class and self refers to the very
			// object the Lua value wraps. Setters below therefore change it in place, and every
			// holder of that object sees the change.
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			// pushValue chooses its overload from the C# type of the member, here a UInt32, so the
			// value reaches Lua as a number.
			pushValue(l,self.userID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_userID(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.UInt32 v;
			// For a Lua assignment obj.userID = v, the setter receives the object in slot 1 and v
			// in slot 2. checkType converts v to UInt32 to match the field before it is stored.
			checkType(l,2,out v);
			self.userID=v;
			pushValue(l,true);
			// A setter has no result, so only the status flag is pushed and 1 is returned.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_byRoomStation(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.byRoomStation);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_byRoomStation(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			// byRoomStation is a Byte, so Lua scripts read and write it as a small number.
			self.byRoomStation=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_byStates(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.byStates);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_byStates(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			// byStates, like bSex, bRunAway and bCut, is stored as a Byte rather than a Boolean.
			// Scripts must test these against numbers, not true or false.
			self.byStates=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bSex(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bSex);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_bSex(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			self.bSex=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bRunAway(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bRunAway);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_bRunAway(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			self.bRunAway=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bCut(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bCut);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_bCut(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			self.bCut=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Money(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Money);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Money(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// Money is read with the Int32 overload, the same one used for iScore, iUserData1 and
			// HeadIndex.
			self.Money=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iScore(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iScore);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iScore(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.iScore=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_dwWinNum(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.dwWinNum);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_dwWinNum(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.UInt32 v;
			checkType(l,2,out v);
			// dwWinNum, dwLoseNum and dwTotalNum are each set independently as UInt32. Nothing in
			// these setters keeps the three in step, so a script that changes one must update the
			// others itself.
			self.dwWinNum=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_dwLoseNum(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.dwLoseNum);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_dwLoseNum(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.UInt32 v;
			checkType(l,2,out v);
			self.dwLoseNum=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_dwTotalNum(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.dwTotalNum);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_dwTotalNum(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.UInt32 v;
			checkType(l,2,out v);
			self.dwTotalNum=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_i64Honour(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.i64Honour);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_i64Honour(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.Int64 v;
			checkType(l,2,out v);
			// i64Honour is read through the Int64 overload of checkType, the widest integer member
			// exposed here.
			self.i64Honour=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iUserData1(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iUserData1);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iUserData1(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.iUserData1=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_HeadIndex(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.HeadIndex);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_HeadIndex(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.HeadIndex=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsVip(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsVip);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_IsVip(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			// IsVip takes a Lua boolean through the Boolean overload, unlike the Byte flags above,
			// which take numbers.
			self.IsVip=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WinRate(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			// WinRate has this getter only; reg pairs it with a null setter, so Lua can read it
			// but has no accessor to assign it.
			pushValue(l,self.WinRate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_PlayerStatus(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			// pushEnum receives the enum cast to int, so Lua sees PlayerStatus as its integer
			// value and scripts compare it against numbers.
			pushEnum(l,(int)self.PlayerStatus);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Ready(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			// Ready, like WinRate and PlayerStatus, has no setter registered in reg, so it is
			// read-only from Lua.
			pushValue(l,self.Ready);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_NickName(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.NickName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_NickName(IntPtr l) {
		try {
			Eldeto.Common.ST_Simple_TableUser_EX self=(Eldeto.Common.ST_Simple_TableUser_EX)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			// checkType reads the slot 2 value as a .NET String before it replaces NickName.
			self.NickName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"Eldeto.Common.ST_Simple_TableUser_EX");
		// The false flag registers _SIZE on the type instead of on instances, and the null setter
		// leaves it read-only.
		addMember(l,"_SIZE",get__SIZE,null,false);
		// The true flag makes userID an instance property. Getter and setter are paired under the
		// Lua key given here, which can differ from the wrapper's method name.
		addMember(l,"userID",get_userID,set_userID,true);
		addMember(l,"byRoomStation",get_byRoomStation,set_byRoomStation,true);
		addMember(l,"byStates",get_byStates,set_byStates,true);
		addMember(l,"bSex",get_bSex,set_bSex,true);
		addMember(l,"bRunAway",get_bRunAway,set_bRunAway,true);
		addMember(l,"bCut",get_bCut,set_bCut,true);
		addMember(l,"Money",get_Money,set_Money,true);
		addMember(l,"iScore",get_iScore,set_iScore,true);
		addMember(l,"dwWinNum",get_dwWinNum,set_dwWinNum,true);
		addMember(l,"dwLoseNum",get_dwLoseNum,set_dwLoseNum,true);
		addMember(l,"dwTotalNum",get_dwTotalNum,set_dwTotalNum,true);
		addMember(l,"i64Honour",get_i64Honour,set_i64Honour,true);
		addMember(l,"iUserData1",get_iUserData1,set_iUserData1,true);
		addMember(l,"HeadIndex",get_HeadIndex,set_HeadIndex,true);
		addMember(l,"IsVip",get_IsVip,set_IsVip,true);
		// These three entries have a null setter, so only their getters are reachable from Lua.
		addMember(l,"WinRate",get_WinRate,null,true);
		addMember(l,"PlayerStatus",get_PlayerStatus,null,true);
		addMember(l,"Ready",get_Ready,null,true);
		addMember(l,"NickName",get_NickName,set_NickName,true);
		// The constructor is passed here, unlike RoomModule's null, so Lua can call the type to
		// create an instance. BasePacker is named as the parent so that members not registered
		// above are looked up there.
		createTypeMetatable(l,constructor, typeof(Eldeto.Common.ST_Simple_TableUser_EX),typeof(Eldeto.Common.BasePacker));
	}
}
