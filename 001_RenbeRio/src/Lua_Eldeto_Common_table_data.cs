/*
 * Exposes Eldeto.Common.table_data to Lua through SLua, under the Lua type name sc_TableData. Each
 * static wrapper takes the instance from the Lua stack with checkSelf, converts any further
 * argument from stack slot 2 with checkType, calls the matching C# member, and pushes a true
 * status flag before the result. reg must run while the Lua state is being set up, before scripts
 * use the type: it opens the type table, attaches the wrappers and property accessors, then binds
 * the metatable to the C# type. Exceptions do not propagate out of the wrappers; each one catches
 * them and returns through error.
 */
using System;
using SLua;

/// <summary>
/// Preserve keeps Unity's code stripping from removing this class and its members, since they are
/// reached only through the registration in reg.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_table_data : LuaObject
{
	public Lua_Eldeto_Common_table_data()
	{
	}
	/// <summary>
	/// MonoPInvokeCallback lets AOT builds such as IL2CPP hand this static method to native Lua as
	/// a callback; every wrapper here carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsLocked(IntPtr l)
	{
		try
		{
			// checkSelf reads the receiver in stack slot 1, which a colon call such as
			// tbl:IsLocked() fills; if that value cannot be cast to table_data, the cast throws
			// and the catch below handles it.
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			var r = self.IsLocked();
			// The true is a status flag pushed ahead of the value, and the return of 2 tells Lua
			// how many values this call left on the stack.
			pushValue(l, true);
			pushValue(l, r);
			return 2;
		}
		catch (Exception e)
		{
			// Whatever error returns becomes the count of values Lua receives, so a failed call
			// does not return the true flag and result.
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetUserData(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			uint a1;
			// For tbl:GetUserData(5) the receiver sits in slot 1 and 5 in slot 2; checkType
			// converts that slot into the uint the C# method takes.
			checkType(l, 2, out a1);
			var r = self.GetUserData(a1);
			pushValue(l, true);
			pushValue(l, r);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetGameUserId(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			byte a1;
			// Unlike GetUserData, this lookup and the chair and subscribe lookups below take a
			// byte argument.
			checkType(l, 2, out a1);
			var r = self.GetGameUserId(a1);
			pushValue(l, true);
			pushValue(l, r);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetGameUserData(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			byte a1;
			checkType(l, 2, out a1);
			var r = self.GetGameUserData(a1);
			pushValue(l, true);
			pushValue(l, r);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int HasUserInChair(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			byte a1;
			checkType(l, 2, out a1);
			// Same shape as the other lookups: one byte from slot 2, one result pushed after the
			// flag.
			var r = self.HasUserInChair(a1);
			pushValue(l, true);
			pushValue(l, r);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetSubscribeUserId(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			byte a1;
			checkType(l, 2, out a1);
			var r = self.GetSubscribeUserId(a1);
			pushValue(l, true);
			pushValue(l, r);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetSubscribeUserData(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			byte a1;
			checkType(l, 2, out a1);
			var r = self.GetSubscribeUserData(a1);
			pushValue(l, true);
			pushValue(l, r);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsPlaying(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			// Methods with no arguments skip checkType and read only the receiver.
			var r = self.IsPlaying();
			pushValue(l, true);
			pushValue(l, r);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetSubscribeNums(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			var r = self.GetSubscribeNums();
			pushValue(l, true);
			pushValue(l, r);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetAllUserNums(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			var r = self.GetAllUserNums();
			pushValue(l, true);
			pushValue(l, r);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_UserNums(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			pushValue(l, true);
			// Property getters push the current value directly; UserNums is registered with no
			// setter, so Lua can read it but has no setter to assign it through.
			pushValue(l, self.UserNums);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_TableID(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.TableID);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_TableID(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			System.Int16 v;
			// The new value must convert to Int16; the same holds for TableLevel and
			// TableTotalLevel.
			checkType(l, 2, out v);
			self.TableID = v;
			pushValue(l, true);
			// A setter pushes only the status flag, so it returns 1 rather than 2.
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_TableLevel(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.TableLevel);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_TableLevel(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			System.Int16 v;
			checkType(l, 2, out v);
			self.TableLevel = v;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_TableTotalLevel(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.TableTotalLevel);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_TableTotalLevel(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			System.Int16 v;
			checkType(l, 2, out v);
			self.TableTotalLevel = v;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_RoomMaster(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.RoomMaster);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_RoomMaster(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			byte v;
			// RoomMaster is assigned from a byte, unlike the Int16 table fields above.
			checkType(l, 2, out v);
			self.RoomMaster = v;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_TableSectionClass(IntPtr l)
	{
		try
		{
			Eldeto.Common.table_data self = (Eldeto.Common.table_data)checkSelf(l);
			pushValue(l, true);
			// TableSectionClass has only this getter registered, so it is read-only from Lua like
			// UserNums.
			pushValue(l, self.TableSectionClass);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l)
	{
		// Lua scripts see the type as sc_TableData, not by its C# name.
		getTypeTable(l, "sc_TableData");
		// Plain methods are registered under their C# method names.
		addMember(l, IsLocked);
		addMember(l, GetUserData);
		addMember(l, GetGameUserId);
		addMember(l, GetGameUserData);
		addMember(l, HasUserInChair);
		addMember(l, GetSubscribeUserId);
		addMember(l, GetSubscribeUserData);
		addMember(l, IsPlaying);
		addMember(l, GetSubscribeNums);
		addMember(l, GetAllUserNums);
		// Each property gets a getter and a setter, with null where Lua gets no setter, and the
		// final true marks it as an instance member.
		addMember(l, "UserNums", get_UserNums, null, true);
		addMember(l, "TableID", get_TableID, set_TableID, true);
		addMember(l, "TableLevel", get_TableLevel, set_TableLevel, true);
		addMember(l, "TableTotalLevel", get_TableTotalLevel, set_TableTotalLevel, true);
		addMember(l, "RoomMaster", get_RoomMaster, set_RoomMaster, true);
		addMember(l, "TableSectionClass", get_TableSectionClass, null, true);
		// Must come last: it seals the table built above into the metatable bound to table_data,
		// passing no constructor function.
		createTypeMetatable(l, null, typeof(Eldeto.Common.table_data));
	}
}
