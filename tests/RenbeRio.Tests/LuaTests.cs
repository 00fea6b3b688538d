using System;
using System.Text;
using SLua;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// Scripts run through LuaSvr and LuaState (the SLua stand-in over KeraLua) and call the game's
    /// classes through the generated binders.
    /// </summary>
    public class LuaTests
    {
        private static object RunScript(string script)
        {
            LuaSvr svr = new LuaSvr();
            svr.init(null, null, LuaSvrFlag.LSF_BASIC);
            LuaState state = LuaSvr.mainState;
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(script);
                state.loaderDelegate = (string fn, ref string absoluteFn) => fn == "test_main" ? bytes : null;
                return state.doFile("test_main");
            }
            finally
            {
                state.Dispose();
            }
        }

        [Fact]
        public void ScriptCallsPermanentModelAndUtilPartUrlThroughTheirBinders()
        {
            object ret = RunScript(@"
local PermanentModel = RenbeRio.Modules.PermanentModel
PermanentModel.CbWriteValueWithKey(' lua_key ', ' lua_value ')
return PermanentModel.CbReadValueWithKey('lua_key', 'none'), PermanentModel.CbReadValueWithKey('lua_missing_key', 'none'),
    UtilPartUrl.LoginThirdType2String(103), UtilPartUrl.LoginThirdType2String(0)
");

            object[] results = Assert.IsType<object[]>(ret);
            Assert.Equal(new object[] { "lua_value", "none", "xiaomi", "name" }, results);
        }

        [Fact]
        public void WrongArgumentTypeComesBackAsLuaError()
        {
            object ret = RunScript(@"
local ok, err = pcall(function() return UtilPartUrl.LoginThirdType2String('xiaomi') end)
return ok, err
");

            object[] results = Assert.IsType<object[]>(ret);
            Assert.Equal(false, results[0]);
            Assert.Contains("bad argument #1 (number expected, got string)", (string)results[1]);
        }
    }
}
