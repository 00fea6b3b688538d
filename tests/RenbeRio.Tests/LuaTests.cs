/*
 * Compiles nothing ahead of time: each test feeds a Lua chunk to a new Lua server through
 * RunScript, which serves it under the name test_main and disposes the state afterwards. Setup
 * hooks put C# objects into Lua globals before the chunk runs, and an after hook reads Lua globals
 * or drives C# objects while the state is still open. Tests that touch shared game state (the
 * table setting list, Messenger listeners, audio volume, scene objects) undo it in finally blocks.
 */
using System;
using System.Text;
using Eldeto.Common;
using Lunity;
using RenbeRio.Manager;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// Scripts run through LuaSvr and LuaState (the SLua stand-in over KeraLua) and call the game's
    /// classes through the generated binders.
    /// </summary>
    public class LuaTests
    {
        /// <summary>
        /// Runs script as the main chunk of a fresh LuaSvr state and returns either its results or,
        /// when after is given, what after returns.
        /// </summary>
        private static object RunScript(string script, Action<LuaState> setup = null, Func<LuaState, object> after = null)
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
                // The loader serves the script bytes only under the name test_main and returns
                // null for any other requested file.
                state.loaderDelegate = (string fn, ref string absoluteFn) => fn == "test_main" ? bytes : null;
                object ret = state.doFile("test_main");
                // after runs before the state is disposed, so it can still read globals such as
                // ones set by listeners.
                return after != null ? after(state) : ret;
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

            // A chunk with several return values comes back as an object array, in return order.
            object[] results = Assert.IsType<object[]>(ret);
            Assert.Equal(new object[] { "lua_value", "none", "xiaomi", "name" }, results);
        }

        [Fact]
        public void ScriptReachesATableControlAndATableSettingThroughTheirBinders()
        {
            TableControl_gd control = new GameObject("TableControl_gd").AddComponent<TableControl_gd>();
            TableSetting tier = new TableSetting { sLevel = 7, strName = "lua_tier", iBaseMoney = 500 };
            // The setting is added to the shared table data manager so Lua can find it by level 7;
            // the finally block removes it again.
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
                // Lua numbers come back as doubles, so the sorted hand 305, 102, 501, 112 is
                // expected as 501, 102, 112, 305.
                Assert.Equal(new object[] { 501d, 102d, 112d, 305d, "lua_tier" }, results);
                // Doubling iBaseMoney in Lua turned 500 into 1000 on this C# object, so the binder
                // hands out the same instance.
                Assert.Equal(1000, tier.iBaseMoney);
            }
            finally
            {
                HallLogic.m_tableDataManager.table_setting_list.Remove(tier);
                UnityEngine.Object.Destroy(control.gameObject);
            }
        }

        [Fact]
        public void SettingDialogsMusicVolumeReachesALuaListener()
        {
            AudioManager audio = RenbeRio.Singleton<AudioManager>.Instance;
            float volume = audio.BgMusicVolume;
            // The dialog's prefab: its sliders under Back.
            GameObject dialog = new GameObject("SettingDialog_sdb");
            Transform back = new GameObject("Back").transform;
            back.SetParent(dialog.transform);
            Slider music = new GameObject("Slider_music").AddComponent<Slider>();
            music.transform.SetParent(back);
            new GameObject("Slider_sound").AddComponent<Slider>().transform.SetParent(back);
            // The dialog component is looked up by name in the game's assembly and added only
            // after its Back sliders exist.
            dialog.AddComponent(typeof(TableControl_gd).Assembly.GetType("SettingDialog_sdb"));
            // A tick lets the dialog start and hook its sliders before the script registers its
            // listener.
            EngineLoop.Tick(0.02f);
            try
            {
                object heard = RunScript(@"
Lunity.Messenger.AddListener('ChangeMusicVolume', function(v) heard = v end)
", null, state =>
                {
                    // Moving the slider after the listener is registered should raise
                    // ChangeMusicVolume, which stores the value in the Lua global heard.
                    music.value = 0.25f;
                    return state["heard"];
                });

                Assert.Equal(0.25d, heard);
            }
            finally
            {
                // Removes the Lua listener and restores the volume the slider change altered.
                Messenger.Cleanup();
                audio.BgMusicVolume = volume;
                UnityEngine.Object.Destroy(dialog);
            }
        }

        [Fact]
        public void ScriptSetsAHalfAlphaOnAnImage()
        {
            Image image = new GameObject("alpha").AddComponent<Image>();
            try
            {
                RunScript("RenbeRio.Helper.UtilAtlas.SetAlpha(image, 0.5)", state => state["image"] = image);
                Assert.Equal(0.5f, image.color.a);
            }
            finally
            {
                UnityEngine.Object.Destroy(image.gameObject);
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
            // pcall catches the binder's type check, so a string passed where a number is expected
            // returns false and this message.
            Assert.Contains("bad argument #1 (number expected, got string)", (string)results[1]);
        }
    }
}
