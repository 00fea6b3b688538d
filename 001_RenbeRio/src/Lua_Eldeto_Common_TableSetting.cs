/*
 * Exposes Eldeto.Common.TableSetting to Lua through SLua, including a constructor so scripts can
 * create new instances as well as use ones handed over from C#. Every field registered in reg has
 * a get_ and set_ pair. A getter pushes a true success flag and the field value and returns 2. A
 * setter reads slot 2, converts it to the field's C# type, assigns it, pushes only the flag and
 * returns 1. CompareTo is the single method exposed. Exceptions in any callback become Lua errors
 * through error(l,e).
 */
using System;
using SLua;
using System.Collections.Generic;
/// <summary>
/// Preserve keeps Unity's code stripping from removing this class, whose callbacks are reached only
/// through reg.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_TableSetting : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			// lua_gettop gives the number of values on the Lua stack for this call.
			int argc = LuaDLL.lua_gettop(l);
			Eldeto.Common.TableSetting o;
			// The one stack value is the class table the call was made on, so only a call with no
			// arguments, such as TableSetting(), gives argc 1 and builds an object.
			if(argc==1){
				o=new Eldeto.Common.TableSetting();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			// Any argument count other than 1 (for example TableSetting(5), which gives 2) falls
			// through to this error instead of choosing an overload.
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CompareTo(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			System.Object a1;
			// Declared as System.Object, so checkType accepts whatever Lua value is in slot 2 and
			// leaves any type checking to CompareTo itself.
			checkType(l,2,out a1);
			var ret=self.CompareTo(a1);
			pushValue(l,true);
			// The int result from CompareTo is pushed after the success flag, giving a count of 2.
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_sLevel(IntPtr l) {
		try {
			// Same receiver check as every callback here: slot 1 must hold a TableSetting,
			// otherwise the cast throws and error reports it.
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.sLevel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_sLevel(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			System.Int16 v;
			// sLevel is Int16, so Lua numbers must fit in the range -32768 to 32767.
			checkType(l,2,out v);
			self.sLevel=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_sTableNum(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.sTableNum);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_sTableNum(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			System.Int16 v;
			// sTableNum shares sLevel's Int16 range.
			checkType(l,2,out v);
			self.sTableNum=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iServiceFee(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iServiceFee);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iServiceFee(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			System.Int32 v;
			// iServiceFee and the money fields that follow are Int32; the setters accept any value
			// in that range, including negatives, and do not check that a minimum stays below its
			// maximum.
			checkType(l,2,out v);
			self.iServiceFee=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iMinSitDownMoney(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iMinSitDownMoney);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iMinSitDownMoney(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// iMinSitDownMoney and iMaxSitDownMoney are set independently, so Lua can leave them
			// in any order relative to each other.
			self.iMinSitDownMoney=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iMaxSitDownMoney(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iMaxSitDownMoney);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iMaxSitDownMoney(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.iMaxSitDownMoney=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iKickMoney(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iKickMoney);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iKickMoney(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.iKickMoney=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iMaxBion(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iMaxBion);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iMaxBion(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// Assigned as given; the binding puts no bound on it.
			self.iMaxBion=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iMinTableId(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iMinTableId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iMinTableId(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// iMinTableId and iMaxTableId are also set independently; nothing here keeps the
			// minimum at or below the maximum.
			self.iMinTableId=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iMaxTableId(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iMaxTableId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iMaxTableId(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.iMaxTableId=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_strName(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.strName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_strName(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			System.String v;
			// strName is converted from slot 2 as a string and stored as is.
			checkType(l,2,out v);
			self.strName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iRangeMoney(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iRangeMoney);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iRangeMoney(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// Like the other Int32 fields, iRangeMoney takes the converted value with no further
			// check.
			self.iRangeMoney=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iBaseMoney(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iBaseMoney);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iBaseMoney(IntPtr l) {
		try {
			Eldeto.Common.TableSetting self=(Eldeto.Common.TableSetting)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.iBaseMoney=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"Eldeto.Common.TableSetting");
		// CompareTo is the only method registered; everything else Lua sees on this type is a
		// field accessor.
		addMember(l,CompareTo);
		// Every field is registered with both a getter and a setter and marked true as an instance
		// member, so Lua can read and write all of them.
		addMember(l,"sLevel",get_sLevel,set_sLevel,true);
		addMember(l,"sTableNum",get_sTableNum,set_sTableNum,true);
		addMember(l,"iServiceFee",get_iServiceFee,set_iServiceFee,true);
		addMember(l,"iMinSitDownMoney",get_iMinSitDownMoney,set_iMinSitDownMoney,true);
		addMember(l,"iMaxSitDownMoney",get_iMaxSitDownMoney,set_iMaxSitDownMoney,true);
		addMember(l,"iKickMoney",get_iKickMoney,set_iKickMoney,true);
		addMember(l,"iMaxBion",get_iMaxBion,set_iMaxBion,true);
		addMember(l,"iMinTableId",get_iMinTableId,set_iMinTableId,true);
		addMember(l,"iMaxTableId",get_iMaxTableId,set_iMaxTableId,true);
		addMember(l,"strName",get_strName,set_strName,true);
		addMember(l,"iRangeMoney",get_iRangeMoney,set_iRangeMoney,true);
		addMember(l,"iBaseMoney",get_iBaseMoney,set_iBaseMoney,true);
		// Unlike TableDataManager, a constructor is passed here, which lets Lua call the type
		// table to create new TableSetting objects.
		createTypeMetatable(l,constructor, typeof(Eldeto.Common.TableSetting));
	}
}
