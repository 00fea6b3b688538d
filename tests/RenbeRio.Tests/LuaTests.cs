using System;
using System.Text;
using Eldeto.Common;
using SLua;
using UnityEngine;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// Scripts run through LuaSvr and LuaState (the SLua stand-in over KeraLua) and call the game's
    /// classes through the generated binders.
    /// </summary>
    public class LuaTests
    {
        private static object RunScript(string script, Action<LuaState> setup = null)
        {
            LuaSvr svr = new LuaSvr();
            svr.init(null, null, LuaSvrFlag.LSF_BASIC);
            LuaState state = LuaSvr.mainState;
            try
            {
                if (setup != null)
                {
                    setup(state);
                }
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
        public void ScriptReachesATableControlAndATableSettingThroughTheirBinders()
        {
            TableControl_gd control = new GameObject("TableControl_gd").AddComponent<TableControl_gd>();
            TableSetting tier = new TableSetting { sLevel = 7, strName = "lua_tier", iBaseMoney = 500 };
            HallLogic.m_tableDataManager.table_setting_list.Add(tier);
            try
            {
                object ret = RunScript(@"
local hand = ListInt()
hand:Add(305) hand:Add(102) hand:Add(501) hand:Add(112)
local sorted = control:SortByKey(hand)
local tier = Lunity.HallLogicApi.GetTableDataManager():GetTableSettingByLevel(7)
tier.iBaseMoney = tier.iBaseMoney * 2
return sorted:getItem(0), sorted:getItem(1), sorted:getItem(2), sorted:getItem(3), tier.strName
", state => state["control"] = control);

                object[] results = Assert.IsType<object[]>(ret);
                Assert.Equal(new object[] { 501d, 102d, 112d, 305d, "lua_tier" }, results);
                Assert.Equal(1000, tier.iBaseMoney);
            }
            finally
            {
                HallLogic.m_tableDataManager.table_setting_list.Remove(tier);
                UnityEngine.Object.Destroy(control.gameObject);
            }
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
