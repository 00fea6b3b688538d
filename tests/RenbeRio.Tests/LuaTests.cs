using System;
using System.Collections.Generic;
using System.Text;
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
                Lua_Lunity_MessageItem.reg,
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
        public void ScriptBuildsMessageItemsAndReadsThemBack()
        {
            ByteArray buffer = new ByteArray(new byte[] { 1, 2, 3 });
            object ret = RunScript(@"
local raw = Lunity.MessageItem(18, 54, buffer)
local chat = Lunity.MessageItem(4, 86, 'hello')
raw.subId = 55
return raw.mainId, raw.subId, raw.parsed, raw.data, chat.parsed, chat.data
", new Dictionary<string, object> { { "buffer", buffer } });

            object[] results = Assert.IsType<object[]>(ret);
            Assert.Equal(new object[] { 18.0, 55.0, false, buffer, true, "hello" }, results);
        }

        [Fact]
        public void WrongArgumentTypeComesBackAsLuaError()
        {
            object ret = RunScript(@"
local ok, err = pcall(function() return Lunity.MessageItem('eighteen', 54, nil) end)
return ok, err
", new Dictionary<string, object>());

            object[] results = Assert.IsType<object[]>(ret);
            Assert.Equal(false, results[0]);
            Assert.Contains("bad argument #2 (number expected, got string)", (string)results[1]);
        }
    }
}
