/*
 * Exposes DOTween's quaternion tween type, TweenerCore<Quaternion, Quaternion, QuaternionOptions>,
 * to Lua scripts through SLua. Every callback takes the tween from Lua stack slot 1 with checkSelf
 * and reads its arguments from the later slots. On success it pushes true, then any result, and
 * returns how many values it pushed. Any exception is passed to error(l, e) instead of reaching
 * native code. reg builds the Lua type table named "TweenerCore_Quaternion", adds the methods and
 * property accessors, and then creates the metatable with DG.Tweening.Tweener as the parent type.
 */
using System;
using System.Collections.Generic;
using SLua;
using UnityEngine.Scripting;
/// <summary>
/// Preserve keeps Unity's code stripping from removing this class and its static callbacks.
/// </summary>
[Preserve]
public class Lua_DG_Tweening_Core_TweenerCore_3_UnityEngine_Quaternion_UnityEngine_Quaternion_DG_Tweening_Plugins_Options_QuaternionOptions : LuaObject {

    /// <summary>
    /// The instance constructor is empty; all binding work is done by static members.
    /// </summary>
    public Lua_DG_Tweening_Core_TweenerCore_3_UnityEngine_Quaternion_UnityEngine_Quaternion_DG_Tweening_Plugins_Options_QuaternionOptions() {
    }
    /// <summary>
    /// MonoPInvokeCallback lets the Lua runtime call this static method as a native function
    /// pointer under AOT builds.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int ChangeStartValue(System.IntPtr l) {
        // Expected stack: the tween at slot 1, the new start value as an object at slot 2, and a
        // float at slot 3. Lua receives true followed by the call's return value.
        try {
            DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self = (DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            System.Object a1; 
            checkType<System.Object>(l,2,out a1); 
            System.Single a2; 
            checkType(l,3,out a2); 
            var ret= self.ChangeStartValue(a1,a2);
            pushValue(l,true);
            pushValue(l,ret);
            return 2; 
        }
        catch(Exception e) {
            // A bad argument type, or a slot 1 value that is not this tween type, ends up here.
            // The value returned by error becomes the result count.
            return error(l,e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int ChangeEndValue(System.IntPtr l) {
        try {
            // argc counts self as well. For example, tween:ChangeEndValue(q, true) gives 3 slots
            // and takes the first branch. tween:ChangeEndValue(q, 2.0, true) gives 4 slots and
            // takes the second branch.
            int argc=LuaDLL.lua_gettop(l);
            // With three slots, slot 3 is read as a bool, so a number passed there is not taken as
            // a float.
            if(argc==3){
            DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            System.Object a1; 
            checkType<System.Object>(l,2,out a1); 
            System.Boolean a2; 
            checkType(l,3,out a2); 
            var ret= self.ChangeEndValue(a1,a2);
            pushValue(l,true);
            pushValue(l,ret);
            return 2; 
            }
            else if(argc==4){
            DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            System.Object a1; 
            checkType<System.Object>(l,2,out a1); 
            System.Single a2; 
            checkType(l,3,out a2); 
            System.Boolean a3; 
            checkType(l,4,out a3); 
            var ret= self.ChangeEndValue(a1,a2,a3);
            pushValue(l,true);
            pushValue(l,ret);
            return 2; 
            }
            // Any other slot count, such as self and the value alone, does not throw. Lua gets
            // false plus this message as its two results.
            pushValue(l, false);
            LuaDLL.lua_pushstring(l, "No matched override function ChangeEndValue to call");
            return 2;
        }
        catch(Exception e) {
            return error(l,e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int ChangeValues(System.IntPtr l) {
        try {
            // Slot 2 is the new start, slot 3 the new end, and slot 4 the float. Both values are
            // read as plain objects, so their conversion is left to the tween's own ChangeValues.
            DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self = (DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            System.Object a1; 
            checkType<System.Object>(l,2,out a1); 
            System.Object a2; 
            checkType<System.Object>(l,3,out a2); 
            System.Single a3; 
            checkType(l,4,out a3); 
            var ret= self.ChangeValues(a1,a2,a3);
            pushValue(l,true);
            pushValue(l,ret);
            return 2; 
        }
        catch(Exception e) {
            return error(l,e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_startValue(System.IntPtr l) {
        try {
            DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self = (DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            pushValue(l,true);
            pushValue(l,self.startValue);
            return 2; 
        }
        catch(Exception e) {
            return error(l,e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_startValue(System.IntPtr l) {
        DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self;
        UnityEngine.Quaternion v;
        try {
            self = (DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            // checkType converts slot 2 to a Quaternion before the field is written. If the
            // conversion throws, the field is left as it was.
            checkType(l, 2, out v);
            self.startValue=v;
            pushValue(l,true);
            return 1;
        }
        catch(Exception e) {
            return error(l,e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_endValue(System.IntPtr l) {
        try {
            DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self = (DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            pushValue(l,true);
            pushValue(l,self.endValue);
            return 2; 
        }
        catch(Exception e) {
            return error(l,e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_endValue(System.IntPtr l) {
        DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self;
        UnityEngine.Quaternion v;
        try {
            self = (DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            checkType(l, 2, out v);
            // The field is written directly; no other tween value is recomputed here.
            self.endValue=v;
            pushValue(l,true);
            return 1;
        }
        catch(Exception e) {
            return error(l,e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_changeValue(System.IntPtr l) {
        try {
            DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self = (DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            pushValue(l,true);
            pushValue(l,self.changeValue);
            return 2; 
        }
        catch(Exception e) {
            return error(l,e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_changeValue(System.IntPtr l) {
        DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self;
        UnityEngine.Quaternion v;
        try {
            self = (DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            checkType(l, 2, out v);
            // changeValue is set on its own. startValue and endValue stay as they are unless Lua
            // sets them as well.
            self.changeValue=v;
            pushValue(l,true);
            return 1;
        }
        catch(Exception e) {
            return error(l,e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_plugOptions(System.IntPtr l) {
        try {
            DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self = (DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            pushValue(l,true);
            pushValue(l,self.plugOptions);
            return 2; 
        }
        catch(Exception e) {
            return error(l,e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_plugOptions(System.IntPtr l) {
        try {
            DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self = (DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            DG.Tweening.Plugins.Options.QuaternionOptions v;
            // The options are read from slot 2 with checkValueType and then replace plugOptions in
            // one assignment.
            checkValueType(l,2,out v);
            self.plugOptions=v;
            pushValue(l,true);
            return 1;
        }
        catch(Exception e) {
            return error(l,e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_getter(System.IntPtr l) {
        try {
            DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self = (DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> v;
            // checkDelegate returns an op code that picks the update: 0 replaces the getter, 1
            // appends v with Delegate.Combine, and 2 takes v out with Delegate.Remove.
            int op=checkDelegate(l,2,out v);
            // Any other op code leaves the getter unchanged but still pushes true.
            if(op==0) { self.getter=v; }
            else if(op==1) { self.getter=(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>)System.Delegate.Combine(self.getter, v); }
            else if(op==2) { self.getter=(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>)System.Delegate.Remove(self.getter, v); }
            pushValue(l,true);
            return 1;
        }
        catch(Exception e) {
            return error(l,e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_setter(System.IntPtr l) {
        try {
            DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions> self = (DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>)checkSelf(l);
            DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> v;
            // The op codes work the same way as for getter: replace, combine or remove the setter
            // delegate.
            int op=checkDelegate(l,2,out v);
            if(op==0) { self.setter=v; }
            else if(op==1) { self.setter=(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>)System.Delegate.Combine(self.setter, v); }
            else if(op==2) { self.setter=(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>)System.Delegate.Remove(self.setter, v); }
            // As with the other setters, only the success flag goes back to Lua.
            pushValue(l,true);
            return 1;
        }
        catch(Exception e) {
            return error(l,e);
        }
    }
    [Preserve]
    static public void reg(System.IntPtr l) {
        // Lua scripts see the type under the name "TweenerCore_Quaternion", not the full generic
        // C# name.
        getTypeTable(l,"TweenerCore_Quaternion");
        // The three methods are registered by delegate alone, so each is added under its method
        // name.
        addMember(l,ChangeStartValue);
        addMember(l,ChangeEndValue);
        addMember(l,ChangeValues);
        // Each data field gets a matched getter and setter pair, so Lua can both read and assign
        // startValue, endValue, changeValue and plugOptions.
        addMember(l,"startValue",get_startValue,set_startValue,true);
        addMember(l,"endValue",get_endValue,set_endValue,true);
        addMember(l,"changeValue",get_changeValue,set_changeValue,true);
        addMember(l,"plugOptions",get_plugOptions,set_plugOptions,true);
        // getter and setter are registered with a null read accessor, so Lua can assign them but
        // cannot read them back.
        addMember(l,"getter",null,set_getter,true);
        addMember(l,"setter",null,set_setter,true);
        // The metatable is created after all members are added. Tweener is passed as the parent
        // type, so members not found in this table are looked up through Tweener's bindings.
        createTypeMetatable(l,null, typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion, UnityEngine.Quaternion, DG.Tweening.Plugins.Options.QuaternionOptions>),typeof(DG.Tweening.Tweener));
    }
}
