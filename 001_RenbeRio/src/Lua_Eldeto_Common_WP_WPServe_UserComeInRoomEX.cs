/*
 * Exposes Eldeto.Common.WP_WPServe_UserComeInRoomEX to Lua scripts through SLua, under the Lua
 * type name sc_UserComeInRoom. Every callback follows the same stack protocol: instance members
 * take the object from stack slot 1 with checkSelf, setters read the new value from slot 2, and
 * each callback pushes a true success flag before any result and returns how many values it
 * pushed. Any exception is caught and handed to error instead of escaping into native Lua code.
 * reg ties it together: it opens the type table, binds each member name to its getter and optional
 * setter, then builds the metatable with constructor and BasePacker as the parent type.
 */
using System;
using SLua;
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_WP_WPServe_UserComeInRoomEX : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback lets AOT builds such as IL2CPP hand this static method to native Lua as
	/// a C function, and Preserve stops Unity's code stripping from removing methods that are
	/// reached only through the delegates passed in reg.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		// The constructor reads no arguments from the stack, so anything Lua passes is ignored and
		// every instance starts with the type's default field values.
		try {
			Eldeto.Common.WP_WPServe_UserComeInRoomEX o;
			o=new Eldeto.Common.WP_WPServe_UserComeInRoomEX();
			// The leading true is the success marker that SLua's calling convention reads before
			// any real result; returning 2 counts it together with the new object.
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			// error turns the managed exception into a Lua-side error report and returns its own
			// count of pushed values, so no exception crosses back into native code.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get__SIZE(IntPtr l) {
		try {
				// _SIZE never calls checkSelf, so it works without an instance; it always pushes
				// the constant 103, and reg registers it with false as a static member with no
				// setter.
				pushValue(l,true);
			pushValue(l,103);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get__userID(IntPtr l) {
		try {
			// If checkSelf yields an object of another type, the cast throws InvalidCastException
			// and the catch below reports it through error rather than returning a bad value.
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			pushValue(l,true);
			// _userID is bound separately from userID further down; this pair is settable from
			// Lua, while userID is read-only.
			pushValue(l,self._userID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set__userID(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			System.UInt32 v;
			// Slot 1 holds self and slot 2 holds the value being assigned, so setters always read
			// index 2; here it is converted to UInt32.
			checkType(l,2,out v);
			self._userID=v;
			pushValue(l,true);
			// Setters return 1 because they push only the success flag; a Lua assignment expects
			// no value back.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_roomID(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.roomID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_roomID(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			System.UInt16 v;
			// roomID is UInt16, so the Lua number is converted to a 16-bit unsigned value,
			// narrower than the 32-bit fields around it.
			checkType(l,2,out v);
			self.roomID=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_roomStation(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.roomStation);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_roomStation(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			System.Byte v;
			// roomStation, bSex, bRunAway and bCut are all read as Byte, so each of these setters
			// accepts only values that checkType can convert to a single unsigned byte.
			checkType(l,2,out v);
			self.roomStation=v;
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			System.Int32 v;
			// Money is a signed Int32, unlike the UInt32 win, loss and total counters, so it can
			// hold negative values.
			checkType(l,2,out v);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			System.Int32 v;
			// iScore uses the same signed Int32 conversion as Money.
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			System.UInt32 v;
			// dwWinNum, dwLoseNum and dwTotalNum are independent UInt32 fields here; each setter
			// writes only its own field and nothing in this binding keeps them consistent with one
			// another.
			checkType(l,2,out v);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			System.Int64 v;
			// i64Honour is the only Int64 member, so its value goes through a 64-bit conversion in
			// checkType.
			checkType(l,2,out v);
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
	static public int get_iPlayerStatus(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iPlayerStatus);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iPlayerStatus(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			System.Int32 v;
			// iPlayerStatus is a plain settable Int32; the separate PlayerStatus member below is
			// read-only and is pushed through pushEnum.
			checkType(l,2,out v);
			self.iPlayerStatus=v;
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// iUserData1 and iUserData3 have matching Int32 bindings; no iUserData2 member is
			// registered in reg.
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
	static public int get_iUserData3(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iUserData3);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iUserData3(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.iUserData3=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_userID(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			pushValue(l,true);
			// userID is registered in reg with a null setter, so Lua can read it but cannot assign
			// it; _userID is the member Lua can write.
			pushValue(l,self.userID);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			pushValue(l,true);
			// NickName has only a getter, so it is read-only from Lua.
			pushValue(l,self.NickName);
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			pushValue(l,true);
			// The enum is cast to int before pushEnum, so Lua receives its numeric value; scripts
			// compare it against numbers, not enum names.
			pushEnum(l,(int)self.PlayerStatus);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WinRate(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			pushValue(l,true);
			// WinRate is read-only from Lua; this binding only reports whatever value the C#
			// member yields and cannot store one.
			pushValue(l,self.WinRate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_HeadIndex(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
			pushValue(l,true);
			// HeadIndex is the last read-write member; its setter follows the same Int32 path as
			// the other signed setters.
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
			Eldeto.Common.WP_WPServe_UserComeInRoomEX self=(Eldeto.Common.WP_WPServe_UserComeInRoomEX)checkSelf(l);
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
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// getTypeTable must run first so that the table under the Lua name sc_UserComeInRoom
		// exists before the addMember calls fill it; the Lua name differs from the C# class name.
		getTypeTable(l,"sc_UserComeInRoom");
		// The final argument marks instance members: false here makes _SIZE static, and every
		// other member is registered with true.
		addMember(l,"_SIZE",get__SIZE,null,false);
		// Each addMember line pairs a Lua-visible name with its getter and setter; renaming a
		// string here changes what Lua scripts must use, without touching the C# field.
		addMember(l,"_userID",get__userID,set__userID,true);
		addMember(l,"roomID",get_roomID,set_roomID,true);
		addMember(l,"roomStation",get_roomStation,set_roomStation,true);
		addMember(l,"bSex",get_bSex,set_bSex,true);
		addMember(l,"bRunAway",get_bRunAway,set_bRunAway,true);
		addMember(l,"bCut",get_bCut,set_bCut,true);
		addMember(l,"Money",get_Money,set_Money,true);
		addMember(l,"iScore",get_iScore,set_iScore,true);
		addMember(l,"dwWinNum",get_dwWinNum,set_dwWinNum,true);
		addMember(l,"dwLoseNum",get_dwLoseNum,set_dwLoseNum,true);
		addMember(l,"dwTotalNum",get_dwTotalNum,set_dwTotalNum,true);
		addMember(l,"i64Honour",get_i64Honour,set_i64Honour,true);
		addMember(l,"iPlayerStatus",get_iPlayerStatus,set_iPlayerStatus,true);
		addMember(l,"iUserData1",get_iUserData1,set_iUserData1,true);
		addMember(l,"iUserData3",get_iUserData3,set_iUserData3,true);
		// Passing null as the setter makes the member read-only; this applies to userID, NickName,
		// PlayerStatus and WinRate.
		addMember(l,"userID",get_userID,null,true);
		addMember(l,"NickName",get_NickName,null,true);
		addMember(l,"PlayerStatus",get_PlayerStatus,null,true);
		addMember(l,"WinRate",get_WinRate,null,true);
		addMember(l,"HeadIndex",get_HeadIndex,set_HeadIndex,true);
		// createTypeMetatable runs last, after all members are added, and links constructor, the
		// bound C# type and BasePacker as the parent type, so member lookups not found on this
		// table can fall back to the BasePacker binding.
		createTypeMetatable(l,constructor, typeof(Eldeto.Common.WP_WPServe_UserComeInRoomEX),typeof(Eldeto.Common.BasePacker));
	}
}
