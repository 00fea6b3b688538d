/*
 * Lets Lua scripts under SLua call methods on a YZHOUMJTableControl MonoBehaviour and read or
 * write its public fields. The methods cover hand, river, pile and flower cards, chat, animation
 * and volume. Each wrapper takes the same path: checkSelf pulls the component from stack slot 1,
 * arguments are read from slot 2 onward in parameter order, the method runs, and true is pushed
 * before any result. The returned count must equal the number of values pushed, and an exception
 * is handed to error instead. Nothing here is reachable from Lua until reg has built the type
 * table.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_YZHOUMJTableControl : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback lets this static method be handed to native Lua as a callback under
	/// ahead-of-time compilation. Preserve keeps Unity's code stripping from removing it, since no
	/// C# code calls it by name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LockHandCard(IntPtr l) {
		try {
			// Lua must call this with a colon, as in table:LockHandCard(true), so that the
			// component sits in slot 1. With a dot call, slot 1 holds the boolean, and the
			// resulting failure goes to the catch block.
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Boolean a1;
			checkType(l,2,out a1);
			self.LockHandCard(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnClickTest(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.OnClickTest(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ClickTest(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			// ClickTest takes no arguments, so only slot 1 is read, and any extra values a Lua
			// caller passes stay unread on the stack.
			self.ClickTest();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetMP(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			// Arguments come from consecutive slots in parameter order. For table:SetMP(2, 17), 2
			// is in slot 2 and 17 in slot 3, so a1 is 2 and a2 is 17. Swapping the checkType
			// indices would silently swap the two values.
			self.SetMP(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DelMP(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			// DelMP reads only the single Int32 in slot 2.
			self.DelMP(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddCardToOtherHand(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			// Both Int32 values are read before the call, so a failure reading slot 3 happens
			// before the component is touched.
			self.AddCardToOtherHand(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PutMPToHandWhenPile(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			self.PutMPToHandWhenPile(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddCardToHand(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Boolean a2;
			checkType(l,3,out a2);
			// Mixed argument types still follow slot order: table:AddCardToHand(5, true) gives a1
			// = 5 and a2 = true.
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
	static public int CreateHandCardBack(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			// This call has no arguments and no result, so Lua receives only the success flag.
			self.CreateHandCardBack();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CreateHandCardByList(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Boolean a1;
			checkType(l,2,out a1);
			// The Boolean in slot 2 is forwarded unchanged to CreateHandCardByList.
			self.CreateHandCardByList(a1);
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
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			// A single Int32 from slot 2 is passed through to ResetHandCard.
			self.ResetHandCard(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SendPlayCardToServer(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			// The flag pushed here only says that the C# call returned without throwing. It tells
			// Lua nothing about what SendPlayCardToServer did with the value.
			self.SendPlayCardToServer(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PutCardToReiver(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			// In reg, addMember registers this wrapper under its method name, so Lua code must use
			// PutCardToReiver exactly as spelled here.
			self.PutCardToReiver(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CreateOtherHandCardByPos(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			self.CreateOtherHandCardByPos(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CreateRiverCard(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			// ret is taken before anything is pushed, so a throwing call leaves no half-built
			// result on the stack. On success two values go back, true and then ret, and the
			// return of 2 tells Lua to take both.
			var ret=self.CreateRiverCard(a1,a2);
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
	static public int ClearAllReiver(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			// ClearAllReiver takes no position. DelReiverCardByPos below reads two Int32 values
			// instead.
			self.ClearAllReiver();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DelReiverCardByPos(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			// Two Int32 values are read from slots 2 and 3, in the same order as the method's
			// parameters.
			self.DelReiverCardByPos(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ResortHandMJ(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			// The single Int32 from slot 2 is forwarded to ResortHandMJ.
			self.ResortHandMJ(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DelAllHandCardWithCleanUp(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			self.DelAllHandCardWithCleanUp(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DelAllHandMJWithOutCleanUp(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			// DelAllHandCardWithCleanUp and DelAllHandMJWithOutCleanUp have the same single-Int32
			// shape here. Whatever distinguishes them lies inside the component, not in these
			// wrappers.
			self.DelAllHandMJWithOutCleanUp(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DelHandCardByCardValue(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			// Both Int32 values are read before the call, with slot 2 becoming the first parameter
			// and slot 3 the second.
			self.DelHandCardByCardValue(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PutCardToPengHouGang(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			// PutCardToPengHouGang takes two Int32 values, while the three placements that follow
			// read a third from slot 4.
			self.PutCardToPengHouGang(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PutCardToZhiGang(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			System.Int32 a3;
			checkType(l,4,out a3);
			// Three Int32 values come from slots 2, 3 and 4. PutCardToAnGang and PutCardToPengPile
			// below read the same shape in the same order.
			self.PutCardToZhiGang(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PutCardToAnGang(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			System.Int32 a3;
			checkType(l,4,out a3);
			self.PutCardToAnGang(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PutCardToPengPile(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			System.Int32 a3;
			checkType(l,4,out a3);
			self.PutCardToPengPile(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PutCardToChi(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			// Only two Int32 values are read here, matching PutCardToChi's parameters.
			self.PutCardToChi(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ClearAllPileCard(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			// ClearAllPileCard is called with no arguments, and only the success flag is returned.
			self.ClearAllPileCard();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ShowChatMsg(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			// The Int32 comes from slot 2 and the string from slot 3, so Lua must pass the number
			// first.
			self.ShowChatMsg(a1,a2);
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
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			// Lua numbers are doubles, and here they are narrowed to the float parameters
			// SetGameValum expects.
			System.Single a1;
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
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
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			// The three getters here follow the same two-value pattern: the flag, then the value
			// the component returns.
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
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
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
	static public int GetSoundType(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			var ret=self.GetSoundType();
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
	static public int ShowChatEmiMsg(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			// ShowChatEmiMsg reads an Int32 and then a string, the same order as ShowChatMsg
			// above.
			self.ShowChatEmiMsg(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ClearAllTableUI(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			// ClearAllTableUI takes no arguments, and only the flag is pushed.
			self.ClearAllTableUI();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetRiverCardByValue(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			// The Int32 is forwarded, and only the success flag goes back to Lua from this
			// wrapper.
			self.GetRiverCardByValue(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetAllRiverCardNormel(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			self.SetAllRiverCardNormel();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetAllCardColor(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Boolean a1;
			checkType(l,2,out a1);
			// The Boolean read from slot 2 is the only argument SetAllCardColor receives.
			self.SetAllCardColor(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetCanPlayCardColor(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			// A single Int32 from slot 2 is passed through to SetCanPlayCardColor.
			self.SetCanPlayCardColor(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AniPlayGameStart(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			// AniPlayGameStart has no arguments, so only the component in slot 1 is used.
			self.AniPlayGameStart();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AniPlayByNameAndPos(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			// The Int32 is read first and the string second, so a Lua call must pass them in that
			// order whatever the method name suggests.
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
	static public int AddFlowerCard(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			// Both Int32 values are read before AddFlowerCard runs, in slot order.
			self.AddFlowerCard(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PlayFlowerCard(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			self.PlayFlowerCard(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ShowFafenByPos(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			// ShowFafenByPos receives the Int32 from slot 2 as its first parameter and the one
			// from slot 3 as its second.
			self.ShowFafenByPos(a1,a2);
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
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			// ShowChatMessageByPos, ShowEmiByPos and ShowChatMsgByPos all read an Int32 and then a
			// string. The three wrappers differ only in which component method they call.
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
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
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
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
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
	static public int get_MJCardTitle(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			pushValue(l,true);
			// Field getters push the flag and then the current field value, and return 2 so that
			// Lua takes both.
			pushValue(l,self.MJCardTitle);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_MJCardTitle(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			// The GameObject read from slot 2 is assigned straight to the field, and this wrapper
			// updates no other state on the component.
			self.MJCardTitle=v;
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
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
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
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			// RootNode is replaced in the same way, with only the field reference changing.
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
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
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
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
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
	static public int get_m_blueStone(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_blueStone);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_blueStone(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.m_blueStone=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_distance(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.distance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_distance(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			// distance is a Single, so the Lua number is narrowed to float before assignment, as
			// in SetGameValum.
			self.distance=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_RiverCount(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.RiverCount);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_RiverCount(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// RiverCount is written directly from an Int32 in slot 2.
			self.RiverCount=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Oper_distance(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Oper_distance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Oper_distance(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.Oper_distance=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_pile_distance(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.pile_distance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_pile_distance(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Single[] v;
			// checkArray converts the Lua value in slot 2 into a float array, and the field is
			// then replaced as a whole. Lua cannot change a single element through this setter.
			checkArray(l,2,out v);
			self.pile_distance=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsLockCard(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsLockCard);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_IsLockCard(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			// IsLockCard is written directly here, without calling LockHandCard, so nothing that
			// method does beyond this field happens on this path.
			self.IsLockCard=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MP_Card(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MP_Card);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_MP_Card(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.MP_Card=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MP_Value(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MP_Value);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_MP_Value(IntPtr l) {
		try {
			YZHOUMJTableControl self=(YZHOUMJTableControl)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// Setting MP_Value writes the field alone, whereas SetMP above goes through the
			// component's own method with two values.
			self.MP_Value=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// getTypeTable must come first, because each following addMember adds to the table it
		// opens and createTypeMetatable at the end completes it.
		getTypeTable(l,"YZHOUMJTableControl");
		// Methods are registered under the wrapper's own name, so the Lua-visible name matches the
		// C# method, spelling included.
		addMember(l,LockHandCard);
		addMember(l,OnClickTest);
		addMember(l,ClickTest);
		addMember(l,SetMP);
		addMember(l,DelMP);
		addMember(l,AddCardToOtherHand);
		addMember(l,PutMPToHandWhenPile);
		addMember(l,AddCardToHand);
		addMember(l,CreateHandCardBack);
		addMember(l,CreateHandCardByList);
		addMember(l,ResetHandCard);
		addMember(l,SendPlayCardToServer);
		addMember(l,PutCardToReiver);
		addMember(l,CreateOtherHandCardByPos);
		addMember(l,CreateRiverCard);
		addMember(l,ClearAllReiver);
		addMember(l,DelReiverCardByPos);
		addMember(l,ResortHandMJ);
		addMember(l,DelAllHandCardWithCleanUp);
		addMember(l,DelAllHandMJWithOutCleanUp);
		addMember(l,DelHandCardByCardValue);
		addMember(l,PutCardToPengHouGang);
		addMember(l,PutCardToZhiGang);
		addMember(l,PutCardToAnGang);
		addMember(l,PutCardToPengPile);
		addMember(l,PutCardToChi);
		addMember(l,ClearAllPileCard);
		addMember(l,ShowChatMsg);
		addMember(l,SetGameValum);
		addMember(l,GetSoundValum);
		addMember(l,GetMusicValum);
		addMember(l,GetSoundType);
		addMember(l,ShowChatEmiMsg);
		addMember(l,ClearAllTableUI);
		addMember(l,GetRiverCardByValue);
		addMember(l,SetAllRiverCardNormel);
		addMember(l,SetAllCardColor);
		addMember(l,SetCanPlayCardColor);
		addMember(l,AniPlayGameStart);
		addMember(l,AniPlayByNameAndPos);
		addMember(l,AddFlowerCard);
		addMember(l,PlayFlowerCard);
		addMember(l,ShowFafenByPos);
		addMember(l,ShowChatMessageByPos);
		addMember(l,ShowEmiByPos);
		addMember(l,ShowChatMsgByPos);
		// Fields are registered with an explicit Lua name and a getter/setter pair, and the
		// trailing true marks each one as an instance member.
		addMember(l,"MJCardTitle",get_MJCardTitle,set_MJCardTitle,true);
		addMember(l,"RootNode",get_RootNode,set_RootNode,true);
		addMember(l,"HandNode",get_HandNode,set_HandNode,true);
		addMember(l,"m_blueStone",get_m_blueStone,set_m_blueStone,true);
		addMember(l,"distance",get_distance,set_distance,true);
		addMember(l,"RiverCount",get_RiverCount,set_RiverCount,true);
		addMember(l,"Oper_distance",get_Oper_distance,set_Oper_distance,true);
		addMember(l,"pile_distance",get_pile_distance,set_pile_distance,true);
		addMember(l,"IsLockCard",get_IsLockCard,set_IsLockCard,true);
		addMember(l,"MP_Card",get_MP_Card,set_MP_Card,true);
		addMember(l,"MP_Value",get_MP_Value,set_MP_Value,true);
		// MonoBehaviour is given as the parent type, so members not registered here are resolved
		// through that type's registered binding.
		createTypeMetatable(l,null, typeof(YZHOUMJTableControl),typeof(UnityEngine.MonoBehaviour));
	}
}
