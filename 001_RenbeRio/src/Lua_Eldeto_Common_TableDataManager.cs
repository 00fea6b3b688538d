/*
 * Exposes a TableDataManager instance to Lua through SLua. Each static function here is a Lua C
 * callback: it takes the instance from stack slot 1 with checkSelf, reads any further arguments
 * from slot 2 upward, then calls the matching C# method or reads or writes the matching field. It
 * pushes a true success flag followed by any results, and the returned int counts every pushed
 * value, flag included. Exceptions are turned into Lua errors by error(l,e) rather than escaping
 * into native code. reg must run during binding setup to attach these callbacks to the type's
 * metatable; until it does, Lua cannot reach any of them.
 */
using System;
using SLua;
using System.Collections.Generic;
/// <summary>
/// Preserve stops Unity's code stripping from removing this class, whose callbacks are reached from
/// Lua through registration rather than through ordinary C# calls.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_TableDataManager : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback marks the static method as callable from native Lua code, which
	/// ahead-of-time builds need when a managed method is handed to native code as a function
	/// pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetTableSettings(IntPtr l) {
		try {
			// checkSelf reads the object the Lua call was made on (the receiver of
			// mgr:GetTableSettings()); if slot 1 holds something other than a TableDataManager,
			// the cast throws and the catch below reports it.
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			var ret=self.GetTableSettings();
			// The success flag is pushed first and the result second, so the count returned is 2,
			// not 1.
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			// Any exception thrown by the lookup or by argument conversion ends up here and is
			// reported to the Lua caller instead of unwinding through the native stack.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetTableData(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			System.UInt16 a1;
			// Slot 2 is the first real argument after the receiver; it must convert to UInt16, so
			// only 0 to 65535 fit.
			checkType(l,2,out a1);
			// The key is passed through unchanged; this binding does no range or existence check
			// of its own.
			var ret=self.GetTableData(a1);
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
	static public int GetTableLevel(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			System.UInt16 a1;
			checkType(l,2,out a1);
			// The same ushort key shape as GetTableData, forwarded as is to a different lookup.
			var ret=self.GetTableLevel(a1);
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
	static public int GetTableSetting(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			System.UInt16 a1;
			checkType(l,2,out a1);
			// GetTableSetting and GetTableSettingByLevel below both take one ushort from slot 2
			// and differ only in the C# method they call.
			var ret=self.GetTableSetting(a1);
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
	static public int GetTableSettingByLevel(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			System.UInt16 a1;
			checkType(l,2,out a1);
			var ret=self.GetTableSettingByLevel(a1);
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
	static public int GetBonusPool(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			// Takes no argument beyond the receiver, so any extra Lua arguments are ignored.
			var ret=self.GetBonusPool();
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
	static public int GetLuckycionInfo(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			// The Lua-visible name is the method name as spelled here, so Lua scripts must call
			// GetLuckycionInfo with this spelling.
			var ret=self.GetLuckycionInfo();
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
	static public int GetMyLuckycoinData(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			var ret=self.GetMyLuckycoinData();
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
	static public int SetYouLeftQueueRoom(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			System.Boolean a1;
			// Slot 2 must convert to a Lua boolean.
			checkType(l,2,out a1);
			self.SetYouLeftQueueRoom(a1);
			pushValue(l,true);
			// The method returns void, so only the success flag is pushed and the count is 1.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AreYouLeftQueueRoom(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			var ret=self.AreYouLeftQueueRoom();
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
	static public int SetRoomIDYouLeftQueueRoom(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			System.UInt16 a1;
			// Argument order matters: slot 2 is read as a UInt16 and slot 3 as a Byte (0 to 255),
			// matching the two parameters in that order.
			checkType(l,2,out a1);
			System.Byte a2;
			checkType(l,3,out a2);
			self.SetRoomIDYouLeftQueueRoom(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetRoomIDYouLeftQueueRoom(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			System.UInt16 a1;
			// The two values are read before the call only because the C# method takes them by
			// ref, so Lua must still pass two placeholders that convert to UInt16 and Byte.
			checkType(l,2,out a1);
			System.Byte a2;
			checkType(l,3,out a2);
			// Both ref arguments may be overwritten by the call, and the updated values are what
			// get pushed back.
			self.GetRoomIDYouLeftQueueRoom(ref a1,ref a2);
			pushValue(l,true);
			pushValue(l,a1);
			pushValue(l,a2);
			// Count 3 is the flag plus the two outputs; for example, calling
			// mgr:GetRoomIDYouLeftQueueRoom(0,0) yields the table ID and chair ID left in a1 and
			// a2 after the call.
			return 3;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_iMaxTables(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			pushValue(l,true);
			// Field getters push the field's current value directly; no C# method runs.
			pushValue(l,self.m_iMaxTables);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_iMaxTables(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// Setters assign the converted value straight to the field, with no check beyond the
			// Int32 conversion.
			self.m_iMaxTables=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_table_setting_list(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.table_setting_list);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_table_setting_list(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			System.Collections.Generic.List<Eldeto.Common.TableSetting> v;
			checkType(l,2,out v);
			// The whole list reference is replaced by the value converted from slot 2; this
			// binding has no per-element setter.
			self.table_setting_list=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_GameServerInfo(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_GameServerInfo);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_GameServerInfo(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			Eldeto.Common.GameServerInfo v;
			checkType(l,2,out v);
			// The value is assigned directly, so whatever Lua passes, once converted to
			// GameServerInfo, becomes the field's value.
			self.m_GameServerInfo=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_bYouLeftQueueRoom(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_bYouLeftQueueRoom);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_bYouLeftQueueRoom(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			// This writes the field directly from Lua, which is a separate path from calling
			// SetYouLeftQueueRoom.
			self.m_bYouLeftQueueRoom=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_tableIDOfLeftQueue(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_tableIDOfLeftQueue);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_tableIDOfLeftQueue(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			System.UInt16 v;
			checkType(l,2,out v);
			// Range is that of UInt16, the same type SetRoomIDYouLeftQueueRoom takes for its first
			// argument.
			self.m_tableIDOfLeftQueue=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_chairIDOfLeftQueue(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_chairIDOfLeftQueue);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_chairIDOfLeftQueue(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			// Range is that of Byte, 0 to 255, matching the second argument of
			// SetRoomIDYouLeftQueueRoom.
			self.m_chairIDOfLeftQueue=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_BonusPool(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_BonusPool);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_BonusPool(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			Eldeto.Common.CBonusPool v;
			checkType(l,2,out v);
			// The three object fields below, m_BonusPool, m_LuckycoinInfo and m_MyLuckycoinData,
			// follow the same direct-assignment pattern with their own C# types.
			self.m_BonusPool=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_LuckycoinInfo(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_LuckycoinInfo);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_LuckycoinInfo(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			Eldeto.Common.CLuckyCoinConfig v;
			checkType(l,2,out v);
			self.m_LuckycoinInfo=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_MyLuckycoinData(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_MyLuckycoinData);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_MyLuckycoinData(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			Eldeto.Common.MyLuckycoinData v;
			checkType(l,2,out v);
			self.m_MyLuckycoinData=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_TablelockConfig(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_TablelockConfig);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_TablelockConfig(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			Eldeto.Common.TablelockConfig v;
			checkType(l,2,out v);
			// m_TablelockConfig is writable from Lua, unlike tablelockConfig below, which is
			// registered without a setter.
			self.m_TablelockConfig=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_tablelockConfig(IntPtr l) {
		try {
			Eldeto.Common.TableDataManager self=(Eldeto.Common.TableDataManager)checkSelf(l);
			pushValue(l,true);
			// This getter has no matching set_ function; reg passes null as its setter.
			pushValue(l,self.tablelockConfig);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Opens the type table by the type's full name; all addMember calls below add to that
		// table, so they must come after this call.
		getTypeTable(l,"Eldeto.Common.TableDataManager");
		// Methods are registered by delegate, so each appears in Lua under its C# method name.
		addMember(l,GetTableSettings);
		addMember(l,GetTableData);
		addMember(l,GetTableLevel);
		addMember(l,GetTableSetting);
		addMember(l,GetTableSettingByLevel);
		addMember(l,GetBonusPool);
		addMember(l,GetLuckycionInfo);
		addMember(l,GetMyLuckycoinData);
		addMember(l,SetYouLeftQueueRoom);
		addMember(l,AreYouLeftQueueRoom);
		addMember(l,SetRoomIDYouLeftQueueRoom);
		addMember(l,GetRoomIDYouLeftQueueRoom);
		// Each property entry takes a Lua name, a getter, a setter, and true to mark it as an
		// instance member reached through an object rather than the class.
		addMember(l,"m_iMaxTables",get_m_iMaxTables,set_m_iMaxTables,true);
		addMember(l,"table_setting_list",get_table_setting_list,set_table_setting_list,true);
		addMember(l,"m_GameServerInfo",get_m_GameServerInfo,set_m_GameServerInfo,true);
		addMember(l,"m_bYouLeftQueueRoom",get_m_bYouLeftQueueRoom,set_m_bYouLeftQueueRoom,true);
		addMember(l,"m_tableIDOfLeftQueue",get_m_tableIDOfLeftQueue,set_m_tableIDOfLeftQueue,true);
		addMember(l,"m_chairIDOfLeftQueue",get_m_chairIDOfLeftQueue,set_m_chairIDOfLeftQueue,true);
		addMember(l,"m_BonusPool",get_m_BonusPool,set_m_BonusPool,true);
		addMember(l,"m_LuckycoinInfo",get_m_LuckycoinInfo,set_m_LuckycoinInfo,true);
		addMember(l,"m_MyLuckycoinData",get_m_MyLuckycoinData,set_m_MyLuckycoinData,true);
		addMember(l,"m_TablelockConfig",get_m_TablelockConfig,set_m_TablelockConfig,true);
		// A null setter makes tablelockConfig read-only from Lua; assigning to it from a script
		// fails.
		addMember(l,"tablelockConfig",get_tablelockConfig,null,true);
		// Passing null as the constructor means Lua cannot create a TableDataManager through this
		// binding; scripts must receive an existing instance from C#.
		createTypeMetatable(l,null, typeof(Eldeto.Common.TableDataManager));
	}
}
