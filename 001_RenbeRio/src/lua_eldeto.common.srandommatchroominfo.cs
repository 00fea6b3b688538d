/*
 * Lets Lua scripts create Eldeto.Common.RandomMatchRoomInfo objects and read and write their ten
 * fields, which cover a name, score limits, a seat-choice flag, a server id list, a room kind, a
 * user count, a money threshold and a game id. Each getter checks the receiver in stack slot 1,
 * pushes true and then the field, and returns 2. Each setter reads the new value from slot 2,
 * assigns it, pushes only true and returns 1. Exceptions from a failed type check go through
 * error(l,e) and are not thrown into Lua. reg publishes the members under the name sc_RMRoomInfo
 * and has to run before any script touches the type.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_RandomMatchRoomInfo : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo o;
			// The constructor reads no Lua arguments, so every field starts at its C# default and
			// scripts fill the fields in afterward.
			o=new Eldeto.Common.RandomMatchRoomInfo();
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
	static public int get_Name(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Name);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Name(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			System.String v;
			// The string overload of checkType reads slot 2. A Lua number there may be turned into
			// a string by the underlying Lua check, and not rejected.
			checkType(l,2,out v);
			self.Name=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_BaseScore(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.BaseScore);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_BaseScore(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			System.Int32 v;
			// The int overload of checkType reads slot 2 and throws if the value is not a number.
			// The same pattern is used for MinSitScore, MaxSitScore, UserCount, JudgeMoney and
			// GameId.
			checkType(l,2,out v);
			self.BaseScore=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MinSitScore(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			pushValue(l,true);
			// MinSitScore and MaxSitScore are separate fields, and neither setter compares one
			// against the other.
			pushValue(l,self.MinSitScore);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_MinSitScore(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.MinSitScore=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MaxSitScore(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MaxSitScore);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_MaxSitScore(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.MaxSitScore=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ChooseSeat(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ChooseSeat);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_ChooseSeat(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			// The Boolean overload of checkType takes the value in slot 2 as ChooseSeat.
			self.ChooseSeat=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ServerIds(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			pushValue(l,true);
			// The List<int> itself is pushed as a userdata object, not turned into a Lua table, so
			// scripts work with it through its own bound members.
			pushValue(l,self.ServerIds);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_ServerIds(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			System.Collections.Generic.List<System.Int32> v;
			// The generic checkType expects a List<int> object in slot 2; a plain Lua table is not
			// what this overload checks for.
			checkType<System.Collections.Generic.List<System.Int32>>(l,2,out v);
			self.ServerIds=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Kind(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			pushValue(l,true);
			// The enum is pushed as its underlying integer through pushEnum, so Lua compares Kind
			// against numbers, not names.
			pushEnum(l,(int)self.Kind);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Kind(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			// The setter reads a raw integer with luaL_checkinteger and casts it straight to
			// EM_RoomKind. A value of 2 in Lua, for example, becomes (EM_RoomKind)2 without a
			// lookup.
			Eldeto.Common.EM_RoomKind v=(Eldeto.Common.EM_RoomKind)LuaDLL.luaL_checkinteger(l,2);
			self.Kind=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_UserCount(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			pushValue(l,true);
			// UserCount is stored as given from Lua, not computed here.
			pushValue(l,self.UserCount);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_UserCount(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.UserCount=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_JudgeMoney(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.JudgeMoney);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_JudgeMoney(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.JudgeMoney=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_GameId(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.GameId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_GameId(IntPtr l) {
		try {
			Eldeto.Common.RandomMatchRoomInfo self=(Eldeto.Common.RandomMatchRoomInfo)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.GameId=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// The Lua-visible name sc_RMRoomInfo differs from the C# type name, so scripts have to use
		// this name.
		getTypeTable(l,"sc_RMRoomInfo");
		// The true flag marks each member as an instance member, which means every getter and
		// setter expects an object in slot 1.
		addMember(l,"Name",get_Name,set_Name,true);
		addMember(l,"BaseScore",get_BaseScore,set_BaseScore,true);
		addMember(l,"MinSitScore",get_MinSitScore,set_MinSitScore,true);
		addMember(l,"MaxSitScore",get_MaxSitScore,set_MaxSitScore,true);
		addMember(l,"ChooseSeat",get_ChooseSeat,set_ChooseSeat,true);
		addMember(l,"ServerIds",get_ServerIds,set_ServerIds,true);
		addMember(l,"Kind",get_Kind,set_Kind,true);
		addMember(l,"UserCount",get_UserCount,set_UserCount,true);
		addMember(l,"JudgeMoney",get_JudgeMoney,set_JudgeMoney,true);
		addMember(l,"GameId",get_GameId,set_GameId,true);
		// No parent type is passed, unlike PropModule's binding, so lookups on this metatable stop
		// at the members registered here.
		createTypeMetatable(l,constructor, typeof(Eldeto.Common.RandomMatchRoomInfo));
	}
}
