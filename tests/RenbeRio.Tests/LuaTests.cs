using System;
using System.Collections.Generic;
using System.Text;
using Eldeto.Common;
using SLua;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The binders of 001 that build while SLua/BindCustom.cs is still left out (it waits for
    /// Lunity.GameSession); LuaSvr.init runs this list the way it runs BindCustom's.
    /// </summary>
    [LuaBinder(3)]
    public class LuaTestBinds
    {
        public static Action<IntPtr>[] GetBindList()
        {
            return new Action<IntPtr>[]
            {
                Lua_Eldeto_Common_CLuckyCoinConfig.reg,
            };
        }
    }

    /// <summary>
    /// Scripts run through LuaSvr and LuaState (the SLua stand-in over KeraLua) and call the game's
    /// classes through the generated binders.
    /// </summary>
    public class LuaTests
    {
        private static object RunScript(string script, Dictionary<string, object> globals)
        {
            LuaSvr svr = new LuaSvr();
            svr.init(null, null, LuaSvrFlag.LSF_BASIC);
            LuaState state = LuaSvr.mainState;
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(script);
                state.loaderDelegate = (string fn, ref string absoluteFn) => fn == "test_main" ? bytes : null;
                foreach (KeyValuePair<string, object> g in globals)
                {
                    state[g.Key] = g.Value;
                }
                return state.doFile("test_main");
            }
            finally
            {
                state.Dispose();
            }
        }

        [Fact]
        public void ScriptBuildsLuckyCoinConfigAndAsksForHighRankTables()
        {
            List<_GS_TableIndex_Range> ranges = new List<_GS_TableIndex_Range>
            {
                new _GS_TableIndex_Range { iBeginTableIndex = 1, iEndTableIndex = 10 },
                new _GS_TableIndex_Range { iBeginTableIndex = 50, iEndTableIndex = 60 },
            };
            object ret = RunScript(@"
local config = Eldeto.Common.CLuckyCoinConfig()
local before = config:IsHighRankTable(5)
config.vHighRankTable = ranges
config.bEnabled = true
return before, config:IsHighRankTable(5), config:IsHighRankTable(55), config:IsHighRankTable(30), config.bEnabled, config.fBuyTaskFeeRate
", new Dictionary<string, object> { { "ranges", ranges } });

            object[] results = Assert.IsType<object[]>(ret);
            Assert.Equal(new object[] { false, true, true, false, true, 1.0 }, results);
        }

        [Fact]
        public void WrongArgumentTypeComesBackAsLuaError()
        {
            object ret = RunScript(@"
local config = Eldeto.Common.CLuckyCoinConfig()
local ok, err = pcall(function() return config:IsHighRankTable('five') end)
return ok, err
", new Dictionary<string, object>());

            object[] results = Assert.IsType<object[]>(ret);
            Assert.Equal(false, results[0]);
            Assert.Contains("bad argument #2 (number expected, got string)", (string)results[1]);
        }
    }
}
