/*
 * Exposes CLuckyCoinConfig to Lua through SLua: each static function is a Lua C callback that
 * reads its arguments from the Lua stack, calls into the config object and pushes the results
 * back. Every callback pushes true first as a success flag and returns how many values it pushed,
 * while an exception is passed to error(l, e) instead. reg builds the type table, adds the two
 * methods and one getter and setter pair per field, then creates the metatable with constructor,
 * so it has to run before Lua can create or use the type. Stack slot 1 holds the config instance
 * in every callback but constructor.
 */
using System;
using System.Collections.Generic;
using SLua;
using Eldeto.Common;
using UnityEngine.Scripting;

/// <summary>
/// Preserve keeps Unity's code stripping from removing this class, which Lua reaches through the
/// function references handed over in reg rather than through direct C# calls.
/// </summary>
[Preserve]
public class Lua_Eldeto_Common_CLuckyCoinConfig : LuaObject
{
    /// <summary>
    /// MonoPInvokeCallback marks the method as one that native code calls back into, which
    /// ahead-of-time builds need for delegates passed to the Lua runtime.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int constructor(IntPtr l)
    {
        try
        {
            // No Lua arguments are read, so every field starts at its declared default and the
            // list fields are null.
            CLuckyCoinConfig config = new CLuckyCoinConfig();
            pushValue(l, true);
            pushValue(l, config);
            // Two values reach Lua: the success flag and the new object.
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int IsHighRankTable(IntPtr l)
    {
        try
        {
            // checkSelf reads slot 1, so Lua must call this with method syntax, as in
            // config:IsHighRankTable(id).
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            int tableId;
            // The table id comes from slot 2; an exception while reading it ends in the catch
            // below and is reported to Lua.
            checkType(l, 2, out tableId);
            bool result = self.IsHighRankTable(tableId);
            pushValue(l, true);
            pushValue(l, result);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int GetLuckyPrise(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            int winBetRate;
            checkType(l, 2, out winBetRate);
            _GS_LuckyPrise_Item prise;
            // Slot 3 has to hold a value checkType accepts as a _GS_LuckyPrise_Item, but
            // GetLuckyPrise replaces it before reading it, so its contents never affect the
            // result.
            checkType<_GS_LuckyPrise_Item>(l, 3, out prise);
            // Because the C# method writes through ref, the item pushed next is the matching band
            // from vLuckyPrise on success or a new zeroed item on failure.
            bool result = self.GetLuckyPrise(winBetRate, ref prise);
            pushValue(l, true);
            pushValue(l, result);
            pushValue(l, prise);
            // Lua receives three values: the flag, whether a band matched, and the item.
            return 3;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_bEnabled(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            // Getters return two values, the flag and the field's current value.
            pushValue(l, self.bEnabled);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_bEnabled(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            bool value;
            // Setters read the new value from slot 2 and return only the flag.
            checkType(l, 2, out value);
            self.bEnabled = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_vOpenTime(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            // The field is null until JSON or set_vOpenTime assigns it, and that null goes
            // straight to pushValue.
            pushValue(l, self.vOpenTime);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_vOpenTime(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            List<_GS_Time_Range> value;
            // The converted list replaces the whole field; entries are not merged with the old
            // list.
            checkType<List<_GS_Time_Range>>(l, 2, out value);
            self.vOpenTime = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_bCanFreeCharge(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            // Whether a free chance is offered is not decided here; the flag is only read and
            // returned.
            pushValue(l, self.bCanFreeCharge);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_bCanFreeCharge(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            bool value;
            checkType(l, 2, out value);
            // The bool is stored as given; it is not checked against bPureFreeCharge or any other
            // field.
            self.bCanFreeCharge = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_iMinRoundForFree(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.iMinRoundForFree);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_iMinRoundForFree(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            // Any int is accepted, including zero or negative round counts.
            self.iMinRoundForFree = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_iTaskValidRound(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.iTaskValidRound);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_iTaskValidRound(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            // No range check is made on the round count before storing it.
            self.iTaskValidRound = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_vHighRankTable(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            // Lua sees the same list IsHighRankTable reads, since both use this one field.
            pushValue(l, self.vHighRankTable);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_vHighRankTable(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            List<_GS_TableIndex_Range> value;
            checkType<List<_GS_TableIndex_Range>>(l, 2, out value);
            // Replacing vHighRankTable changes what IsHighRankTable reports on its next call,
            // since that method reads the field each time.
            self.vHighRankTable = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_fBuyTaskFeeRate(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.fBuyTaskFeeRate);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_fBuyTaskFeeRate(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            float value;
            // The float is stored without limiting it to the 0 to 1 range noted on the field.
            checkType(l, 2, out value);
            self.fBuyTaskFeeRate = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_bPureFreeCharge(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.bPureFreeCharge);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_bPureFreeCharge(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            bool value;
            checkType(l, 2, out value);
            // Stored as given; the other free-charge fields are left unchanged.
            self.bPureFreeCharge = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_vLuckyPrise(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            // Lua receives the band table GetLuckyPrise searches.
            pushValue(l, self.vLuckyPrise);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_vLuckyPrise(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            List<_GS_LuckyPrise_Item> value;
            checkType<List<_GS_LuckyPrise_Item>>(l, 2, out value);
            // Replacing vLuckyPrise changes which band GetLuckyPrise finds, and entry order
            // matters because the first band that contains the rate wins.
            self.vLuckyPrise = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_bForceBuy(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.bForceBuy);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_bForceBuy(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            bool value;
            checkType(l, 2, out value);
            self.bForceBuy = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_iMinHallBroadCastCardIndex(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.iMinHallBroadCastCardIndex);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_iMinHallBroadCastCardIndex(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            // Any int is stored; nothing here compares it with the bands in vLuckyPrise.
            self.iMinHallBroadCastCardIndex = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_bOpen(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.bOpen);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_bOpen(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            bool value;
            checkType(l, 2, out value);
            // The flag is stored as given, with no check of its previous value.
            self.bOpen = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_vTableFactor(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.vTableFactor);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_vTableFactor(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            List<_GS_TableFactor_Item> value;
            checkType<List<_GS_TableFactor_Item>>(l, 2, out value);
            // The whole factor list is replaced; no C# method in this type reads vTableFactor, so
            // only callers that read the field see the change.
            self.vTableFactor = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_bUseSvcFeeBet(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.bUseSvcFeeBet);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_bUseSvcFeeBet(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            bool value;
            checkType(l, 2, out value);
            // Stored independently of fBetSvcFeeRatio; setting one does not touch the other.
            self.bUseSvcFeeBet = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int get_fBetSvcFeeRatio(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            pushValue(l, true);
            // This field is a double, unlike the float fee rate, and is pushed as that double.
            pushValue(l, self.fBetSvcFeeRatio);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    [Preserve]
    public static int set_fBetSvcFeeRatio(IntPtr l)
    {
        try
        {
            CLuckyCoinConfig self = (CLuckyCoinConfig)checkSelf(l);
            double value;
            // The value is read as a double to match the field, not as a float like
            // fBuyTaskFeeRate.
            checkType(l, 2, out value);
            self.fBetSvcFeeRatio = value;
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
        // Opens the type table under the full C# type name; the members below are added to it.
        getTypeTable(l, "Eldeto.Common.CLuckyCoinConfig");
        // The two instance methods are registered before the fields.
        addMember(l, IsHighRankTable);
        addMember(l, GetLuckyPrise);
        // The trailing true marks each field accessor as an instance member, so Lua reads and
        // writes it on a config object, not on the type.
        addMember(l, "bEnabled", get_bEnabled, set_bEnabled, true);
        addMember(l, "vOpenTime", get_vOpenTime, set_vOpenTime, true);
        addMember(l, "bCanFreeCharge", get_bCanFreeCharge, set_bCanFreeCharge, true);
        addMember(l, "iMinRoundForFree", get_iMinRoundForFree, set_iMinRoundForFree, true);
        addMember(l, "iTaskValidRound", get_iTaskValidRound, set_iTaskValidRound, true);
        addMember(l, "vHighRankTable", get_vHighRankTable, set_vHighRankTable, true);
        addMember(l, "fBuyTaskFeeRate", get_fBuyTaskFeeRate, set_fBuyTaskFeeRate, true);
        addMember(l, "bPureFreeCharge", get_bPureFreeCharge, set_bPureFreeCharge, true);
        addMember(l, "vLuckyPrise", get_vLuckyPrise, set_vLuckyPrise, true);
        addMember(l, "bForceBuy", get_bForceBuy, set_bForceBuy, true);
        addMember(l, "iMinHallBroadCastCardIndex", get_iMinHallBroadCastCardIndex, set_iMinHallBroadCastCardIndex, true);
        addMember(l, "bOpen", get_bOpen, set_bOpen, true);
        addMember(l, "vTableFactor", get_vTableFactor, set_vTableFactor, true);
        addMember(l, "bUseSvcFeeBet", get_bUseSvcFeeBet, set_bUseSvcFeeBet, true);
        addMember(l, "fBetSvcFeeRatio", get_fBetSvcFeeRatio, set_fBetSvcFeeRatio, true);
        // Runs after every addMember so the type is completed with all members in place, and links
        // constructor and the C# type to it.
        createTypeMetatable(l, constructor, typeof(CLuckyCoinConfig));
    }
}
