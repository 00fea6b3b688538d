/*
 * Exposes a Unity MonoBehaviour, TableControl_gd, to Lua scripts through SLua, covering its
 * hand-card, played-card, settle, chat, volume and animation methods and seven GameObject or float
 * fields. Each wrapper takes the object as stack slot 1 and the remaining arguments from slot 2
 * onward, calls the C# member, then pushes true as a success flag, followed by the return value or
 * field value when there is one. reg must run against a Lua state before any of this is reachable.
 * It fills the type table with every wrapper and property pair, then builds the metatable so Lua
 * sees the type as a subclass of MonoBehaviour.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_TableControl_gd : LuaObject {
	/// <summary>
	/// Native Lua calls these static methods directly as callbacks, and this attribute lets that
	/// binding survive ahead-of-time compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetUniCard(IntPtr l) {
		// The try/catch keeps any C# exception from crossing into native Lua code. The exception
		// is turned into a Lua-side error report by SLua's error helper.
		try {
			// checkSelf reads stack slot 1 as the instance. A call made with a dot instead of a
			// colon shifts every argument and fails here or in the checks that follow.
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			// checkType converts the Lua value in slot 2 to an Int32. Because the slot is fixed,
			// this index must match the argument's position in the Lua call.
			checkType(l,2,out a1);
			self.SetUniCard(a1);
			// The leading true tells the Lua side the call succeeded. Returning 1 means only that
			// flag reaches Lua.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			// Every failure in this wrapper lands here, including a bad self, a wrong argument
			// type, or an exception thrown inside SetUniCard. The method returns whatever count
			// error pushed.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddCardToHand(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			// Arguments are read strictly in slot order: the int from slot 2, then the bool from
			// slot 3. Reordering these checks without also reordering the call would mix them up.
			checkType(l,2,out a1);
			System.Boolean a2;
			checkType(l,3,out a2);
			self.AddCardToHand(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DealCardsToHand(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Boolean a2;
			checkType(l,3,out a2);
			System.Boolean a3;
			checkType(l,4,out a3);
			// For obj:DealCardsToHand(5, true, false), the values arrive as a1 = 5 from slot 2, a2
			// = true from slot 3 and a3 = false from slot 4, and are passed in that order.
			self.DealCardsToHand(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddCardsToHand(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Boolean a2;
			checkType(l,3,out a2);
			System.Boolean a3;
			checkType(l,4,out a3);
			// This has the same (int, bool, bool) shape as DealCardsToHand and AllCardsToHand, but
			// each wrapper calls its own C# method. Copying one into another must keep the method
			// name in step.
			self.AddCardsToHand(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AllCardsToHand(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Boolean a2;
			checkType(l,3,out a2);
			System.Boolean a3;
			checkType(l,4,out a3);
			self.AllCardsToHand(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DelHandCard(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Boolean a2;
			checkType(l,3,out a2);
			self.DelHandCard(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CreateMySelfHandCard(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Boolean a1;
			checkType(l,2,out a1);
			System.Boolean a2;
			checkType(l,3,out a2);
			// Both flags are read from slots 2 and 3. No int argument comes first here, unlike the
			// other hand-card wrappers.
			self.CreateMySelfHandCard(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int HandCardAni(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Collections.Generic.List<UnityEngine.GameObject> a1;
			// The Lua argument in slot 2 has to convert to a List of GameObject. No count or null
			// check happens in this wrapper before the list reaches HandCardAni.
			checkType(l,2,out a1);
			System.Boolean a2;
			checkType(l,3,out a2);
			self.HandCardAni(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SortHandCard(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Boolean a1;
			checkType(l,2,out a1);
			// SortHandCard and SortAllHandCard each take a single bool from slot 2 and differ only
			// in which C# method they call.
			self.SortHandCard(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SortAllHandCard(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Boolean a1;
			checkType(l,2,out a1);
			self.SortAllHandCard(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ResetHandCard(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			// No arguments are read after self, so any extra values passed from Lua are ignored by
			// this wrapper.
			self.ResetHandCard();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ClearAllCardUI(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			self.ClearAllCardUI();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ClearHandCards(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			self.ClearHandCards();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SendPlayCardToLua(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			// This call and SendOperCardToLua take no arguments, and only the success flag is
			// pushed back afterward.
			self.SendPlayCardToLua();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SendOperCardToLua(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			self.SendOperCardToLua();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetOneCardStand(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			// Whatever GetOneCardStand might produce is not captured here. Lua receives only the
			// true flag.
			self.GetOneCardStand(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int FindHandCard(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			// Unlike the void wrappers, this one keeps the method's result so it can be handed
			// back to Lua.
			var ret=self.FindHandCard(a1);
			pushValue(l,true);
			pushValue(l,ret);
			// Two values are returned, true and then the found value, so Lua reads them as ok,
			// card = obj:FindHandCard(id).
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ShowPlayCard(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			System.Boolean a3;
			checkType(l,4,out a3);
			System.Boolean a4;
			checkType(l,5,out a4);
			System.Boolean a5;
			checkType(l,6,out a5);
			// Five arguments fill slots 2 to 6. For obj:ShowPlayCard(1, 2, true, false, true), a1
			// = 1, a2 = 2, and a3 to a5 are true, false and true.
			self.ShowPlayCard(a1,a2,a3,a4,a5);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ShowPlayerAct(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			self.ShowPlayerAct(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ClearOnePlay(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			// The single int from slot 2 is forwarded unchanged. ClearAllPlay below takes no
			// arguments at all.
			self.ClearOnePlay(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ClearAllPlay(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			self.ClearAllPlay();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int createSettleCard(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			System.Boolean a3;
			checkType(l,4,out a3);
			// The Lua-visible name comes from this method's name, so Lua must call
			// createSettleCard with the lowercase c.
			self.createSettleCard(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ClearSettle(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			self.ClearSettle();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SortByCount(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Collections.Generic.List<System.Int32> a1;
			checkType(l,2,out a1);
			// The sorted result is pushed after the flag, so Lua gets ok, list. The list argument
			// is read from slot 2.
			var ret=self.SortByCount(a1);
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
	static public int SortByKey(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Collections.Generic.List<System.Int32> a1;
			checkType(l,2,out a1);
			var ret=self.SortByKey(a1);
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
	static public int AddListToOtherList(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Collections.Generic.List<System.Int32> a1;
			checkType(l,2,out a1);
			System.Collections.Generic.List<System.Int32> a2;
			checkType(l,3,out a2);
			// Both lists are converted from slots 2 and 3 in order. Only the success flag is
			// pushed, so no list is returned to Lua.
			self.AddListToOtherList(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ShowChatMessageByPos(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			// ShowChatMessageByPos, ShowEmiByPos and ShowChatMsgByPos share the (int, string)
			// shape, with the int from slot 2 and the string from slot 3, and each forwards to its
			// own method.
			self.ShowChatMessageByPos(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ShowEmiByPos(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			self.ShowEmiByPos(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ShowChatMsgByPos(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			self.ShowChatMsgByPos(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetGameValum(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Single a1;
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			// Both values are read as Single. A Lua number with more precision than a float is
			// narrowed on conversion.
			self.SetGameValum(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetSoundValum(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			// This has no arguments besides self and pushes the getter's result after the true
			// flag. GetMusicValum below follows the same two-result pattern.
			var ret=self.GetSoundValum();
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
	static public int GetMusicValum(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			var ret=self.GetMusicValum();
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
	static public int AniPlayByNameAndPos(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			// The int comes from slot 2 and the string from slot 3, matching the parameter order
			// of AniPlayByNameAndPos.
			self.AniPlayByNameAndPos(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_CardImage(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			pushValue(l,true);
			// Property getters follow the same convention as methods: true first, then the field's
			// current value, giving two results.
			pushValue(l,self.CardImage);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_CardImage(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			UnityEngine.GameObject v;
			// In a property setter the new value sits in slot 2, right after the instance. A value
			// that does not convert to a GameObject ends in the catch block.
			checkType(l,2,out v);
			self.CardImage=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_RootNode(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.RootNode);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_RootNode(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			// The assignment goes straight to the field. Returning 1 hands Lua only the success
			// flag, not the new value.
			self.RootNode=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_HandNode(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.HandNode);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_HandNode(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.HandNode=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Logo(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Logo);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Logo(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.Logo=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_LogoImg(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.LogoImg);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_LogoImg(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.LogoImg=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_CardDis(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.CardDis);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_CardDis(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			// CardDis and AniTime are the two float fields. Their setters read a Single from slot
			// 2 rather than a GameObject.
			self.CardDis=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_AniTime(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.AniTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_AniTime(IntPtr l) {
		try {
			TableControl_gd self=(TableControl_gd)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			// Like the other setters, this stores the converted value and reports only success.
			self.AniTime=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// getTypeTable opens the table under the Lua name TableControl_gd. Every addMember call
		// after this fills that same table, so it has to come first.
		getTypeTable(l,"TableControl_gd");
		// This overload registers the wrapper under its own method name, which is why Lua names
		// match the C# wrapper names exactly.
		addMember(l,SetUniCard);
		addMember(l,AddCardToHand);
		addMember(l,DealCardsToHand);
		addMember(l,AddCardsToHand);
		addMember(l,AllCardsToHand);
		addMember(l,DelHandCard);
		addMember(l,CreateMySelfHandCard);
		addMember(l,HandCardAni);
		addMember(l,SortHandCard);
		addMember(l,SortAllHandCard);
		addMember(l,ResetHandCard);
		addMember(l,ClearAllCardUI);
		addMember(l,ClearHandCards);
		addMember(l,SendPlayCardToLua);
		addMember(l,SendOperCardToLua);
		addMember(l,GetOneCardStand);
		addMember(l,FindHandCard);
		addMember(l,ShowPlayCard);
		addMember(l,ShowPlayerAct);
		addMember(l,ClearOnePlay);
		addMember(l,ClearAllPlay);
		addMember(l,createSettleCard);
		addMember(l,ClearSettle);
		addMember(l,SortByCount);
		addMember(l,SortByKey);
		addMember(l,AddListToOtherList);
		addMember(l,ShowChatMessageByPos);
		addMember(l,ShowEmiByPos);
		addMember(l,ShowChatMsgByPos);
		addMember(l,SetGameValum);
		addMember(l,GetSoundValum);
		addMember(l,GetMusicValum);
		addMember(l,AniPlayByNameAndPos);
		// Each field is registered as a named property with a getter and a setter. The final true
		// marks it as an instance member, so it is accessed through an object, not the type table.
		addMember(l,"CardImage",get_CardImage,set_CardImage,true);
		addMember(l,"RootNode",get_RootNode,set_RootNode,true);
		addMember(l,"HandNode",get_HandNode,set_HandNode,true);
		addMember(l,"Logo",get_Logo,set_Logo,true);
		addMember(l,"LogoImg",get_LogoImg,set_LogoImg,true);
		addMember(l,"CardDis",get_CardDis,set_CardDis,true);
		addMember(l,"AniTime",get_AniTime,set_AniTime,true);
		// This must run last, after all members are added. Passing MonoBehaviour as the parent
		// type lets Lua look up inherited members on that type's binding when a name is not found
		// here.
		createTypeMetatable(l,null, typeof(TableControl_gd),typeof(UnityEngine.MonoBehaviour));
	}
}
