/*
 * Exposes CBonusPool to Lua with a constructor, 24 instance methods and ten public fields, each
 * field as a read-write property. Every instance wrapper casts stack slot 1 to CBonusPool and
 * reads the remaining arguments using the C# parameter types (long, uint, int, float or UserData).
 * It then forwards the call and pushes a true flag, plus the return value for methods that have
 * one. Both the Get/Set methods and the m_ fields behind them are registered, so Lua can change a
 * field directly without calling any Set method. reg must run before Lua can use the type.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_CBonusPool : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			Eldeto.Common.CBonusPool o;
			if(argc==1){
				o=new Eldeto.Common.CBonusPool();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetTotal(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			var ret=self.GetTotal();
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
	static public int SetTotal(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			self.SetTotal(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetState(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.UInt32 a1;
			checkType(l,2,out a1);
			self.SetState(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetState(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			var ret=self.GetState();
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
	static public int PushBonus(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			Eldeto.Common.HallLogic.UserData a1;
			checkType(l,2,out a1);
			System.Int64 a2;
			checkType(l,3,out a2);
			var ret=self.PushBonus(a1,a2);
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
	static public int PopBonus(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			Eldeto.Common.HallLogic.UserData a1;
			checkType(l,2,out a1);
			System.Int64 a2;
			checkType(l,3,out a2);
			var ret=self.PopBonus(a1,a2);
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
	static public int GetMaxTotal(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			var ret=self.GetMaxTotal();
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
	static public int SetMaxTotal(IntPtr l) {
		// Takes a long from slot 2. Writing m_iMaxTotalAmount from Lua reaches the same field name
		// without calling this method.
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			self.SetMaxTotal(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetBeginRollbackTotal(IntPtr l) {
		try {
			// Takes a long from slot 2 and returns only the flag.
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			self.SetBeginRollbackTotal(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetPerRollbackValue(IntPtr l) {
		try {
			// Takes a long from slot 2 and returns only the flag. GetPerRollbackValue reads it
			// back through the class's own method.
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			self.SetPerRollbackValue(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetMaxBonusRate(IntPtr l) {
		try {
			// The rate is read as a float (Single), so a Lua number with more precision than float
			// holds is narrowed on the way in.
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Single a1;
			checkType(l,2,out a1);
			self.SetMaxBonusRate(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsEnabled(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			var ret=self.IsEnabled();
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
	static public int SetBonusPool(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			System.UInt32 a2;
			checkType(l,3,out a2);
			System.Int64 a3;
			checkType(l,4,out a3);
			System.Int64 a4;
			checkType(l,5,out a4);
			System.Int64 a5;
			checkType(l,6,out a5);
			System.Single a6;
			checkType(l,7,out a6);
			self.SetBonusPool(a1,a2,a3,a4,a5,a6);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetBeginRollbackTotal(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			var ret=self.GetBeginRollbackTotal();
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
	static public int GetPerRollbackValue(IntPtr l) {
		// Reads through the GetPerRollbackValue method and pushes its result after the flag.
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			var ret=self.GetPerRollbackValue();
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
	static public int GetMaxBonusRate(IntPtr l) {
		// Reads through the GetMaxBonusRate method. The field m_fMaxBonusRate is also exposed
		// directly.
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			var ret=self.GetMaxBonusRate();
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
	static public int SetPoolID(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			self.SetPoolID(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetPoolID(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			var ret=self.GetPoolID();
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
	static public int SetRecallRate(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Single a1;
			checkType(l,2,out a1);
			self.SetRecallRate(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetRecallRate(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			var ret=self.GetRecallRate();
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
	static public int SetCommitTime(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			self.SetCommitTime(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetCommitTime(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			var ret=self.GetCommitTime();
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
	static public int GetDifBonus(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			var ret=self.GetDifBonus();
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
	static public int OnRespBPUpdate(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			self.OnRespBPUpdate(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_iTotalAmount(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_iTotalAmount);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_iTotalAmount(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int64 v;
			checkType(l,2,out v);
			self.m_iTotalAmount=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_dwState(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_dwState);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_dwState(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.UInt32 v;
			checkType(l,2,out v);
			self.m_dwState=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_iMaxTotalAmount(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_iMaxTotalAmount);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_iMaxTotalAmount(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int64 v;
			checkType(l,2,out v);
			self.m_iMaxTotalAmount=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_iBeginRollbackTotal(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_iBeginRollbackTotal);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_iBeginRollbackTotal(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int64 v;
			checkType(l,2,out v);
			self.m_iBeginRollbackTotal=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_iPerRollbackValue(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_iPerRollbackValue);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_iPerRollbackValue(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int64 v;
			checkType(l,2,out v);
			self.m_iPerRollbackValue=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_fMaxBonusRate(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_fMaxBonusRate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_fMaxBonusRate(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.m_fMaxBonusRate=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_iBonusPoolID(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_iBonusPoolID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_iBonusPoolID(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.m_iBonusPoolID=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_fRecallRate(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_fRecallRate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_fRecallRate(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.m_fRecallRate=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_iCommitTime(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_iCommitTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_iCommitTime(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.m_iCommitTime=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_iDifBonus(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_iDifBonus);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_iDifBonus(IntPtr l) {
		try {
			Eldeto.Common.CBonusPool self=(Eldeto.Common.CBonusPool)checkSelf(l);
			System.Int64 v;
			checkType(l,2,out v);
			self.m_iDifBonus=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Methods are registered by delegate under their C# names, and fields by explicit string
		// name with a getter/setter pair. All of them act on the table opened here, so they must
		// stay before createTypeMetatable.
		getTypeTable(l,"Eldeto.Common.CBonusPool");
		addMember(l,GetTotal);
		addMember(l,SetTotal);
		addMember(l,SetState);
		addMember(l,GetState);
		addMember(l,PushBonus);
		addMember(l,PopBonus);
		addMember(l,GetMaxTotal);
		addMember(l,SetMaxTotal);
		addMember(l,SetBeginRollbackTotal);
		addMember(l,SetPerRollbackValue);
		addMember(l,SetMaxBonusRate);
		addMember(l,IsEnabled);
		addMember(l,SetBonusPool);
		addMember(l,GetBeginRollbackTotal);
		addMember(l,GetPerRollbackValue);
		addMember(l,GetMaxBonusRate);
		addMember(l,SetPoolID);
		addMember(l,GetPoolID);
		addMember(l,SetRecallRate);
		addMember(l,GetRecallRate);
		addMember(l,SetCommitTime);
		addMember(l,GetCommitTime);
		addMember(l,GetDifBonus);
		addMember(l,OnRespBPUpdate);
		addMember(l,"m_iTotalAmount",get_m_iTotalAmount,set_m_iTotalAmount,true);
		addMember(l,"m_dwState",get_m_dwState,set_m_dwState,true);
		addMember(l,"m_iMaxTotalAmount",get_m_iMaxTotalAmount,set_m_iMaxTotalAmount,true);
		addMember(l,"m_iBeginRollbackTotal",get_m_iBeginRollbackTotal,set_m_iBeginRollbackTotal,true);
		addMember(l,"m_iPerRollbackValue",get_m_iPerRollbackValue,set_m_iPerRollbackValue,true);
		addMember(l,"m_fMaxBonusRate",get_m_fMaxBonusRate,set_m_fMaxBonusRate,true);
		addMember(l,"m_iBonusPoolID",get_m_iBonusPoolID,set_m_iBonusPoolID,true);
		addMember(l,"m_fRecallRate",get_m_fRecallRate,set_m_fRecallRate,true);
		addMember(l,"m_iCommitTime",get_m_iCommitTime,set_m_iCommitTime,true);
		addMember(l,"m_iDifBonus",get_m_iDifBonus,set_m_iDifBonus,true);
		// Passing constructor makes CBonusPool creatable from Lua. No base type is given.
		createTypeMetatable(l,constructor, typeof(Eldeto.Common.CBonusPool));
	}
}
