/*
 * Supplies the SLua runtime with a fixed list of registration callbacks, one per exposed C# type,
 * so each can install its Lua bindings into a given native Lua state. The list covers game
 * controls, network message types, DOTween tween classes, a generic integer list and
 * System.String.
 */
using System;
namespace SLua
{
	/// <summary>
	/// LuaBinder with argument 3 tags this class so SLua can find GetBindList; what the number
	/// selects is decided by the attribute's consumer, not here.
	/// </summary>
	[LuaBinder(3)]
	public class BindCustom
	{
		/// <summary>
		/// Builds a new array on every call, so callers get a fresh instance each time; each
		/// delegate receives the IntPtr of the Lua state to register into.
		/// </summary>
		public static Action<IntPtr>[] GetBindList()
		{
			// Entries keep the order written here; DOTween's Tween comes before Tweener, Sequence
			// and the TweenerCore types derived from it, and the long names encode type arguments,
			// e.g. TweenerCore_3_float_float_..._FloatOptions stands for TweenerCore<float, float,
			// FloatOptions>.
			Action<IntPtr>[] list= {
				Lua_EventTriggerListener.reg,
				Lua_OnPressListener.reg,
				Lua_RenbeRio_Helper_HelperWebImage.reg,
				Lua_RenbeRio_Helper_UtilAtlas.reg,
				Lua_UtilPartUrl.reg,
				Lua_SettingDialog_gd.reg,
				Lua_TableControl_gd.reg,
				Lua_ServerEvent_GP.reg,
				Lua_MJTableControl.reg,
				Lua_MJ_ShaiZiControl.reg,
				Lua_ServerEvent.reg,
				Lua_SettingDialog_sdb.reg,
				Lua_CardResSetUp.reg,
				Lua_YZHOUMJTableControl.reg,
				Lua_YZHOUMJ_ShaiZiControl.reg,
				Lua_Lunity_HallLogicApi.reg,
				Lua_Lunity_API.reg,
				Lua_Lunity_GameController.reg,
				Lua_Lunity_GameSession.reg,
				Lua_Lunity_Lua.reg,
				Lua_Lunity_LuaBehaviour.reg,
				Lua_Lunity_LuaDebug.reg,
				Lua_LuaValueInfo.reg,
				Lua_Lunity_MessageItem.reg,
				Lua_Lunity_Messenger.reg,
				Lua_Lunity_PathManager.reg,
				Lua_Lunity_ScreenLogger.reg,
				Lua_Lunity_Utils.reg,
				Lua_BackgroundProgram.reg,
				Lua_RenbeRio_Modules_PermanentModel.reg,
				Lua_RenbeRio_Modules_PermanentModel_SelfInfo.reg,
				Lua_ChatPanelBehaviour.reg,
				Lua_TextVerticalGradientTwoColor.reg,
				Lua_System_Collections_Generic_List_1_int.reg,
				Lua_System_String.reg,
				Lua_DG_Tweening_Tween.reg,
				Lua_DG_Tweening_Tweener.reg,
				Lua_DG_Tweening_Sequence.reg,
				Lua_DG_Tweening_DOTween.reg,
				Lua_DG_Tweening_ShortcutExtensions46.reg,
				Lua_DG_Tweening_Core_TweenerCore_3_float_float_DG_Tweening_Plugins_Options_FloatOptions.reg,
				Lua_DG_Tweening_Core_TweenerCore_3_double_double_DG_Tweening_Plugins_Options_NoOptions.reg,
				Lua_DG_Tweening_Core_TweenerCore_3_UnityEngine_Vector2_UnityEngine_Vector2_DG_Tweening_Plugins_Options_VectorOptions.reg,
				Lua_DG_Tweening_Core_TweenerCore_3_UnityEngine_Vector3_UnityEngine_Vector3_DG_Tweening_Plugins_Options_VectorOptions.reg,
				Lua_DG_Tweening_Core_TweenerCore_3_UnityEngine_Color_UnityEngine_Color_DG_Tweening_Plugins_Options_ColorOptions.reg,
				Lua_DG_Tweening_Core_TweenerCore_3_UnityEngine_Quaternion_UnityEngine_Quaternion_DG_Tweening_Plugins_Options_QuaternionOptions.reg,
				Lua_Eldeto_Common_WpMsgs2.reg,
				Lua_Eldeto_Common_WpMsgs.reg,
				Lua_Eldeto_Common_WP_WPServer_Hint_Msg_Ex.reg,
				Lua_CodeStage_AntiCheat_ObscuredTypes_ObscuredPrefs.reg,
				Lua_Eldeto_Common_WP_WPServe_UserComeInRoomEX.reg,
				Lua_Eldeto_Common_WPServer_HALL_UserChat.reg,
				Lua_Eldeto_Common_table_data.reg,
				Lua_Eldeto_Common_HallLogic_UserData.reg,
				Lua_Eldeto_Common_TableDataManager.reg,
				Lua_Eldeto_Common_TableSetting.reg,
				Lua_Eldeto_Common_RandomMatchRoomInfo.reg,
				Lua_Eldeto_Common_CBonusPool.reg,
				Lua_Eldeto_Common_CLuckyCoinConfig.reg,
				Lua_Eldeto_Common_MyLuckycoinData.reg,
				Lua_Eldeto_Common_RoomModule.reg,
				Lua_Eldeto_Common_PropModule.reg,
				Lua_Eldeto_Common_CPropInfoMap.reg,
				Lua_Eldeto_Common_GS_LuckyCoin_Set_AutoBuy_Resp.reg,
				Lua_Eldeto_Common_Update_UserNewVIPInfo_Res.reg,
				Lua_RenbeRio_Modules_ActivityInfo.reg,
				Lua_RenbeRio_Manager_AudioManager.reg,
				Lua_Eldeto_Common_HallLogic.reg,
				Lua_Eldeto_Common_ST_Simple_TableUser_EX.reg,
			};
			// Returns the array itself; every entry is a method group, so none is null.
			return list;
		}
	}
}
