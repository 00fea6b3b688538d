/*
 * Makes the static methods and properties of HallLogic callable from Lua scripts through SLua.
 * Each wrapper takes the raw Lua state pointer, reads its argument off the Lua stack if it has
 * one, reads, writes or calls into HallLogic, then pushes true followed by any result and returns
 * how many values it pushed. Exceptions are caught and passed to error(l,e). reg builds the
 * Lua-side table: it opens the type table, attaches the six methods and every property's getter
 * and optional setter, then finishes with createTypeMetatable. The wrappers keep no state of their
 * own, so every read or write goes straight to HallLogic's static storage.
 */
using System;
using SLua;
using UnityEngine.Scripting;

/// <summary>
/// Generated SLua bridge for the static members of Eldeto.Common.HallLogic. Each wrapper is a
/// static LuaCSFunction that reads arguments off the Lua stack, calls into HallLogic and pushes a
/// success flag plus any result. Preserve keeps Unity's managed code stripping from removing the
/// wrappers and reg.
/// </summary>
[PreserveAttribute]
public class Lua_Eldeto_Common_HallLogic : LuaObject
{
    /// <summary>
    /// Empty. reg passes null as the constructor to createTypeMetatable, so Lua gets no way to
    /// build an instance through this bridge, and everything reg registers is static.
    /// </summary>
    public Lua_Eldeto_Common_HallLogic()
    {
    }

    /// <summary>
    /// Wraps HallLogic.GetMatchRoomAwardInfo. MonoPInvokeCallback lets an ahead-of-time build hand
    /// this static method to native Lua as a callback. The int it returns tells Lua how many values
    /// were pushed: 2 on success, the flag and the award info.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int GetMatchRoomAwardInfo_s(System.IntPtr l)
    {
        // The try covers both reading the argument and the HallLogic call, so a conversion problem
        // and a failure inside the lookup reach the same catch.
        try
        {
            System.UInt16 a1;
            // The key is read from slot 1 as a UInt16, so only 0 to 65535 can be passed. The
            // ByServerId lookups below take a full Int32 instead. A dot call such as
            // HallLogic.GetMatchRoomAwardInfo(3) puts 3 in slot 1, while a colon call would put
            // the table there.
            checkType(l,1,out a1);
            Eldeto.Common.Json_MatchRoomAwardInfo ret=Eldeto.Common.HallLogic.GetMatchRoomAwardInfo(a1);
            // The flag goes first and the result second, and Lua receives them as two return
            // values. The flag is pushed as true whether or not ret is null, so Lua must check the
            // second value to tell a missing entry from a found one.
            pushValue(l,true);
            pushValue(l,ret);
            return 2;
        }
        catch(System.Exception e)
        {
            // An exception must not escape a callback that native Lua invoked, so it is handed to
            // error, and whatever count error returns becomes the number of values Lua sees.
            return error(l,e);
        }
    }

    /// <summary>
    /// Same shape as the UInt16 lookup above and returns the same Json_MatchRoomAwardInfo type, but
    /// it is keyed by a server id.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int GetMatchRoomAwardInfoByServerId_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            // Read as Int32 from slot 1, so negative ids and ids above 65535 can be passed here,
            // unlike GetMatchRoomAwardInfo.
            checkType(l,1,out a1);
            Eldeto.Common.Json_MatchRoomAwardInfo ret=Eldeto.Common.HallLogic.GetMatchRoomAwardInfoByServerId(a1);
            pushValue(l,true);
            pushValue(l,ret);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Wraps HallLogic.GetMatchSimpleInfoByServerId and follows the same read, call, push-two
    /// pattern as the lookups above, this time returning a MatchSimpleInfo.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int GetMatchSimpleInfoByServerId_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l,1,out a1);
            // Whatever HallLogic returns is pushed unchanged; this wrapper adds no caching and no
            // null check.
            Eldeto.Common.MatchSimpleInfo ret=Eldeto.Common.HallLogic.GetMatchSimpleInfoByServerId(a1);
            pushValue(l,true);
            pushValue(l,ret);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Wraps HallLogic.GetMatchDesByServerId. It is the last of the four server-id or room-id
    /// lookups, and all four share one key-in, object-out form.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int GetMatchDesByServerId_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l,1,out a1);
            Eldeto.Common.Json_MatchDes ret=Eldeto.Common.HallLogic.GetMatchDesByServerId(a1);
            pushValue(l,true);
            pushValue(l,ret);
            return 2;
        }
        catch(System.Exception e)
        {
            // Any exception from reading the id or from the lookup is turned into the error result
            // here.
            return error(l,e);
        }
    }

    /// <summary>
    /// Wraps HallLogic.ClearUserData. Nothing is read from the stack, so any arguments Lua passes
    /// are ignored. It returns 1 because only the success flag is pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int ClearUserData_s(System.IntPtr l)
    {
        try
        {
            // The flag is pushed only after ClearUserData returns. If it throws partway, Lua gets
            // the error result, and the clearing may be incomplete.
            Eldeto.Common.HallLogic.ClearUserData();
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Wraps HallLogic.SetScoreLimits. It is the only method here whose argument needs the generic
    /// checkType, because the parameter is a List of ST_GameScoreLimit rather than a primitive.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int SetScoreLimits_s(System.IntPtr l)
    {
        try
        {
            System.Collections.Generic.List<Eldeto.Common.ST_GameScoreLimit> a1;
            // Slot 1 must hold something convertible to List<ST_GameScoreLimit>. Any exception
            // from that conversion skips the SetScoreLimits call entirely.
            checkType<System.Collections.Generic.List<Eldeto.Common.ST_GameScoreLimit>>(l,1,out a1);
            Eldeto.Common.HallLogic.SetScoreLimits(a1);
            pushValue(l,true);
            // Returns 1: there is no result value, only the flag.
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// This getter pattern repeats for every property below. Nothing is read from the stack, true
    /// is pushed, and then the current static value is pushed, giving the 2 returned.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_PswChanged(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            // Each call reads the live static value, so two reads from Lua can see different
            // values if HallLogic changes in between.
            pushValue(l,Eldeto.Common.HallLogic.PswChanged);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// This setter pattern repeats below. The new value is read from slot 2 and slot 1 is left
    /// unread, unlike the methods above, which read their argument from slot 1. Only the flag is
    /// pushed back, so 1 is returned.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_PswChanged(System.IntPtr l)
    {
        try
        {
            System.Int32 v;
            // The assignment happens only after checkType returns. If reading slot 2 throws,
            // PswChanged keeps its old value.
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.PswChanged=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Exposed under exactly the name _iGoldIngots, underscore included, and writable from Lua.
    /// SelfGoldIngots further down is registered with no setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get__iGoldIngots(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic._iGoldIngots);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set__iGoldIngots(System.IntPtr l)
    {
        try
        {
            System.Int32 v;
            checkType(l,2,out v);
            // An Int32 assignment with no range check, so Lua can store any value that converts to
            // Int32, including negatives.
            Eldeto.Common.HallLogic._iGoldIngots=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// ChangedAccount, ChangedNickName, ChangedPassword and ChangedSex share one pattern: Boolean
    /// getters and setters with no extra checks, so Lua can set or clear any of them at any time.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_ChangedAccount(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.ChangedAccount);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_ChangedAccount(System.IntPtr l)
    {
        try
        {
            System.Boolean v;
            // Read from slot 2 as Boolean. If that read throws, the assignment below is skipped
            // and the flag keeps its previous value.
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.ChangedAccount=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Same Boolean getter form as ChangedAccount.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_ChangedNickName(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.ChangedNickName);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Writes ChangedNickName directly; the wrapper has no side effects beyond the assignment.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_ChangedNickName(System.IntPtr l)
    {
        try
        {
            System.Boolean v;
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.ChangedNickName=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Same Boolean getter form.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_ChangedPassword(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.ChangedPassword);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Writes ChangedPassword after reading slot 2 as Boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_ChangedPassword(System.IntPtr l)
    {
        try
        {
            System.Boolean v;
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.ChangedPassword=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Same Boolean getter form.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_ChangedSex(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.ChangedSex);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Writes ChangedSex; as with every setter here, nothing is pushed except the flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_ChangedSex(System.IntPtr l)
    {
        try
        {
            System.Boolean v;
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.ChangedSex=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Returns IsInGame as stored, with no computation in the wrapper.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_IsInGame(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.IsInGame);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Lets Lua flip IsInGame directly. The bridge does not tie this to any room or table members,
    /// so scripts must keep them consistent themselves.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_IsInGame(System.IntPtr l)
    {
        try
        {
            System.Boolean v;
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.IsInGame=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Returns IsSafeBoxPswSetted as stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_IsSafeBoxPswSetted(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.IsSafeBoxPswSetted);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// A Boolean setter; the value is written only after slot 2 reads cleanly.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_IsSafeBoxPswSetted(System.IntPtr l)
    {
        try
        {
            System.Boolean v;
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.IsSafeBoxPswSetted=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// This is one of two string members with setters. MobileNumber further down is registered
    /// separately, and this bridge does nothing to keep the two in step.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_m_mobile_number(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.m_mobile_number);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_m_mobile_number(System.IntPtr l)
    {
        try
        {
            System.String v;
            // Read from slot 2 as a String, then stored unchanged; the wrapper does no trimming or
            // validation.
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.m_mobile_number=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Pushes the SSelfInfo value held in HallLogic. The getter cannot edit it; changes go through
    /// set_m_selfinfo.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_m_selfinfo(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.m_selfinfo);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_m_selfinfo(System.IntPtr l)
    {
        try
        {
            Eldeto.Common.SSelfInfo v;
            // Non-primitive types use the generic checkType. A Lua assignment replaces the whole
            // stored SSelfInfo rather than editing any field of it.
            checkType<Eldeto.Common.SSelfInfo>(l,2,out v);
            Eldeto.Common.HallLogic.m_selfinfo=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Exposes the UserDataManager held in HallLogic to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_m_hallUserDataManager(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.m_hallUserDataManager);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_m_hallUserDataManager(System.IntPtr l)
    {
        try
        {
            Eldeto.Common.UserDataManager v;
            // Lets Lua replace the whole UserDataManager. The wrapper only assigns the new object
            // and does nothing with the old one.
            checkType<Eldeto.Common.UserDataManager>(l,2,out v);
            Eldeto.Common.HallLogic.m_hallUserDataManager=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Exposes the TableDataManager held in HallLogic.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_m_tableDataManager(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.m_tableDataManager);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_m_tableDataManager(System.IntPtr l)
    {
        try
        {
            Eldeto.Common.TableDataManager v;
            // Same whole-object replacement as the other manager setters.
            checkType<Eldeto.Common.TableDataManager>(l,2,out v);
            Eldeto.Common.HallLogic.m_tableDataManager=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Exposes the VIPLevelManager held in HallLogic.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_m_vipLevelManager(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.m_vipLevelManager);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_m_vipLevelManager(System.IntPtr l)
    {
        try
        {
            Eldeto.Common.VIPLevelManager v;
            // Replaces the VIPLevelManager with whatever slot 2 converts to.
            checkType<Eldeto.Common.VIPLevelManager>(l,2,out v);
            Eldeto.Common.HallLogic.m_vipLevelManager=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Exposes HallLogic.ShareInfo, a Json_ShareInfo.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_ShareInfo(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.ShareInfo);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_ShareInfo(System.IntPtr l)
    {
        try
        {
            Eldeto.Common.Json_ShareInfo v;
            // Assigning from Lua swaps the whole Json_ShareInfo object.
            checkType<Eldeto.Common.Json_ShareInfo>(l,2,out v);
            Eldeto.Common.HallLogic.ShareInfo=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// curr_table, curr_chair and curr_station are bytes, so the values they store lie in 0 to 255.
    /// curr_serverId is an Int32.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_curr_table(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.curr_table);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_curr_table(System.IntPtr l)
    {
        try
        {
            System.Byte v;
            // Read as Byte, so only values that fit 0 to 255 can be stored in curr_table.
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.curr_table=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Exposes curr_serverId, the Int32 server id.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_curr_serverId(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.curr_serverId);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_curr_serverId(System.IntPtr l)
    {
        try
        {
            System.Int32 v;
            // Read as Int32 from slot 2; the wrapper does not check it against the ids the lookup
            // methods accept.
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.curr_serverId=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Returns curr_chair as its stored byte.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_curr_chair(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.curr_chair);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_curr_chair(System.IntPtr l)
    {
        try
        {
            System.Byte v;
            // Byte again, matching curr_table.
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.curr_chair=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Exposes the stored WP_WPServe_UserComeInRoomEX message object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_MsgSelfComeInRoomEX(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.MsgSelfComeInRoomEX);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_MsgSelfComeInRoomEX(System.IntPtr l)
    {
        try
        {
            Eldeto.Common.WP_WPServe_UserComeInRoomEX v;
            // Lua can overwrite the stored message object wholesale.
            checkType<Eldeto.Common.WP_WPServe_UserComeInRoomEX>(l,2,out v);
            Eldeto.Common.HallLogic.MsgSelfComeInRoomEX=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Exposes the stored WPServer_EnterRoomResp message object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_MsgSelfEnterRoomResp(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.MsgSelfEnterRoomResp);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_MsgSelfEnterRoomResp(System.IntPtr l)
    {
        try
        {
            Eldeto.Common.WPServer_EnterRoomResp v;
            // Replaces the stored enter-room response with the object in slot 2.
            checkType<Eldeto.Common.WPServer_EnterRoomResp>(l,2,out v);
            Eldeto.Common.HallLogic.MsgSelfEnterRoomResp=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// A non-generic ArrayList, so Lua sees it without an element type. It is a separate member
    /// from the List passed to SetScoreLimits, and this bridge links the two in no way.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_score_limit_list(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.score_limit_list);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_score_limit_list(System.IntPtr l)
    {
        try
        {
            System.Collections.ArrayList v;
            // Replaces the whole ArrayList reference and copies no items into the old one.
            checkType<System.Collections.ArrayList>(l,2,out v);
            Eldeto.Common.HallLogic.score_limit_list=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Returns login_with_mobile as stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_login_with_mobile(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.login_with_mobile);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_login_with_mobile(System.IntPtr l)
    {
        try
        {
            System.Boolean v;
            // Boolean setter, written after slot 2 reads cleanly.
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.login_with_mobile=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// From here most members are get-only: reg passes null as their setter, so these wrappers have
    /// no partner.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_OnLine(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.OnLine);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only in Lua; the value comes straight from HallLogic.HasBindThird.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_HasBindThird(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.HasBindThird);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// This is the only member pushed with pushEnum.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_HeartBeatMissedReason(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            // The value is cast to int first, so Lua sees the enum's number rather than an enum
            // object, and Lua code has to compare against those numbers.
            pushEnum(l,(int)Eldeto.Common.HallLogic.HeartBeatMissedReason);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only Boolean-style flag, pushed as stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_MachineNumberIsNewbie(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.MachineNumberIsNewbie);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// SelfHonor, SelfGoldPoint, SelfGoldIngots, SelfScore and SelfDaShiFen are all get-only. Lua
    /// can read them but has no setter to change them through this bridge.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_SelfHonor(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.SelfHonor);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only, pushed as HallLogic returns it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_SelfGoldPoint(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.SelfGoldPoint);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only. Lua code that needs to change gold ingots can use the writable _iGoldIngots
    /// member registered earlier.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_SelfGoldIngots(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.SelfGoldIngots);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only score value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_SelfScore(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.SelfScore);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only; pushed exactly as HallLogic returns it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_SelfDaShiFen(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.SelfDaShiFen);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// IsVip, VipId and VipExpiredSeconds are each fetched by a separate call, so a script reading
    /// all three gets three independent snapshots.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_IsVip(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.IsVip);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only VIP id.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_VipId(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.VipId);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only; the wrapper applies no unit conversion to the value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_VipExpiredSeconds(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.VipExpiredSeconds);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// SelfExpLv, SelfMinExp, SelfCurExp and SelfMaxExp are four separate reads; nothing here
    /// guarantees they come from the same moment.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_SelfExpLv(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.SelfExpLv);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only, pushed as stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_SelfMinExp(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.SelfMinExp);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only, pushed as stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_SelfCurExp(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.SelfCurExp);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only, pushed as stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_SelfMaxExp(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.SelfMaxExp);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only flag; Lua cannot toggle it through this bridge.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_IsAutoSaveBank(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.IsAutoSaveBank);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only flag, same as IsAutoSaveBank.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_IsAutoSaveWallet(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.IsAutoSaveWallet);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// IsNewVIP, IsNewVIPActive and NewVIPGrade are get-only.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_IsNewVIP(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.IsNewVIP);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only, pushed as HallLogic returns it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_IsNewVIPActive(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.IsNewVIPActive);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only grade value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_NewVIPGrade(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.NewVIPGrade);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only. It is exposed separately from score_limit_list and SetScoreLimits, and the bridge
    /// computes nothing from either.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_MinScoreLimit(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.MinScoreLimit);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Exposes curr_station. It is writable, unlike the read-only members around it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_curr_station(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.curr_station);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_curr_station(System.IntPtr l)
    {
        try
        {
            System.Byte v;
            // Read as Byte, so only 0 to 255 can be stored.
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.curr_station=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only and separate from curr_station; the wrapper only pushes what HallLogic returns.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_curr_station_from1(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.curr_station_from1);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only, and separate from the writable curr_table; no conversion between them happens
    /// here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_CurrTable_1(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.CurrTable_1);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only, and separate from the writable curr_chair.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_CurrChair_1(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.CurrChair_1);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only value, pushed as stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_CurEnteringRoomGameId(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.CurEnteringRoomGameId);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Pushes the current room value as HallLogic returns it; if that is null, the flag is still
    /// true.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_CurrentRoom(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.CurrentRoom);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only room id, pushed as stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_CurrentRoomId(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.CurrentRoomId);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Pushes HallLogic.table_users as it is held, with no copy made in the wrapper.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_table_users(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.table_users);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// The second writable string member, besides m_mobile_number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_MobileNumber(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.MobileNumber);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_MobileNumber(System.IntPtr l)
    {
        try
        {
            System.String v;
            // Read from slot 2 as a String and assigned through the MobileNumber member.
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.MobileNumber=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_IsBoundMobile(System.IntPtr l)
    {
        // Read-only. The bridge does not derive it from MobileNumber; it just pushes what
        // HallLogic returns.
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.IsBoundMobile);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// The three HallPropertyEx_ members are get-only and pushed as stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_HallPropertyEx_PrepareTimeOut(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.HallPropertyEx_PrepareTimeOut);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only, pushed as stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_HallPropertyEx_IsPopMatchMsg(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.HallPropertyEx_IsPopMatchMsg);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// Read-only fee value, pushed as HallLogic returns it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_HallPropertyEx_GameFee(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.HallPropertyEx_GameFee);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    /// <summary>
    /// The last read-write member registered in reg.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int get_IsCutUserReturn(System.IntPtr l)
    {
        try
        {
            pushValue(l,true);
            pushValue(l,Eldeto.Common.HallLogic.IsCutUserReturn);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [PreserveAttribute]
    static public int set_IsCutUserReturn(System.IntPtr l)
    {
        try
        {
            System.Boolean v;
            // Boolean read from slot 2; it is stored only if the read succeeds.
            checkType(l,2,out v);
            Eldeto.Common.HallLogic.IsCutUserReturn=v;
            pushValue(l,true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l,e);
        }
    }

    [PreserveAttribute]
    static public void reg(IntPtr l)
    {
        // getTypeTable opens the Lua table for "Eldeto.Common.HallLogic", and every addMember
        // call below adds to that open table. It must run first and createTypeMetatable must run
        // last. Otherwise the members land on whatever table is on top of the Lua stack. The
        // string is the path scripts use, so it has to match the namespace and class name.
        getTypeTable(l,"Eldeto.Common.HallLogic");
        // Methods are registered by delegate alone. The Lua name comes from the wrapper's method
        // name, and the _s suffix marks a static function and is not part of that name, so Lua
        // calls HallLogic.GetMatchRoomAwardInfo.
        addMember(l,GetMatchRoomAwardInfo_s);
        addMember(l,GetMatchRoomAwardInfoByServerId_s);
        addMember(l,GetMatchSimpleInfoByServerId_s);
        addMember(l,GetMatchDesByServerId_s);
        addMember(l,ClearUserData_s);
        addMember(l,SetScoreLimits_s);
        // Each property gets its Lua name as a string, then a getter, a setter, and false for a
        // static member. Scripts use the string, so renaming a wrapper method does not rename the
        // Lua member.
        addMember(l,"PswChanged",get_PswChanged,set_PswChanged,false);
        addMember(l,"_iGoldIngots",get__iGoldIngots,set__iGoldIngots,false);
        addMember(l,"ChangedAccount",get_ChangedAccount,set_ChangedAccount,false);
        addMember(l,"ChangedNickName",get_ChangedNickName,set_ChangedNickName,false);
        addMember(l,"ChangedPassword",get_ChangedPassword,set_ChangedPassword,false);
        addMember(l,"ChangedSex",get_ChangedSex,set_ChangedSex,false);
        addMember(l,"IsInGame",get_IsInGame,set_IsInGame,false);
        addMember(l,"IsSafeBoxPswSetted",get_IsSafeBoxPswSetted,set_IsSafeBoxPswSetted,false);
        addMember(l,"m_mobile_number",get_m_mobile_number,set_m_mobile_number,false);
        addMember(l,"m_selfinfo",get_m_selfinfo,set_m_selfinfo,false);
        addMember(l,"m_hallUserDataManager",get_m_hallUserDataManager,set_m_hallUserDataManager,false);
        addMember(l,"m_tableDataManager",get_m_tableDataManager,set_m_tableDataManager,false);
        addMember(l,"m_vipLevelManager",get_m_vipLevelManager,set_m_vipLevelManager,false);
        addMember(l,"ShareInfo",get_ShareInfo,set_ShareInfo,false);
        addMember(l,"curr_table",get_curr_table,set_curr_table,false);
        addMember(l,"curr_serverId",get_curr_serverId,set_curr_serverId,false);
        addMember(l,"curr_chair",get_curr_chair,set_curr_chair,false);
        addMember(l,"MsgSelfComeInRoomEX",get_MsgSelfComeInRoomEX,set_MsgSelfComeInRoomEX,false);
        addMember(l,"MsgSelfEnterRoomResp",get_MsgSelfEnterRoomResp,set_MsgSelfEnterRoomResp,false);
        addMember(l,"score_limit_list",get_score_limit_list,set_score_limit_list,false);
        addMember(l,"login_with_mobile",get_login_with_mobile,set_login_with_mobile,false);
        // A null setter leaves the member with no wrapper to handle assignment from Lua, which
        // makes it read-only on the Lua side.
        addMember(l,"OnLine",get_OnLine,null,false);
        addMember(l,"HasBindThird",get_HasBindThird,null,false);
        addMember(l,"HeartBeatMissedReason",get_HeartBeatMissedReason,null,false);
        addMember(l,"MachineNumberIsNewbie",get_MachineNumberIsNewbie,null,false);
        addMember(l,"SelfHonor",get_SelfHonor,null,false);
        addMember(l,"SelfGoldPoint",get_SelfGoldPoint,null,false);
        addMember(l,"SelfGoldIngots",get_SelfGoldIngots,null,false);
        addMember(l,"SelfScore",get_SelfScore,null,false);
        addMember(l,"SelfDaShiFen",get_SelfDaShiFen,null,false);
        addMember(l,"IsVip",get_IsVip,null,false);
        addMember(l,"VipId",get_VipId,null,false);
        addMember(l,"VipExpiredSeconds",get_VipExpiredSeconds,null,false);
        addMember(l,"SelfExpLv",get_SelfExpLv,null,false);
        addMember(l,"SelfMinExp",get_SelfMinExp,null,false);
        addMember(l,"SelfCurExp",get_SelfCurExp,null,false);
        addMember(l,"SelfMaxExp",get_SelfMaxExp,null,false);
        addMember(l,"IsAutoSaveBank",get_IsAutoSaveBank,null,false);
        addMember(l,"IsAutoSaveWallet",get_IsAutoSaveWallet,null,false);
        addMember(l,"IsNewVIP",get_IsNewVIP,null,false);
        addMember(l,"IsNewVIPActive",get_IsNewVIPActive,null,false);
        addMember(l,"NewVIPGrade",get_NewVIPGrade,null,false);
        addMember(l,"MinScoreLimit",get_MinScoreLimit,null,false);
        // curr_station sits among the get-only members but is registered with its setter.
        addMember(l,"curr_station",get_curr_station,set_curr_station,false);
        addMember(l,"curr_station_from1",get_curr_station_from1,null,false);
        addMember(l,"CurrTable_1",get_CurrTable_1,null,false);
        addMember(l,"CurrChair_1",get_CurrChair_1,null,false);
        addMember(l,"CurEnteringRoomGameId",get_CurEnteringRoomGameId,null,false);
        addMember(l,"CurrentRoom",get_CurrentRoom,null,false);
        addMember(l,"CurrentRoomId",get_CurrentRoomId,null,false);
        addMember(l,"table_users",get_table_users,null,false);
        // MobileNumber is registered with its setter, like m_mobile_number above.
        addMember(l,"MobileNumber",get_MobileNumber,set_MobileNumber,false);
        addMember(l,"IsBoundMobile",get_IsBoundMobile,null,false);
        addMember(l,"HallPropertyEx_PrepareTimeOut",get_HallPropertyEx_PrepareTimeOut,null,false);
        addMember(l,"HallPropertyEx_IsPopMatchMsg",get_HallPropertyEx_IsPopMatchMsg,null,false);
        addMember(l,"HallPropertyEx_GameFee",get_HallPropertyEx_GameFee,null,false);
        // IsCutUserReturn is the last member added before the table is finished.
        addMember(l,"IsCutUserReturn",get_IsCutUserReturn,set_IsCutUserReturn,false);
        // Passing null means no constructor is exposed to Lua. typeof ties the finished table to
        // the HallLogic type.
        createTypeMetatable(l,null, typeof(Eldeto.Common.HallLogic));
    }
}
