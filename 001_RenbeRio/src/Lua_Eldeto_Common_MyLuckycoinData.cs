/*
 * Exposes the lucky-pool record MyLuckycoinData to Lua scripts through SLua. reg builds the type's
 * Lua table, pairs each of its fourteen public fields with a getter and setter callback, and
 * attaches a no-argument constructor. Every callback has the same shape: find the target object
 * with checkSelf, push a true status flag, then push any result, and return how many values were
 * pushed. Setters convert argument 2 with the checkType overload that matches the field's C# type
 * before assigning it. Exceptions are caught and handed to error, so they do not escape into
 * native Lua code.
 */
using System;
using SLua;
using UnityEngine.Scripting;
using Eldeto.Common;

/// <summary>
/// Preserve keeps Unity's managed code stripping from removing this class. Nothing in C# calls it
/// directly; its methods are reached only through the delegates handed to SLua in reg.
/// </summary>
[Preserve]
public class Lua_Eldeto_Common_MyLuckycoinData : LuaObject
{
    /// <summary>
    /// MonoPInvokeCallback marks the static method as callable from native code through the
    /// LuaCSFunction delegate. Ahead-of-time builds need this so the Lua runtime can invoke these
    /// functions.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int constructor(IntPtr l)
    {
        // Each wrapper wraps its body in try/catch, so a failed cast or conversion does not unwind
        // through native Lua frames. The catch passes the exception to error and returns whatever
        // count error gives back.
        try
        {
            // Reads nothing from the Lua stack, so arguments passed to the constructor are
            // ignored. All fields start at their C# defaults: 0, false, or 0f.
            MyLuckycoinData data = new MyLuckycoinData();
            // The leading true is a status flag pushed ahead of the real value, and the return
            // count includes it: true plus the new object gives 2.
            pushValue(l, true);
            pushValue(l, data);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get__userId(IntPtr l)
    {
        try
        {
            // checkSelf supplies the instance. The explicit cast throws if the slot holds an
            // object of another type, and the catch below reports that through error instead of
            // reading a field.
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self._userId);
            // Two values were pushed, the flag and the field, so the count is 2. Every getter in
            // this class follows this same count.
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set__userId(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            // The type declared here selects the checkType overload, so uint makes the conversion
            // target the field's unsigned type. This declaration has to stay in step with the
            // field's type in MyLuckycoinData, or the assignment below won't compile.
            uint value;
            // Slot 2 holds the value being assigned, because the first slot is the instance that
            // checkSelf resolved.
            checkType(l, 2, out value);
            // The field is written only after checkType returns. If the conversion throws, the old
            // value stays in place.
            self._userId = value;
            pushValue(l, true);
            // Returns 1 because only the status flag is pushed. The setter does not push the
            // stored value back to Lua.
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_iLuckyCoin(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.iLuckyCoin);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_iLuckyCoin(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            int value;
            // The int field takes whatever integer checkType produces. There is no lower or upper
            // bound here, so a negative pool amount is stored as given.
            checkType(l, 2, out value);
            self.iLuckyCoin = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_iLuckyCoinBaseMoney(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.iLuckyCoinBaseMoney);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_iLuckyCoinBaseMoney(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            int value;
            // The base amount is stored independently of iLuckyCoin. Nothing in these wrappers
            // adds one to the other or keeps them consistent.
            checkType(l, 2, out value);
            self.iLuckyCoinBaseMoney = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_iLuckyCoinFee(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.iLuckyCoinFee);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_iLuckyCoinFee(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            int value;
            // Like the other setters, this one stores the value with no check against iLuckyCoin
            // or iLuckyCoinBaseMoney.
            checkType(l, 2, out value);
            self.iLuckyCoinFee = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_sLuckyCoinValidCount(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.sLuckyCoinValidCount);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_sLuckyCoinValidCount(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            // short narrows the conversion to the 16-bit field. Changing the field's width in
            // MyLuckycoinData means changing this declaration too.
            short value;
            checkType(l, 2, out value);
            self.sLuckyCoinValidCount = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_bLuckyCoinAutoBuy(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.bLuckyCoinAutoBuy);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_bLuckyCoinAutoBuy(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            bool value;
            // The bool overload of checkType is chosen here, because value is declared bool.
            checkType(l, 2, out value);
            self.bLuckyCoinAutoBuy = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_sNeedGameRound(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.sNeedGameRound);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_sNeedGameRound(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            short value;
            checkType(l, 2, out value);
            // sNeedGameRound and sLuckyCoinGameRound are set separately. No wrapper compares them
            // or keeps one within the other.
            self.sNeedGameRound = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_sLuckyCoinGameRound(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.sLuckyCoinGameRound);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_sLuckyCoinGameRound(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            short value;
            checkType(l, 2, out value);
            // The current round count is written exactly as Lua supplies it. Any advancing or
            // resetting of it happens outside this binding.
            self.sLuckyCoinGameRound = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_iPriseIndex(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.iPriseIndex);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_iPriseIndex(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            // The prize index is stored with no range check against any tier table. Whatever
            // integer arrives in slot 2 becomes the field value.
            self.iPriseIndex = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_iExchangedMoney(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.iExchangedMoney);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_iExchangedMoney(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            // The exchanged amount is a plain int like the other money fields, and this binding
            // derives nothing from it.
            self.iExchangedMoney = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_bPercent(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.bPercent);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_bPercent(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            bool value;
            checkType(l, 2, out value);
            // bPercent and fPriseRate are separate fields. Setting one here does not touch the
            // other, so Lua code that relies on both must set both.
            self.bPercent = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_fPriseRate(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.fPriseRate);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_fPriseRate(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            float value;
            // Declaring value as float routes the conversion through the float overload, matching
            // fPriseRate's single-precision type.
            checkType(l, 2, out value);
            self.fPriseRate = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_bLuckyCoinIsFree(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.bLuckyCoinIsFree);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_bLuckyCoinIsFree(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            bool value;
            checkType(l, 2, out value);
            // Only this field changes. bOrdered and bLuckyCoinAutoBuy keep their current values.
            self.bLuckyCoinIsFree = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_bOrdered(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.bOrdered);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_bOrdered(IntPtr l)
    {
        try
        {
            MyLuckycoinData self = (MyLuckycoinData)checkSelf(l);
            bool value;
            checkType(l, 2, out value);
            // bOrdered is the last field bound; its setter follows the same flag-only, count-1
            // pattern as the others.
            self.bOrdered = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    public static void reg(IntPtr l)
    {
        // getTypeTable opens the Lua table for this full type name. It must come before the
        // addMember calls, which fill that table, and createTypeMetatable finishes the sequence at
        // the end.
        getTypeTable(l, "Eldeto.Common.MyLuckycoinData");
        // Each Lua member name is spelled exactly like its C# field. Renaming a field means
        // updating this string and its getter/setter pair together. The trailing true is passed
        // the same way for all fourteen members.
        addMember(l, "_userId", get__userId, set__userId, true);
        addMember(l, "iLuckyCoin", get_iLuckyCoin, set_iLuckyCoin, true);
        addMember(l, "iLuckyCoinBaseMoney", get_iLuckyCoinBaseMoney, set_iLuckyCoinBaseMoney, true);
        addMember(l, "iLuckyCoinFee", get_iLuckyCoinFee, set_iLuckyCoinFee, true);
        addMember(l, "sLuckyCoinValidCount", get_sLuckyCoinValidCount, set_sLuckyCoinValidCount, true);
        addMember(l, "bLuckyCoinAutoBuy", get_bLuckyCoinAutoBuy, set_bLuckyCoinAutoBuy, true);
        addMember(l, "sNeedGameRound", get_sNeedGameRound, set_sNeedGameRound, true);
        addMember(l, "sLuckyCoinGameRound", get_sLuckyCoinGameRound, set_sLuckyCoinGameRound, true);
        addMember(l, "iPriseIndex", get_iPriseIndex, set_iPriseIndex, true);
        addMember(l, "iExchangedMoney", get_iExchangedMoney, set_iExchangedMoney, true);
        addMember(l, "bPercent", get_bPercent, set_bPercent, true);
        addMember(l, "fPriseRate", get_fPriseRate, set_fPriseRate, true);
        addMember(l, "bLuckyCoinIsFree", get_bLuckyCoinIsFree, set_bLuckyCoinIsFree, true);
        addMember(l, "bOrdered", get_bOrdered, set_bOrdered, true);
        // Passes constructor as the function Lua uses to create new instances, together with
        // typeof(MyLuckycoinData) for the C# type being registered. It runs only after every
        // member has been added to the table.
        createTypeMetatable(l, constructor, typeof(MyLuckycoinData));
    }
}
