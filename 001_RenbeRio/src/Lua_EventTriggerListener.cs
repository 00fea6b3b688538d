/*
 * Exposes the EventTriggerListener component to SLua in two ways. Lua can call its event-handler
 * methods directly with an event-data object. It can also read, replace, add to or remove from the
 * VoidDelegate callback fields such as onClick and onDrag, and read or write the OnListen flag.
 * reg passes null as the constructor, so Lua cannot create a listener by calling the type; it gets
 * one through the static Get, which takes a GameObject. EventTrigger is named as the base type,
 * and every wrapper pushes true ahead of its results and turns exceptions into a Lua error.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_EventTriggerListener : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Get_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			var ret=EventTriggerListener.Get(a1);
			pushValue(l,true);
			// Two results, true and the listener, in the same shape as a field getter.
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			// Covers a slot 1 that is not a GameObject as well as any exception thrown inside Get.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnPointerEnter(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			// The data must be a PointerEventData. OnSelect, OnDeselect, OnUpdateSelected,
			// OnSubmit and OnCancel take BaseEventData, and OnMove takes AxisEventData, so the Lua
			// caller has to pass the matching kind.
			checkType(l,2,out a1);
			self.OnPointerEnter(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnPointerExit(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			// Same shape as OnPointerEnter: self in slot 1, data in slot 2, one result.
			self.OnPointerExit(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnDrag(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			// The method OnDrag and the delegate field onDrag are different Lua keys because Lua
			// compares keys by case. obj:OnDrag(data) runs the handler, while obj.onDrag reads or
			// sets the callback.
			self.OnDrag(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnDrop(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			// OnDrop is a handler method; the onDrop key further down is the delegate field.
			self.OnDrop(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnPointerDown(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			// Pointer press and release go through OnPointerDown and OnPointerUp; their callbacks
			// are the separate onDown and onUp fields.
			self.OnPointerDown(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnPointerUp(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			self.OnPointerUp(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnPointerClick(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			// OnPointerClick runs the click handler; the field Lua assigns a click callback to is
			// onClick.
			self.OnPointerClick(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnSelect(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.BaseEventData a1;
			// Takes BaseEventData, not PointerEventData, because selection events carry no pointer
			// information.
			checkType(l,2,out a1);
			self.OnSelect(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnDeselect(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.BaseEventData a1;
			checkType(l,2,out a1);
			// Deselection also uses BaseEventData, matching OnSelect.
			self.OnDeselect(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnScroll(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			// The handler OnScroll and the field onScroll differ only in case and are separate
			// keys.
			self.OnScroll(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnMove(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.AxisEventData a1;
			// OnMove is the one handler here that reads an AxisEventData from slot 2.
			checkType(l,2,out a1);
			self.OnMove(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnUpdateSelected(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.BaseEventData a1;
			checkType(l,2,out a1);
			// Uses BaseEventData, like the other selection handlers.
			self.OnUpdateSelected(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnInitializePotentialDrag(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			// The drag-start handler goes under its full interface name; its callback field is
			// onDragInit.
			self.OnInitializePotentialDrag(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnBeginDrag(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			// OnBeginDrag and OnEndDrag are handlers; their callbacks are the onDragBegin and
			// onDragEnd fields.
			self.OnBeginDrag(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnEndDrag(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			self.OnEndDrag(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnSubmit(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.BaseEventData a1;
			checkType(l,2,out a1);
			// OnSubmit takes BaseEventData; onSubmit is the separate delegate key.
			self.OnSubmit(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnCancel(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			UnityEngine.EventSystems.BaseEventData a1;
			checkType(l,2,out a1);
			// OnCancel takes BaseEventData. The callback field is bound under the key onCancle,
			// which Lua must spell exactly that way.
			self.OnCancel(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_OnListen(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			// Pushes the current Boolean; Lua receives a real boolean, unlike the Byte flags in
			// the packet bindings.
			pushValue(l,self.OnListen);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_OnListen(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.OnListen=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onClick(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			// Hands Lua the delegate currently held in onClick, including any handlers added
			// earlier with op 1.
			pushValue(l,self.onClick);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onClick(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			int op=checkDelegate(l,2,out v);
			// Example: op 1 with f, then op 1 with g, leaves onClick holding f then g. Op 2 with f
			// then leaves only g, and op 0 with h drops g and leaves just h.
			if(op==0) self.onClick=v;
			else if(op==1) self.onClick+=v;
			else if(op==2) self.onClick-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onDown(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			// Returns the onDown callback as currently stored.
			pushValue(l,self.onDown);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onDown(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// Same op-code handling as onClick, applied to onDown.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onDown=v;
			else if(op==1) self.onDown+=v;
			else if(op==2) self.onDown-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onEnter(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onEnter);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onEnter(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// onEnter follows the replace, append or remove rule from set_onClick.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onEnter=v;
			else if(op==1) self.onEnter+=v;
			else if(op==2) self.onEnter-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onExit(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onExit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onExit(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// onExit uses the same three op codes; an unrecognised code changes nothing.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onExit=v;
			else if(op==1) self.onExit+=v;
			else if(op==2) self.onExit-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onUp(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onUp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onUp(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// onUp is updated with the same op-code rules as the other callback fields.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onUp=v;
			else if(op==1) self.onUp+=v;
			else if(op==2) self.onUp-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onSelect(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onSelect);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onSelect(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// The delegate key onSelect is distinct from the handler method OnSelect. Assigning
			// here changes the callback and does not run the handler.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onSelect=v;
			else if(op==1) self.onSelect+=v;
			else if(op==2) self.onSelect-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onDeselect(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onDeselect);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onDeselect(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// onDeselect is updated by op code as in set_onClick.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onDeselect=v;
			else if(op==1) self.onDeselect+=v;
			else if(op==2) self.onDeselect-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onUpdateSelect(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onUpdateSelect);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onUpdateSelect(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// The key is onUpdateSelect, while the handler method is OnUpdateSelected; Lua has to
			// use each name exactly as registered.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onUpdateSelect=v;
			else if(op==1) self.onUpdateSelect+=v;
			else if(op==2) self.onUpdateSelect-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onScroll(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onScroll);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onScroll(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// onScroll is changed by op code; calling obj:OnScroll(data) is the separate path that
			// runs the handler.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onScroll=v;
			else if(op==1) self.onScroll+=v;
			else if(op==2) self.onScroll-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onDrop(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onDrop);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onDrop(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// Replacing onDrop with op 0 discards every callback added before.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onDrop=v;
			else if(op==1) self.onDrop+=v;
			else if(op==2) self.onDrop-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onMove(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onMove);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onMove(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// onMove holds a VoidDelegate like the other fields, even though the OnMove handler
			// takes AxisEventData.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onMove=v;
			else if(op==1) self.onMove+=v;
			else if(op==2) self.onMove-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onSubmit(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onSubmit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onSubmit(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// onSubmit follows the same replace, append and remove handling.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onSubmit=v;
			else if(op==1) self.onSubmit+=v;
			else if(op==2) self.onSubmit-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onDrag(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onDrag);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onDrag(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// Op 2 removes only a delegate equal to v; if v was never added, the -= leaves onDrag
			// unchanged.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onDrag=v;
			else if(op==1) self.onDrag+=v;
			else if(op==2) self.onDrag-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onDragInit(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onDragInit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onDragInit(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// Delegate stored as onDragInit; it is not the OnInitializePotentialDrag method, which
			// Lua calls with event data.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onDragInit=v;
			else if(op==1) self.onDragInit+=v;
			else if(op==2) self.onDragInit-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onDragBegin(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onDragBegin);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onDragBegin(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// onDragBegin uses the same op-code rule as set_onClick.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onDragBegin=v;
			else if(op==1) self.onDragBegin+=v;
			else if(op==2) self.onDragBegin-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onDragEnd(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onDragEnd);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onDragEnd(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// onDragEnd is changed by op code; the OnEndDrag handler is reached under its own key.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onDragEnd=v;
			else if(op==1) self.onDragEnd+=v;
			else if(op==2) self.onDragEnd-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onCancle(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onCancle);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onCancle(IntPtr l) {
		try {
			EventTriggerListener self=(EventTriggerListener)checkSelf(l);
			EventTriggerListener.VoidDelegate v;
			// Lua reaches this delegate only under the key onCancle; OnCancel is the handler
			// method.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onCancle=v;
			else if(op==1) self.onCancle+=v;
			else if(op==2) self.onCancle-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// getTypeTable opens the EventTriggerListener table and createTypeMetatable closes it, so
		// every addMember has to sit between these two calls.
		getTypeTable(l,"EventTriggerListener");
		// Get_s lands on the type table as the static Get. The other single-argument addMember
		// calls register instance methods under their C# names.
		addMember(l,Get_s);
		addMember(l,OnPointerEnter);
		addMember(l,OnPointerExit);
		addMember(l,OnDrag);
		addMember(l,OnDrop);
		addMember(l,OnPointerDown);
		addMember(l,OnPointerUp);
		addMember(l,OnPointerClick);
		addMember(l,OnSelect);
		addMember(l,OnDeselect);
		addMember(l,OnScroll);
		addMember(l,OnMove);
		addMember(l,OnUpdateSelected);
		addMember(l,OnInitializePotentialDrag);
		addMember(l,OnBeginDrag);
		addMember(l,OnEndDrag);
		addMember(l,OnSubmit);
		addMember(l,OnCancel);
		// OnListen and each delegate field get both a getter and a setter, all flagged as instance
		// members with true.
		addMember(l,"OnListen",get_OnListen,set_OnListen,true);
		addMember(l,"onClick",get_onClick,set_onClick,true);
		addMember(l,"onDown",get_onDown,set_onDown,true);
		addMember(l,"onEnter",get_onEnter,set_onEnter,true);
		addMember(l,"onExit",get_onExit,set_onExit,true);
		addMember(l,"onUp",get_onUp,set_onUp,true);
		addMember(l,"onSelect",get_onSelect,set_onSelect,true);
		addMember(l,"onDeselect",get_onDeselect,set_onDeselect,true);
		addMember(l,"onUpdateSelect",get_onUpdateSelect,set_onUpdateSelect,true);
		addMember(l,"onScroll",get_onScroll,set_onScroll,true);
		addMember(l,"onDrop",get_onDrop,set_onDrop,true);
		addMember(l,"onMove",get_onMove,set_onMove,true);
		addMember(l,"onSubmit",get_onSubmit,set_onSubmit,true);
		addMember(l,"onDrag",get_onDrag,set_onDrag,true);
		addMember(l,"onDragInit",get_onDragInit,set_onDragInit,true);
		addMember(l,"onDragBegin",get_onDragBegin,set_onDragBegin,true);
		addMember(l,"onDragEnd",get_onDragEnd,set_onDragEnd,true);
		// onCancle is the last delegate; the list of handler methods above and this list of fields
		// are registered independently.
		addMember(l,"onCancle",get_onCancle,set_onCancle,true);
		// The null constructor means no constructor is bound, so listeners come from Get. Naming
		// EventTrigger as the base type makes members bound for it reachable from these instances.
		createTypeMetatable(l,null, typeof(EventTriggerListener),typeof(UnityEngine.EventSystems.EventTrigger));
	}
}
