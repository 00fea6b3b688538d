/*
 * Exposes two C# types to Lua through SLua: the static logging methods and IsMobileGame flag of
 * Lunity.LuaDebug, and the constructor and fields of Lunity.MessageItem. Each callback reads its
 * arguments from the Lua stack with checkType or checkSelf, touches the C# member, then pushes
 * true followed by any result and returns how many values it pushed. Exceptions are caught and
 * passed to error. Each reg method fetches a type table, adds members to it and finishes with
 * createTypeMetatable, in that order.
 */
using System;
using SLua;
using UnityEngine.Scripting;

[PreserveAttribute]
public class Lua_Lunity_LuaDebug : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute()]
    static public int Log_s(IntPtr l)
    {
        // Success is signalled by pushing true as the first return value, so Lua callers receive
        // true plus any result.
        try
        {
            System.String message;
            // The message is taken from stack position 1, since these are static calls with no
            // self argument.
            checkType(l, 1, out message);
            Lunity.LuaDebug.Log(message);
            pushValue(l, true);
            // Returns 1 because only the success flag was pushed; the logging call itself yields
            // nothing.
            return 1;
        }
        catch (Exception e)
        {
            // error handles reporting the exception to Lua and supplies the return count, so no
            // partial result reaches the caller.
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute()]
    static public int LogWarning_s(IntPtr l)
    {
        try
        {
            System.String message;
            checkType(l, 1, out message);
            Lunity.LuaDebug.LogWarning(message);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute()]
    static public int LogError_s(IntPtr l)
    {
        try
        {
            System.String message;
            checkType(l, 1, out message);
            Lunity.LuaDebug.LogError(message);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute()]
    static public int get_IsMobileGame(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            // The flag is read on every access rather than cached, and two values (true and the
            // flag) are returned.
            pushValue(l, Lunity.LuaDebug.IsMobileGame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [PreserveAttribute]
    static public void reg(IntPtr l)
    {
        // Members are added to the table fetched here, so this call must come before any
        // addMember.
        getTypeTable(l, "Lunity.LuaDebug");
        addMember(l, Log_s);
        addMember(l, LogWarning_s);
        addMember(l, LogError_s);
        // The setter is null, so the property is read-only from Lua; the last argument is false
        // here, matching a getter that reads a static member, while the MessageItem instance
        // members pass true.
        addMember(l, "IsMobileGame", get_IsMobileGame, null, false);
        // No constructor is passed, so Lua scripts cannot create LuaDebug instances and use only
        // its static members.
        createTypeMetatable(l, null, typeof(Lunity.LuaDebug));
    }
}

[PreserveAttribute]
public class Lua_Lunity_MessageItem : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute()]
    static public int constructor(IntPtr l)
    {
        try
        {
            Lunity.MessageItem item;
            System.Int32 mainId;
            // Arguments are read from stack positions 2 to 4; position 1 is not read by this
            // constructor.
            checkType(l, 2, out mainId);
            System.Int32 subId;
            checkType(l, 3, out subId);
            System.Object data;
            // data is read as a plain object, so any Lua value that converts to object is accepted
            // and stored unchanged.
            checkType<System.Object>(l, 4, out data);
            item = new Lunity.MessageItem(mainId, subId, data);
            pushValue(l, true);
            pushValue(l, item);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute()]
    static public int get_mainId(IntPtr l)
    {
        try
        {
            // If the Lua value at position 1 is not a MessageItem, the cast throws and the catch
            // below reports it through error.
            Lunity.MessageItem self = (Lunity.MessageItem)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.mainId);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute()]
    static public int set_mainId(IntPtr l)
    {
        try
        {
            Lunity.MessageItem self = (Lunity.MessageItem)checkSelf(l);
            System.Int32 value;
            checkType(l, 2, out value);
            // The value is written to the instance directly, with no range check, so any Int32
            // from Lua is stored.
            self.mainId = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute()]
    static public int get_subId(IntPtr l)
    {
        try
        {
            Lunity.MessageItem self = (Lunity.MessageItem)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.subId);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute()]
    static public int set_subId(IntPtr l)
    {
        try
        {
            Lunity.MessageItem self = (Lunity.MessageItem)checkSelf(l);
            System.Int32 value;
            checkType(l, 2, out value);
            self.subId = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute()]
    static public int get_data(IntPtr l)
    {
        try
        {
            Lunity.MessageItem self = (Lunity.MessageItem)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.data);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute()]
    static public int set_data(IntPtr l)
    {
        try
        {
            Lunity.MessageItem self = (Lunity.MessageItem)checkSelf(l);
            System.Object value;
            checkType<System.Object>(l, 2, out value);
            self.data = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute()]
    static public int get_parsed(IntPtr l)
    {
        try
        {
            Lunity.MessageItem self = (Lunity.MessageItem)checkSelf(l);
            pushValue(l, true);
            // parsed has a getter only, so Lua scripts can read it but never assign it through
            // this binding.
            pushValue(l, self.parsed);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [PreserveAttribute]
    static public void reg(IntPtr l)
    {
        getTypeTable(l, "Lunity.MessageItem");
        addMember(l, "mainId", get_mainId, set_mainId, true);
        addMember(l, "subId", get_subId, set_subId, true);
        addMember(l, "data", get_data, set_data, true);
        // Passing null for the setter is what makes parsed read-only on the Lua side.
        addMember(l, "parsed", get_parsed, null, true);
        // Passing constructor here is what lets Lua scripts create new MessageItem instances.
        createTypeMetatable(l, constructor, typeof(Lunity.MessageItem));
    }
}
