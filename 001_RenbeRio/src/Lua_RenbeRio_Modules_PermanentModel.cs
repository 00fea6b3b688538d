/*
 * Makes RenbeRio.Modules.PermanentModel usable from Lua through SLua. reg creates the type's Lua
 * table, attaches every wrapper below to it, and then builds the metatable that links the type to
 * its constructor and to RenbeRio.BaseModel. Each wrapper follows the same steps: it reads its
 * arguments from the Lua stack, calls the matching C# member, pushes true as a success flag
 * followed by any result, and returns how many values it pushed. Save and Load act on an instance
 * taken from stack slot 1. The _s functions call static methods with their arguments starting at
 * slot 1, and property setters read the new value from slot 2. The wrappers keep no state of their
 * own; every value they read or write lives in the static members of PermanentModel, so a change
 * made from Lua is at once visible to C# and to every other script.
 */
using System;
using UnityEngine;

#pragma warning disable 414
/// <summary>
/// PreserveAttribute stops Unity's managed code stripping from removing this class when no C# code
/// references it by name.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_RenbeRio_Modules_PermanentModel : SLua.LuaObject
{
    /// <summary>
    /// All addMember calls sit between getTypeTable and createTypeMetatable. The first call
    /// prepares the table they fill, and the last call builds the metatable from it, so new members
    /// must be added inside that span.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    static public void reg(IntPtr l)
    {
        // The dotted string is the full name under which Lua scripts look the type up, and it must
        // match the namespace and class name of the wrapped type.
        SLua.LuaObject.getTypeTable(l, "RenbeRio.Modules.PermanentModel");
        // Function members are added without an explicit name, so each wrapper's own method name
        // decides the Lua name. Save and Load read an instance, while every wrapper ending in _s
        // calls a static method.
        SLua.LuaObject.addMember(l, Save);
        SLua.LuaObject.addMember(l, Load);
        SLua.LuaObject.addMember(l, GetVersion_s);
        SLua.LuaObject.addMember(l, SetLastLoginDate_s);
        SLua.LuaObject.addMember(l, GetLastLoginDate_s);
        SLua.LuaObject.addMember(l, IsFirstTimeInDay_s);
        SLua.LuaObject.addMember(l, SetFirstTimeInDay_s);
        SLua.LuaObject.addMember(l, GetRoomById_s);
        SLua.LuaObject.addMember(l, GetUsersCount_s);
        SLua.LuaObject.addMember(l, CbReadValueWithKey_s);
        SLua.LuaObject.addMember(l, CbWriteValueWithKey_s);
        SLua.LuaObject.addMember(l, GetGameCopyRightNumber_s);
        // For each property this passes the Lua name, the getter, the setter, and false, which
        // registers the member on the type rather than on instances and matches the static members
        // the getters read. A null setter, as for TIMEOUT, gives Lua no way to assign the value.
        SLua.LuaObject.addMember(l, "TIMEOUT", get_TIMEOUT, null, false);
        SLua.LuaObject.addMember(l, "FLAG_RELOGIN", get_FLAG_RELOGIN, null, false);
        SLua.LuaObject.addMember(l, "MAX_ACCOUNT_RECORD", get_MAX_ACCOUNT_RECORD, null, false);
        // This is the first member given a setter. Every member registered with one can be written
        // from Lua, and the write goes straight into the static member with no further checks.
        SLua.LuaObject.addMember(l, "readyToLoginAfterSwitchAccount", get_readyToLoginAfterSwitchAccount, set_readyToLoginAfterSwitchAccount, false);
        SLua.LuaObject.addMember(l, "DebugInfo", get_DebugInfo, set_DebugInfo, false);
        SLua.LuaObject.addMember(l, "StopLoadingByKey", get_StopLoadingByKey, set_StopLoadingByKey, false);
        SLua.LuaObject.addMember(l, "LastPauseTime", get_LastPauseTime, set_LastPauseTime, false);
        SLua.LuaObject.addMember(l, "BackgroundTimeOut", get_BackgroundTimeOut, set_BackgroundTimeOut, false);
        SLua.LuaObject.addMember(l, "BackgroundTimeLimit", get_BackgroundTimeLimit, set_BackgroundTimeLimit, false);
        SLua.LuaObject.addMember(l, "CutReturnData", get_CutReturnData, set_CutReturnData, false);
        SLua.LuaObject.addMember(l, "UrlFeedback", get_UrlFeedback, set_UrlFeedback, false);
        SLua.LuaObject.addMember(l, "TEXT_ONSERVERCUT", get_TEXT_ONSERVERCUT, null, false);
        SLua.LuaObject.addMember(l, "KEY_FIRST_IN_APP", get_KEY_FIRST_IN_APP, null, false);
        SLua.LuaObject.addMember(l, "IsLogining", get_IsLogining, set_IsLogining, false);
        SLua.LuaObject.addMember(l, "PkgName", get_PkgName, null, false);
        SLua.LuaObject.addMember(l, "GameId", get_GameId, null, false);
        SLua.LuaObject.addMember(l, "TGID", get_TGID, null, false);
        // CurrentRoom, like the other Current names below, has no setter, so Lua can read it but
        // only C# code can change it.
        SLua.LuaObject.addMember(l, "CurrentRoom", get_CurrentRoom, null, false);
        SLua.LuaObject.addMember(l, "MinScoreLimit", get_MinScoreLimit, null, false);
        SLua.LuaObject.addMember(l, "ServerTimeNow_Seconds", get_ServerTimeNow_Seconds, null, false);
        SLua.LuaObject.addMember(l, "RechargeAutoExchange", get_RechargeAutoExchange, set_RechargeAutoExchange, false);
        SLua.LuaObject.addMember(l, "MachineNumber", get_MachineNumber, null, false);
        SLua.LuaObject.addMember(l, "HideChat", get_HideChat, null, false);
        SLua.LuaObject.addMember(l, "LastLoginOk", get_LastLoginOk, set_LastLoginOk, false);
        SLua.LuaObject.addMember(l, "LastScore", get_LastScore, set_LastScore, false);
        SLua.LuaObject.addMember(l, "LastMoney", get_LastMoney, set_LastMoney, false);
        SLua.LuaObject.addMember(l, "LastIcon", get_LastIcon, set_LastIcon, false);
        SLua.LuaObject.addMember(l, "CurrentTableId", get_CurrentTableId, null, false);
        SLua.LuaObject.addMember(l, "CurrentSeatId", get_CurrentSeatId, null, false);
        SLua.LuaObject.addMember(l, "CurrentUserId_uint", get_CurrentUserId_uint, null, false);
        SLua.LuaObject.addMember(l, "CurrentUserId", get_CurrentUserId, null, false);
        SLua.LuaObject.addMember(l, "CurrentUserNickName", get_CurrentUserNickName, null, false);
        SLua.LuaObject.addMember(l, "GameServerId", get_GameServerId, null, false);
        SLua.LuaObject.addMember(l, "CutUserReturn", get_CutUserReturn, set_CutUserReturn, false);
        SLua.LuaObject.addMember(l, "DeviceModel", get_DeviceModel, null, false);
        SLua.LuaObject.addMember(l, "DeviceSysVer", get_DeviceSysVer, null, false);
        SLua.LuaObject.addMember(l, "DeviceBrand", get_DeviceBrand, null, false);
        SLua.LuaObject.addMember(l, "DeviceBrandModel", get_DeviceBrandModel, null, false);
        SLua.LuaObject.addMember(l, "MachineNumberIsNewbie", get_MachineNumberIsNewbie, null, false);
        SLua.LuaObject.addMember(l, "FirstInApp", get_FirstInApp, null, false);
        // IsFirstLoginInDay and HasBeenToGame are among the few flags Lua may write as well as
        // read.
        SLua.LuaObject.addMember(l, "IsFirstLoginInDay", get_IsFirstLoginInDay, set_IsFirstLoginInDay, false);
        SLua.LuaObject.addMember(l, "HasBeenToGame", get_HasBeenToGame, set_HasBeenToGame, false);
        SLua.LuaObject.addMember(l, "IsJettonRoom", get_IsJettonRoom, null, false);
        SLua.LuaObject.addMember(l, "IsScoreRoom", get_IsScoreRoom, null, false);
        SLua.LuaObject.addMember(l, "IsMoneyRoom", get_IsMoneyRoom, null, false);
        SLua.LuaObject.addMember(l, "IsGoldRoom", get_IsGoldRoom, null, false);
        SLua.LuaObject.addMember(l, "IsMatchRoom", get_IsMatchRoom, null, false);
        // GameServerCutReason is the only property whose value is an enum. Its getter and setter
        // convert to and from a plain integer rather than an object.
        SLua.LuaObject.addMember(l, "GameServerCutReason", get_GameServerCutReason, set_GameServerCutReason, false);
        SLua.LuaObject.addMember(l, "IsReviewRecordChannel", get_IsReviewRecordChannel, null, false);
        SLua.LuaObject.addMember(l, "IsReviewVersionChannel", get_IsReviewVersionChannel, null, false);
        SLua.LuaObject.addMember(l, "IsGameCityChannel", get_IsGameCityChannel, null, false);
        // The constructor is attached here, and RenbeRio.BaseModel is passed as the parent type,
        // so the binding records that PermanentModel derives from it.
        SLua.LuaObject.createTypeMetatable(l, constructor, typeof(RenbeRio.Modules.PermanentModel), typeof(RenbeRio.BaseModel));
    }

    /// <summary>
    /// Builds a PermanentModel with its parameterless constructor. The stack is never read, so any
    /// arguments passed from Lua are ignored.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int constructor(IntPtr l)
    {
        try
        {
            // Each call creates a separate object, and this wrapper keeps no reference to it after
            // pushing.
            RenbeRio.Modules.PermanentModel o = new RenbeRio.Modules.PermanentModel();
            // The flag comes first and the new object second, which is why the wrapper returns 2.
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, o);
            return 2;
        }
        catch (Exception e)
        {

            // error reports the exception to Lua, and its return value becomes the wrapper's
            // result count. A constructor that throws therefore pushes no object.
            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// Save is an instance call: Lua must pass the PermanentModel as the first argument, for
    /// example with method-call syntax. Only the success flag comes back, because the C# method
    /// returns nothing.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int Save(IntPtr l)
    {
        try
        {
            // checkSelf takes the value in slot 1. If that value is not a PermanentModel, the cast
            // or the check throws, and the catch below reports the failure to Lua before Save
            // runs.
            RenbeRio.Modules.PermanentModel self = (RenbeRio.Modules.PermanentModel)SLua.LuaObject.checkSelf(l);
            self.Save();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// Load has the same shape as Save: the same self check, no other arguments, and a single
    /// returned value. This wrapper does not require Save and Load to be called in any order.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int Load(IntPtr l)
    {
        try
        {
            RenbeRio.Modules.PermanentModel self = (RenbeRio.Modules.PermanentModel)SLua.LuaObject.checkSelf(l);
            self.Load();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// GetVersion_s reads nothing from the stack and returns two values: the flag, then the string
    /// from the static GetVersion.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int GetVersion_s(IntPtr l)
    {
        try
        {
            // Because this is a static call, it works without any PermanentModel instance
            // existing.
            string o = RenbeRio.Modules.PermanentModel.GetVersion();
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, o);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// SetLastLoginDate_s reads a UInt32 from slot 1 and a string from slot 2. A static call has no
    /// self, so the first Lua argument is slot 1, unlike the setters below.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int SetLastLoginDate_s(IntPtr l)
    {
        try
        {
            System.UInt32 a1;
            // checkType fails when slot 1 cannot be read as a UInt32, and the exception is
            // reported through the catch before the C# method runs.
            SLua.LuaObject.checkType(l, 1, out a1);
            System.String a2;
            // The second argument must convert to a string, or the call stops here in the same
            // way.
            SLua.LuaObject.checkType(l, 2, out a2);
            RenbeRio.Modules.PermanentModel.SetLastLoginDate(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// GetLastLoginDate_s takes the same kind of UInt32 first argument as SetLastLoginDate_s but no
    /// string. It pushes the string result after the flag.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int GetLastLoginDate_s(IntPtr l)
    {
        try
        {
            System.UInt32 a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string o = RenbeRio.Modules.PermanentModel.GetLastLoginDate(a1);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, o);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// IsFirstTimeInDay_s takes the same (UInt32, String) argument pair as SetFirstTimeInDay_s
    /// below. The query returns the flag plus a bool, while the setter returns only the flag.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int IsFirstTimeInDay_s(IntPtr l)
    {
        try
        {
            System.UInt32 a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            System.String a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            // The bool reaches Lua as the second return value. A script that keeps only the first
            // value gets the success flag, not the answer.
            bool o = RenbeRio.Modules.PermanentModel.IsFirstTimeInDay(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, o);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// SetFirstTimeInDay_s reads the same two arguments as the query above and pushes only the
    /// success flag.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int SetFirstTimeInDay_s(IntPtr l)
    {
        try
        {
            System.UInt32 a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            System.String a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            RenbeRio.Modules.PermanentModel.SetFirstTimeInDay(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// GetRoomById_s reads an Int32 id from slot 1 and pushes the returned Eldeto.Common.ServerRoom
    /// unchanged. Whatever GetRoomById returns for an id it does not know is exactly what Lua
    /// receives.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int GetRoomById_s(IntPtr l)
    {
        try
        {
            System.Int32 Id;
            SLua.LuaObject.checkType(l, 1, out Id);
            Eldeto.Common.ServerRoom o = RenbeRio.Modules.PermanentModel.GetRoomById(Id);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, o);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int GetUsersCount_s(IntPtr l)
    {
        try
        {
            // luaL_checkinteger raises a Lua error when slot 1 is not an integer, but the cast to
            // EM_NNRuleID checks nothing. Any integer, including one with no named value, reaches
            // GetUsersCount; for example, 9999 arrives as (EM_NNRuleID)9999.
            Eldeto.Common.EM_NNRuleID nn_Rule_ID = (Eldeto.Common.EM_NNRuleID)SLua.LuaDLL.luaL_checkinteger(l, 1);
            // The second argument, from slot 2, goes through the same unchecked cast into
            // EM_FIELD_TYPE.
            Eldeto.Common.EM_FIELD_TYPE enter_type = (Eldeto.Common.EM_FIELD_TYPE)SLua.LuaDLL.luaL_checkinteger(l, 2);
            // The int count is pushed after the flag, so Lua receives two values.
            int o = RenbeRio.Modules.PermanentModel.GetUsersCount(nn_Rule_ID, enter_type);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, o);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// CbReadValueWithKey_s takes the key first and the fallback string (DefaltValue) second. Both
    /// are strings, so swapping them on the Lua side passes every type check and simply reads the
    /// wrong key.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int CbReadValueWithKey_s(IntPtr l)
    {
        try
        {
            string Key;
            SLua.LuaObject.checkType(l, 1, out Key);
            string DefaltValue;
            SLua.LuaObject.checkType(l, 2, out DefaltValue);
            // The fallback is passed through unchanged; how it is used when the key is absent is
            // decided by CbReadValueWithKey itself.
            string o = RenbeRio.Modules.PermanentModel.CbReadValueWithKey(Key, DefaltValue);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, o);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// CbWriteValueWithKey_s takes the key, then the value, both as strings, and pushes only the
    /// flag. Arguments given in the wrong order pass the type checks here without any error.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int CbWriteValueWithKey_s(IntPtr l)
    {
        try
        {
            string Key;
            SLua.LuaObject.checkType(l, 1, out Key);
            string Value;
            SLua.LuaObject.checkType(l, 2, out Value);
            RenbeRio.Modules.PermanentModel.CbWriteValueWithKey(Key, Value);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// GetGameCopyRightNumber_s reads one string, channelName, from slot 1 and returns the
    /// resulting string after the flag.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int GetGameCopyRightNumber_s(IntPtr l)
    {
        try
        {
            System.String channelName;
            SLua.LuaObject.checkType(l, 1, out channelName);
            string o = RenbeRio.Modules.PermanentModel.GetGameCopyRightNumber(channelName);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, o);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// Getters ignore their stack arguments and push the flag followed by the static value as it is
    /// at the moment of the call, then return 2. TIMEOUT has no setter in reg, so it is read-only
    /// from Lua.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_TIMEOUT(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.TIMEOUT);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// FLAG_RELOGIN follows the same read-only pattern as TIMEOUT.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_FLAG_RELOGIN(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.FLAG_RELOGIN);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// MAX_ACCOUNT_RECORD is also registered without a setter, so Lua can only read it.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_MAX_ACCOUNT_RECORD(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.MAX_ACCOUNT_RECORD);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// Lua receives the bool as a plain boolean value. Later changes on the C# side show up only
    /// when Lua reads the property again.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_readyToLoginAfterSwitchAccount(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.readyToLoginAfterSwitchAccount);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// Property setters take the new value from slot 2, because slot 1 holds the table or object
    /// being assigned to. A value that is not a boolean fails checkType, and nothing is assigned.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_readyToLoginAfterSwitchAccount(IntPtr l)
    {
        try
        {
            System.Boolean v;
            SLua.LuaObject.checkType(l, 2, out v);
            // The assignment goes straight into the static member with no validation, so any bool
            // Lua writes takes effect at once.
            RenbeRio.Modules.PermanentModel.readyToLoginAfterSwitchAccount = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// DebugInfo is pushed as the DebugConfigInfo value currently held by the static member.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_DebugInfo(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.DebugInfo);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// set_DebugInfo uses the generic checkType&lt;DebugConfigInfo&gt;, so only a value that
    /// converts to that type is accepted. The result is stored in the static member as received.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_DebugInfo(IntPtr l)
    {
        try
        {
            DebugConfigInfo v;
            SLua.LuaObject.checkType<DebugConfigInfo>(l, 2, out v);
            RenbeRio.Modules.PermanentModel.DebugInfo = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// StopLoadingByKey is a bool that Lua can both read and overwrite.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_StopLoadingByKey(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.StopLoadingByKey);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// Same pattern as the other bool setters: the value is read from slot 2 and assigned with no
    /// further checks.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_StopLoadingByKey(IntPtr l)
    {
        try
        {
            System.Boolean v;
            SLua.LuaObject.checkType(l, 2, out v);
            RenbeRio.Modules.PermanentModel.StopLoadingByKey = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// LastPauseTime is a DateTime pushed through the general pushValue overload.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_LastPauseTime(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.LastPauseTime);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// DateTime is a struct, so this setter uses checkValueType rather than checkType, and the
    /// assignment stores a copy of the value.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_LastPauseTime(IntPtr l)
    {
        try
        {
            DateTime v;
            SLua.LuaObject.checkValueType<System.DateTime>(l, 2, out v);
            RenbeRio.Modules.PermanentModel.LastPauseTime = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// BackgroundTimeOut is a bool and BackgroundTimeLimit below is an int. Lua sets them
    /// separately, and nothing here keeps the two consistent with each other.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_BackgroundTimeOut(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.BackgroundTimeOut);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// The new bool is read from slot 2 and stored directly.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_BackgroundTimeOut(IntPtr l)
    {
        try
        {
            System.Boolean v;
            SLua.LuaObject.checkType(l, 2, out v);
            RenbeRio.Modules.PermanentModel.BackgroundTimeOut = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// BackgroundTimeLimit is pushed as an int.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_BackgroundTimeLimit(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.BackgroundTimeLimit);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// The value is read from slot 2 as an int and stored without any range check, so zero or a
    /// negative number is accepted as it is.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_BackgroundTimeLimit(IntPtr l)
    {
        try
        {
            int v;
            SLua.LuaObject.checkType(l, 2, out v);
            RenbeRio.Modules.PermanentModel.BackgroundTimeLimit = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// CutReturnData holds an Eldeto.Common.MsgItem. Lua can read it here and replace it through
    /// the setter below.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_CutReturnData(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.CutReturnData);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// checkType&lt;Eldeto.Common.MsgItem&gt; accepts only a value of that type, and the result
    /// replaces the static member as a whole.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_CutReturnData(IntPtr l)
    {
        try
        {
            Eldeto.Common.MsgItem v;
            SLua.LuaObject.checkType<Eldeto.Common.MsgItem>(l, 2, out v);
            RenbeRio.Modules.PermanentModel.CutReturnData = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// UrlFeedback is a string that Lua can read and write.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_UrlFeedback(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.UrlFeedback);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// The string is read from slot 2 and assigned without any check on its content or length.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_UrlFeedback(IntPtr l)
    {
        try
        {
            string v;
            SLua.LuaObject.checkType(l, 2, out v);
            RenbeRio.Modules.PermanentModel.UrlFeedback = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// TEXT_ONSERVERCUT is registered without a setter, so Lua can only read it.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_TEXT_ONSERVERCUT(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.TEXT_ONSERVERCUT);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// KEY_FIRST_IN_APP is read-only from Lua as well.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_KEY_FIRST_IN_APP(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.KEY_FIRST_IN_APP);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// IsLogining is a writable bool. Both this wrapper and the setter below reach the same static
    /// member.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_IsLogining(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.IsLogining);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// Stores the bool from slot 2. Any script can set it, so it is shared state across every Lua
    /// caller.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_IsLogining(IntPtr l)
    {
        try
        {
            System.Boolean v;
            SLua.LuaObject.checkType(l, 2, out v);
            RenbeRio.Modules.PermanentModel.IsLogining = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// PkgName is read-only from Lua.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_PkgName(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.PkgName);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// GameId is read-only from Lua.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_GameId(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.GameId);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// TGID is read-only from Lua.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_TGID(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.TGID);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// CurrentRoom is pushed as whatever object the static member holds at the moment of the read.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_CurrentRoom(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.CurrentRoom);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// MinScoreLimit is read-only.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_MinScoreLimit(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.MinScoreLimit);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// The value is fetched on every Lua read and nothing here caches it, so successive reads can
    /// differ.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_ServerTimeNow_Seconds(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.ServerTimeNow_Seconds);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// RechargeAutoExchange is a bool that Lua can both read and write.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_RechargeAutoExchange(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.RechargeAutoExchange);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// The setter reads a boolean from slot 2 and assigns it directly.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_RechargeAutoExchange(IntPtr l)
    {
        try
        {
            System.Boolean v;
            SLua.LuaObject.checkType(l, 2, out v);
            RenbeRio.Modules.PermanentModel.RechargeAutoExchange = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// MachineNumber is read-only.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_MachineNumber(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.MachineNumber);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// HideChat is read-only.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_HideChat(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.HideChat);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// LastLoginOk, LastScore, LastMoney and LastIcon form a group of writable members. Each is
    /// read and written on its own, with no link between them in this file.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_LastLoginOk(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.LastLoginOk);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// The new bool is read from slot 2 and stored directly.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_LastLoginOk(IntPtr l)
    {
        try
        {
            System.Boolean v;
            SLua.LuaObject.checkType(l, 2, out v);
            RenbeRio.Modules.PermanentModel.LastLoginOk = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_LastScore(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.LastScore);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// LastScore is written through checkType into an int, and the value is stored without any
    /// range check.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_LastScore(IntPtr l)
    {
        try
        {
            int v;
            SLua.LuaObject.checkType(l, 2, out v);
            RenbeRio.Modules.PermanentModel.LastScore = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_LastMoney(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.LastMoney);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// LastMoney takes an int from slot 2 in the same way.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_LastMoney(IntPtr l)
    {
        try
        {
            int v;
            SLua.LuaObject.checkType(l, 2, out v);
            RenbeRio.Modules.PermanentModel.LastMoney = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_LastIcon(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.LastIcon);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// LastIcon takes an int from slot 2 and stores it directly.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_LastIcon(IntPtr l)
    {
        try
        {
            int v;
            SLua.LuaObject.checkType(l, 2, out v);
            RenbeRio.Modules.PermanentModel.LastIcon = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// CurrentTableId and CurrentSeatId below are read-only from Lua.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_CurrentTableId(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.CurrentTableId);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_CurrentSeatId(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.CurrentSeatId);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// The user id is exposed twice, as CurrentUserId_uint here and as CurrentUserId below. Each is
    /// read from its own static member.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_CurrentUserId_uint(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.CurrentUserId_uint);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_CurrentUserId(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.CurrentUserId);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// CurrentUserNickName is read-only.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_CurrentUserNickName(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.CurrentUserNickName);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// GameServerId is read-only.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_GameServerId(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.GameServerId);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// CutUserReturn holds an Eldeto.Common.WP_WPServe_CutUser_Return, and Lua can also replace it
    /// through the setter below.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_CutUserReturn(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.CutUserReturn);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// checkType&lt;WP_WPServe_CutUser_Return&gt; rejects any value of another type, and the
    /// accepted object replaces the static member.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_CutUserReturn(IntPtr l)
    {
        try
        {
            Eldeto.Common.WP_WPServe_CutUser_Return v;
            SLua.LuaObject.checkType<Eldeto.Common.WP_WPServe_CutUser_Return>(l, 2, out v);
            RenbeRio.Modules.PermanentModel.CutUserReturn = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// The four device members, DeviceModel, DeviceSysVer, DeviceBrand and DeviceBrandModel, are
    /// all read-only from Lua.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_DeviceModel(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.DeviceModel);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_DeviceSysVer(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.DeviceSysVer);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_DeviceBrand(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.DeviceBrand);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_DeviceBrandModel(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.DeviceBrandModel);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// MachineNumberIsNewbie is read-only.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_MachineNumberIsNewbie(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.MachineNumberIsNewbie);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// FirstInApp is read-only.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_FirstInApp(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.FirstInApp);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// IsFirstLoginInDay is writable from Lua.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_IsFirstLoginInDay(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.IsFirstLoginInDay);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// The bool is read from slot 2 and assigned directly.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_IsFirstLoginInDay(IntPtr l)
    {
        try
        {
            System.Boolean v;
            SLua.LuaObject.checkType(l, 2, out v);
            RenbeRio.Modules.PermanentModel.IsFirstLoginInDay = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_HasBeenToGame(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.HasBeenToGame);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// HasBeenToGame is set the same way, with the value read from slot 2.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_HasBeenToGame(IntPtr l)
    {
        try
        {
            System.Boolean v;
            SLua.LuaObject.checkType(l, 2, out v);
            RenbeRio.Modules.PermanentModel.HasBeenToGame = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// IsJettonRoom, IsScoreRoom, IsMoneyRoom, IsGoldRoom and IsMatchRoom are five separate
    /// read-only members. Nothing in this file checks that at most one of them is true.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_IsJettonRoom(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.IsJettonRoom);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_IsScoreRoom(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.IsScoreRoom);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_IsMoneyRoom(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.IsMoneyRoom);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_IsGoldRoom(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.IsGoldRoom);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_IsMatchRoom(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.IsMatchRoom);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// pushEnum receives the enum cast to int, so Lua gets the numeric value rather than a name or
    /// an object, and scripts must compare it against numbers.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_GameServerCutReason(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushEnum(l, (int)RenbeRio.Modules.PermanentModel.GameServerCutReason);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int set_GameServerCutReason(IntPtr l)
    {
        try
        {
            RenbeRio.Helper.EM_GameServerCutReason v;
            // The integer from slot 2 is cast without a range check. Writing 42 stores
            // (EM_GameServerCutReason)42 even if no such name exists, and the getter above then
            // returns 42.
            v = (RenbeRio.Helper.EM_GameServerCutReason)SLua.LuaDLL.luaL_checkinteger(l, 2);
            RenbeRio.Modules.PermanentModel.GameServerCutReason = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    /// <summary>
    /// IsReviewRecordChannel, IsReviewVersionChannel and IsGameCityChannel are read-only bools, and
    /// each is read from its own static member.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_IsReviewRecordChannel(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.IsReviewRecordChannel);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_IsReviewVersionChannel(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.IsReviewVersionChannel);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }

    [UnityEngine.Scripting.PreserveAttribute]
    [SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    static public int get_IsGameCityChannel(IntPtr l)
    {
        try
        {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, RenbeRio.Modules.PermanentModel.IsGameCityChannel);
            return 2;
        }
        catch (Exception e)
        {

            return SLua.LuaObject.error(l, e);
        }
    }
}
