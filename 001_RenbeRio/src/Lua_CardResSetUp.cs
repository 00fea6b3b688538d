/*
 * Lets Lua scripts drive a CardResSetUp component. Lua can call its CreateCard and
 * CreateSettleCard methods and read or write six of its members. Each wrapper takes the component
 * from stack slot 1 and arguments from slot 2 onward. It pushes true followed by any result and
 * returns how many values it pushed. Any exception is caught and handed to error(l,e) instead of
 * escaping into native Lua code. reg must run against a live Lua state before scripts can use the
 * "CardResSetUp" table it builds.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_CardResSetUp : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CreateCard(IntPtr l) {
		try {
			// checkSelf reads slot 1 and casts it. A Lua value of another type throws
			// InvalidCastException here, which the catch turns into an error(l,e) result.
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			CardResSetUp.Move_Dirction a1;
			// Lua passes enum arguments as numbers; checkEnum converts slot 2 into Move_Dirction.
			// Slots 3 and 4 are read the same way for Card_Use and Card_Type.
			checkEnum(l,2,out a1);
			CardResSetUp.Card_Use a2;
			checkEnum(l,3,out a2);
			CardResSetUp.Card_Type a3;
			checkEnum(l,4,out a3);
			System.Int32 a4;
			// The fourth argument sits in slot 5 because slot 1 holds the component itself. For
			// example, card:CreateCard(d, u, t, 7) puts 7 at slot 5.
			checkType(l,5,out a4);
			var ret=self.CreateCard(a1,a2,a3,a4);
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
	static public int CreateSettleCard(IntPtr l) {
		try {
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			self.CreateSettleCard(a1);
			pushValue(l,true);
			// CreateSettleCard returns nothing, so only the success flag is pushed and the count
			// is 1.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Dirction(IntPtr l) {
		try {
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			pushValue(l,true);
			// The enum is cast to int before pushing, so Lua reads Dirction as a plain number.
			// set_Dirction accepts the same number back through checkEnum.
			pushEnum(l,(int)self.Dirction);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Dirction(IntPtr l) {
		try {
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			CardResSetUp.Move_Dirction v;
			// Slot 2 holds the value on the right of the Lua assignment, for example 3 in
			// card.Dirction = 3.
			checkEnum(l,2,out v);
			self.Dirction=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_CardPos(IntPtr l) {
		try {
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.CardPos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_CardPos(IntPtr l) {
		try {
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			CardResSetUp.Card_Use v;
			checkEnum(l,2,out v);
			self.CardPos=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_CardType(IntPtr l) {
		try {
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.CardType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_CardType(IntPtr l) {
		try {
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			CardResSetUp.Card_Type v;
			checkEnum(l,2,out v);
			self.CardType=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_card_bg(IntPtr l) {
		try {
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.card_bg);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_card_bg(IntPtr l) {
		try {
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			UnityEngine.GameObject v;
			// card_bg accepts a GameObject. checkType rejects a Lua value it cannot convert, and
			// that failure ends up in the catch.
			checkType(l,2,out v);
			self.card_bg=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_card_word(IntPtr l) {
		try {
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.card_word);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_card_word(IntPtr l) {
		try {
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.card_word=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_cardvalue(IntPtr l) {
		try {
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.cardvalue);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_cardvalue(IntPtr l) {
		try {
			CardResSetUp self=(CardResSetUp)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// The integer is stored unchanged, with no range check in this wrapper.
			self.cardvalue=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"CardResSetUp");
		addMember(l,CreateCard);
		addMember(l,CreateSettleCard);
		// The true flag goes with every property here, each one a per-instance member read and
		// written on a component.
		addMember(l,"Dirction",get_Dirction,set_Dirction,true);
		addMember(l,"CardPos",get_CardPos,set_CardPos,true);
		addMember(l,"CardType",get_CardType,set_CardType,true);
		addMember(l,"card_bg",get_card_bg,set_card_bg,true);
		addMember(l,"card_word",get_card_word,set_card_word,true);
		addMember(l,"cardvalue",get_cardvalue,set_cardvalue,true);
		// Registers the metatable with MonoBehaviour named as the parent type, so members not
		// listed above are looked up on the base type's bindings.
		createTypeMetatable(l,null, typeof(CardResSetUp),typeof(UnityEngine.MonoBehaviour));
	}
}
